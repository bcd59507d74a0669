/*
 * Contract for menu items that are also ILayout: Clone and CreatePreviewMenuItem return plain
 * ToolStripItems, while CreateLayoutMenuItem returns another ILayoutMenuItem.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;


namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    /// <summary>
    /// ToolStripItemを継承した、設計時に見た目(アイコン、テキスト)を<see cref="CreatePreviewMenuItem"/>で返し、<see cref="CreateLayoutMenuItem"/>でメニューに表示させるアイテムを作成するインターフェース
    /// </summary>
    public interface ILayoutMenuItem : ILayout
    {
        ToolStripItem Clone();
        ILayoutMenuItem CreateLayoutMenuItem();
        ToolStripItem CreatePreviewMenuItem();
    }
}
