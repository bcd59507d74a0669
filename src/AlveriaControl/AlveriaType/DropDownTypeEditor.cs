/*
 * Property-grid editor that shows a drop-down of T values and returns the one the user picks;
 * ControlSelectDropDown.ShowDropDown<T> fills and shows that list.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType
{
    public class DropDownTypeEditor<T> : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // エディタサービスの取得
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Without the editor service no drop-down can be shown, so the current value is
            // returned unchanged.
            if (editorService == null)
            {
                return value;
            }

            object selectedObject;
            using (var selectListDropDown = new ControlSelectDropDown())
            {
                selectListDropDown.ShowDropDown<T>(editorService, value);
                // SelectedItem is read inside the using block, before the drop-down is disposed.
                selectedObject = selectListDropDown.SelectedItem;
            }

            // エディタサービスの戻り値 を返します
            return selectedObject;
        }
    }
}
