/*
 * Saves a save-file dialog component's settings as JSON, with each property starting at its
 * declared default. The capturing constructor adds nothing beyond the base constructor.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// 名前を付けて保存ダイアログのJSON
    /// </summary>
    public class SaveFileDialogJson : LayoutComponentJson
    {
        public SaveFileDialogJson()
        {
        }

        public SaveFileDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtSaveFileDialog.SourceSaveFileDialog;

        [DefaultValue(false)]
        public bool CreatePrompt { get; set; }

        /// <summary>
        /// The file name, filter, directory and title start as empty strings, not null.
        /// </summary>
        [DefaultValue("")]
        public string FileName { get; set; } = "";

        [DefaultValue("")]
        public string Filter { get; set; } = "";

        /// <summary>
        /// FilterIndex is one-based, so the default of 1 selects the first filter in Filter.
        /// </summary>
        [DefaultValue(1)]
        public int FilterIndex { get; set; } = 1;

        [DefaultValue("")]
        public string InitialDirectory { get; set; } = "";

        /// <summary>
        /// OverwritePrompt and ValidateNames start true, while CreatePrompt starts false.
        /// </summary>
        [DefaultValue(true)]
        public bool OverwritePrompt { get; set; } = true;

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        [DefaultValue("")]
        public string Title { get; set; } = "";

        [DefaultValue(true)]
        public bool ValidateNames { get; set; } = true;
    }
}
