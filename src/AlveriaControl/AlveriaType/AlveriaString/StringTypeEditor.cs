/*
 * A drop-down property editor for multiline strings. It shows a StringEditorControl through the
 * editor service and compares the edited text with the original string. A new value is returned
 * only when the text actually changed.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaString
{
	/// <summary>
	/// 複数行の文字列を編集するドロップダウン エディター
	/// </summary>
	public class StringTypeEditor : UITypeEditor
	{
		/// <summary>
		/// エディタ表示形式
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// 値の編集。編集サービスが無い場合と、文字列が変わらなかった場合は元の値を返す
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService service)
			{
				using (var control = new StringEditorControl())
				{
					control.ShowEditor(service, (string)value);
					// This is a comparison of string contents, not of references. If the user
					// leaves the text unchanged, the original object is returned at the end of the
					// method.
					if (control.EditText != (string)value)
					{
						return control.EditText;
					}
				}
			}
			return value;
		}
	}
}
