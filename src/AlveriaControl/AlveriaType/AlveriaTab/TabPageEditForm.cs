/*
 * A modal collection editor for tab pages. The dialog is seeded with clones of a tab control's
 * current pages, and the user adds, deletes, reorders, renames and edits the properties of those
 * clones. On OK, the type editor records an undo entry, moves child controls from each original
 * page onto the clone with the same Id, swaps the pages registered with ControlManager and refills
 * the collection. On cancel, the clones are disposed. The dialog keeps the existing layout names
 * so that new or renamed pages avoid names already taken.
 */
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.Tools;
using Alveria.UndoRedo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaTab
{
	public class TabPageEditForm : Form
	{

		/// <summary>
		/// Layouts from ControlManager.CtrlCombo, minus any whose name matches a page being edited;
		/// AddButton and the rename dialog check names against these.
		/// </summary>
		private ILayout[] Layouts;
		private IgtImageList ImageList;
		/// <summary>
		/// Set during UpItem so the remove and insert do not run ChangeSelectedIndex part way
		/// through a move.
		/// </summary>
		private bool IsItemMove = false;

		/// <summary>
		/// Rebuilt from the list on every read, so its order is the list's current order.
		/// </summary>
		public IgtTabPage[] TabPages { get => MemberList.Items.Cast<IgtTabPage>().ToArray(); }

		public TabPageEditForm(TabControl.TabPageCollection tabPages, IgtImageList imageList)
		{
			InitializeComponent();
			this.MinimumSize = this.Size;

			ImageList = imageList;

			List<ILayout> layouts = new List<ILayout>();
			layouts.AddRange(ControlManager.CtrlCombo.Items.Cast<ILayout>().ToArray());

			for (int i = 0; i < tabPages.Count; i++)
			{
				IgtTabPage page = (IgtTabPage)tabPages[i];
				// Only clones are edited; the original pages stay untouched until OK is pressed in
				// the type editor.
				MemberList.Items.Add(page.CloneTabPage(ImageList));
			}

			var pages = TabPages;
			// Dropping layouts named like the pages stops a page's own name from counting as a
			// clash with itself.
			Layouts = layouts.FindAll(item => !CheckExistForName(item.Name, pages)).ToArray();

			if (0 < MemberList.Items.Count) MemberList.SelectedIndex = 0;
		}

		private bool CheckExistForName(string name, IgtTabPage[] tabPages)
		{
			return Array.Exists(tabPages, item => item.Name == name);
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			IgtTabPage newPage = new IgtTabPage(ImageList);

			string regexString = newPage.TypeName;
			Regex reg = new Regex(string.Concat("^", regexString, "[0-9]+$"));

			int decimalPart = 1;
			string newName = regexString + decimalPart;

			// Tries TypeName1, TypeName2 and so on until the name is used by neither a page nor a
			// layout; for example, with pages TypeName1 and TypeName2, the result is TypeName3.
			for (var i = 0; CheckExistForName(newName, TabPages) || Array.Exists(Layouts, item => item.Name == newName); newName = regexString + (++decimalPart)) ;
			newPage.Name = newName;
			newPage.InitLayoutParam();
			// The new page goes just below the selection; with no selection, SelectedIndex is -1
			// and the page goes to position 0.
			int pos = MemberList.SelectedIndex + 1;
			MemberList.Items.Insert(pos, newPage);
			MemberList.SelectedIndex = pos;
		}

		private void MemberList_Format(object sender, ListControlConvertEventArgs e)
		{
			IgtTabPage item = (IgtTabPage)e.ListItem;

			e.Value = item.Name + " [ " + item.Text + " ]";
		}

		private void RelocationSeletedItem()
		{
			// Removing and reinserting the item makes the ListBox format it again, so the "Name [
			// Text ]" label is refreshed.
			if (MemberPropertyGrid.SelectedGridItem.PropertyDescriptor?.Name == "Text")
			{
				int index = MemberList.SelectedIndex;
				var selectedItem = MemberList.SelectedItem;

				MemberList.BeginUpdate();
				MemberList.Items.RemoveAt(index);
				MemberList.Items.Insert(index, selectedItem);
				MemberList.SelectedIndex = index;
				MemberList.EndUpdate();
			}
		}

		private void MemberList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (IsItemMove) return;

			ChangeSelectedIndex();
		}

		private void ChangeSelectedIndex()
		{
			int index = MemberList.SelectedIndex;
			bool IsValid = index != -1;

			MemberPropertyGrid.SelectedObject = MemberList.SelectedItem;

			DeleteButton.Enabled = IsValid;

			// With an empty list the index is -1, so Up is disabled and Down compares -1 < -1,
			// which disables it too.
			UpButton.Enabled = 0 < index;
			DownButton.Enabled = index < MemberList.Items.Count - 1;

			RenameButton.Enabled = IsValid;
			DefaultSetButton.Enabled = IsValid;
		}

		/// <summary>
		/// Moves the item at index up by one slot, swapping it with the item above; both the Up and
		/// Down buttons use it.
		/// </summary>
		private void UpItem(int index)
		{
			int newIndex = index - 1;

			var value = MemberList.Items[index];

			MemberList.BeginUpdate();

			IsItemMove = true;
			MemberList.Items.RemoveAt(index);
			MemberList.Items.Insert(newIndex, value);
			IsItemMove = false;

			MemberList.EndUpdate();
		}

		private void UpButton_Click(object sender, EventArgs e)
		{
			int index = MemberList.SelectedIndex;

			UpItem(index);

			MemberList.SelectedIndex = index - 1;

			// Refreshes the grid and buttons even if setting SelectedIndex raised no change event.
			ChangeSelectedIndex();
		}

		private void DownButton_Click(object sender, EventArgs e)
		{
			// Moving down means moving the next item up; for a selection at 2, the item at 3 moves
			// to 2 and the selected item, now at 3, is reselected.
			int index = MemberList.SelectedIndex + 1;

			UpItem(index);

			MemberList.SelectedIndex = index;

			ChangeSelectedIndex();
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			int index = MemberList.SelectedIndex;
			IgtTabPage target = (IgtTabPage)MemberList.SelectedItem;

			MemberList.Items.RemoveAt(index);

			// The page is already out of the list, so no OK handling will pick it up.
			target.Dispose();

			// Keeps the selection at the same position, or on the new last item when the last one
			// was deleted; an emptied list gives -1.
			if (index != MemberList.Items.Count)
				MemberList.SelectedIndex = index;
			else
				MemberList.SelectedIndex = MemberList.Items.Count - 1;
		}

		private void RenameButton_Click(object sender, EventArgs e)
		{
			var index = MemberList.SelectedIndex;
			IgtTabPage selectedItem = (IgtTabPage)MemberList.SelectedItem;

			var pages = MemberList.Items.Cast<IgtTabPage>().ToArray();
			using (ControlRenameForm form = new ControlRenameForm(selectedItem.Name, pages, Layouts))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					selectedItem.Name = form.SettingName;
					RelocationSeletedItem();
				}
			}
		}

		private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			RelocationSeletedItem();
		}

		private void DefaultSetButton_Click(object sender, EventArgs e)
		{
			MemberPropertyGrid.ResetSelectedProperty();
			RelocationSeletedItem();
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディターで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.MemberList = new System.Windows.Forms.ListBox();
            this.RenameButton = new System.Windows.Forms.Button();
            this.DefaultSetButton = new System.Windows.Forms.Button();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.DownButton = new System.Windows.Forms.Button();
            this.PropertyLabel = new System.Windows.Forms.Label();
            this.MemberLabel = new System.Windows.Forms.Label();
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.MemberPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.UpButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MemberList
            // 
            this.MemberList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.MemberList.FormattingEnabled = true;
            this.MemberList.HorizontalScrollbar = true;
            this.MemberList.ItemHeight = 12;
            this.MemberList.Location = new System.Drawing.Point(12, 82);
            this.MemberList.Name = "MemberList";
            this.MemberList.Size = new System.Drawing.Size(254, 196);
            this.MemberList.TabIndex = 67;
            this.MemberList.SelectedIndexChanged += new System.EventHandler(this.MemberList_SelectedIndexChanged);
            this.MemberList.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.MemberList_Format);
            // 
            // RenameButton
            // 
            this.RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RenameButton.Enabled = false;
            this.RenameButton.Location = new System.Drawing.Point(12, 284);
            this.RenameButton.Name = "RenameButton";
            this.RenameButton.Size = new System.Drawing.Size(254, 23);
            this.RenameButton.TabIndex = 66;
            this.RenameButton.Text = "識別名編集";
            this.RenameButton.UseVisualStyleBackColor = true;
            this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
            // 
            // DefaultSetButton
            // 
            this.DefaultSetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultSetButton.Enabled = false;
            this.DefaultSetButton.Location = new System.Drawing.Point(319, 284);
            this.DefaultSetButton.Name = "DefaultSetButton";
            this.DefaultSetButton.Size = new System.Drawing.Size(279, 23);
            this.DefaultSetButton.TabIndex = 65;
            this.DefaultSetButton.Text = "既定値に戻す";
            this.DefaultSetButton.UseVisualStyleBackColor = true;
            this.DefaultSetButton.Click += new System.EventHandler(this.DefaultSetButton_Click);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(14, 13);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(118, 12);
            this.DescriptionLabel.TabIndex = 55;
            this.DescriptionLabel.Text = "TabPageを追加します。";
            // 
            // DeleteButton
            // 
            this.DeleteButton.Enabled = false;
            this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
            this.DeleteButton.Location = new System.Drawing.Point(272, 168);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(32, 32);
            this.DeleteButton.TabIndex = 60;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // DownButton
            // 
            this.DownButton.Enabled = false;
            this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
            this.DownButton.Location = new System.Drawing.Point(272, 120);
            this.DownButton.Name = "DownButton";
            this.DownButton.Size = new System.Drawing.Size(32, 32);
            this.DownButton.TabIndex = 59;
            this.DownButton.UseVisualStyleBackColor = true;
            this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
            // 
            // PropertyLabel
            // 
            this.PropertyLabel.AutoSize = true;
            this.PropertyLabel.Location = new System.Drawing.Point(322, 13);
            this.PropertyLabel.Name = "PropertyLabel";
            this.PropertyLabel.Size = new System.Drawing.Size(49, 12);
            this.PropertyLabel.TabIndex = 61;
            this.PropertyLabel.Text = "プロパティ";
            // 
            // MemberLabel
            // 
            this.MemberLabel.AutoSize = true;
            this.MemberLabel.Location = new System.Drawing.Point(14, 62);
            this.MemberLabel.Name = "MemberLabel";
            this.MemberLabel.Size = new System.Drawing.Size(42, 12);
            this.MemberLabel.TabIndex = 57;
            this.MemberLabel.Text = "メンバー";
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(523, 316);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 23);
            this.Cancel.TabIndex = 64;
            this.Cancel.Text = "キャンセル";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // OK
            // 
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(442, 316);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 63;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // MemberPropertyGrid
            // 
            this.MemberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MemberPropertyGrid.Location = new System.Drawing.Point(319, 32);
            this.MemberPropertyGrid.Name = "MemberPropertyGrid";
            this.MemberPropertyGrid.Size = new System.Drawing.Size(279, 246);
            this.MemberPropertyGrid.TabIndex = 62;
            this.MemberPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);
            // 
            // UpButton
            // 
            this.UpButton.Enabled = false;
            this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
            this.UpButton.Location = new System.Drawing.Point(272, 82);
            this.UpButton.Name = "UpButton";
            this.UpButton.Size = new System.Drawing.Size(32, 32);
            this.UpButton.TabIndex = 58;
            this.UpButton.UseVisualStyleBackColor = true;
            this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(12, 32);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(254, 23);
            this.AddButton.TabIndex = 56;
            this.AddButton.Text = "追加";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // TabPageEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 351);
            this.Controls.Add(this.MemberList);
            this.Controls.Add(this.RenameButton);
            this.Controls.Add(this.DefaultSetButton);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.DownButton);
            this.Controls.Add(this.PropertyLabel);
            this.Controls.Add(this.MemberLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.MemberPropertyGrid);
            this.Controls.Add(this.UpButton);
            this.Controls.Add(this.AddButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabPageEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TabPage コレクション エディター";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
		private ListBox MemberList;
		private Button RenameButton;
		private Button DefaultSetButton;
		private Label DescriptionLabel;
		private Button DeleteButton;
		private Button DownButton;
		private Label PropertyLabel;
		private Label MemberLabel;
		private Button Cancel;
		private Button OK;
		private PropertyGrid MemberPropertyGrid;
		private Button UpButton;
		private Button AddButton;
	}

	public class TabPageTypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (service != null)
			{
				IgtTabControl ctrl = (IgtTabControl)context.Instance;
				var collection = (TabControl.TabPageCollection)value;

				using (TabPageEditForm form = new TabPageEditForm(collection, ctrl.ImageList))
				{
					if (service.ShowDialog(form) == DialogResult.OK)
					{
						// The pages as they were before the change, saved for undo.
						var currentPage = collection.Cast<IgtTabPage>().ToArray();
						UndoManager.AddUndoData(new TabPageUndoData(ctrl, currentPage));

						var formPages = form.TabPages;
						for (int i = 0; i < formPages.Length; i++)
						{
							var nextPage = form.TabPages[i];
							// Pages are matched by Id; a newly added page finds no match and stays
							// empty, and controls on deleted pages are not moved.
							foreach (IgtTabPage curPage in collection)
							{
								if (curPage.Id == nextPage.Id)
								{
									nextPage.Controls.AddRange(curPage.Controls.Cast<Control>().ToArray());
									break;
								}
							}
						}

						ControlManager.RemoveTabPage(currentPage);
						ControlManager.AddTabPage(formPages);

						collection.Clear();
						collection.AddRange(formPages);
					}
					else
					{
						// On cancel the clones and any added pages are never used, so all of them
						// are disposed.
						foreach (var page in form.TabPages) page.Dispose();
					}
				}
			}

			// The same collection instance is returned, since it was changed in place.
			return value;
		}
	}
}
