/*
 * Saves a page setup dialog component's settings as JSON. The capturing constructor adds nothing
 * beyond the base constructor.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// ページ設定ダイアログのJSON
    /// </summary>
    public class PageSetupDialogJson : LayoutComponentJson
    {
        public PageSetupDialogJson()
        {
        }

        public PageSetupDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtPageSetupDialog.SourcePageSetupDialog;

        [DefaultValue(true)]
        public bool AllowMargins { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowOrientation { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowPaper { get; set; } = true;

        /// <summary>
        /// The default is given as text that the Margins type converter turns into four zero sides.
        /// Each object gets its own Margins instance, so changing one object's margins never
        /// touches another's.
        /// </summary>
        [DefaultValue(typeof(Margins), "0, 0, 0, 0")]
        public Margins MinMargins { get; set; } = new Margins(0, 0, 0, 0);

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }
    }
}
