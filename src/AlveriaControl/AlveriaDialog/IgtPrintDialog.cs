/*
 * Stores print dialog options as designer properties on a ComponentBase. Preview passes a new
 * PrintDialog and this component to the shared ShowDialog helper, then disposes the dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtPrintDialog : ComponentBase, ILayoutPreviewable
    {
        public static readonly IgtPrintDialog SourcePrintDialog = new IgtPrintDialog();

        /// <summary>
        /// AllowPrintToFile and ShowNetwork start true to match their [DefaultValue]. The other
        /// flags rely on bool's default of false.
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("[ファイルへ出力] チェック ボックスを有効、または無効にします。")]
        [DefaultValue(true)]
        public bool AllowPrintToFile { get; set; } = true;

        [Description("[現在のページ] オプション ボタンをオンまたはオフにします。")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool AllowCurrentPage { get; set; }

        [Category(IgtCategory.Action)]
        [Description("[選択] オプション ボタンを有効または無効にします。")]
        [DefaultValue(false)]
        public bool AllowSelection { get; set; }

        [Category(IgtCategory.Action)]
        [Description("[ページ] オプション ボタンを有効、または無効にします。")]
        [DefaultValue(false)]
        public bool AllowSomePages { get; set; }

        /// <summary>
        /// Records whether the print-to-file box is checked, separate from AllowPrintToFile, which
        /// only enables the box.
        /// </summary>
        [Description("[ファイルへ出力] チェック ボックスがオンにされているかを示します。")]
        [DefaultValue(false)]
        [Category(IgtCategory.Action)]
        public bool PrintToFile { get; set; }

        [Category(IgtCategory.Action)]
        [Description("ヘルプ ボタンを表示するかどうかを設定します。")]
        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        [Category(IgtCategory.Action)]
        [Description("[ネットワーク] ボタンが表示されているかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool ShowNetwork { get; set; } = true;

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Properties.Resources.PrintDialog;

        [Browsable(false)]
        public override string TypeName => "PrintDialog";

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtPrintDialog();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        public void Preview()
        {
            using (var dialog = new PrintDialog())
            {
                // Called without the class prefix, this binds to the static ShowDialog inherited
                // from ComponentBase. It is the same helper the other dialog wrappers name
                // explicitly.
                ShowDialog(this, dialog);
            }
        }
    }
}
