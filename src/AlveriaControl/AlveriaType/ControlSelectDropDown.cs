/*
 * A drop-down list for picking a layout control of type T from ControlManager.CtrlCombo, with an
 * empty first entry meaning none. ShowDropDown fills and sizes the list, preselects the current
 * value, and blocks until a click closes it. SelectedItem then gives the choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using ListBox = System.Windows.Forms.ListBox;

namespace Alveria.AlveriaControl.AlveriaType
{
	public partial class ControlSelectDropDown : UserControl
	{
		public object SelectedItem
		{
			get
			{
				int selectedIndex = this.CtrlSelectListBox.SelectedIndex;
				// Index 0 is the empty entry, which maps to null.
				if (selectedIndex == 0)
					return null;
				else
					return CtrlSelectListBox.SelectedItem;
			}
		}


		public ControlSelectDropDown()
		{
			InitializeComponent();
		}

		public void ShowDropDown<T>(IWindowsFormsEditorService s, object value)
		{
			List<ILayoutControl> list = new List<ILayoutControl>();
			foreach (ILayoutControl control in ControlManager.CtrlCombo.Items)
			{
				if(control is T)
					list.Add(control);
			}

			ListBox.ObjectCollection items = CtrlSelectListBox.Items;
			items.AddRange(list.ToArray());
			// The empty entry is put in front after the controls are added, so the controls start
			// at index 1.
			items.Insert(0, "");

			int itemCount = CtrlSelectListBox.Items.Count;
			const int maxItemCount = 10;
			if (maxItemCount < itemCount)
				itemCount = maxItemCount;

			// For example, 3 controls give 4 items, so the height is 16*4+5=69. Past 10 items the
			// height caps at 165 and the list scrolls.
			Height = CtrlSelectListBox.ItemHeight * itemCount + 5;

			if (value == null)
				CtrlSelectListBox.SelectedIndex = 0;
			else if (CtrlSelectListBox.Items.Contains(value))
			{
				// A value not in the list leaves the selection unchanged.
				CtrlSelectListBox.SelectedItem = value;
			}

			// The handler is attached only while DropDownControl blocks, and it is removed
			// afterwards.
			CtrlSelectListBox.Click += closeDropDown;
			s.DropDownControl(this);
			CtrlSelectListBox.Click -= closeDropDown;

			void closeDropDown(object sender, EventArgs e) => s.CloseDropDown();
		}

		private void CtrlSelectListBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			int index = e.Index;
			const int noItemIndex = -1;
			if (index == noItemIndex || CtrlSelectListBox.Items.Count <= 0)
				return;

			Brush bkBrush = new SolidBrush(e.BackColor);
			e.Graphics.FillRectangle(bkBrush, e.Bounds);
			bkBrush.Dispose();

			string itemText;
			var ctrl = CtrlSelectListBox.Items[index] as ILayoutControl;
			// Non-control entries, such as the leading empty string, are drawn as "(なし)".
			itemText = ctrl != null ? ctrl.Name : "(なし)";

			SizeF strSize = e.Graphics.MeasureString(itemText, e.Font);

			Rectangle rect = e.Bounds;
			// Centres the text vertically; a 16-pixel row with 12-pixel text moves down
			// (16-12+1)/2=2.
			rect.Y += (rect.Height - (int)strSize.Height + 1) / 2;
			Brush fontBrush = new SolidBrush(e.ForeColor);
			e.Graphics.DrawString(itemText, e.Font, fontBrush, rect);
			fontBrush.Dispose();
		}

	}
}
