/*
 * Lets a DateTime[] property be edited through the date dialog. The value is shown modally, and
 * the form's Dates array is returned only when the user confirms with OK.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaDate
{
	public class DateTypeEditor : UITypeEditor
	{
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
			{
                var current = (DateTime[])value;
				using (var form = new DateEditForm(current))
				{
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                    {
                        return (form.Dates);
                    }
				}
			}
            // On Cancel, or when no editor service is available, the original array is returned
            // unchanged.
            return value;
		}
	}
}
