/*
 * Gives a control two read-write IgtContextMenuStrip slots, a base one and a layout one.
 */
namespace Alveria.AlveriaControl.AlveriaMenu
{ /// <summary>
    /// コントロール側と設計側でどちらのContextMenuStripが使われているかを判定する為のインターフェース
    /// </summary>
    public interface ILayoutContextMenuStrip
    {
        IgtContextMenuStrip BaseLayoutContextMenuStrip { set; get; }
        IgtContextMenuStrip LayoutContextMenuStrip { set; get; }
    }
}
