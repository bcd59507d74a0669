/*
 * A hidden cross-arrow PictureBox that serves as a drag handle for one layout control. Pressing it
 * selects the owner and starts ItemDragManager on the owner's parent; moves continue the drag and
 * the release ends it. The handle stays visible only while its owner is undocked.
 */
using System;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragIconControl : PictureBox
	{
		public ILayoutControl BaseCtrl;
		private ItemDragManager ItemDrag = new ItemDragManager();
		public bool CanDrag
		{
			// CanDrag is stored in the cursor itself, so setting Cursor anywhere else also changes
			// it.
			get { return (this.Cursor == Cursors.SizeAll); }
			set { this.Cursor = (value) ? Cursors.SizeAll : Cursors.Default; }
		}

		public DragIconControl(ILayoutControl baseCtrl)
		{
			this.BaseCtrl = baseCtrl;
			this.Hide();
			this.BackColor = System.Drawing.Color.Transparent;
			this.CanDrag = true;
			this.Dock = DockStyle.None;
			this.SizeMode = PictureBoxSizeMode.AutoSize;
			this.Image = Properties.Resources.CrossArrow;
			// The highest TabIndex puts the handle last in the tab order.
			this.TabIndex = int.MaxValue;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (this.ItemDrag.IsDragNow) { this.ItemDrag.End(); return; }

			if (e.Button == MouseButtons.Left)
			{
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				{
					ControlSelectManager.ChangeSelected(this.BaseCtrl);
					return;
				}
				if (!this.BaseCtrl.SelectedFrame.Visible)
					{ ControlSelectManager.SelectControl(this.BaseCtrl); }

				// The drag items are collected from the owner's parent, which means the owner and
				// its selected siblings.
				if (this.CanDrag)
					{ this.ItemDrag.Start(this.BaseCtrl.Parent); }
			}
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{ base.OnMouseMove(e); this.ItemDrag.Move(); }
		protected override void OnMouseUp(MouseEventArgs e)
		{ base.OnMouseUp(e); this.ItemDrag.End(); }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (this.Visible)
			{
				// Setting Visible inside its own change handler runs this handler again with false
				// for a docked owner, which hides the handle and skips this block.
				this.Visible = (BaseCtrl as Control).Dock == DockStyle.None;
				this.BringToFront();
			}
		}
	}
}
