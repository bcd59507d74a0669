/*
 * Combo box listing ILayoutControl items. Choosing an entry selects that control through
 * ControlSelectManager, the formatted text is the control's Name, and owner drawing shows the Name
 * in bold followed by its TypeName.
 */
using System.Drawing;
using System.Windows.Forms;

using Alveria.AlveriaControl;

namespace Alveria.ModuleControl
{
	/// <summary>
	/// コントロールコンボボックス(自作)
	/// </summary>
	public class ControlComboBox : ComboBox
	{
		/// <summary>選択変更時</summary>
		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged(e);

			// SelectedIndex is -1 when the selection is cleared, and in that case no control is
			// selected.
			if (this.SelectedIndex != -1)
			{
				ControlSelectManager.SelectControl((ILayoutControl)this.Items[this.SelectedIndex]);
			}
		}

		/// <summary>
		/// 名前を表示するように設定
		/// </summary>
		protected override void OnFormat(ListControlConvertEventArgs e)
		{
			base.OnFormat(e);

			ILayoutControl ctrl = (ILayoutControl)e.ListItem;

			e.Value = ctrl.Name;
		}

		/// <summary>
		/// 名前とタイプ名を表示する
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);

			// Drawing happens only for a real item index while the list holds items.
			if (e.Index != -1 && 0 < this.Items.Count)
			{
				Brush selectedBackColorBrush = new SolidBrush(e.BackColor);

				e.Graphics.FillRectangle(selectedBackColorBrush, e.Bounds);

				selectedBackColorBrush.Dispose();

				Brush textBrush = new SolidBrush(e.ForeColor);

				ILayoutControl ctrl = (ILayoutControl)this.Items[e.Index];
				Rectangle bounds = e.Bounds;

				// コントロール名
				Font font = new Font(e.Font, FontStyle.Bold);
				// The bold name is measured before it is drawn, so the TypeName can start 5 pixels
				// after it.
				SizeF size = e.Graphics.MeasureString(ctrl.Name, font);
				e.Graphics.DrawString(ctrl.Name, font, textBrush, bounds);

				font.Dispose();

				// TipText
				bounds.Offset((int)size.Width + 5, 0);
				e.Graphics.DrawString(ctrl.TypeName, e.Font, textBrush, bounds);

				textBrush.Dispose();
			}
		}
	}
}
