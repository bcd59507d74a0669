/*
 * Declares layout elements that hold two IgtToolTip slots and their tooltip text.
 */
using Alveria.AlveriaControl.AlveriaComponent;

namespace Alveria.AlveriaControl
{
    /// <summary>
    /// ツールチップを持つレイアウト要素のインターフェースです。
    /// </summary>
    public interface ILayoutToolTip
    {
        IgtToolTip BaseLayoutToolTip { get; set; }

        IgtToolTip LayoutToolTip { get; set; }

        string ToolTipText { get; set; }
    }
}
