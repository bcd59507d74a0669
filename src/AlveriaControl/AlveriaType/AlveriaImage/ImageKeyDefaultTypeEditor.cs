/*
 * Edits the key of an IgtImageKeyIndex through an ImageKeyDropDown whose first row is a label
 * chosen by HasNoImage. Picking that row drops the key and keeps the index. Picking a different
 * key yields a value holding that key, and anything else hands back the original object.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// アイコン規定値のついたキーのUITypeEditor
    /// </summary>
    public class ImageKeyDefaultTypeEditor : ImageKeyTypeEditor
    {
        protected bool HasNoImage { get; set; } = false;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService != null)
            {
                // A new control is built for each edit and disposed once the selection has been
                // read.
                using (var control = new ImageKeyDropDown(this.HasNoImage))
                {
                    IgtImageKeyIndex image = (IgtImageKeyIndex)value;
                    control.ShowDropDown(editorService, image);
                    // SelectedItem is null for row 0 and when no row is selected, so this cast
                    // does not fail and store may be null.
                    var store = (KeyImageStore)control.SelectedItem;

                    if (control.SelectedIndex == 0)
                    {
                        // 規定値を使用するのであれば、
                        // -1(Key値がなければ適用したImageListが使用される状態)を返す
                        return new IgtImageKeyIndex() { ImageList = image.ImageList, Index = image.Index };
                    }
                    else
                    {
                        // 規定値ではないならば、
                        // Key値を返す
                        if (image.Key != store?.Key)
                        {
                            return new IgtImageKeyIndex()
                            {
                                ImageList = image.ImageList,
                                Key = store?.Key ?? "",
                            };
                        }
                    }
                }
            }

            // 換えられないのならそのまま返す
            return value;
        }
    }
}
