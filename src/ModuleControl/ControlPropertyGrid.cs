/*
 * Property grid that turns each value edit into an undo entry. When the selected objects change,
 * it caches their property descriptors and the bounds of the selected controls. When a row is
 * selected, it records each object's current value for that property. After a change or reset it
 * passes these captured values to PropertyUndoData, or to ReadOnlyPropertyUndoData when the
 * top-level property is read-only, and then captures again for the next edit. Refresh raises a
 * flag so that events fired during the refresh leave the captured values alone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alveria.AlveriaControl;
using Alveria.UndoRedo;

namespace Alveria.ModuleControl
{
	/// <summary>
	/// コントロールプロパティグリッド(自作)
	/// </summary>
	public class ControlPropertyGrid : PropertyGrid
	{
		/// <summary>WM_MOUSEACTIVATE</summary>
		private const int WM_MOUSEACTIVATE = 0x0021;

		/// <summary>アクティブ判定</summary>
		public bool IsActivate { get; private set; }

		/// <summary>
		/// PropertyDescriptorCollection
		/// </summary>
		private PropertyDescriptorCollection[] DescCollections;
		/// <summary>親 PropertyDescriptor</summary>
		private PropertyDescriptor[] ParentDescriptors;
		/// <summary>PropertyDescriptor</summary>
		private PropertyDescriptor[] Descriptors;
		/// <summary>OldValue</summary>
		private object[] OldValues;
		/// <summary>IsDefaultArray</summary>
		private bool[] IsDefaultArray;
		/// <summary>読取専用</summary>
		private bool IsReadOnly;
		/// <summary>OldBounds</summary>
		private Rectangle[] OldBounds;
		/// <summary>一時リフレッシュ中</summary>
		private bool IsRefreshNow;

		/// <summary>オブジェクト変更時</summary>
		protected override void OnSelectedObjectsChanged(EventArgs e)
		{
			base.OnSelectedObjectsChanged(e);

			// Mono's Refresh sets the same objects again (and a modal editor's dialog refreshes
			// the grid); the values captured before the edit are kept.
			if (this.IsRefreshNow)
				return;

			// A new selection starts inactive until the next WM_MOUSEACTIVATE arrives.
			this.IsActivate = false;

			// These are cleared first, so a null SelectedObjects leaves no data from the previous
			// selection.
			this.DescCollections = null;
			this.OldValues = null;
			this.IsDefaultArray = null;

			if (this.SelectedObjects != null)
			{
				int length = this.SelectedObjects.Length;
				this.DescCollections = new PropertyDescriptorCollection[length];
				this.OldValues = new object[length];
				this.IsDefaultArray = new bool[length];

				// ChangePropertyValue pairs these bounds and the per-object arrays with
				// ControlSelectManager.GetSelectedCtrls(), so that selection must match
				// SelectedObjects in count and order.
				this.SetControlBounds();

				for (int i = 0; i < length; i++)
				{
					// One collection is kept per object, because each selected object may be a
					// different type; descriptors are looked up in it by name later.
					this.DescCollections[i] = TypeDescriptor.GetProperties(this.SelectedObjects[i]);
				}

				// The grid may keep a row selected for the new objects without raising
				// SelectedGridItemChanged (Mono's does), so its values before the edit are taken here.
				if (this.SelectedGridItem?.PropertyDescriptor != null)
					this.SetOldValues(this.SelectedGridItem);
			}
		}

		#region プロパティ値の変更

		/// <summary>プロパティ変更時</summary>
		protected override void OnSelectedGridItemChanged(SelectedGridItemChangedEventArgs e)
		{
			base.OnSelectedGridItemChanged(e);

			if (!this.IsRefreshNow)
			{
				// Values are captured again only when the row moves to a different property;
				// reselecting the same descriptor keeps the captured values.
				if (e.NewSelection != null && e.NewSelection.PropertyDescriptor != e.OldSelection?.PropertyDescriptor)
				{
					this.SetOldValues(e.NewSelection);
				}
			}
		}

		/// <summary>
		/// リフレッシュ
		/// </summary>
		public override void Refresh()
		{
			// The flag surrounds base.Refresh, so selection and row events raised inside it skip
			// capturing.
			this.IsRefreshNow = true;
			base.Refresh();
			this.IsRefreshNow = false;
		}

		/// <summary>プロパティ値の変更後</summary>
		protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
		{
			base.OnPropertyValueChanged(e);
			// By this point the grid has already written the new value, so the undo entry uses the
			// values captured before the edit.
			this.ChangePropertyValue();
		}

		#region プロパティのリセット

		/// <summary>プロパティリセット時</summary>
		public new void ResetSelectedProperty()
		{
			// On a read-only property the reset is not performed, and no undo entry is added.
			if (!this.IsReadOnly)
			{
				base.ResetSelectedProperty();
				this.ChangePropertyValue();
			}
		}

		/// <summary>プロパティ変更時処理</summary>
		private void ChangePropertyValue()
		{
			ILayoutControl[] selectCtrls = ControlSelectManager.GetSelectedCtrls();

			IUndoData undo;
			// IsReadOnly and the arrays come from the last SetOldValues call, which ran for the
			// row selected when the edit began.
			if (this.IsReadOnly)
				undo = new ReadOnlyPropertyUndoData(selectCtrls, this.OldValues, this.ParentDescriptors, this.Descriptors, this.OldBounds);
			else
				undo = new PropertyUndoData(selectCtrls, this.OldValues, this.IsDefaultArray, this.Descriptors, this.OldBounds);

			UndoManager.AddUndoData(undo);

			// The new values become the baseline for the next edit on the same row, because
			// changing a value does not change the selected row.
			this.SetOldValues(this.SelectedGridItem);
			this.SetControlBounds(); // エディット前処理では無いのでリセット後に行う
		}

		/// <summary>古い値の保持</summary>
		private void SetOldValues(GridItem gridItem)
		{
			// プロパティ参照用Item取得
			GridItem item = gridItem;
			while (item.Parent.GridItemType == GridItemType.Property) item = item.Parent;

			// プロパティグループやカテゴリは取れないのでスキップ
			PropertyDescriptor picked = item.PropertyDescriptor;

			// The loop above climbs from a nested row to its top-level property row. picked is
			// null for rows that are not properties, and in that case the earlier captured data is
			// left unchanged.
			if (picked != null)
			{
				this.IsReadOnly = picked.IsReadOnly;
				string name = picked.Name;


				// This array is sized to SelectedObjects, while OldValues and IsDefaultArray keep
				// the size set in OnSelectedObjectsChanged.
				this.Descriptors = new PropertyDescriptor[this.SelectedObjects.Length];


				if (this.IsReadOnly)
				{
					// For a row nested under a read-only top-level property, each old value is
					// read from the object returned by the parent property. The child descriptor
					// is found by name among the parent's child properties.
					if (gridItem != item)
					{
						// プロパティ参照用Item != gridItem = (読取専用の)展開前プロパティ

						// 親プロパティを取得
						string childName = gridItem.PropertyDescriptor.Name;
						this.ParentDescriptors = new PropertyDescriptor[this.SelectedObjects.Length];
						for (int i = 0; i < this.SelectedObjects.Length; i++)
						{
							// The lookup is case-sensitive and uses the top-level property name in
							// each object's cached collection.
							this.ParentDescriptors[i] = this.DescCollections[i].Find(name, false);

							// 親プロパティが持つ値を取る
							var parentValue = this.ParentDescriptors[i].GetValue(this.SelectedObjects[i]);

							// 親プロパティからセット
							PropertyDescriptorCollection parentCollection = this.ParentDescriptors[i].GetChildProperties();

							this.Descriptors[i] = parentCollection.Find(childName, false);
							this.OldValues[i] = this.Descriptors[i].GetValue(parentValue);
						}

						return;
					}
				}
				else
				{
					for (int i = 0; i < this.SelectedObjects.Length; i++)
					{
						this.Descriptors[i] = this.DescCollections[i].Find(name, false);
						this.OldValues[i] = this.Descriptors[i].GetValue(this.SelectedObjects[i]);
						// A value is marked default when CanResetValue is false, meaning the
						// property currently has nothing to reset.
						this.IsDefaultArray[i] = !this.Descriptors[i].CanResetValue(this.SelectedObjects[i]);
					}
				}
			}
		}
		#endregion

		#region サイズ、座標設定

		/// <summary>
		/// コントロールの位置を設定する
		/// </summary>
		public void SetControlBounds()
		{
			ILayoutControl[] ctrls = ControlSelectManager.GetSelectedCtrls();

			// There is one slot per selected control; slots for entries that are not WinForms
			// Controls stay Rectangle.Empty.
			this.OldBounds = new Rectangle[ctrls.Length];

			for (int i = 0; i < OldBounds.Length; i++)
			{
				if (ctrls[i] is Control control)
				{
					this.OldBounds[i] = control.Bounds;
				}
			}
		}
		#endregion

		/// <summary>
		/// F4キーを押して編集状態にする
		/// </summary>
		public void EditSelectedProerty()
		{
			// The grid is focused and the row selected first, so the F4 keystroke sent next
			// reaches this grid's selected row.
			this.Select();
			this.SelectedGridItem.Select();
			SendKeys.SendWait("{F4}");
		}
		#endregion

		#region 設定復元

		#region アクティベート関連

		/// <summary>WndProc</summary>
		protected override void WndProc(ref Message m)
		{
			// Base handling runs first. The flag is then set on every mouse activation, whatever
			// part of the grid was clicked.
			base.WndProc(ref m);

			// コントロールの選択でプロパティグリッドをアクティベート
			if (m.Msg == WM_MOUSEACTIVATE)
				this.IsActivate = true;
		}

		/// <summary>Enable 変更時</summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.IsActivate = false;
		}
		#endregion
		#endregion
	}
}
