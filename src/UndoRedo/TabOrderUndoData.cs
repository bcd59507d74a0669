/*
 * Holds the undo entry for a tab-order change across several controls, kept as two parallel arrays
 * where OldTabIndicies[i] belongs to Ctrls[i].
 */
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    /// <summary>
    /// 表示順の取り消し情報を表すクラスです。
    /// </summary>
    public class TabOrderUndoData : IUndoData
    {
        /// <summary>
        /// 対象となるコントロール
        /// </summary>
        private Control[] Ctrls;

        /// <summary>
        /// 変更前の表示順
        /// </summary>
        private int[] OldTabIndicies;

        /// <summary>
        /// TabOrderUndoData オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ctrls">対象となるコントロール</param>
        /// <param name="oldTabIndicies">変更前の表示順</param>
        public TabOrderUndoData(Control[] ctrls, int[] oldTabIndicies)
        {
            this.Ctrls = ctrls;
            this.OldTabIndicies = oldTabIndicies;
        }

        /// <summary>
        /// 取り消し操作を実行します。
        /// </summary>
        public void Execute()
        {
            // Each run swaps the current and stored indexes, so undo and redo use one object. For
            // example, current 3 with stored 1 becomes TabIndex 1 with 3 stored. The second array
            // must be at least as long as the first.
            for (int i = 0; i < Ctrls.Length; ++i)
            {
                int tabIndex = Ctrls[i].TabIndex;
                Ctrls[i].TabIndex = OldTabIndicies[i];
                OldTabIndicies[i] = tabIndex;
            }
            // The property grid is refreshed so that it shows the restored TabIndex values.
            ControlManager.CtrlPropertyGrid.Refresh();
        }
    }
}
