/*
 * A borderless, non-top-level form used as a selection band over a container. DragStart adds it as
 * a child at the press point. DragMove stretches it to the rectangle between the press point and
 * the pointer. DragEnd selects every visible layout control or component item it intersects, then
 * detaches the form. Its Region is a 1-pixel ring, so only the dotted outline covers the children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class SelectAreaForm : Form
	{
		private IContainer components = null;
		private Point DragBasePoint;

		public bool IsDragNow { get; private set; }

		public SelectAreaForm()
		{
			this.InitializeComponent();
			// TopLevel false lets the form be added as a child control of the container.
			this.TopLevel = false;
			this.TopMost = true;
			this.Size = new Size();
		}

		public void DragStart(Control parent)
		{
			this.IsDragNow = true;
			// The press point is stored in the parent's client coordinates.
			this.DragBasePoint = parent.PointToClient(Control.MousePosition);

			var panel = parent as ILayoutControl;
			if (panel != null)
			{
				// The container becomes selected, with its frame hidden while the band is shown.
				ControlSelectManager.SelectControl(panel);
				panel.SelectedFrame.Hide();
			}

			MainForm.SetKeyboardEnabled(false);
			// The band starts empty at the press point, so a click without movement shows no frame
			// and meets nothing (Mono keeps a minimum size where the band last was).
			this.Bounds = new Rectangle(this.DragBasePoint, new Size());
			this.Parent = parent;
			this.BringToFront();
			this.Show();
		}

		public void DragMove()
		{
			if (!this.IsDragNow) { return; }

			var mousePoint = this.Parent.PointToClient(Control.MousePosition);
			var groupRect = new Rectangle();

			// The rectangle is normalised to a positive size in any drag direction: a press at
			// (50,40) and a pointer at (20,70) give X 20, Width 30, Y 40, Height 30.
			if (this.DragBasePoint.X < mousePoint.X)
			{
				groupRect.X = this.DragBasePoint.X;
				groupRect.Width = mousePoint.X - this.DragBasePoint.X;
			}
			else
			{
				groupRect.X = mousePoint.X;
				groupRect.Width = this.DragBasePoint.X - mousePoint.X;
			}
			if (this.DragBasePoint.Y < mousePoint.Y)
			{
				groupRect.Y = this.DragBasePoint.Y;
				groupRect.Height = mousePoint.Y - this.DragBasePoint.Y;
			}
			else
			{
				groupRect.Y = mousePoint.Y;
				groupRect.Height = this.DragBasePoint.Y - mousePoint.Y;
			}
			this.Bounds = groupRect;
			// Update repaints the parent at once, so the area the band leaves is redrawn without
			// delay.
			this.Parent.Update();
		}

		public void DragEnd()
		{
			if (!this.IsDragNow) { return; }

			this.IsDragNow = false;
			var ctrlList = new List<ILayoutControl>();
			for (int i = 0; i < this.Parent.Controls.Count; i++)
			{
				var baseCtrl = this.Parent.Controls[i];
				var ctrl = baseCtrl as ILayoutControl;
				if (ctrl != null)
				{
					// Rectangle.IntersectsWith needs a real overlap, so edges that only touch do
					// not count.
					if (ctrl.LayoutVisible && this.Bounds.IntersectsWith(baseCtrl.Bounds))
						{ ctrlList.Add(ctrl); }
				}
				else
				{
					var item = this.Parent.Controls[i] as ComponentStrageItem;
					if ((item != null) &&
						item.Visible &&
						this.Bounds.IntersectsWith(item.Bounds))
					{
						// Component items add the component they stand for, so the selection holds
						// components, not item controls.
						ctrlList.Add(item.BaseCtrl);
					}
				}
			}

			// If nothing was hit, the component panel selects the form; any other container
			// selects itself.
			if (0 < ctrlList.Count)
				{ ControlSelectManager.SelectControls(ctrlList.ToArray()); }
			else if (this.Parent is ModuleControl.ComponentStragePanel)
				{ ControlSelectManager.SelectForm(); }
			else
				{ ControlSelectManager.SelectControl((ILayoutControl)this.Parent); }
			

			this.Hide();
			// Detaching removes the band from the container's Controls until the next DragStart.
			this.Parent = null;
			MainForm.SetKeyboardEnabled(true);
		}

		private void SelectAreaForm_Paint(object sender, PaintEventArgs e)
		{
			// The outline colour is derived from the parent's background.
			var pen = new Pen(IgtControlUtility.GetDashColor(this.Parent.BackColor));
			var rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);

			pen.DashStyle = DashStyle.Dot;
			e.Graphics.DrawRectangle(pen, rect);
			pen.Dispose();
		}

		private void SelectAreaForm_Resize(object sender, EventArgs e)
		{
			var path = new GraphicsPath();
			path.AddRectangle(new Rectangle(new Point(), this.Size));
			// With the default alternate fill, the inner rectangle cuts a hole in the outer one,
			// leaving a 1-pixel ring.
			path.AddRectangle(new Rectangle(1, 1, this.Width - 2, this.Height - 2));
			this.Region = new Region(path);
		}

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
			this.SuspendLayout();
			// 
			// SelectAreaForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.BackgroundImageLayout = ImageLayout.Center;
			this.ClientSize = new Size(800, 450);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "SelectAreaForm";
			this.Text = "DragAreaForm";
			this.Paint += new PaintEventHandler(this.SelectAreaForm_Paint);
			this.Resize += new EventHandler(this.SelectAreaForm_Resize);
			this.ResumeLayout(false);
		}
	}
}
