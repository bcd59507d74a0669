/*
 * Keeps page-setup settings as designer properties on a ComponentBase. Preview shows a real
 * PageSetupDialog attached to a temporary PrintDocument. CreateLayoutControl returns a new
 * instance carrying its own ComponentStrageItem.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtPageSetupDialog : ComponentBase, ILayoutPreviewable
    {
        public static readonly IgtPageSetupDialog SourcePageSetupDialog = new IgtPageSetupDialog();

        [Category(IgtCategory.Data)]
        [Description("ユーザーが選択できる最も小さい余白です。")]
        [DefaultValue(typeof(Margins), "0, 0, 0, 0")]
        public Margins MinMargins { get; set; } = new Margins(0, 0, 0, 0);

        [Category(IgtCategory.Action)]
        [Description("余白の編集を有効または無効にします。")]
        [DefaultValue(true)]
        public bool AllowMargins { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("[向き] オプション ボタンを有効または無効にします。")]
        [DefaultValue(true)]
        public bool AllowOrientation { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("用紙サイズの編集を有効または無効にします。")]
        [DefaultValue(true)]
        public bool AllowPaper { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("[印刷] ボタンを有効または無効にします。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool AllowPrinter { get; set; } = true;

        /// <summary>
        /// Unlike the surrounding properties this one has no Category and is hidden from the grid.
        /// </summary>
        [DefaultValue(false)]
        [Description("余白設定がミリメートルで表示されているときに、自動的に 100 分の 1 インチに変換されなければならないかどうかを示す値を取得または設定します。")]
        [Browsable(false)]
        public bool EnableMetric { get; set; }

        [Category(IgtCategory.Action)]
        [Description("ヘルプ ボタンを表示するかどうかを設定します。")]
        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        [Category(IgtCategory.Action)]
        [Description("[ネットワーク] ボタンを表示するかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool ShowNetwork { get; set; } = true;

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.PageSetupDialog;

        [Browsable(false)]
        public override string TypeName => "PageSetupDialog";

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtPageSetupDialog();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        public void Preview()
        {
            // A PageSetupDialog will not open without page settings, which it takes from the
            // assigned Document. The nested usings dispose the dialog first and the document last.
            using (var document = new PrintDocument())
            {
                var dialog = new PageSetupDialog();
                dialog.Document = document;
                // With EnableMetric on, margins shown in millimetres are converted to hundredths
                // of an inch.
                dialog.EnableMetric = true;
                using (dialog)
                {
                    ComponentBase.ShowDialog(this, dialog);
                }
            }
        }
    }
}
