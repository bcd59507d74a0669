using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.UndoRedo;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// イメージリストの Images を編集するモーダルの UITypeEditor
    /// </summary>
    public class ImageListItemsTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
            {
                var current = (KeyImageDictionary)value;
                // The form edits a copy of the list, so Cancel leaves the dictionary untouched and
                // on OK this copy becomes the undo snapshot.
                var origin = new KeyImageStore[current.Count];
                current.CopyTo(origin, 0);
                using (var form = new ImageListItemsEditForm(origin))
                {
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                    {
                        UndoManager.AddUndoData(new ListPropertyUndoData<KeyImageStore>((ILayoutControl)context.Instance, origin, context.PropertyDescriptor));
                        current.Clear();
                        current.AddRange(form.Images);
                    }
                }
            }
            // Changes are made in place, so the same dictionary is returned in both cases.
            return value;
        }
    }
}
