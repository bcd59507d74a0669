namespace Alveria.UndoRedo
{
    /// <summary>
    /// Undo,Redo
    /// </summary>
    public interface IUndoData
    {
        /// <summary>
        /// Undo,Redo時の動作
        /// </summary>
        void Execute();
    }
}
