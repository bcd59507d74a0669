/*
 * Holds the undo entry for one resize. Each run swaps the control's bounds with the stored ones,
 * so the same object serves undo and redo.
 */
using Alveria.AlveriaControl;
using System.Drawing;

namespace Alveria.UndoRedo
{
    /// <summary>
    /// コントロールのサイズ変更の取り消し情報を表すクラスです。
    /// </summary>
    public class ResizeUndoData : IUndoData
    {
        /// <summary>
        /// 操作の対象となるコントロール
        /// </summary>
        private ILayoutControl Ctrl;

        /// <summary>
        /// サイズ変更前の枠情報
        /// </summary>
        private Rectangle OldBounds;

        /// <summary>
        /// ResizeUndoData オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="ctrl">操作の対象となるコントロール</param>
        /// <param name="oldBounds">サイズ変更前の枠情報</param>
        public ResizeUndoData(ILayoutControl ctrl, Rectangle oldBounds)
        {
            this.Ctrl = ctrl;
            this.OldBounds = oldBounds;
        }

        /// <summary>
        /// 取り消し操作を実行します。
        /// </summary>
        public void Execute()
        {
            var ctrl = (System.Windows.Forms.Control)Ctrl;
            var bounds = ctrl.Bounds;
            // Example: with stored bounds (0,0,100,30) and current (0,0,150,30), Execute makes the
            // control 100 wide and stores the 150 bounds for redo. The control is then selected.
            ctrl.Bounds = OldBounds;
            OldBounds = bounds;
            ControlSelectManager.SelectControl(Ctrl);
        }
    }
}
