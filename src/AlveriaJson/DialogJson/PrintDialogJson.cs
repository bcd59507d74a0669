/*
 * Saves a print dialog component's options as JSON. Apart from AllowPrintToFile, which starts
 * true, every flag starts false, and the capturing constructor adds nothing beyond the base
 * constructor.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// 印刷ダイアログのJSON
    /// </summary>
    public class PrintDialogJson : LayoutComponentJson
    {
        public PrintDialogJson()
        {
        }

        public PrintDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtPrintDialog.SourcePrintDialog;

        /// <summary>
        /// Each initializer matches its DefaultValue, so a flag missing from a file reads back as
        /// that default.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowPrintToFile { get; set; } = true;

        [DefaultValue(false)]
        public bool AllowSelection { get; set; }

        [DefaultValue(false)]
        public bool AllowSomePages { get; set; }

        [DefaultValue(false)]
        public bool PrintToFile { get; set; }

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }
    }
}
