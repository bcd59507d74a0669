/*
 * Property-grid drop-down editor for an image's index: it opens an ImageIndexDropDown seeded with
 * the current IgtImageKeyIndex and, when a row is picked, returns a new IgtImageKeyIndex on the
 * same ImageList with that Index; otherwise the original value comes back.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// 画像一覧からインデックス値を選択するUITypeEditor
    /// </summary>
    public class ImageIndexTypeEditor : UITypeEditor
    {
        /// <summary>
        /// エディタ表示形式
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// 値の編集。選択したインデックスを持つ新しいIgtImageKeyIndexを返す
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no drop-down can be shown, so the value is
            // returned as it was.
            var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService != null)
            {
                using (var control = new ImageIndexDropDown())
                {
                    var image = (IgtImageKeyIndex)value;
                    control.ShowDropDown(editorService, image);

                    // 画像を選択していれば、そのIndex値を返す
                    if (control.SelectedIndex != -1)
                    {
                        // Only ImageList and Index are set, and the old value is replaced rather
                        // than changed in place.
                        return new IgtImageKeyIndex() { ImageList = image.ImageList, Index = control.SelectedIndex };
                    }
                }
            }

            // 選択が無ければそのまま返す
            return value;
        }
    }
}
