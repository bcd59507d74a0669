/*
 * A borderless multiline text box shown as a property-grid drop-down. ShowEditor blocks until the
 * drop-down closes, and EditText then holds the edited text.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaString
{
	public partial class StringEditorControl : UserControl
	{
		public string EditText => EditorTextBox.Text;

		public StringEditorControl()
		{
			InitializeComponent();
		}

		public void ShowEditor(IWindowsFormsEditorService s, string value)
		{
			EditorTextBox.Text = value;
			s.DropDownControl(this);
		}

	}
}
