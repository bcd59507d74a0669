/*
 * Wraps the WinForms font dialog for the designer. Layout visibility and selection live in a
 * ComponentStrageItem that only instances from CreateLayoutControl receive, so those members throw
 * on an instance built with just the constructor. Preview opens a separate FontDialog, so the
 * designed instance itself is never shown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    /// <summary>
    /// Like the colour dialog wrapper, this derives from the dialog class and implements the layout
    /// and preview interfaces itself.
    /// </summary>
    public class IgtFontDialog : FontDialog, ILayoutComponent, ILayoutPreviewable
    {
        public static readonly IgtFontDialog SourceFontDialog = new IgtFontDialog();
        [Browsable(false)]
        public object Tag { get; set; }

        #region ILayoutComponent

        [Browsable(false)]
        public Control Parent
        {
            // Parent is always null and writes are ignored, because the dialog has no place in the
            // control tree.
            get => null;
            set { }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public Image IconImage => Resources.FontDialog;

        [Browsable(false)]
        public string TypeName => "FontDialog";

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
            var ctrl = new IgtFontDialog();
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
        /// Pushes Name into the display item's ComponentName. A later change to Name is not
        /// reflected there until this method runs again.
        /// </summary>
        public void InitLayoutParam()
        {
            DisplayCtrl.ComponentName = Name;
        }

        public void Preview()
        {
            using (var dialog = new FontDialog())
            {
                ComponentBase.ShowDialog(this, dialog);
            }
        }

        /// <summary>
        /// The null check covers constructor-only instances, which never get a display item. The
        /// item is released before the base dialog.
        /// </summary>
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
