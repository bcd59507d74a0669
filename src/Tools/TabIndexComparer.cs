/*
 * Orders ControlTreeNode objects for a non-generic sort: tab pages first, then by TabIndex
 * ascending, then by control name.
 */
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.ModuleControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Alveria.Tools
{
    /// <summary>
    /// コントロールの並び替えに使用する比較クラス
    /// </summary>
    public class TabIndexComparer : IComparer
    {
        /// <summary>
        /// 比較して並び順を返します。
        /// </summary>
        /// <param name="x">TreeNodeクラスのインスタンス</param>
        /// <param name="y">TreeNodeクラスのインスタンス</param>
        /// <returns>xとyの比較値</returns>
        public int Compare(Object x, Object y)
        {
            // Both arguments must be ControlTreeNode objects whose Ctrl is a Control, or the casts
            // throw.
            var xNode = ((ControlTreeNode)x);
            var yNode = ((ControlTreeNode)y);
            Control xCtrl = ((Control)xNode.Ctrl);
            Control yCtrl = ((Control)yNode.Ctrl);
            if (xCtrl is IgtTabPage)
            {
                return -1;
            }

            // For example, TabIndex 2 against 5 gives -1. Equal indexes fall back to
            // String.Compare on the names, which is culture-aware.
            if (xCtrl.TabIndex != yCtrl.TabIndex)
            {
                return ((xCtrl.TabIndex < yCtrl.TabIndex) ? -1 : 1);
            }
            return String.Compare(xCtrl.Name, yCtrl.Name);
        }
    }
}
