/*
 * Describes a notify-area icon as a designer component whose settings are property-grid
 * properties, and turns them into a live WinForms NotifyIcon for preview. CreateLayoutControl
 * reads nothing from the instance it is called on: it makes a fresh instance with default settings
 * and pairs it with a ComponentStrageItem. Writes to LayoutContextMenuStrip go through
 * IgtContextMenuStrip.SetContextMenuStripProperty, and reads come from BaseLayoutContextMenuStrip.
 * CreatePreviewNotifyIcon copies each setting onto a new NotifyIcon and swaps the design-time menu
 * for the matching one among the preview menus.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaComponent
{
    /// <summary>
    /// 通知領域にアイコンを表示するコンポーネントです。
    /// </summary>
    public class IgtNotifyIcon : ComponentBase, ILayoutContextMenuStrip
    {
        /// <summary>
        /// 生成元のインスタンス
        /// </summary>
        public static readonly IgtNotifyIcon SourceNotifyIcon = new IgtNotifyIcon();

        #region プロパティ

        /// <summary>
        /// 通知領域に表示するアイコン
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("通知領域に表示されるアイコンです。")]
        [TypeConverter(typeof(IconTypeConverter)), Editor(typeof(IconTypeEditor), typeof(UITypeEditor))]
        public IconData Icon { get; set; } = new IconData();

        /// <summary>
        /// プロパティウインドウ対応(Trueの場合にIconプロパティが保存される)
        /// </summary>
        private bool ShouldSerializeIcon()
        {
            // The designer finds this method by its ShouldSerialize name; returning false while
            // the icon is the default keeps Icon out of the saved settings, so only a chosen icon
            // is written.
            return !Icon.IsDefaultIcon;
        }

        /// <summary>
        /// マウス ポインターをアイコンの上に置いたときに表示されるテキスト
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("マウス ポインターを通知領域のアイコンの上に置いたときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string Text { get; set; } = "";

        /// <summary>
        /// バルーン ヒントに表示するアイコン
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("バルーン ヒントに表示されるアイコンです。")]
        [DefaultValue(ToolTipIcon.None)]
        public ToolTipIcon BalloonTipIcon { get; set; } = ToolTipIcon.None;

        /// <summary>
        /// バルーン ヒントに表示するテキスト
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("バルーン ヒントに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
        public string BalloonTipText { get; set; } = "";

        /// <summary>
        /// バルーン ヒントのタイトル
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("バルーン ヒントに表示されるタイトルです。")]
        [DefaultValue("")]
        public string BalloonTipTitle { get; set; } = "";

        /// <summary>
        /// 通知領域にアイコンを表示するかどうか
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("通知領域にアイコンを表示するかどうかを示します。")]
        [DefaultValue(true)]
        public bool Visible { get; set; } = true;

        /// <summary>
        /// Igta向けのコンテキストメニューストリップのインスタンスを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// アイコンを右クリックしたときに表示されるコンテキストメニューストリップを取得・設定します。
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            // Reads the backing property directly, so it returns whatever the setter's helper, or
            // any direct write to BaseLayoutContextMenuStrip, left there.
            get
            {
                return BaseLayoutContextMenuStrip;
            }
            // Nothing is assigned here: this component is passed to the helper as an
            // ILayoutContextMenuStrip, and the getter only shows what ends up in
            // BaseLayoutContextMenuStrip.
            set
            {
                // The setter routes through SetContextMenuStripProperty, so hiding the menu also
                // clears it here.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }

        /// <summary>
        /// アイコンイメージ
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.NotifyIcon;

        /// <summary>
        /// タイプ名
        /// </summary>
        [Browsable(false)]
        public override string TypeName => "NotifyIcon";

        #endregion

        /// <summary>
        /// レイアウトコントロールを生成します。
        /// </summary>
        public override ILayoutControl CreateLayoutControl()
        {
            // The new instance starts with the property initialiser defaults (empty texts, Visible
            // true, a new IconData); nothing is copied from this instance.
            var ctrl = new IgtNotifyIcon();
            // The storage item is built around the new control and assigned back onto it, so the
            // two refer to each other before the control is returned.
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        /// <summary>
        /// プレビューで使用する NotifyIcon を生成します。
        /// </summary>
        /// <param name="previewMenus">すべてのプレビュー用ContextMenuStrip</param>
        /// <returns>プレビュー用の NotifyIcon</returns>
        public NotifyIcon CreatePreviewNotifyIcon(IgtContextMenuStrip[] previewMenus)
        {
            // Visible is set last, so the icon appears with all its values already in place.
            return new NotifyIcon()
            {
                Icon = Icon.Icon,
                Text = Text,
                BalloonTipIcon = BalloonTipIcon,
                BalloonTipText = BalloonTipText,
                BalloonTipTitle = BalloonTipTitle,
                ContextMenuStrip = IgtControlUtility.FindContextMenuStrip(LayoutContextMenuStrip, previewMenus),
                Visible = Visible
            };
        }
    }
}
