/*
 * Holds message box settings as designer properties. Preview shows a real MessageBox built
 * directly from them, without going through ComponentBase.ShowDialog. The two text-direction
 * booleans are folded into a MessageBoxOptions flag set just before the call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtMessageBox : ComponentBase, ILayoutPreviewable
    {
        public static readonly IgtMessageBox SourceMessageBox = new IgtMessageBox();

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスのタイトル バーに表示するテキストです。")]
        [DefaultValue("")]
        public string Caption { get; set; } = "";

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスに表示するテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string Text { get; set; } = "";

        /// <summary>
        /// Button1 and OK are the zero values of their enums, so these auto-properties match their
        /// [DefaultValue] without initializers.
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("メッセージ ボックスの既定のボタンです。")]
        [DefaultValue(MessageBoxDefaultButton.Button1)]
        public MessageBoxDefaultButton DefaultButton { get; set; }

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスに表示するボタンを指定します。")]
        [DefaultValue(MessageBoxButtons.OK)]
        public MessageBoxButtons Buttons { get; set; }

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスにヘルプボタンを表示するかどうかを指定します。")]
        [DefaultValue(false)]
        public bool DisplayHelpButton { get; set; }

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスに表示するアイコンを指定します。")]
        [DefaultValue(IgtMessageBoxIcon.None)]
        public IgtMessageBoxIcon Icon { get; set; }

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスのテキストを右揃えするかどうかを指定します。")]
        [DefaultValue(false)]
        public bool RightAlign { get; set; }

        [Category(IgtCategory.Display)]
        [Description("メッセージ ボックスのテキストが右から左へ読む順序で表示するかどうかを指定します。")]
        [DefaultValue(false)]
        public bool RtlReading { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.MessageBox;

        [Browsable(false)]
        public override string TypeName => "MessageBox";

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtMessageBox();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        public void Preview()
        {
            // Starts with no flags (value 0), and each enabled option is ORed in. For example,
            // both true gives RightAlign | RtlReading, and neither leaves 0.
            var options = new MessageBoxOptions();
            if (RightAlign)
            {
                options |= MessageBoxOptions.RightAlign;
            }

            if (RtlReading)
            {
                options |= MessageBoxOptions.RtlReading;
            }

            // The icon is converted by numeric value, so each IgtMessageBoxIcon member must share
            // its value with the matching MessageBoxIcon. The button the user clicks is not used.
            MessageBox.Show(Text, Caption, Buttons, (MessageBoxIcon)Icon, DefaultButton, options, DisplayHelpButton);
        }
    }
}
