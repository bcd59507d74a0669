/*
 * A property-grid editor that opens a modal tree dialog for a ToolStripItemCollection and writes
 * the result back into that same collection. On OK it takes a snapshot of the current items for
 * undo, empties the collection and rebuilds it, including nested drop-down items, from the
 * dialog's tree nodes; on cancel it disposes the dialog's working items. The collection passed in
 * is also the value returned, so the property keeps its reference and only its contents change.
 */
using Alveria.UndoRedo;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    /// <summary>
    /// ToolStripItem型用エディター型コンバーター
    /// </summary>
    public class ToolStripItemTypeEditor : UITypeEditor
    {
        /// <summary>
        /// GetEditStyle
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// EditValue
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without an editor service no dialog is shown, and the value comes back unchanged.
            if ((provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService))
            {
                var toolStripItemCollection = (ToolStripItemCollection)value;
                using (var form = new ToolStripMenuEditForm(toolStripItemCollection))
                {
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                    {
                        // The copy has to be taken before Clear so the undo record still holds the
                        // old items.
                        ToolStripItem[] oldItems = new ToolStripItem[toolStripItemCollection.Count];
                        toolStripItemCollection.CopyTo(oldItems, 0);

                        // アンドゥに保存
                        var ctrl = (ILayoutControl)context.Instance;
                        UndoManager.AddUndoData(new ListPropertyUndoData<ToolStripItem>(ctrl, oldItems, context.PropertyDescriptor));

                        toolStripItemCollection.Clear();
                        SetToolStripItem(form.MemberTreeNodes, toolStripItemCollection);
                    }
                    else
                    {
                        // ツリーに設定したアイテムをDispose
                        IgtToolStripMenuItem.DisposeToolStripItem(form.Items);
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// 引数のリストにツリーが持っているToolStripItemクラスを設定する
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="items"></param>
        private static void SetToolStripItem(TreeNodeCollection nodes, ToolStripItemCollection items)
        {
            foreach (MenuItemTreeNode node in nodes)
            {
                // A drop-down item's child list is emptied and refilled from the node's children
                // before the item itself is added to its parent collection, so nesting follows the
                // tree.
                if (node.MenuItem is ToolStripDropDownItem ddItem)
                {
                    ddItem.DropDownItems.Clear();
                    SetToolStripItem(node.Nodes, ddItem.DropDownItems);
                }
                items.Add(node.MenuItem as ToolStripItem);
            }
        }
    }
}
