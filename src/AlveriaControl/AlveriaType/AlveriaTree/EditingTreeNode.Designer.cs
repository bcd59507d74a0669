using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaTree
{
	[Serializable]
	public class EditingTreeNode : TreeNode
	{
		public IgtTreeNode BaseNode { get; private set; }

		public EditingTreeNode(IgtTreeNode baseNode) : base()
		{
			BaseNode = baseNode;
			SetText();
		}

		public EditingTreeNode() : base()
		{
		}

		public EditingTreeNode(string text) : base(text)
		{
		}

		public EditingTreeNode(string text, TreeNode[] children) : base(text, children)
		{
		}

		public EditingTreeNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
		{
		}

		public EditingTreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children)
		{
		}

		protected EditingTreeNode(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
		{
		}

		public void SetText()
		{
			Text = BaseNode.Text;
		}

		public static bool CheckExistForText(string text, TreeNodeCollection items)
		{
			foreach(EditingTreeNode item in items) 
			{
				if (item.BaseNode.Text == text || CheckExistForText(text, item.Nodes)) return true;
			}

			return false;
		}

		public void TreeNodeDispose()
		{
			foreach (var childNode in Nodes) ((EditingTreeNode)childNode).TreeNodeDispose();
			Nodes.Clear();
		}
	}
}
