/*
 * Hosts ComponentStrageItem controls in a panel and places them in a left-to-right flow that wraps
 * to a new row when an item would pass the visible right edge. Mouse presses on the panel start or
 * end a rubber-band selection through SelectAreaForm, and a right click calls
 * ControlSelectManager.SelectForm. Adding, clearing, selecting all and sorting all work on the
 * panel's Controls collection. Sorting lays the visible items out again and records their earlier
 * locations as one undo step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Alveria.AlveriaControl;
using Alveria.AlveriaControl.DragModule;
using Alveria.ModuleControl.ComponentSort;
using Alveria.UndoRedo;

namespace Alveria.ModuleControl
{
	/// <summary>
	/// コンポーネントストレージパネル
	/// </summary>
	public class ComponentStragePanel : Panel
    {
		/// <summary>ドロップ可能？</summary>
		public bool CanDrop { get; set; }

        #region ドラッグドロップ

        /// <summary>ドロップ可能な場合はコピーにする</summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);

			// When CanDrop is false the effect is not set here, so this panel does not itself
			// accept the drag.
			if (this.CanDrop)
			{
				drgevent.Effect = DragDropEffects.Copy;
			}
        }


		/// <summary>SelectAreaForm</summary>
		private SelectAreaForm SelectArea = new SelectAreaForm();

		/// <summary>パネルクリック時</summary>
		protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

			// A press while the selection drag is still active ends that drag rather than starting
			// a second one.
			if (SelectArea.IsDragNow)
			{
				SelectArea.DragEnd();
			}
			else
			{
				if (e.Button == MouseButtons.Left)
				{
					SelectArea.DragStart(this);
				}
				else if (e.Button == MouseButtons.Right)
				{
					ControlSelectManager.SelectForm();
				}
			}
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			SelectArea.DragMove();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			SelectArea.DragEnd();
		}

        #endregion

		/// <summary>
		/// すべてのコントロールを選択
		/// </summary>
		public void SelectAllComponent()
		{
			// Only visible ComponentStrageItem children count, and the selection is made of their
			// BaseCtrl objects rather than the panel items themselves.
			List<ILayoutControl> ctrls = new List<ILayoutControl>();
			foreach (Control control in this.Controls)
			{
				ComponentStrageItem item = control as ComponentStrageItem;
				if (item != null && item.Visible)
				{
					ctrls.Add(item.BaseCtrl);
				}
			}

			ControlSelectManager.SelectControls(ctrls.ToArray());
		}

		/// <summary>
		/// コンポーネントを追加
		/// </summary>
		public void AddComponent(ILayoutComponent component, bool isAutoSetLocation)
		{
			ComponentStrageItem item = component.DisplayCtrl;

			// オートフローで追加する場合
			if (isAutoSetLocation)
			{
				// 新しい場所には座標情報が入らない為、自動でフローする様に実装

				// フロー開始座標
				Point flowPoint = new Point(0, 10);

				// This finds the right end of the lowest row. A control with a greater Top moves
				// flowPoint to that control's row, and on the same Top the furthest Right wins.
				// For example, items at X 10 and X 70, both 50 wide with Top 10, give flowPoint
				// (120, 10).
				foreach (Control ctrl in this.Controls)
				{
					if (!ctrl.Visible) continue;

					// 高さが同じだったら横にする
					if (flowPoint.Y < ctrl.Top)
					{
						flowPoint = new Point(ctrl.Right, ctrl.Top);
					}
					else if (flowPoint.Y == ctrl.Top && flowPoint.X < ctrl.Right)
					{
						flowPoint.X = ctrl.Right;
					}
				}

				// The new item goes 10 pixels to the right of that point. It is checked against
				// the client area shifted by the current AutoScrollPosition.
				Rectangle addRectangle = new Rectangle(new Point(flowPoint.X + 10, flowPoint.Y), item.Size);
				Rectangle flowArea = this.ClientRectangle;
				flowArea.Offset(this.AutoScrollPosition);

				// On a wrap the item starts at X 10, placed its own height plus 10 below
				// flowPoint.Y. The wrap uses the new item's height, not the height of the tallest
				// item in the row.
				if (flowArea.Right < addRectangle.Right)
				{
					// 画面からはみ出る場合は折り返す
					item.Location = new Point(10, flowPoint.Y + addRectangle.Height + 10);
				}
				else
				{
					// 高さ以外は同じ場所
					item.Location = addRectangle.Location;
				}
			}

			// Without auto layout the item keeps whatever Location it already had.
			this.Controls.Add(item);
		}

		/// <summary>
		/// すべてのコンポーネントをクリアする
		/// </summary>
		public void ClearComponent()
		{
			// 要素がなくなってしまう為、Array に取る
			Control[] ctrls = new Control[this.Controls.Count];

			this.Controls.CopyTo(ctrls, 0);

			// Every child is cast to ComponentStrageItem, so the panel must hold only such items
			// when this runs.
			foreach (ComponentStrageItem ctrl in ctrls)
			{
				((IDisposable)ctrl.BaseCtrl).Dispose();
			}
		}

		/// <summary>
		/// ソート可能か
		/// </summary>
		public bool CheckSortable()
		{
			// This returns true only when the panel is visible and at least one child of any type
			// is visible. An empty panel returns false.
			if (this.Visible)
			{
				foreach (Control control in Controls)
				{
					if (control.Visible)
					{
						return true;
					}
				}
			}

			return false;
		}

		#region ソート関連


		/// <summary>
		/// ComponentStrageItem 配列を取得
		/// </summary>
		/// <param name="locations">座標の配列</param>
		/// <returns>ComponentStrageItem 配列</returns>
		private ComponentStrageItem[] GetComponentControls(out Point[] locations)
		{
			// The locations are filled in the same order as the returned items, so index i in both
			// arrays refers to the same control.
			List<ComponentStrageItem> list = new List<ComponentStrageItem>();
			List<Point> locationList = new List<Point>();
			foreach (Control control in this.Controls)
			{
				ComponentStrageItem item = control as ComponentStrageItem;
				if (item != null && control.Visible)
				{
					list.Add(item);
					locationList.Add(control.Location);
				}
			}

			locations = locationList.ToArray();

			return list.ToArray();
		}

		/// <summary>
		/// ソートする
		/// </summary>
		/// <param name="comp">比較関数</param>
		private void Sort(IComparer comp)
		{
			ComponentStrageItem[] oldCtrls = GetComponentControls(out Point[] locations);
			// A copy is sorted so that oldCtrls keeps the original order, which matches the
			// locations array passed to the undo record.
			ComponentStrageItem[] ctrls = new ComponentStrageItem[oldCtrls.Length];
			oldCtrls.CopyTo(ctrls, 0);

			Array.Sort(ctrls, comp);

			// 全非表示化
			Array.ForEach(ctrls, ctrl => ctrl.Visible = false);

			// フロー開始座標
			Point flowPoint = new Point(0, 10);

			// This uses the same wrap rule as AddComponent, but flowPoint follows the item just
			// placed instead of scanning all controls.
			for (int i = 0; i < ctrls.Length; i++)
			{
				Rectangle flowArea = this.ClientRectangle;
				flowArea.Offset(this.AutoScrollPosition);
				Rectangle addRectangle = new Rectangle(new Point(flowPoint.X + 10, flowPoint.Y), ctrls[i].Size);

				if (flowArea.Right < addRectangle.Right)
				{
					// 画面からはみ出る場合は折り返す
					ctrls[i].Location = new Point(10, flowPoint.Y + addRectangle.Height + 10);
				}
				else
				{
					ctrls[i].Location = addRectangle.Location;
				}

				ctrls[i].Visible = true;

				// The next item is placed to the right of this one's final bounds, so after a wrap
				// the following items continue on the new row.
				flowPoint = new Point(ctrls[i].Right, ctrls[i].Top);
			}

			// One undo entry covers the whole sort and holds each item with its location from
			// before the sort.
			UndoManager.AddUndoData(new ComponentMoveUndoData(oldCtrls, locations));
		}

		/// <summary>
		/// ComponentType でソートする
		/// </summary>
		public void SortForTypeName()
		{
			this.Sort(new TypeNameComparer());
		}

		/// <summary>
		/// 名前でソートする
		/// </summary>
		public void SortForName()
		{
			this.Sort(new NameComparer());
		}
		#endregion
	}
}
