/*
 * Edits an IgtImageKeyIndex property through an ImageIndexDropDown whose first row is a label,
 * then builds a new value from the row picked. The drop-down is always created with that label
 * row. HasNoImage, which subclasses set, decides only whether the label reads "(なし)" or "(既定値)".
 * The incoming value's image list is carried into every value this editor builds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// (既定値)表記を可能にする
    /// ImageIndexTypeEditorを継承している
    /// </summary>
    public class ImageIndexDefaultTypeEditor : ImageIndexTypeEditor
    {
        /// <summary>
        /// 値がない選択ができるかどうか
        /// </summary>
        protected bool HasNoImage { get; set; } = false;

        /// <summary>
        /// Without the editor service no drop-down can be shown, so the value comes back unchanged.
        /// Otherwise the value must be an IgtImageKeyIndex, because it is cast directly.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService != null)
            {
                using (var control = new ImageIndexDropDown(hasDefaultImage: true, hasNoImage: this.HasNoImage))
                {
                    var image = (IgtImageKeyIndex)value;
                    control.ShowDropDown(editorService, image);

                    // With the label row present, a -1 here comes from row 0, because the
                    // drop-down maps row 0 to -1 and image row n to n - 1.
                    if (control.SelectedIndex == -1)
                    {
                        // 規定値 or なしを選択した場合
                        if (image.Key == "")
                        {
                            // 規定値を使用するのであれば、
                            // -1(Key値がなければ適用したImageListが使用される状態)を返す
                            return new IgtImageKeyIndex(image.ImageList, false);
                        }
                        else
                        {
                            // Key値が設定されていればそのKey値を返す
                            return new IgtImageKeyIndex() { ImageList = image.ImageList, Key = image.Key };
                        }
                    }
                    else
                    {
                        // 決定したIndex値を返す
                        return new IgtImageKeyIndex() { ImageList = image.ImageList, Index = control.SelectedIndex };
                    }
                }
            }
            else
            {
                return value;
            }
        }
    }
}
