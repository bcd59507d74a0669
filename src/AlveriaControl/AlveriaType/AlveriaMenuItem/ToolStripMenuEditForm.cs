/*
 * Dialog that edits a collection of tool strip items as a tree. The items passed in are cloned
 * into a hidden context menu, each clone becomes a tree node with drop-down children nested under
 * it, and the selected node's item is shown in a property grid. Buttons add items of the types
 * listed in the combo box, move nodes up, down, out of and under their neighbours, and rename,
 * reset or delete items. After each selection change, SetButtonEnabled enables only the moves that
 * are valid for the selected node.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Alveria.Tools;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
	/// <summary>
	/// ツールストリップのアイテムを編集するフォームです。
	/// </summary>
	public class ToolStripMenuEditForm : Form
	{
		#region 固定メニューアイテムリストの定義
		/// <summary>
		/// 固定メニューアイテムのリストです。
		/// </summary>
		private static ILayoutMenuItem[] MenuItems = new ILayoutMenuItem[]{
				new IgtToolStripMenuItem(),
				new IgtToolStripButton(), 
				new IgtToolStripComboBox(),
				new IgtToolStripDropDownButton(),
				new IgtToolStripProgressBar(),
				new IgtToolStripSeparator(),
				new IgtToolStripSplitButton(),
				new IgtToolStripStatusLabel(),
				new IgtToolStripTextBox(),
			};
		#endregion

		#region 外部プロパティの定義
		/// <summary>
		/// テストメニューのアイテムコレクションを返します。
		/// </summary>
		public ToolStripItemCollection Items
		{
			// Returns the hidden menu's collection of clones, not the collection passed to the
			// constructor.
			get {return DummyMenu.Items;}
		}

		/// <summary>
		/// メンバーツリーのノードコレクションを返します。
		/// </summary>
		public TreeNodeCollection MemberTreeNodes
		{
			get {return MemberTree.Nodes;}
		}
		#endregion

		#region プライベートなメンバー変数
		/// <summary>
		/// メニューアイテム編集用のダミーメニュー
		/// </summary>
		private ContextMenuStrip DummyMenu = new ContextMenuStrip();
		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="items">編集するアイテムコレクション</param>
		public ToolStripMenuEditForm(ToolStripItemCollection items)
		{
			InitializeComponent();

			NameLabel.Text = "";
			TypeNameLabel.Text = "";
			
			// The designer size becomes the minimum, so the form can only grow.
			this.MinimumSize = this.Size;
			// Mono cannot make the list's window while its text is null (the source items have no
			// Text, and a data source is bound only later), so the items are listed by type name.
			MenuItemCombo.DisplayMember = "TypeName";
			MenuItemCombo.Items.AddRange(MenuItems);
			MenuItemCombo.SelectedIndex = 0;

			// 初期アイテムのクローンを生成
			for( int i=0; i<items.Count; i++)
			{
				ILayoutMenuItem layItem = (ILayoutMenuItem)items[i];
				// Each item's Clone() result goes into the hidden menu, and the tree is built from
				// those clones rather than from items.
				Items.Add(layItem.Clone());
			}

			// ツリーイメージリストの作成
			MemberTree.ImageList = new ImageList(){ColorDepth = ColorDepth.Depth32Bit};
			// The whole tree is built recursively. Selecting the first root node then raises
			// AfterSelect, which fills the grid, labels and buttons.
			InitMemberTreeNode(MemberTree.Nodes, Items);
			if ( 0 < MemberTree.Nodes.Count)
			{
				MemberTree.SelectedNode = MemberTree.Nodes[0];
			}
		}

		/// <summary>
		/// ツリービューのノード作成
		/// </summary>
		/// <param name="parentNode">親ノードコレクション</param>
		/// <param name="items">ツールストリップアイテムコレクション</param>
		void InitMemberTreeNode(TreeNodeCollection parentNode, ToolStripItemCollection items)
		{
			// ノードの生成
			for( int i=0; i<items.Count; i++)
			{
				ILayoutMenuItem layItem = (ILayoutMenuItem)items[i];
				// イメージを登録
				string typeName = layItem.TypeName;
				// The image list is keyed by TypeName, so each type's icon is stored once and
				// shared by all nodes of that type; CreateTreeNode repeats the check and finds the
				// key already present.
				if ( ! MemberTree.ImageList.Images.ContainsKey(typeName) )
				{
					MemberTree.ImageList.Images.Add(typeName, layItem.IconImage);
				}

				MenuItemTreeNode node =CreateTreeNode(layItem);
				parentNode.Add(node);

				// ドロップダウンアイテムだったらドロップダウンアイテムもツリー化
				ToolStripDropDownItem dropItem = items[i] as ToolStripDropDownItem;
				if ( dropItem != null)
				{
					// A drop-down item's DropDownItems become child nodes of its node, to any
					// depth.
					InitMemberTreeNode(node.Nodes, dropItem.DropDownItems);
				}
			}
		}

		MenuItemTreeNode CreateTreeNode(ILayoutMenuItem layItem)
		{
			// アイコンをツリーのイメージリストに登録
			string imgName = layItem.TypeName;
			if ( !MemberTree.ImageList.Images.ContainsKey(imgName))
			{
				MemberTree.ImageList.Images.Add(imgName, layItem.IconImage);
			}

			return new MenuItemTreeNode(layItem){ImageKey = imgName, SelectedImageKey = imgName};
		}
		#endregion

		#region メニューアイテム追加ボタン関連
		/// <summary>
		/// メニューアイテムコンボボックスの描画メソッド
		/// </summary>
		private void MenuItemCombo_DrawItem(object sender, DrawItemEventArgs e)
		{
			// e.Index is -1 when no item is being drawn; such calls paint nothing.
			if( -1 != e.Index && 0 < MenuItemCombo.Items.Count )
			{
				// 描画エリアを背景色で塗りつぶす
				Brush bkBrush = new SolidBrush(e.BackColor);
				e.Graphics.FillRectangle(bkBrush, e.Bounds);
				bkBrush.Dispose();

				// コンボボックスのテキストを描画
				Brush brush = new SolidBrush(e.ForeColor);
				ILayoutMenuItem item = (ILayoutMenuItem)MenuItemCombo.Items[e.Index];
				string name = item.TypeName;
				Image image = item.IconImage;

				// The icon sits 2 pixels from the left edge and is centred vertically: with a
				// 20-pixel row and a 16-pixel icon, it is drawn at Top + 2.
				PointF imagePoint = new PointF(e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - image.Height) / 2);
				RectangleF imgRect = new RectangleF(imagePoint, image.Size);
				e.Graphics.DrawImage(image, imgRect);

				SizeF textSize = e.Graphics.MeasureString(name, e.Font);
				// イメージの右に文字を描く
				PointF stringPoint = new PointF(imgRect.Right+2, e.Bounds.Y + (e.Bounds.Height - textSize.Height) / 2);
				e.Graphics.DrawString(name, e.Font, brush, stringPoint);
				brush.Dispose();
			}
		}

		/// <summary>
		/// アイテム追加ボタンクリックイベント
		/// </summary>
		private void AddButton_Click(object sender, System.EventArgs e)
		{
			ILayoutMenuItem item = (ILayoutMenuItem)MenuItemCombo.SelectedItem;
			// The combo entries are the static MenuItems array, so the item added is the one
			// CreateLayoutMenuItem returns, not the entry itself.
			ILayoutMenuItem newItem = item.CreateLayoutMenuItem();

			// メニューアイテム名を作成
			string typeName = item.TypeName;
			int index = 1;
			string newName = typeName + index;
			// Counts up from 1 until the name is not found in the tree: if the names ending in 1
			// and 2 exist, the loop stops at 3.
			while(MenuItemTreeNode.CheckExistForName(newName, this.MemberTree.Nodes))
			{
				newName = typeName + ++index;
			}
				
			// 初期化のためのパラメータ設定
			newItem.Name = newName;
			newItem.InitLayoutParam();

			// ツリーの作成
			MenuItemTreeNode newNode = CreateTreeNode(newItem);
		
			TreeNode selectedNode = this.MemberTree.SelectedNode;
			TreeNodeCollection parentNodes = GetParentNodes(selectedNode);
			// The new node goes right after the selected node among its siblings, or first in the
			// root list when nothing is selected. Selecting it then refreshes the grid and
			// buttons.
			int insertPos = selectedNode == null ? 0 : selectedNode.Index+1;
			parentNodes.Insert(insertPos, newNode);
			this.MemberTree.SelectedNode = newNode;
		}
		#endregion

		#region メンバー関連ボタン

		/// <summary>
		/// メンバーツリーの選択切り替わり時のイベント
		/// </summary>
		private void MemberTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.MemberPropertyGrid.SelectedObject = SelectedMenuItem;
			SetNameLabel();
			SetButtonEnabled();
		}

		/// <summary>
		/// 選択しているツリーのメニューアイテムを返します。
		/// </summary>
		ILayoutMenuItem SelectedMenuItem
		{
			// Null when no node is selected or the selected node is not a MenuItemTreeNode.
			get { return (MemberTree.SelectedNode as MenuItemTreeNode)?.MenuItem; }
		}
		/// <summary>
		/// ボタンの有効・無効を設定します。
		/// </summary>
		void SetButtonEnabled()
		{
			// 選択項目が空なら、ボタン全無効
			bool isValueExist = SelectedMenuItem != null;
			this.DeleteButton.Enabled = isValueExist;
			this.RenameButton.Enabled = isValueExist;
			this.DefaultSetButton.Enabled = isValueExist;

			if ( isValueExist )
			{
				// ボタンの有効・無効の設定
				MenuItemTreeNode currentNode = (MenuItemTreeNode)MemberTree.SelectedNode;
				// 上ボタンは前兄弟があれば有効
				UpButton.Enabled = (currentNode.PrevNode != null);
				// 下ボタンは次の兄弟があれば有効
				DownButton.Enabled = (currentNode.NextNode != null);

				// 親ノードがあれば左ボタンは有効
				LeftButton.Enabled = currentNode.Parent != null;

				// 右ボタンは、前の兄弟項目がドロップメニューなら有効
				MenuItemTreeNode prevNode = (MenuItemTreeNode)currentNode.PrevNode;
				// Right nests the node under its previous sibling, so it is enabled only when that
				// sibling's item can hold drop-down items. A first child has no previous sibling,
				// so prevNode is null and the button stays disabled.
				RightButton.Enabled = prevNode?.MenuItem is ToolStripDropDownItem;
			}
			else
			{
				UpButton.Enabled = false;
				DownButton.Enabled = false;
				LeftButton.Enabled = false;
				RightButton.Enabled = false;
			}

		}

		/// <summary>
		/// ラベルにメニューアイテム情報を表示します。
		/// </summary>
		void SetNameLabel()
		{
			if ( SelectedMenuItem != null )
			{
				NameLabel.Text = SelectedMenuItem.Name;
				TypeNameLabel.Text = SelectedMenuItem.TypeName;
				// NameLabel sizes itself to the name, so the type label is moved to stay 5 pixels
				// to its right.
				TypeNameLabel.Left = NameLabel.Right + 5;
				
			}
			else
			{
				NameLabel.Text = "";
				TypeNameLabel.Text = "";
			}
		}

		/// <summary>
		/// ノードの親ノードコレクションを返す。
		/// </summary>
		/// <param name="node">親ノードを取得するノード</param>
		/// <returns>親ノードコレクション</returns>
		TreeNodeCollection GetParentNodes(TreeNode node)
		{
			// Returns the root collection for null or top-level nodes, so callers can treat both
			// cases the same way.
			return (node?.Parent as MenuItemTreeNode)?.Nodes ?? MemberTree.Nodes;
		}

		/// <summary>
		/// ノードをひとつ上に上げます。
		/// </summary>
		/// <param name="node">上げるノード</param>

		void UpNode(TreeNode node)
		{
			TreeNodeCollection parentNodes = GetParentNodes(node);

			// Needs a previous sibling. Removing the node first leaves earlier indices unchanged,
			// so inserting at index - 1 places it before that sibling: moving C in [A, B, C] gives
			// [A, C, B].
			int index = node.Index;
			parentNodes.Remove(node);
			parentNodes.Insert(index - 1, node);
		}

		/// <summary>
		/// ノード上へボタンクリック
		/// </summary>
		private void UpButton_Click(object sender, EventArgs e)
		{
			TreeNode current = MemberTree.SelectedNode;

			UpNode(current);

			// 再選択
			MemberTree.SelectedNode = current;
			// Up and Down depend on the node's new neighbours, so the buttons are recomputed.
			SetButtonEnabled();
		}

		/// <summary>
		/// ノード下へボタンクリック
		/// </summary>
		private void DownButton_Click(object sender, EventArgs e)
		{
			TreeNode current = MemberTree.SelectedNode;
			// Moving the next sibling up is the same as moving this node down; Down is enabled
			// only when a next sibling exists.
			UpNode(current.NextNode);

			// 再選択
			MemberTree.SelectedNode = current;
			SetButtonEnabled();
		}

		/// <summary>
		/// ノード左へボタン（親ノードのひとつ下に移動する）
		/// </summary>
		private void LeftButton_Click(object sender, EventArgs e)
		{
			TreeNode current = MemberTree.SelectedNode;
			// The node is placed right after its former parent in the grandparent's list: a child
			// of the root node at index 2 is inserted at index 3. The index is read before
			// removal.
			int index = current.Parent.Index + 1;
			TreeNodeCollection parentNodes = GetParentNodes(current.Parent);
			current.Remove();

			parentNodes.Insert(index, current);
			MemberTree.SelectedNode = current;
			SetButtonEnabled();
		}

		/// <summary>
		///  ノード右へボタン（前兄弟ノードの子に移動する）
		/// </summary>
		private void RightButton_Click(object sender, EventArgs e)
		{
			TreeNode current = MemberTree.SelectedNode;
			TreeNode prev = current.PrevNode;
			// prev is read before Remove, while the node still has its siblings. The node is then
			// appended last among prev's children, and prev is expanded to show it.
			current.Remove();

			prev.Nodes.Add(current);
			prev.Expand();
			MemberTree.SelectedNode = current;
			SetButtonEnabled();
		}

		/// <summary>
		/// 削除ボタンクリック
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			// 選択中のメニューアイテム
			MenuItemTreeNode selecteNode = (MenuItemTreeNode)MemberTree.SelectedNode;
			// The next selection is chosen before removal: the next sibling, then the previous
			// sibling, then the parent. This is null when the removed node was the only root node.
			TreeNode next = selecteNode.NextNode ?? selecteNode.PrevNode ?? selecteNode.Parent;
			selecteNode.Remove();
			selecteNode.MenuItemDispose();

			MemberTree.SelectedNode = next;

			// The grid, labels and buttons are refreshed directly, so they clear even when next is
			// null and no node ends up selected.
			this.MemberPropertyGrid.SelectedObject = SelectedMenuItem;
			SetNameLabel();
			SetButtonEnabled();
		}

		/// <summary>
		/// 全て折りたたむ
		/// </summary>
		private void CollapseButton_Click(object sender, EventArgs e)
		{
			this.MemberTree.CollapseAll();
			// After collapsing, the first root node is selected so that the selection sits on a
			// visible node.
			if ( 0<this.MemberTree.Nodes.Count)
			{
				this.MemberTree.SelectedNode = this.MemberTree.Nodes[0];
			}
		}
		/// <summary>
		/// 全て展開
		/// </summary>
		private void ExpandButton_Click(object sender, EventArgs e)
		{
			TreeNode selected = this.MemberTree.SelectedNode;
			this.MemberTree.ExpandAll();
			this.MemberTree.SelectedNode = selected;
		}

		/// <summary>
		/// メンバー識別名編集ボタンクリック
		/// </summary>
		private void RenameButton_Click(object sender, EventArgs e)
		{
			MenuItemTreeNode treeNode = (MenuItemTreeNode)MemberTree.SelectedNode;
			ILayoutMenuItem item = treeNode.MenuItem;

			using ( var form = new ControlRenameForm(item, this.MemberTree.Nodes))
			{
				if(form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					item.Name = form.SettingName;
					// The node's text and the name label are refreshed from the new name.
					treeNode.SetText();
					SetNameLabel();
				}
			}
		}
		
		/// <summary>
		/// プロパティが変更された時のイベント
		/// </summary>
		private void MemberPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// 変更されたのがテキストならノード位置のテキストも更新
			if ( e.ChangedItem.PropertyDescriptor.Name == "Text" )
			{
				// Only a change to Text needs the node's label updated.
				MenuItemTreeNode node = (MenuItemTreeNode)MemberTree.SelectedNode;
				node.SetText();
			}
		}

		/// <summary>
		/// 既定値に戻すボタンクリックイベント
		/// </summary>
		private void DefaultSetButton_Click(object sender, EventArgs e)
		{
			// Resets the property row selected in the grid, not the whole item.
			MemberPropertyGrid.ResetSelectedProperty();
		}
		#endregion
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
					DummyMenu?.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.AddButton = new System.Windows.Forms.Button();
			this.MemberPropertyGrid = new System.Windows.Forms.PropertyGrid();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.MemberLabel = new System.Windows.Forms.Label();
			this.NameLabel = new System.Windows.Forms.Label();
			this.MemberTree = new System.Windows.Forms.TreeView();
			this.RenameButton = new System.Windows.Forms.Button();
			this.DummyOwner = new System.Windows.Forms.ToolStrip();
			this.RightButton = new System.Windows.Forms.Button();
			this.LeftButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.DownButton = new System.Windows.Forms.Button();
			this.UpButton = new System.Windows.Forms.Button();
			this.DiscriptionLabel = new System.Windows.Forms.Label();
			this.MenuItemCombo = new System.Windows.Forms.ComboBox();
			this.TypeNameLabel = new System.Windows.Forms.Label();
			this.CollapseButton = new System.Windows.Forms.Button();
			this.ExpandButton = new System.Windows.Forms.Button();
			this.DefaultSetButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// AddButton
			// 
			this.AddButton.Location = new System.Drawing.Point(191, 34);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(90, 23);
			this.AddButton.TabIndex = 2;
			this.AddButton.Text = "追加";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// MemberPropertyGrid
			// 
			this.MemberPropertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.MemberPropertyGrid.Location = new System.Drawing.Point(333, 63);
			this.MemberPropertyGrid.Name = "MemberPropertyGrid";
			this.MemberPropertyGrid.Size = new System.Drawing.Size(295, 214);
			this.MemberPropertyGrid.TabIndex = 15;
			this.MemberPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.MemberPropertyGrid_PropertyValueChanged);
			// 
			// OK
			// 
			this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(472, 317);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(75, 23);
			this.OK.TabIndex = 17;
			this.OK.Text = "OK";
			this.OK.UseVisualStyleBackColor = true;
			// 
			// Cancel
			// 
			this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(553, 317);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 18;
			this.Cancel.Text = "キャンセル";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// MemberLabel
			// 
			this.MemberLabel.AutoSize = true;
			this.MemberLabel.Location = new System.Drawing.Point(14, 66);
			this.MemberLabel.Name = "MemberLabel";
			this.MemberLabel.Size = new System.Drawing.Size(42, 12);
			this.MemberLabel.TabIndex = 3;
			this.MemberLabel.Text = "メンバー";
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NameLabel.Location = new System.Drawing.Point(335, 13);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new System.Drawing.Size(44, 12);
			this.NameLabel.TabIndex = 12;
			this.NameLabel.Text = "識別名";
			// 
			// MemberTree
			// 
			this.MemberTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
			this.MemberTree.HideSelection = false;
			this.MemberTree.ItemHeight = 24;
			this.MemberTree.Location = new System.Drawing.Point(12, 82);
			this.MemberTree.Name = "MemberTree";
			this.MemberTree.Size = new System.Drawing.Size(269, 195);
			this.MemberTree.TabIndex = 4;
			this.MemberTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MemberTree_AfterSelect);
			// 
			// RenameButton
			// 
			this.RenameButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.RenameButton.Enabled = false;
			this.RenameButton.Location = new System.Drawing.Point(333, 34);
			this.RenameButton.Name = "RenameButton";
			this.RenameButton.Size = new System.Drawing.Size(295, 23);
			this.RenameButton.TabIndex = 14;
			this.RenameButton.Text = "識別名編集";
			this.RenameButton.UseVisualStyleBackColor = true;
			this.RenameButton.Click += new System.EventHandler(this.RenameButton_Click);
			// 
			// DummyOwner
			// 
			this.DummyOwner.Location = new System.Drawing.Point(0, 0);
			this.DummyOwner.Name = "DummyOwner";
			this.DummyOwner.Size = new System.Drawing.Size(610, 25);
			this.DummyOwner.TabIndex = 20;
			this.DummyOwner.Text = "toolStrip1";
			this.DummyOwner.Visible = false;
			// 
			// RightButton
			// 
			this.RightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.RightButton.Enabled = false;
			this.RightButton.Image = Properties.Resources.RightArrow;
			this.RightButton.Location = new System.Drawing.Point(50, 312);
			this.RightButton.Name = "RightButton";
			this.RightButton.Size = new System.Drawing.Size(32, 32);
			this.RightButton.TabIndex = 11;
			this.RightButton.UseVisualStyleBackColor = true;
			this.RightButton.Click += new System.EventHandler(this.RightButton_Click);
			// 
			// LeftButton
			// 
			this.LeftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.LeftButton.Enabled = false;
			this.LeftButton.Image = Properties.Resources.LeftArrow;
			this.LeftButton.Location = new System.Drawing.Point(12, 312);
			this.LeftButton.Name = "LeftButton";
			this.LeftButton.Size = new System.Drawing.Size(32, 32);
			this.LeftButton.TabIndex = 10;
			this.LeftButton.UseVisualStyleBackColor = true;
			this.LeftButton.Click += new System.EventHandler(this.LeftButton_Click);
			// 
			// DeleteButton
			// 
			this.DeleteButton.Enabled = false;
			this.DeleteButton.Image = Properties.Resources.Cross;
			this.DeleteButton.Location = new System.Drawing.Point(287, 168);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(32, 32);
			this.DeleteButton.TabIndex = 7;
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// DownButton
			// 
			this.DownButton.Enabled = false;
			this.DownButton.Image = Properties.Resources.DownArrow;
			this.DownButton.Location = new System.Drawing.Point(287, 120);
			this.DownButton.Name = "DownButton";
			this.DownButton.Size = new System.Drawing.Size(32, 32);
			this.DownButton.TabIndex = 6;
			this.DownButton.UseVisualStyleBackColor = true;
			this.DownButton.Click += new System.EventHandler(this.DownButton_Click);
			// 
			// UpButton
			// 
			this.UpButton.Enabled = false;
			this.UpButton.Image = Properties.Resources.UpArrow;
			this.UpButton.Location = new System.Drawing.Point(287, 82);
			this.UpButton.Name = "UpButton";
			this.UpButton.Size = new System.Drawing.Size(32, 32);
			this.UpButton.TabIndex = 5;
			this.UpButton.UseVisualStyleBackColor = true;
			this.UpButton.Click += new System.EventHandler(this.UpButton_Click);
			// 
			// DiscriptionLabel
			// 
			this.DiscriptionLabel.AutoSize = true;
			this.DiscriptionLabel.Location = new System.Drawing.Point(14, 13);
			this.DiscriptionLabel.Name = "DiscriptionLabel";
			this.DiscriptionLabel.Size = new System.Drawing.Size(188, 12);
			this.DiscriptionLabel.TabIndex = 0;
			this.DiscriptionLabel.Text = "メニューアイテムを選択して追加します。";
			// 
			// MenuItemCombo
			// 
			this.MenuItemCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.MenuItemCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MenuItemCombo.FormattingEnabled = true;
			this.MenuItemCombo.ItemHeight = 20;
			this.MenuItemCombo.Location = new System.Drawing.Point(12, 32);
			this.MenuItemCombo.Name = "MenuItemCombo";
			this.MenuItemCombo.Size = new System.Drawing.Size(173, 26);
			this.MenuItemCombo.TabIndex = 1;
			this.MenuItemCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.MenuItemCombo_DrawItem);
			// 
			// TypeNameLabel
			// 
			this.TypeNameLabel.AutoSize = true;
			this.TypeNameLabel.Location = new System.Drawing.Point(385, 13);
			this.TypeNameLabel.Name = "TypeNameLabel";
			this.TypeNameLabel.Size = new System.Drawing.Size(29, 12);
			this.TypeNameLabel.TabIndex = 13;
			this.TypeNameLabel.Text = "型名";
			// 
			// CollapseButton
			// 
			this.CollapseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.CollapseButton.Location = new System.Drawing.Point(12, 283);
			this.CollapseButton.Name = "CollapseButton";
			this.CollapseButton.Size = new System.Drawing.Size(130, 23);
			this.CollapseButton.TabIndex = 8;
			this.CollapseButton.Text = "すべて折りたたむ";
			this.CollapseButton.UseVisualStyleBackColor = true;
			this.CollapseButton.Click += new System.EventHandler(this.CollapseButton_Click);
			// 
			// ExpandButton
			// 
			this.ExpandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.ExpandButton.Location = new System.Drawing.Point(151, 282);
			this.ExpandButton.Name = "ExpandButton";
			this.ExpandButton.Size = new System.Drawing.Size(130, 23);
			this.ExpandButton.TabIndex = 9;
			this.ExpandButton.Text = "すべて展開";
			this.ExpandButton.UseVisualStyleBackColor = true;
			this.ExpandButton.Click += new System.EventHandler(this.ExpandButton_Click);
			// 
			// DefaultSetButton
			// 
			this.DefaultSetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.DefaultSetButton.Enabled = false;
			this.DefaultSetButton.Location = new System.Drawing.Point(333, 283);
			this.DefaultSetButton.Name = "DefaultSetButton";
			this.DefaultSetButton.Size = new System.Drawing.Size(295, 23);
			this.DefaultSetButton.TabIndex = 16;
			this.DefaultSetButton.Text = "既定値に戻す";
			this.DefaultSetButton.UseVisualStyleBackColor = true;
			this.DefaultSetButton.Click += new System.EventHandler(this.DefaultSetButton_Click);
			// 
			// ToolStripMenuEditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 355);
			this.Controls.Add(this.DefaultSetButton);
			this.Controls.Add(this.CollapseButton);
			this.Controls.Add(this.ExpandButton);
			this.Controls.Add(this.DiscriptionLabel);
			this.Controls.Add(this.RightButton);
			this.Controls.Add(this.LeftButton);
			this.Controls.Add(this.RenameButton);
			this.Controls.Add(this.MemberTree);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.DownButton);
			this.Controls.Add(this.TypeNameLabel);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.MemberLabel);
			this.Controls.Add(this.Cancel);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.MemberPropertyGrid);
			this.Controls.Add(this.UpButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.MenuItemCombo);
			this.Controls.Add(this.DummyOwner);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolStripMenuEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "項目コレクション エディター";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region コントロール
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Button UpButton;
		private System.Windows.Forms.PropertyGrid MemberPropertyGrid;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label MemberLabel;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.Button DownButton;
		private System.Windows.Forms.Button DeleteButton;
		/// <summary>
		/// Holds one MenuItemTreeNode per item, nested to match the drop-down structure.
		/// </summary>
		private System.Windows.Forms.TreeView MemberTree;
		private System.Windows.Forms.Button RenameButton;
		private System.Windows.Forms.Button LeftButton;
		private System.Windows.Forms.Button RightButton;
		private System.Windows.Forms.ToolStrip DummyOwner;
		private System.Windows.Forms.Label DiscriptionLabel;
		/// <summary>
		/// Lists the MenuItems prototypes and is drawn by MenuItemCombo_DrawItem.
		/// </summary>
		private System.Windows.Forms.ComboBox MenuItemCombo;
		private System.Windows.Forms.Label TypeNameLabel;
		private System.Windows.Forms.Button CollapseButton;
		private System.Windows.Forms.Button ExpandButton;
		private System.Windows.Forms.Button DefaultSetButton;
		#endregion
    }
}
