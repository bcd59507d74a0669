/*
 * Wraps a WinForms WebBrowser as a layout control on the same design surface as the other Igt
 * controls. It has no DragControl. Instead, once a document finishes loading, a mouse press in the
 * page body is forwarded as a left-button-down message to the parent window, and a double-click
 * starts property editing. The page cursor is set by CSS to "move" while undocked and "default"
 * otherwise, and the Dock setter refreshes it. Many base properties, including Url, Visible and
 * IsWebBrowserContextMenuEnabled, are hidden by auto-properties that store values without changing
 * the real browser.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;
using mshtml;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// WebBrowserコントロールです。
    /// </summary>
    public class IgtWebBrowser : WebBrowser, ILayoutControl, Alveria.AlveriaControl.AlveriaMenu.ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// プレビュー用のコントロールです。
        /// </summary>
        public static readonly IgtWebBrowser SourceWebBrowser = new IgtWebBrowser();

        #region プロパティ
        /// <summary>
        /// ToolTipコントロールを取得・設定します。
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip { get; set; }

        /// <summary>
        /// IgtToolTipコントロールを取得・設定します。
        /// </summary>
        public IgtToolTip LayoutToolTip
        {
            get
            {
                // Returns BaseLayoutToolTip; the setter delegates storing to
                // IgtToolTip.SetToolTipProperty.
                return BaseLayoutToolTip;
            }
            set
            {
                IgtToolTip.SetToolTipProperty(this, value);
            }
        }

        /// <summary>
        /// マウス ポインターをコントロールの上に配置したときに表示されるテキストを取得または設定します。
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolTipText { get; set; } = "";

        /// <summary>
        /// データ バインディングを取得します。
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection DataBindings { get; set; }

        /// <summary>
        /// 任意のオブジェクトを保持します。
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// コントロールを検証するかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation { get; set; }

        /// <summary>
        /// アクセシビリティ クライアント アプリケーションの表示で使われる、説明情報を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription { get; set; }

        /// <summary>
        /// アクセシビリティ クライアント アプリケーションの表示で使われる、コントロール名を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string AccessibleName { get; set; }

        /// <summary>
        /// アクセシビリティ クライアント アプリケーションで使用されるロールを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole { get; set; }

        /// <summary>
        /// コントロールがドラッグ &amp; ドロップ操作に応答するかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool AllowWebBrowserDrop { get; set; }

        /// <summary>
        /// WebBrowserコントロールのコンテキストメニューストリップを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>
        /// Igta向けのコンテキストメニューストリップのインスタンスを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

        /// <summary>
        /// IgtContextMenuStripコントロールを取得・設定します。
        /// </summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            get
            {
                return BaseLayoutContextMenuStrip;
            }
            set
            {
                // Routed through the static helper rather than written to
                // BaseLayoutContextMenuStrip.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }

        /// <summary>
        /// ユーザーが Tab キーを使用してコントロールにフォーカスを移動できるかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            get
            {
                // The real tab stop. CreateLayoutControl disables it while the TabStop
                // auto-property keeps true.
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        /// <summary>
        /// Tab キーでフォーカスを移動できるかを取得または設定します。
        /// </summary>
        public bool TabStop { get; set; } = true;

        /// <summary>
        /// コントロールが開くURLを取得します。
        /// </summary>
        public Uri Url { get; set; }

        /// <summary>
        /// ドックスタイルを取得・設定します。
        /// </summary>
        public new DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                // base.Dock changes first because CanDrag, read by SetCursor, is derived from it.
                base.Dock = value;
                // SetCursor needs a loaded DOM, so before the first DocumentCompleted the dock
                // change only updates the select frame.
                if (IsDocumentCompleted)
                {
                    SetCursor();
                }
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// コントロールのマージンを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Margin { get; set; }

        /// <summary>
        /// Stored maximum reported by the getter, taken from ConvertMaximumSize's out value.
        /// </summary>
        private Size _MaximumSize;

        /// <summary>
        /// ユーザー指定の範囲内でコントロールの上限サイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get
            {
                return _MaximumSize;
            }
            set
            {
                Size maximumSize;
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out maximumSize);
                _MaximumSize = maximumSize;
                // Lets the helper adjust the stored minimum by ref against the new maximum.
                IgtControlUtility.ResetMinimumSize(_MaximumSize, ref _MinimumSize);
            }
        }

        private Size _MinimumSize;

        /// <summary>
        /// ユーザー指定の範囲内でコントロールの下限サイズを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get
            {
                return _MinimumSize;
            }
            set
            {
                Size minimumSize;
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out minimumSize);
                _MinimumSize = minimumSize;
                // Lets the helper adjust the stored maximum against the new minimum, mirroring the
                // MaximumSize setter.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// このコントロールを表すアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                // The icon shown for web browser controls in the layout tooling.
                return Resources.WebBrowser;
            }
        }

        /// <summary>
        /// このコントロールのタイプ名を取得します。
        /// </summary>
        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return "WebBrowser";
            }
        }

        /// <summary>
        /// Backs LayoutVisible, the only member here that writes base.Visible. The Visible
        /// auto-property is a separate stored flag.
        /// </summary>
        private bool _LayoutVisible = true;

        /// <summary>
        /// レイアウトコントロール一覧に表示するかを取得または設定する値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get
            {
                return _LayoutVisible;
            }
            set
            {
                _LayoutVisible = value;
                base.Visible = value;
            }
        }

        /// <summary>
        /// 現在選択中かを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get
            {
                // Selection is shown by the frame's visibility, so this needs SelectedFrame.
                return SelectedFrame.Visible;
            }
            set
            {
                SelectedFrame.Visible = value;
            }
        }

        /// <summary>
        /// 選択枠を取得します。
        /// </summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame { get; private set; }

        /// <summary>
        /// デフォルトのコンテキスト メニューを表示するかどうかを示す WebBrowser コントロールのプロパティを取得または設定します。
        /// </summary>
        public bool IsWebBrowserContextMenuEnabled { get; set; } = true;

        /// <summary>
        /// コントロールが表示されているかを取得または設定する値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool Visible { get; set; } = true;
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IgtWebBrowser()
        {
            // The real browser's own context menu is off, independent of the
            // IsWebBrowserContextMenuEnabled auto-property, which defaults to true.
            base.IsWebBrowserContextMenuEnabled = false;
            // Gives the base browser a starting Url. The hiding Url property is not involved.
            base.Url = new Uri("", UriKind.Relative);
        }

        /// <summary>
        /// Set once loading completes and never cleared. It gates the Dock setter's cursor update.
        /// </summary>
        private bool IsDocumentCompleted;
        /// <summary>
        /// Hooks the loaded page and applies the cursor before the base raises DocumentCompleted,
        /// so handlers of that event see both in place.
        /// </summary>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            // These HTML events are what Body_MouseDown and Body_DoubleClick turn into
            // design-surface actions. Dispose detaches them.
            Document.Body.MouseDown += Body_MouseDown;
            Document.Body.DoubleClick += Body_DoubleClick;
            IsDocumentCompleted = true;
            SetCursor();
            base.OnDocumentCompleted(e);
        }

        private void SetCursor()
        {
            // The DOM is used through the MSHTML interfaces to reach the document's style sheets.
            var doc = (IHTMLDocument2)Document.DomDocument;
            // Uses the first existing style sheet, or creates one when the document has none.
            IHTMLStyleSheet style = doc.styleSheets.length == 0 ? doc.createStyleSheet("", 0) : doc.styleSheets.item(0);
            string cur = CanDrag ? "move" : "default";
            // Assigning cssText replaces the whole sheet. For example, an undocked browser gets
            // exactly "body { cursor: move }", and any earlier rules in that sheet are lost.
            style.cssText = "body { cursor: " + cur + " }";
        }

        private bool CanDrag
        {
            get
            {
                // Dragging is treated as possible only with DockStyle.None, the same rule the
                // button applies to its DragControl.
                return Dock == DockStyle.None;
            }
        }

        private void Body_MouseDown(object sender, HtmlElementEventArgs e)
        {
            // Forwards the page click to the parent's window as WM_LBUTTONDOWN with zero wParam
            // and lParam, meaning no key flags and position (0, 0).
            NativeMethods.SendMessage(Parent.Handle, DragControl.WM_LBUTTONDOWN, new IntPtr(0), new IntPtr(0));
        }

        private void Body_DoubleClick(object sender, HtmlElementEventArgs e)
        {
            // A double-click in the page starts editing of the selected property in the shared
            // property grid.
            ControlManager.CtrlPropertyGrid.EditSelectedProerty();
        }

        /// <summary>
        /// レイアウトコントロールを作成します。
        /// </summary>
        /// <returns>作成したレイアウトコントロール</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The initializer disables the real tab stop and runs the size setters with empty
            // sizes. No DragControl is created for this control type.
            IgtWebBrowser webBrowser = new IgtWebBrowser
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            webBrowser.SelectedFrame = new SelectFrameForm(webBrowser);
            // Assigns the hiding Url auto-property, not base.Url, which the constructor has
            // already set.
            webBrowser.Url = new Uri("", UriKind.Relative);
            return webBrowser;
        }

        /// <summary>
        /// レイアウト情報を設定します。
        /// </summary>
        public void InitLayoutParam()
        {
            // Goes through the Dock setter, so after loading the cursor turns to "default" and the
            // select frame is updated for Fill.
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// レイアウトコントロールのプレビュー用コントロールを作成します。
        /// </summary>
        /// <returns>作成したプレビュー用コントロール</returns>
        public Control CreatePreviewControl()
        {
            WebBrowser preview = new WebBrowser();
            // Only CopyProperties feeds the preview; it gets no document hooks or cursor CSS.
            IgtControlUtility.CopyProperties(this, preview);
            return preview;
        }

        /// <summary>
        /// Explicit interface implementations expose the real Control.Parent and Control.Name.
        /// </summary>
        Control ILayoutControl.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        string ILayout.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <summary>
        /// リソースを解放します。
        /// </summary>
        /// <param name="disposing">リソースを解放の有無</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The body handlers are detached through Document, when a document with a body is
                // present at dispose time.
                if (Document?.Body != null)
                {
                    Document.Body.MouseDown -= Body_MouseDown;
                    Document.Body.DoubleClick -= Body_DoubleClick;
                }
                // Releases the selection frame created in CreateLayoutControl before the base
                // browser is disposed.
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
