/*
 * Declares a WinForms ToolTip that also serves as a layout component, represented in the component
 * storage panel by a ComponentStrageItem. CreateLayoutControl builds a fresh instance and attaches
 * that item. LayoutVisible, IsSelected and InitLayoutParam all read DisplayCtrl, so they need an
 * instance from CreateLayoutControl rather than the bare constructor. Controls that use the
 * tooltip are tracked in ReferenceControls, and SetToolTipProperty keeps that list and each
 * control's BaseLayoutToolTip in step. Showing or hiding the component pushes this tooltip, or
 * null, to every tracked control.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaComponent
{
    [Category("その他")]
    [DisplayName("ToolTip")]
    [Description("ユーザーがポインターをコントロール上に配置したときに、そのコントロールの目的の簡単な説明を表示する、小さい四角形のポップアップ ウィンドウを表します。")]
    [DefaultValue(null)]
    [TypeConverter(typeof(ControlTypeConverter))]
    [Editor(typeof(DropDownTypeEditor<IgtToolTip>), typeof(UITypeEditor))]
    public class IgtToolTip : ToolTip, ILayoutComponent
    {
        /// <summary>
        /// ToolTipに表示されるテキスト説明
        /// </summary>
        public const string ToolTipTextDescription = "マウス ポインターをコントロールの上に配置したときに表示されるテキストです。";
        /// <summary>
        /// プロパティにひもづくデータ保持用
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// コンポーネントアイコン
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get { return Resources.ToolTip; }
        }

        //////////////////////////////////////////////////////////////////////

        public static readonly IgtToolTip SourceToolTip = new IgtToolTip();

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// コンポーネント名
        /// </summary>
        [Browsable(false)]
        public string Name { get; set; } = "";

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// パレット表示、レイアウトテキスト上、プロパティで使用する名前
        /// </summary>
        [Browsable(false)]
        public string TypeName { get { return "ToolTip"; } }

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// コンポーネント格納庫に表示するアイテム
        /// </summary>
        [Browsable(false)]
        public ComponentStrageItem DisplayCtrl { get; private set; }

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 基底⇔値設定Form間のやり取りの都合上必要なプロパティ
        /// 使っちゃダメ.最終兵器
        /// </summary>
        [Browsable(false)]
        public Control Parent { get { return null; } set { } }

        /// <summary>
        /// ツールチップ設定
        /// </summary>
        private readonly List<ILayoutToolTip> ReferenceControls = new List<ILayoutToolTip>();
        [Browsable(false)]
        public bool LayoutVisible
        {
            // Both accessors dereference DisplayCtrl, so they throw on an instance built without
            // CreateLayoutControl.
            get { return DisplayCtrl.Visible; }
            set
            {
                DisplayCtrl.Visible = value;
                // Hiding sets each tracked control's BaseLayoutToolTip to null but leaves the
                // control in ReferenceControls, so showing the component again restores every
                // link.
                var tooltip = value ? this : null;
                ReferenceControls.ForEach(ctrl => ctrl.BaseLayoutToolTip = tooltip);
            }
        }

        //////////////////////////////////////////////////////////////////////

        /// <summary>
        /// コントロールを選択中か
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get { return DisplayCtrl.IsSelected; }
            set { DisplayCtrl.IsSelected = value; }
        }

        /// <summary>
        /// 基底 I/F 選択中コンポーネントの囲み用フレーム
        /// Formだと挙動がアレなので.
        /// </summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get { return null; } }

        //////////////////////////////////////////////////////////////////////

        public IgtToolTip()
        {
            // WinForms raises Draw only when OwnerDraw is true, so this handler paints the popup
            // only in that mode.
            Draw += DrawToolTip;
        }

        /// <summary>
        /// レイアウトコントロールを作成する
        /// </summary>
        /// <returns></returns>
        public ILayoutControl CreateLayoutControl()
        {
            // Builds a new instance instead of configuring this one, so any instance,
            // SourceToolTip included, can act as the factory.
            var ctrl = new IgtToolTip();

            // The storage item is handed the new tooltip it represents, and it is the object that
            // later visibility and selection state are read from.
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);

            return ctrl;
        }

        /// <summary>
        /// コンポーネントにプレビューコントロールはありません。
        /// </summary>
        public Control CreatePreviewControl()
        {
            // A tooltip has no preview control, so callers must not request one from this
            // component.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 個別初期化
        /// </summary>
        public void InitLayoutParam()
        {
            // Copies Name once, so call it after Name is assigned; later renames do not reach the
            // storage item.
            DisplayCtrl.ComponentName = Name;
        }

        /// <summary>
        /// ツールチップ参照プロパティを新しく作る
        /// </summary>
        /// <param name="baseCtrl"></param>
        /// <param name="toolTip"></param>
        public static void SetToolTipProperty(ILayoutToolTip baseCtrl, IgtToolTip toolTip)
        {
            // For example, relinking a control from tooltip A to B removes it from A's list, adds
            // it to B's, then points it at B; passing null only detaches it, and relinking to the
            // same tooltip leaves one entry.
            baseCtrl.BaseLayoutToolTip?.ReferenceControls.Remove(baseCtrl);

            if (toolTip != null)
            {
                toolTip.ReferenceControls.Add(baseCtrl);
            }

            // The property is assigned last, so the removal above still sees the previous tooltip.
            baseCtrl.BaseLayoutToolTip = toolTip;
        }

        /// <summary>
        /// ツールチップを描画する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DrawToolTip(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DisplayCtrl is null on instances not built by CreateLayoutControl, hence the
                // null-conditional dispose.
                Draw -= DrawToolTip;

                // このコントロールが持つコンポーネントの廃棄
                DisplayCtrl?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
