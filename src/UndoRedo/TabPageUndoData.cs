/*
 * Holds the undo entry that restores a tab control's earlier set of tab pages. Each run swaps that
 * set with the current one, so one object serves undo and redo.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.UndoRedo
{
    /// <summary>
    /// 対象となるタブページを削除した取り消し情報を表すクラスです。
    /// </summary>
    public class TabPageUndoData : IUndoData
    {
        /// <summary>
        /// 対象となるタブページ
        /// </summary>
        private readonly IgtTabControl TabCtrl;

        /// <summary>
        /// 削除されるタブページ
        /// </summary>
        private IgtTabPage[] OldTabPages;

        /// <summary>
        /// TabPageUndoData オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="tabCtrls">対象となるタブページ</param>
        /// <param name="oldTabPages">削除されるタブページ</param>
        public TabPageUndoData(IgtTabControl tabCtrls, IgtTabPage[] oldTabPages)
        {
            this.TabCtrl = tabCtrls;
            this.OldTabPages = oldTabPages;
        }

        /// <summary>
        /// 取り消し操作を実行します。
        /// </summary>
        public void Execute()
        {
            // The current pages are captured before anything is moved, and they become the stored
            // set at the end.
            var tabPages = TabCtrl.TabPages.Cast<IgtTabPage>().ToArray();
            for (int i = 0; i < OldTabPages.Length; ++i)
            {
                var oldTabPage = OldTabPages[i];
                // Pages are matched by Id. A WinForms control has only one parent, so adding the
                // current page's children to the stored page with the same Id takes them off the
                // current page. A stored page with no match keeps only what it already holds.
                foreach (IgtTabPage tabPage in TabCtrl.TabPages)
                {
                    if (tabPage.Id != oldTabPage.Id)
                    {
                        continue;
                    }
                    oldTabPage.Controls.AddRange(tabPage.Controls.Cast<Control>().ToArray());
                    break;
                }
            }
            // ControlManager drops the current pages and registers the stored ones before the tab
            // control's own page collection is replaced.
            ControlManager.RemoveTabPage(tabPages);
            ControlManager.AddTabPage(OldTabPages);
            TabCtrl.TabPages.Clear();
            TabCtrl.TabPages.AddRange(OldTabPages);
            OldTabPages = tabPages;
            ControlSelectManager.SelectControl(TabCtrl);
        }
    }
}
