/*
 * Adapts the WinForms colour dialog to the designer's layout and preview interfaces. The class
 * derives from ColorDialog and keeps its layout state in a ComponentStrageItem that
 * CreateLayoutControl attaches to each new instance. Visibility and selection are forwarded to
 * that item, InitLayoutParam copies Name into it, and Dispose releases it before the base dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtColorDialog : ColorDialog, ILayoutComponent, ILayoutPreviewable
    {
        /// <summary>
        /// Has no DisplayCtrl, so LayoutVisible, IsSelected and InitLayoutParam would throw on it;
        /// only instances made by CreateLayoutControl get one.
        /// </summary>
        public static readonly IgtColorDialog SourceColorDialog = new IgtColorDialog();
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// Overriding with an auto-property keeps the value in this class instead of calling
        /// ColorDialog's own implementation, and hides it from the property grid.
        /// </summary>
        [Browsable(false)]
        public override bool AnyColor { get; set; }

        [Browsable(false)]
        public override bool SolidColorOnly { get; set; }

        #region ILayoutComponent

        /// <summary>
        /// A component has no parent control, so the getter returns null and the setter discards
        /// the value.
        /// </summary>
        [Browsable(false)]
        public Control Parent
        {
            get => null;
            set { }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.ColorDialog;

        [Browsable(false)]
        public string TypeName => "ColorDialog";

        [Browsable(false)]
        public ComponentStrageItem DisplayCtrl { get; protected set; }

        [Browsable(false)]
        public virtual bool LayoutVisible
        {
            get => DisplayCtrl.Visible;
            set => DisplayCtrl.Visible = value;
        }

        [Browsable(false)]
        public bool IsSelected
        {
            get => DisplayCtrl.IsSelected;
            set => DisplayCtrl.IsSelected = value;
        }

        [Browsable(false)]
        public SelectFrameForm SelectedFrame => null;

        #endregion

        public ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtColorDialog();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        /// <summary>
        /// コンポーネントにプレビューコントロールはありません。
        /// </summary>
        public Control CreatePreviewControl()
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Copies Name into the display item. Call it after Name is set, since until then the
        /// copied value is the empty-string default.
        /// </summary>
        public void InitLayoutParam()
        {
            DisplayCtrl.ComponentName = Name;
        }

        public void Preview()
        {
            // The preview uses a separate ColorDialog, which is disposed once shown, so the
            // designed instance itself is never displayed.
            // Color has no reset method under Mono, so the copy would skip it.
            using (var dialog = new ColorDialog { Color = Color })
            {
                ComponentBase.ShowDialog(this, dialog);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisplayCtrl?.Dispose();
            }

            base.Dispose(disposing);
        }

        [Browsable(false)]
        public string Name { get; set; } = "";
    }
}
