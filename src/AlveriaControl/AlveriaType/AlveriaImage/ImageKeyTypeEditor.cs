/*
 * Property-grid drop-down editor for an image's key: it shows an ImageKeyDropDown seeded with the
 * current IgtImageKeyIndex and returns a new IgtImageKeyIndex with the picked key on the same
 * ImageList, but only when that key differs from the current one; otherwise the original value is
 * returned.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// 画像一覧からキー値を選択するUITypeEditor
    /// </summary>
    public class ImageKeyTypeEditor : UITypeEditor
    {
        /// <summary>
        /// エディタ表示形式
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// 値の編集。選択したキーを持つ新しいIgtImageKeyIndexを返す
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService != null)
            {
                using (var control = new ImageKeyDropDown())
                {
                    var image = (IgtImageKeyIndex)value;
                    control.ShowDropDown(editorService, image);

                    // 先頭の(なし)は空のキーになる
                    var key = ((KeyImageStore)control.SelectedItem)?.Key ?? "";
                    // A null SelectedItem also becomes "", so with no row selected a non-empty key
                    // is replaced by the empty key. Picking the current key again, say "a.png"
                    // over "a.png", returns the old value.
                    if (image.Key != key)
                    {
                        return new IgtImageKeyIndex() { ImageList = image.ImageList, Key = key };
                    }
                }
            }

            // 換えられないのならそのまま返す
            return value;
        }
    }
}
