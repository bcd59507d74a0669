/*
 * Dialog for editing tab order. The constructor walks the layout form's controls into a tree view,
 * listing each layout-visible control with one icon per type name. It also records every control
 * that is not a tab page, together with its current TabIndex. The user moves nodes up and down
 * among their siblings. On OK each node's position among its siblings becomes its control's
 * TabIndex, and the recorded controls and old indices form one TabOrderUndoData. Tab pages appear
 * grayed out and keep their TabIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.ModuleControl;
using Alveria.UndoRedo;

namespace Alveria.Tools
{
	/// <summary>
	/// タブオーダーエディター
	/// </summary>
	public class TabOrderEditForm : Form
	{
		/// <summary>登録コントロール</summary>
		private List<Control> Ctrls = new List<Control>();
		/// <summary>登録前のタブオーダー</summary>
		private List<int> OldTabIndicies = new List<int>();

		/// <summary>移動中フラグ</summary>
		private bool IsNodeMoving;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TabOrderEditForm()
		{
			InitializeComponent();

			// The designed size becomes the minimum size, so the dialog can grow but not shrink.
			this.MinimumSize = this.Size;

			// SetTreeNode fills this list by type name during the walk, so it must exist before
			// the walk starts.
			this.TabOrderTreeView.ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

			this.SetTreeNode(MainForm.LayoutForm, this.TabOrderTreeView.Nodes);

			if (0 < this.TabOrderTreeView.Nodes.Count)
			{
				// ソート、選択ノード設定
				this.TabOrderTreeView.TreeViewNodeSorter = new TabIndexComparer();
				// Sort once by tab index, then clear the sorter and Sorted so nodes inserted later
				// by MoveNode stay where the user put them (Mono sorts while a sorter is set).
				this.TabOrderTreeView.Sort();
				this.TabOrderTreeView.TreeViewNodeSorter = null;
				this.TabOrderTreeView.Sorted = false;

				// SetTreeNode selects the node of ControlSelectManager.SelectedCtrl if it finds
				// one; otherwise the first root node is selected.
				if (this.TabOrderTreeView.SelectedNode == null)
				{
					this.TabOrderTreeView.SelectedNode = this.TabOrderTreeView.Nodes[0];
				}
			}
		}

		/// <summary>
		/// ツリーの再帰処理
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="nodes"></param>
		private void SetTreeNode(Control parent, TreeNodeCollection nodes)
		{
			for (int i = 0; i < parent.Controls.Count; i++)
			{
				Control ctrl = parent.Controls[i];

				ILayoutControl lctrl = ctrl as ILayoutControl;

				// Children that are not ILayoutControl, or are not LayoutVisible, are skipped
				// together with their whole subtree.
				if (lctrl != null && lctrl.LayoutVisible)
				{
					string key = lctrl.TypeName;

					// Image keys are type names, so each type gets one icon, taken from the first
					// control of that type.
					if (!this.TabOrderTreeView.ImageList.Images.ContainsKey(key))
					{
						this.TabOrderTreeView.ImageList.Images.Add(key, lctrl.IconImage);
					}

					ControlTreeNode node = new ControlTreeNode(lctrl)
					{
						Text = lctrl.Name + " (" + key + ")",
						ImageKey = key,
						SelectedImageKey = key
					};

					// Tab pages are listed but not recorded, so neither SetTabIndex nor the undo
					// entry changes their TabIndex.
					if (ctrl is IgtTabPage)
					{
						node.ForeColor = SystemColors.GrayText;
					}
					else
					{
						this.Ctrls.Add(ctrl);
						// Ctrls and OldTabIndicies grow together, so index i in both refers to the
						// same control.
						this.OldTabIndicies.Add(ctrl.TabIndex);
					}

					nodes.Add(node);

					// Only ILayoutContainer controls are walked into, and their children become
					// child nodes of this node.
					if (ctrl is ILayoutContainer)
					{
						this.SetTreeNode(ctrl, node.Nodes);
					}

					if (ctrl == ControlSelectManager.SelectedCtrl)
					{
						this.TabOrderTreeView.SelectedNode = node;
					}
				}
			}
		}


		#region イベント

		#region 上下移動ボタン

		/// <summary>ツリー選択後</summary>
		private void TabOrderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ControlTreeNode node = (ControlTreeNode)e.Node;

			bool isTabPage = node.Ctrl is IgtTabPage;
			// A tab page cannot be moved. Other nodes can move up only when a previous sibling
			// exists, and down only when a next sibling exists.
			this.UpButton.Enabled = (!isTabPage && node.PrevNode != null);
			this.DownButton.Enabled = (!isTabPage && node.NextNode != null);

			// IsNodeMoving is true while MoveNode reselects a node, so a move does not select the
			// control in the layout again.
			if (!this.IsNodeMoving)
			{
				this.TopMost = true;
				ControlSelectManager.SelectControl(node.Ctrl);
				this.TopMost = false;
				this.Focus();
			}
		}

		/// <summary>
		/// ノードを移動させる
		/// </summary>
		/// <param name="isUp">trueで上、falseで下</param>
		private void MoveNode(bool isUp)
		{
			TreeNode node = this.TabOrderTreeView.SelectedNode;
			// Root nodes have no Parent, so for them the tree's own Nodes collection is used.
			TreeNodeCollection parentNodes = node?.Parent?.Nodes;

			if (parentNodes == null)
			{
				parentNodes = this.TabOrderTreeView.Nodes;
			}

			// The buttons are enabled only when a sibling exists in that direction, so next stays
			// in range. For example, moving the node at index 2 up inserts it at index 1.
			int next = node.Index + (isUp ? -1 : 1);

			this.TabOrderTreeView.BeginUpdate();
			this.IsNodeMoving = true;

			// After Remove, the later siblings shift down by one, so inserting at index + 1 still
			// places the node just after its former next sibling.
			parentNodes.Remove(node);
			parentNodes.Insert(next, node);

			// Reselecting raises AfterSelect, which updates the up and down buttons for the node's
			// new position.
			this.TabOrderTreeView.SelectedNode = node;

			this.IsNodeMoving = false;
			this.TabOrderTreeView.EndUpdate();
		}

		/// <summary>上移動ボタンクリック時</summary>
		private void UpButton_Click(object sender, EventArgs e)
		{
			this.MoveNode(true);
		}

		/// <summary>下移動ボタンクリック時</summary>
		private void DownButton_Click(object sender, EventArgs e)
		{
			this.MoveNode(false);
		}
		#endregion

		#region すべて折り畳み/展開

		/// <summary>折り畳みボタンクリック時</summary>
		private void CollapseButton_Click(object sender, EventArgs e)
		{
			this.TabOrderTreeView.CollapseAll();

			// After collapsing, only root nodes are visible, so the first root is selected.
			if (0 < this.TabOrderTreeView.Nodes.Count)
			{
				this.TabOrderTreeView.SelectedNode = this.TabOrderTreeView.Nodes[0];
			}
		}

		/// <summary>展開ボタンクリック時</summary>
		private void ExpandButton_Click(object sender, EventArgs e)
		{
			// The selection is saved before ExpandAll and set back afterwards.
			TreeNode node = this.TabOrderTreeView.SelectedNode;

			this.TabOrderTreeView.ExpandAll();

			this.TabOrderTreeView.SelectedNode = node;
		}
		#endregion

		#region 設定

		/// <summary>OKボタンクリック後</summary>
		private void OK_Click(object sender, EventArgs e)
		{
			// Tab indices are written first. OldTabIndicies still holds the values from
			// construction, and the undo entry restores those values. Cancel writes nothing.
			this.SetTabIndex(this.TabOrderTreeView.Nodes);

			UndoManager.AddUndoData(new TabOrderUndoData(this.Ctrls.ToArray(), this.OldTabIndicies.ToArray()));
		}
		#endregion

		#endregion

		/// <summary>
		/// タブオーダーの再帰処理
		/// </summary>
		/// <param name="nodes"></param>
		private void SetTabIndex(TreeNodeCollection nodes)
		{
			foreach (ControlTreeNode node in nodes)
			{
				// TabIndex is the node's index among its siblings, so each container's children
				// are numbered from 0 separately. A tab page still takes up a position but keeps
				// its own TabIndex, while its children are still numbered.
				if (!(node.Ctrl is IgtTabPage))
				{
					((Control)node.Ctrl).TabIndex = node.Index;
				}

				this.SetTabIndex(node.Nodes);
			}
		}

		#region デザイナー

		/// <summary>コンポーネント</summary>
		private IContainer components;

		private TreeView TabOrderTreeView;
		private Button DownButton;
		private Button UpButton;
		private Label DiscriptionLabel;
		private Button Cancel;
		private Button OK;
		private Button CollapseButton;
		private Button ExpandButton;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップ
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コントロールの初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.TabOrderTreeView = new TreeView();
			this.DownButton = new Button();
			this.UpButton = new Button();
			this.DiscriptionLabel = new Label();
			this.Cancel = new Button();
			this.OK = new Button();
			this.CollapseButton = new Button();
			this.ExpandButton = new Button();
			this.SuspendLayout();
			// 
			// TabOrderTreeView
			// 
			this.TabOrderTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.TabOrderTreeView.HideSelection = false;
			this.TabOrderTreeView.ItemHeight = 24;
			this.TabOrderTreeView.Location = new Point(12, 34);
			this.TabOrderTreeView.Name = "TabOrderTreeView";
			this.TabOrderTreeView.Size = new Size(356, 257);
			this.TabOrderTreeView.TabIndex = 0;
			this.TabOrderTreeView.AfterSelect += new TreeViewEventHandler(this.TabOrderTreeView_AfterSelect);
			// 
			// DownButton
			// 
			this.DownButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.DownButton.Enabled = false;
			this.DownButton.Image = Properties.Resources.DownArrow;
			this.DownButton.Location = new Point(374, 72);
			this.DownButton.Name = "DownButton";
			this.DownButton.Size = new Size(32, 32);
			this.DownButton.TabIndex = 7;
			this.DownButton.UseVisualStyleBackColor = true;
			this.DownButton.Click += new EventHandler(this.DownButton_Click);
			// 
			// UpButton
			// 
			this.UpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.UpButton.Enabled = false;
			this.UpButton.Image = Properties.Resources.UpArrow;
			this.UpButton.Location = new Point(374, 34);
			this.UpButton.Name = "UpButton";
			this.UpButton.Size = new Size(32, 32);
			this.UpButton.TabIndex = 6;
			this.UpButton.UseVisualStyleBackColor = true;
			this.UpButton.Click += new EventHandler(this.UpButton_Click);
			// 
			// DiscriptionLabel
			// 
			this.DiscriptionLabel.AutoSize = true;
			this.DiscriptionLabel.Location = new Point(14, 13);
			this.DiscriptionLabel.Name = "DiscriptionLabel";
			this.DiscriptionLabel.Size = new Size(129, 12);
			this.DiscriptionLabel.TabIndex = 8;
			this.DiscriptionLabel.Text = "タブオーダーを設定します。";
			// 
			// Cancel
			// 
			this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.Cancel.DialogResult = DialogResult.Cancel;
			this.Cancel.Location = new Point(331, 297);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new Size(75, 23);
			this.Cancel.TabIndex = 10;
			this.Cancel.Text = "キャンセル";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// OK
			// 
			this.OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.OK.DialogResult = DialogResult.OK;
			this.OK.Location = new Point(250, 297);
			this.OK.Name = "OK";
			this.OK.Size = new Size(75, 23);
			this.OK.TabIndex = 9;
			this.OK.Text = "OK";
			this.OK.UseVisualStyleBackColor = true;
			this.OK.Click += new EventHandler(this.OK_Click);
			// 
			// CollapseButton
			// 
			this.CollapseButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.CollapseButton.Location = new Point(12, 297);
			this.CollapseButton.Name = "CollapseButton";
			this.CollapseButton.Size = new Size(104, 23);
			this.CollapseButton.TabIndex = 11;
			this.CollapseButton.Text = "すべて折りたたむ";
			this.CollapseButton.UseVisualStyleBackColor = true;
			this.CollapseButton.Click += new EventHandler(this.CollapseButton_Click);
			// 
			// ExpandButton
			// 
			this.ExpandButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.ExpandButton.Location = new Point(122, 297);
			this.ExpandButton.Name = "ExpandButton";
			this.ExpandButton.Size = new Size(104, 23);
			this.ExpandButton.TabIndex = 12;
			this.ExpandButton.Text = "すべて展開";
			this.ExpandButton.UseVisualStyleBackColor = true;
			this.ExpandButton.Click += new EventHandler(this.ExpandButton_Click);
			// 
			// TabOrderEditForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(418, 332);
			this.Controls.Add(this.CollapseButton);
			this.Controls.Add(this.ExpandButton);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.DiscriptionLabel);
			this.Controls.Add(this.DownButton);
			this.Controls.Add(this.UpButton);
			this.Controls.Add(this.TabOrderTreeView);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TabOrderEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "タブオーダー エディター";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
