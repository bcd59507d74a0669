/*
 * Hooks the mouse events of a container layout control and chooses between moving the selected
 * children with ItemDragManager and drawing a selection band with SelectAreaForm. A mouse press
 * decides which of the two starts. Moves and releases go to both, and each ignores the call when
 * it is not active. Dispose unhooks the handlers and disposes the band form.
 */
using System;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.DragModule
{
	public class DragContrainerControl : IDisposable
	{
		private readonly ILayoutControl Ctrl;
		private readonly ItemDragManager ItemDrag = new ItemDragManager();
		private readonly SelectAreaForm SelectArea = new SelectAreaForm();

		public DragContrainerControl(ILayoutControl baseCtrl)
		{
			this.Ctrl = baseCtrl;
			// The cast requires the layout control to also be a Control.
			var baseControl = (Control)this.Ctrl;

			baseControl.MouseDown += this.OnMouseDown;
			baseControl.MouseMove += this.OnMouseMove;
			baseControl.MouseUp += this.OnMouseUp;
			baseControl.MouseDoubleClick += this.OnMouseDoubleClick;
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only single presses are handled here; double clicks go to OnMouseDoubleClick.
			if (e.Clicks != 1) { return; }

			// A press during an active drag or band finishes both and does nothing else.
			if (this.ItemDrag.IsDragNow || this.SelectArea.IsDragNow)
				{ this.ItemDrag.End(); this.SelectArea.DragEnd(); return; }

			if (e.Button == MouseButtons.Left)
			{
				var basePanel = (Control)this.Ctrl;
				var isControlKeyDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
				var mousePoint = Control.MousePosition;
				var clientPoint = basePanel.PointToClient(mousePoint);
				// The hit test uses client coordinates and skips invisible children.
				var hitControl = (ILayoutControl)basePanel.GetChildAtPoint(clientPoint, GetChildAtPointSkip.Invisible);

				if (hitControl != null)
				{
					if (isControlKeyDown)
					{
						ControlSelectManager.ChangeSelected(hitControl);
						return;
					}
					// A child that is already framed keeps the existing multi-selection for the
					// drag.
					if (!hitControl.SelectedFrame.Visible)
						{ ControlSelectManager.SelectControl(hitControl); }

					// Docked children and tab controls are selected but not dragged.
					if (((Control)hitControl).Dock == DockStyle.None &&
						!(hitControl is AlveriaContainer.IgtTabControl))
					{
						this.ItemDrag.Start(basePanel);
						return;
					}
				}
				else
				{
					// Ctrl+click on empty space toggles the container itself, unless the container
					// is the form.
					if (!(this.Ctrl is IgtForm) &&
						isControlKeyDown)
					{
						ControlSelectManager.ChangeSelected(this.Ctrl);
						return;
					}
					this.SelectArea.DragStart(basePanel);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// 選択しているコントロールの背面にコントロールがある場合はコントロールを選択する。

				var basePanel = (Control)this.Ctrl;
				var mousePoint = Control.MousePosition;
				var clientPoint = basePanel.PointToClient(mousePoint);
				var hitControl = (ILayoutControl)basePanel.GetChildAtPoint(clientPoint, GetChildAtPointSkip.Invisible);

				// A right click selects the child under the pointer if it is not framed yet;
				// otherwise it selects the container if that is not selected. A right click never
				// starts a drag.
				if (hitControl != null)
				{
					if (!hitControl.SelectedFrame.Visible)
						{ ControlSelectManager.SelectControl(hitControl); }
				}
				else if (!this.Ctrl.IsSelected)
					{ ControlSelectManager.SelectControl(this.Ctrl); }
			}
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Both are called; each returns early when it is not active.
			this.ItemDrag.Move();
			this.SelectArea.DragMove();
		}
		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			this.ItemDrag.End();
			this.SelectArea.DragEnd();
		}
		private void OnMouseDoubleClick(object sender, MouseEventArgs e)
		{
			ControlManager.CtrlPropertyGrid.EditSelectedProerty();
		}

		/// <summary>
		/// The finalizer passes false, so managed objects are only touched on the Dispose path.
		/// </summary>
		~DragContrainerControl() { this.Dispose(false); }

		/// <summary>
		/// 現在のインスタンスによって使用されているすべてのリソースを解放します。
		/// </summary>
		public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }

		/// <summary>
		/// リソースを解放します。
		/// </summary>
		/// <param name="isDisposing">マネージ状態のオブジェクトを解法する場合は、true。それ以外は false。</param>
		protected virtual void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				this.SelectArea.Dispose();

				var baseCtrl = this.Ctrl as Control;

				// Removing the handlers stops the container from routing its events to this
				// instance.
				baseCtrl.MouseDown -= this.OnMouseDown;
				baseCtrl.MouseMove -= this.OnMouseMove;
				baseCtrl.MouseUp -= this.OnMouseUp;
				baseCtrl.MouseDoubleClick -= this.OnMouseDoubleClick;
			}
		}
	}
}
