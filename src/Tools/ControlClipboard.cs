/*
 * Copies the selected layout controls or components to the system clipboard as an IgtClipboardData
 * object and pastes them back as new instances. Copy and Paste return at once when their guard
 * property is false. Paste sends the data down one of two paths, chosen by whether components or
 * controls were copied. Both paths register the new objects with ControlManager and record an add
 * entry in UndoManager; the controls path records it only when ControlManager accepts the
 * controls.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaJson;
using Alveria.UndoRedo;
using System;
using System.Windows.Forms;

namespace Alveria.Tools
{
    /// <summary>
    /// Alveria でコピーを行うために、選択したコントロールをクリップボードにコピーしたり、
    /// クリップボードからのコントロールを貼り付けるクラスです。
    /// </summary>
    public static class ControlClipboard
    {
        /// <summary>
        /// コントロールのコピーを実行できるかを示す値を取得します。
        /// </summary>
        public static bool CanCopy
        {
            get
            {
                return CheckCanCopy(ControlSelectManager.SelectedCtrl);
            }
        }

        /// <summary>
        /// コントロールの貼り付けを実行できるかを示す値を取得します。
        /// </summary>
        public static bool CanPaste
        {
            get
            {
                var data = Clipboard.GetDataObject();
                // Only an entry of the IgtClipboardData type counts, so text or data copied by
                // other programs leaves pasting disabled.
                return (data != null) && (data.GetDataPresent(typeof(IgtClipboardData)));
            }
        }

        /// <summary>
        /// 指定したコントロールがコピーできるか確認するメソッドです。
        /// </summary>
        /// <param name="ctrl">コントロール</param>
        /// <returns>コピーできるかを返します。</returns>
        public static bool CheckCanCopy(object ctrl)
        {
            // A null selection, the form itself and a tab page are refused; any other object
            // passes, whatever its type.
            return (ctrl != null)
                && !(ctrl is IgtForm)
                && !(ctrl is AlveriaControl.AlveriaType.AlveriaTab.IgtTabPage);
        }

        /// <summary>
        /// アクティブなコントロールをクリップボードにコピーを実行します。
        /// </summary>
        public static void Copy()
        {
            // Returns silently, so callers may call Copy without checking CanCopy first.
            if (!CanCopy)
            {
                return;
            }

            // The data is taken from the current selection inside the IgtClipboardData
            // constructor, and stored under its type name, which Mono's clipboard needs said
            // outright. The second argument keeps it on the clipboard after the program exits.
            Clipboard.SetDataObject(new DataObject(typeof(IgtClipboardData).FullName, new IgtClipboardData()), true);
        }

        /// <summary>
        /// クリップボードのコントロールを貼り付けます。
        /// </summary>
        public static void Paste()
        {
            if (!CanPaste)
            {
                return;
            }

            // The clipboard is read a second time here, so the presence test is repeated on the
            // object that is actually used.
            var data = Clipboard.GetDataObject();
            if ((data == null) || !data.GetDataPresent(typeof(IgtClipboardData)))
            {
                return;
            }

            var clipData = (IgtClipboardData)data.GetData(typeof(IgtClipboardData));
            // IsComponent was fixed at copy time from the first selected item alone.
            if (clipData.IsComponent)
            {
                PasteComponents(clipData);
            }
            else
            {
                PasteControls(clipData);
            }
        }

        /// <summary>
        /// クリップボードのコンポーネントを貼り付けます。
        /// </summary>
        /// <param name="clipData">IgtClipboardData オブジェクト</param>
        private static void PasteComponents(IgtClipboardData clipData)
        {
            var layCtrls = clipData.GetLayoutComponents();
            // Each pasted component is passed to SetOriginalName before any of them is added,
            // walking from the last to the first.
            for (int i = layCtrls.Length - 1; i > -1; --i)
            {
                ControlManager.SetOriginalName(layCtrls[i]);
            }

            ControlManager.AddComponents(layCtrls, true);

            // The pasted components become the selection and are recorded together as a single
            // undo entry.
            var pastedLayCtrls = (ILayoutControl[])layCtrls;
            ControlSelectManager.SelectControls(pastedLayCtrls);
            UndoManager.AddUndoData(new AddRemoveUndoData(pastedLayCtrls, true));
        }

        /// <summary>
        /// クリップボードのコントロールを貼り付けます。
        /// </summary>
        /// <param name="clipData">IgtClipboardData オブジェクト</param>
        private static void PasteControls(IgtClipboardData clipData)
        {
            var layCtrls = clipData.GetLayoutControls();
            // AddControls receives the deepest nesting found at copy time. When it returns false
            // nothing is kept: the new controls are disposed and no undo entry is pushed.
            if (ControlManager.AddControls(layCtrls, clipData.MaxNestCount))
            {
                UndoManager.AddUndoData(new AddRemoveUndoData(layCtrls, true));
            }
            else
            {
                Array.ForEach(layCtrls, layCtrl => ((IDisposable)layCtrl).Dispose());
            }
        }
    }
}
