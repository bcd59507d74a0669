/*
 * Saves an open-file dialog component's settings as JSON, with one property per dialog option and
 * each starting at its declared default. The capturing constructor adds nothing beyond the base
 * constructor.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// ファイルを開くダイアログのJSON
    /// </summary>
    public class OpenFileDialogJson : LayoutComponentJson
    {
        public OpenFileDialogJson()
        {
        }

        public OpenFileDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtOpenFileDialog.SourceOpenFileDialog;

        /// <summary>
        /// CheckFileExists and ValidateNames are the only flags here that start true.
        /// </summary>
        [DefaultValue(true)]
        public bool CheckFileExists { get; set; } = true;

        [DefaultValue("")]
        public string FileName { get; set; } = "";

        [DefaultValue("")]
        public string Filter { get; set; } = "";

        /// <summary>
        /// FilterIndex counts filters from 1, so the default of 1 picks the first filter. With
        /// Filter "Text|*.txt|All|*.*", index 2 would pick All.
        /// </summary>
        [DefaultValue(1)]
        public int FilterIndex { get; set; } = 1;

        [DefaultValue("")]
        public string InitialDirectory { get; set; } = "";

        [DefaultValue(false)]
        public bool Multiselect { get; set; }

        [DefaultValue(false)]
        public bool ReadOnlyChecked { get; set; }

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        [DefaultValue(false)]
        public bool ShowReadOnly { get; set; }

        [DefaultValue("")]
        public string Title { get; set; } = "";

        [DefaultValue(true)]
        public bool ValidateNames { get; set; } = true;
    }
}
