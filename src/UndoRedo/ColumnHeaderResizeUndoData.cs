/*
 * Undoes or redoes a column width change on an IgtListView by swapping the column's current width
 * with the stored one on each Execute.
 */
using Alveria.AlveriaControl.AlveriaCommonControl;

namespace Alveria.UndoRedo
{
    public class ColumnHeaderResizeUndoData : IUndoData
    {
        private IgtListView TargetListView;
        private int ColumnIndex;
        private int OldWidth;

        public ColumnHeaderResizeUndoData(IgtListView targetListView, int columnIndex, int oldWidth)
        {
            TargetListView = targetListView;
            ColumnIndex = columnIndex;
            OldWidth = oldWidth;
        }

        public void Execute()
        {
            // Example: if the width is 120 and OldWidth is 80, the column becomes 80 and OldWidth
            // becomes 120 for the next call.
            int width = TargetListView.Columns[ColumnIndex].Width;
            TargetListView.Columns[ColumnIndex].Width = OldWidth;
            OldWidth = width;
        }
    }
}
