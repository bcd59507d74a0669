/*
 * A modal property-grid editor for a list of strings. It copies the list into an array by
 * reflection, shows that array in a StringArrayEditForm, and on OK records an undo entry before
 * replacing the list's contents.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Alveria.UndoRedo;


namespace Alveria.AlveriaControl.AlveriaType.AlveriaString
{
    public class StringArrayTypeEditor : UITypeEditor
    {
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (service != null)
			{
				// Reflection lets any list type work if it has Count, CopyTo(string[], int),
				// Clear() and AddRange(string[]). Value must not be null here.
				Type type = value.GetType();
				string[] origin =
					new string[
						(int)type.GetProperty("Count").GetValue(value)];
				type.GetMethod("CopyTo", new[] { typeof(string[]), typeof(int) }).Invoke(value, new object[] { origin, 0 });

				using (var form = new StringArrayEditForm(origin))
				{
					if (service.ShowDialog(form) == DialogResult.OK)
					{
						// Undo is recorded only when the edited instance is an ILayoutControl, and
						// origin still holds the items from before the edit.
						ILayoutControl layout = context.Instance as ILayoutControl;
						if (layout != null)
							UndoManager.AddUndoData(
								new ListPropertyUndoData<string>(
									layout, origin, context.PropertyDescriptor));

						type.GetMethod("Clear", new Type[0]).Invoke(value, new object[0]);
						type.GetMethod("AddRange", new[] { typeof(string[]) }).Invoke(value, new object[] { form.EditingArray });
					}
				}
			}
			// The same instance is returned after being changed in place.
			return value;
		}


	}

}
