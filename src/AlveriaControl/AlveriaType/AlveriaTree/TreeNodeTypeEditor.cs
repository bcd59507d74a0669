/*
 * A modal editor for the node collection of an IgtTreeView. It shows a TreeNodeEditForm over
 * copies of the nodes and changes nothing when the dialog is cancelled. On OK, it first stores the
 * old root nodes as undo data. It then clears the live collection and fills it with the edited
 * nodes, rebuilding the tree recursively through SetTreeNode.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.UndoRedo;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaTree
{
	/// <summary>
	/// ツリービューのノードを編集するエディターです。OKのときだけノードを入れ替えます。
	/// </summary>
	public class TreeNodeTypeEditor : UITypeEditor
	{
		/// <summary>
		/// エディタ表示形式
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// 値の編集用関数
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
			{
				var treeView = (IgtTreeView)context.Instance;
				var nodes = (TreeNodeCollection)value;
				using (var form = new TreeNodeEditForm(nodes, treeView.ImageList, treeView.StateImageList))
				{
					if (editorService.ShowDialog(form) == DialogResult.OK)
					{
						// 編集前のノードをアンドゥに保存
						var oldNodes = new TreeNode[nodes.Count];
						// The old roots are copied out before Clear below, so the undo data still
						// refers to them after the collection is emptied.
						nodes.CopyTo(oldNodes, 0);
						UndoManager.AddUndoData(new ListPropertyUndoData<TreeNode>(treeView, oldNodes, context.PropertyDescriptor));

						// Clearing and refilling happen between BeginUpdate and EndUpdate, so the
						// tree view does not redraw after every single change.
						treeView.BeginUpdate();
						nodes.Clear();
						SetTreeNode(form.MemberTreeNodes, nodes);
						treeView.EndUpdate();
					}
				}
			}
			// ノードは直接変更するので、同じコレクションを返す
			return value;
		}

		/// <summary>
		/// 編集したツリーの構成でノードを組み立てて、引数のコレクションに設定します。
		/// </summary>
		/// <param name="editNodes">編集用ノードのコレクション</param>
		/// <param name="nodes">設定先のノードのコレクション</param>
		private static void SetTreeNode(TreeNodeCollection editNodes, TreeNodeCollection nodes)
		{
			foreach (EditingTreeNode editNode in editNodes)
			{
				// Children are attached to a node's BaseNode before that node is added to its
				// parent collection. For example, an edited root A with a child B first adds
				// B.BaseNode to A.BaseNode.Nodes, then adds A.BaseNode to nodes.
				SetTreeNode(editNode.Nodes, editNode.BaseNode.Nodes);
				nodes.Add(editNode.BaseNode);
			}
		}
	}
}
