/*
 * Shows one non-visual component as an icon and a name, draws a dashed frame while it is selected,
 * and starts selection and dragging through its own ItemDragManager. The icon box, the label and
 * the control itself all send their mouse events to the same handlers, so a press anywhere on the
 * item behaves the same way. A drag started here moves every selected sibling inside Parent, not
 * just this item. The item's width follows the autosized label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class ComponentStrageItem : UserControl
	{
		private IContainer components = null;
		private PictureBox IconPictureBox;
		private Label NameLabel;

		public ILayoutControl BaseCtrl { get; private set; }

#pragma warning disable format

		/// <summary>
		/// Drag state for this item only; Start is given Parent so DragItem.GetDragItems collects
		/// every selected sibling.
		/// </summary>
		private readonly ItemDragManager ItemDrag = new ItemDragManager();
		private bool _IsSelected = false;
		public bool IsSelected
		{
			get { return this._IsSelected; }
			set
			{
				this._IsSelected = value;
				// Refresh repaints at once, so the dashed frame always matches the new state.
				this.Refresh();
			}
		}
		public string ComponentName
		{
			get { return this.NameLabel.Text; }
			set { this.NameLabel.Text = value; this.Refresh(); }
		}

#pragma warning restore format

		public ComponentStrageItem(ILayoutControl baseControl)
		{
			this.InitializeComponent();
			this.BaseCtrl = baseControl;
			this.IconPictureBox.Image = baseControl.IconImage;
		}

		private void ComponentStrageItem_MouseDown(object sender, MouseEventArgs e)
		{
			// The second press of a double click is ignored here; the double-click handler opens
			// property editing instead.
			if (e.Clicks == 2) { return; }

			// A press while a drag is under way only ends that drag.
			if (this.ItemDrag.IsDragNow) { this.ItemDrag.End(); return; }

			if (e.Button == MouseButtons.Left)
			{
				// Ctrl+left toggles this component in the selection and starts no drag.
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
				{
					ControlSelectManager.ChangeSelected(this.BaseCtrl);
				}
				else
				{
					// An item that is already selected keeps the current multi-selection, so the
					// whole group is dragged.
					if (!this.IsSelected)
						{ ControlSelectManager.SelectControl(this.BaseCtrl); }
					this.ItemDrag.Start(this.Parent);
				}
				MainForm.SetFocusControl();
			}
			else if (e.Button == MouseButtons.Right)
			{
				// A right press selects the item only if it is not selected yet; it never starts a
				// drag.
				if (!this.IsSelected)
				{
					ControlSelectManager.SelectControl(this.BaseCtrl);
					MainForm.SetFocusControl();
				}
			}
		}
		private void ComponentStrageItem_MouseMove(object sender, MouseEventArgs e)
			{ this.ItemDrag.Move(); }
		private void ComponentStrageItem_MouseUp(object sender, MouseEventArgs e)
			{ this.ItemDrag.End(); }
		private void ComponentStrageItem_MouseDoubleClick(object sender, MouseEventArgs e)
			{ ControlManager.CtrlPropertyGrid.EditSelectedProerty(); }

		private void ComponentStrageItem_Paint(object sender, PaintEventArgs e)
		{
			// An unselected item draws its frame in the parent's back colour, which erases the
			// dashed frame.
			var frameColor = (this.IsSelected) ?
				IgtControlUtility.GetDashColor(this.Parent.BackColor) : this.Parent.BackColor;
			var pen = new Pen(frameColor, 1);
			// Width-1 and Height-1 keep the right and bottom edges inside the client area.
			var rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

			pen.DashStyle = DashStyle.Dash;
			e.Graphics.DrawRectangle(pen, rect);
			pen.Dispose();
		}

		private void NameLabel_Resize(object sender, EventArgs e)
			{ this.Width = this.NameLabel.Left + this.NameLabel.Width + 5; }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.IconPictureBox = new PictureBox();
			this.NameLabel = new Label();
			((ISupportInitialize)(this.IconPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// IconPictureBox
			// 
			this.IconPictureBox.Location = new Point(4, 4);
			this.IconPictureBox.Name = "IconPictureBox";
			this.IconPictureBox.Size = new Size(16, 16);
			this.IconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
			this.IconPictureBox.TabIndex = 0;
			this.IconPictureBox.TabStop = false;
			this.IconPictureBox.MouseDoubleClick += new MouseEventHandler(this.ComponentStrageItem_MouseDoubleClick);
			this.IconPictureBox.MouseDown += new MouseEventHandler(this.ComponentStrageItem_MouseDown);
			this.IconPictureBox.MouseMove += new MouseEventHandler(this.ComponentStrageItem_MouseMove);
			this.IconPictureBox.MouseUp += new MouseEventHandler(this.ComponentStrageItem_MouseUp);
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Location = new Point(25, 7);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new Size(34, 12);
			this.NameLabel.TabIndex = 1;
			this.NameLabel.Text = "Name";
			this.NameLabel.MouseDoubleClick += new MouseEventHandler(this.ComponentStrageItem_MouseDoubleClick);
			this.NameLabel.MouseDown += new MouseEventHandler(this.ComponentStrageItem_MouseDown);
			this.NameLabel.MouseMove += new MouseEventHandler(this.ComponentStrageItem_MouseMove);
			this.NameLabel.MouseUp += new MouseEventHandler(this.ComponentStrageItem_MouseUp);
			this.NameLabel.Resize += new EventHandler(this.NameLabel_Resize);
			// 
			// ComponentStrageItem
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.IconPictureBox);
			this.Cursor = Cursors.SizeAll;
			this.Name = "ComponentStrageItem";
			this.Size = new Size(66, 24);
			this.Paint += new PaintEventHandler(this.ComponentStrageItem_Paint);
			this.MouseDoubleClick += new MouseEventHandler(this.ComponentStrageItem_MouseDoubleClick);
			this.MouseDown += new MouseEventHandler(this.ComponentStrageItem_MouseDown);
			this.MouseMove += new MouseEventHandler(this.ComponentStrageItem_MouseMove);
			this.MouseUp += new MouseEventHandler(this.ComponentStrageItem_MouseUp);
			((ISupportInitialize)(this.IconPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
