/*
 * A modal form that edits copies of a tree view's nodes, never the nodes themselves. The
 * constructor clones each root node. It then wraps each clone and all of its descendants in
 * EditingTreeNode objects and empties each clone's own child list. From that point the
 * parent-child structure lives only in MemberTree. The buttons add, reorder and delete wrapper
 * nodes, and the property grid edits the selected wrapper's BaseNode. After OK, the caller reads
 * MemberTreeNodes to rebuild the real nodes.
 */
using System;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaTree
{
	/// <summary>
	/// ツリーノードを編集するフォームです。
	/// </summary>
	public class TreeNodeEditForm : Form
	{
		/// <summary>
		/// イメージリストです。
		/// </summary>
		private readonly IgtImageList ImageList;

		/// <summary>
		/// ステートイメージリストです。
		/// </summary>
		private readonly IgtImageList StateImageList;

		/// <summary>
		/// 編集したノードのコレクションを返します。
		/// </summary>
		public TreeNodeCollection MemberTreeNodes => MemberTree.Nodes;

		/// <summary>
		/// 選択中のノードを返します。
		/// </summary>
		private EditingTreeNode SelectedNode => (EditingTreeNode)MemberTree.SelectedNode;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="nodes">編集するノードのコレクション</param>
		/// <param name="imageList">イメージリスト</param>
		/// <param name="stateImageList">ステートイメージリスト</param>
		public TreeNodeEditForm(TreeNodeCollection nodes, IgtImageList imageList, IgtImageList stateImageList)
		{
			InitializeComponent();

			ImageList = imageList;
			StateImageList = stateImageList;
			// The form's size after InitializeComponent becomes its minimum, so the user can
			// enlarge the form but not shrink it.
			MinimumSize = Size;
			// コントロールのノードは直接操作せず、クローンを編集する
			foreach (IgtTreeNode node in nodes)
			{
				MemberTree.Nodes.Add(CreateEditingNode(node.CloneNode(imageList, stateImageList)));
			}
			MemberTree.ExpandAll();
			// Selecting the first root raises AfterSelect, which fills the property grid and sets
			// the button states. When there are no nodes, the buttons keep the disabled state set
			// in InitializeComponent.
			if (0 < MemberTree.Nodes.Count)
			{
				MemberTree.SelectedNode = MemberTree.Nodes[0];
			}
		}

		/// <summary>
		/// ノードとその子ノードの編集用ノードを作成します。
		/// </summary>
		/// <param name="node">編集するノード</param>
		/// <returns>編集用ノード</returns>
		private static EditingTreeNode CreateEditingNode(IgtTreeNode node)
		{
			// Children are wrapped depth-first before the clear below, so each wrapper gets the
			// full subtree of its node.
			var editingNode = new EditingTreeNode(node);
			foreach (IgtTreeNode childNode in node.Nodes)
			{
				editingNode.Nodes.Add(CreateEditingNode(childNode));
			}
			// 親子関係は編集用ノードで持ち、確定時に組み直す
			node.Nodes.Clear();
			return editingNode;
		}

		/// <summary>
		/// 一意なテキストを持つ新規ノードを作成します。
		/// </summary>
		/// <returns>編集用ノード</returns>
		private EditingTreeNode CreateNewNode()
		{
			var node = new IgtTreeNode(ImageList, StateImageList);
			// Counting starts at 1 and goes up until the text is not already in use according to
			// CheckExistForText over MemberTree.Nodes. For example, if TypeName+"1" and
			// TypeName+"2" are taken, the new node is named TypeName+"3".
			var count = 1;
			var text = node.TypeName + count;
			while (EditingTreeNode.CheckExistForText(text, MemberTree.Nodes))
			{
				text = node.TypeName + (++count);
			}
			node.Text = text;
			return new EditingTreeNode(node);
		}

		/// <summary>
		/// ルートノードを末尾に追加します。
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e)
		{
			var node = CreateNewNode();
			MemberTree.Nodes.Add(node);
			// Selecting the new root raises AfterSelect, so the property grid shows the new node
			// right away.
			MemberTree.SelectedNode = node;
		}

		/// <summary>
		/// 選択中のノードに子ノードを追加します。
		/// </summary>
		private void ChildAddButton_Click(object sender, EventArgs e)
		{
			var node = CreateNewNode();
			// SelectedNode is not null here, because ChildAddButton is enabled only while a node
			// is selected.
			var parentNode = SelectedNode;
			parentNode.Nodes.Add(node);
			// The parent is expanded so the newly selected child is visible.
			parentNode.Expand();
			MemberTree.SelectedNode = node;
		}

		/// <summary>
		/// ノードをひとつ上に上げます。
		/// </summary>
		/// <param name="node">上げるノード</param>
		private void UpNode(TreeNode node)
		{
			// 取り外すと親と位置がわからなくなるので先に取得する
			var nodes = node.Parent?.Nodes ?? MemberTree.Nodes;
			// For example, a node at index 2 is removed and then inserted at index 1. Callers pass
			// only nodes that have a previous sibling, so the index is never negative.
			var index = node.Index - 1;
			node.Remove();
			nodes.Insert(index, node);
		}

		/// <summary>
		/// 選択したノードを上へ移動します。
		/// </summary>
		private void UpButton_Click(object sender, EventArgs e)
		{
			var node = SelectedNode;
			UpNode(node);
			// The moved node is selected again and the buttons are updated, because its siblings,
			// and with them its PrevNode and NextNode, have changed.
			MemberTree.SelectedNode = node;
			SetButtonEnabled();
		}

		/// <summary>
		/// 選択したノードを下へ移動します。
		/// </summary>
		private void DownButton_Click(object sender, EventArgs e)
		{
			var node = SelectedNode;
			// 次のノードを上げることで下へ移動する
			UpNode(node.NextNode);
			MemberTree.SelectedNode = node;
			SetButtonEnabled();
		}

		/// <summary>
		/// 選択したノードを削除します。
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			var node = SelectedNode;
			// 次の兄弟、前の兄弟、親の順で選択を移す
			var newSelectedNode = node.NextNode ?? node.PrevNode ?? node.Parent;
			node.Remove();
			node.TreeNodeDispose();
			MemberTree.SelectedNode = newSelectedNode;
			// When the last node is deleted there is nothing left to select, so the property grid
			// is cleared here.
			if (newSelectedNode == null)
			{
				MemberPropertyGrid.SelectedObject = null;
			}
			SetButtonEnabled();
		}

		/// <summary>
		/// 選択が行われた後に発生します。
		/// </summary>
		private void MemberTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// When nothing is selected, SelectedNode is null and the grid shows nothing.
			MemberPropertyGrid.SelectedObject = SelectedNode?.BaseNode;
			SetButtonEnabled();
		}

		/// <summary>
		/// ボタンの有効・無効を設定します。
		/// </summary>
		private void SetButtonEnabled()
		{
			var node = MemberTree.SelectedNode;
			ChildAddButton.Enabled = node != null;
			DeleteButton.Enabled = node != null;
			// A node with no siblings, for example the only child of its parent, gets both Up and
			// Down disabled.
			UpButton.Enabled = node?.PrevNode != null;
			DownButton.Enabled = node?.NextNode != null;
		}

		/// <summary>
		/// プロパティが変更されたときに発生します。
		/// </summary>
		private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// テキストが変わったらツリーの表示も変える
			if (e.ChangedItem.PropertyDescriptor.Name == "Text")
			{
				// Only a change to Text alters what the tree shows, so other property changes do
				// not touch the tree.
				SelectedNode.SetText();
			}
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.DescriptionLabel = new System.Windows.Forms.Label();
			this.AddButton = new System.Windows.Forms.Button();
			this.ChildAddButton = new System.Windows.Forms.Button();
			this.MemberLabel = new System.Windows.Forms.Label();
			this.MemberTree = new System.Windows.Forms.TreeView();
			this.UpButton = new System.Windows.Forms.Button();
			this.DownButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.PropertyLabel = new System.Windows.Forms.Label();
			this.MemberPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.AutoSize = true;
			this.DescriptionLabel.Location = new System.Drawing.Point(14, 13);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(125, 12);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "TreeNodeを追加します。";
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(12, 32);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(124, 23);
			this.AddButton.TabIndex = 1;
			this.AddButton.Text = "ルートの追加";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// ChildAddButton
			// 
			this.ChildAddButton.Enabled = false;
			this.ChildAddButton.Location = new System.Drawing.Point(142, 32);
			this.ChildAddButton.Name = "ChildAddButton";
			this.ChildAddButton.Size = new System.Drawing.Size(124, 23);
			this.ChildAddButton.TabIndex = 2;
			this.ChildAddButton.Text = "子の追加";
			this.ChildAddButton.UseVisualStyleBackColor = true;
			this.ChildAddButton.Click += new System.EventHandler(this.ChildAddButton_Click);
			// 
			// MemberLabel
			// 
			this.MemberLabel.AutoSize = true;
			this.MemberLabel.Location = new System.Drawing.Point(14, 62);
			this.MemberLabel.Name = "MemberLabel";
			this.MemberLabel.Size = new System.Drawing.Size(42, 12);
			this.MemberLabel.TabIndex = 3;
			this.MemberLabel.Text = "メンバー";
			// 
			// MemberTree
			// 
			this.MemberTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.MemberTree.HideSelection = false;
			this.MemberTree.Location = new System.Drawing.Point(12, 82);
			this.MemberTree.Name = "MemberTree";
			this.MemberTree.Size = new System.Drawing.Size(254, 225);
			this.MemberTree.TabIndex = 4;
			this.MemberTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MemberTree_AfterSelect);
			// 
			// UpButton
			// 
			this.UpButton.Enabled = false;
			this.UpButton.Image = global::Alveria.Properties.Resources.UpArrow;
			this.UpButton.Location = new System.Drawing.Point(272, 82);
			this.UpButton.Name = "UpButton";
			this.UpButton.Size = new System.Drawing.Size(32, 32);
			this.UpButton.TabIndex = 5;
			this.UpButton.UseVisualStyleBackColor = true;
			this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
			// 
			// DownButton
			// 
			this.DownButton.Enabled = false;
			this.DownButton.Image = global::Alveria.Properties.Resources.DownArrow;
			this.DownButton.Location = new System.Drawing.Point(272, 120);
			this.DownButton.Name = "DownButton";
			this.DownButton.Size = new System.Drawing.Size(32, 32);
			this.DownButton.TabIndex = 6;
			this.DownButton.UseVisualStyleBackColor = true;
			this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Image = global::Alveria.Properties.Resources.Cross;
			this.DeleteButton.Location = new System.Drawing.Point(272, 168);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(32, 32);
			this.DeleteButton.TabIndex = 7;
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// PropertyLabel
			// 
			this.PropertyLabel.AutoSize = true;
			this.PropertyLabel.Location = new System.Drawing.Point(322, 13);
			this.PropertyLabel.Name = "PropertyLabel";
			this.PropertyLabel.Size = new System.Drawing.Size(49, 12);
			this.PropertyLabel.TabIndex = 8;
			this.PropertyLabel.Text = "プロパティ";
			// 
			// MemberPropertyGrid
			// 
			this.MemberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MemberPropertyGrid.Location = new System.Drawing.Point(319, 32);
			this.MemberPropertyGrid.Name = "MemberPropertyGrid";
			this.MemberPropertyGrid.Size = new System.Drawing.Size(279, 275);
			this.MemberPropertyGrid.TabIndex = 9;
			this.MemberPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);
			// 
			// OK
			// 
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(442, 316);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 23);
			this.OK.TabIndex = 10;
			this.OK.Text = "OK";
			this.OK.UseVisualStyleBackColor = true;
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(523, 316);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 11;
			this.Cancel.Text = "キャンセル";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// TreeNodeEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(610, 351);
			this.Controls.Add(this.DescriptionLabel);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.ChildAddButton);
			this.Controls.Add(this.MemberLabel);
			this.Controls.Add(this.MemberTree);
			this.Controls.Add(this.UpButton);
			this.Controls.Add(this.DownButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.PropertyLabel);
			this.Controls.Add(this.MemberPropertyGrid);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Cancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TreeNodeEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TreeNode エディター";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region コントロール
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label DescriptionLabel;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button ChildAddButton;
		private System.Windows.Forms.Label MemberLabel;
		/// <summary>
		/// Every node in this tree is an EditingTreeNode wrapper, which the SelectedNode property
		/// relies on when it casts.
		/// </summary>
		private System.Windows.Forms.TreeView MemberTree;
		private System.Windows.Forms.Button UpButton;
		private System.Windows.Forms.Button DownButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Label PropertyLabel;
		private System.Windows.Forms.PropertyGrid MemberPropertyGrid;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		#endregion
	}
}
