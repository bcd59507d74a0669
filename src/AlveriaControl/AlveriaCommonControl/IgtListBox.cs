/*
 * Wraps a WinForms ListBox as a layout control for the same design surface as the other Igt
 * controls. Binding, formatting, accessibility and similar base properties are hidden by
 * auto-properties that only store values. Items and DrawMode still reach the real list box.
 * CreateLayoutControl builds a usable instance with a DragControl, which filters every message in
 * WndProc, and a SelectFrameForm, which IsSelected shows and Dispose releases. Items are written
 * by the designer only when the list is non-empty. CreatePreviewControl copies properties and the
 * item list into a plain ListBox.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// ListBoxコントロールです。
    /// </summary>
    public class IgtListBox : ListBox, ILayoutControl, Alveria.AlveriaControl.AlveriaMenu.ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// Assigned only by CreateLayoutControl. Unlike the button, this control's Dock setter does
        /// not update its CanDrag.
        /// </summary>
        private DragControl DragCtrl;

        /// <summary>
        /// プレビュー用のコントロールです。
        /// </summary>
        public static readonly IgtListBox SourceListBox = new IgtListBox();

        #region プロパティ
        /// <summary>
        /// アイテムのテキストを書式設定する文字列を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string FormatString { get; set; }

        /// <summary>
        /// アイテムのテキストを <see cref="P:System.Windows.Forms.ListControl.FormatString" /> プロパティでの指定に従って書式設定するかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool FormattingEnabled { get; set; }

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
                // Returns BaseLayoutToolTip; the setter leaves the storing to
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
        /// 表示される値を含むプロパティの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public object DataSource { get; set; }

        /// <summary>
        /// 表示する文字列を含んでいるプロパティの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string DisplayMember { get; set; }

        /// <summary>
        /// ListBoxコントロールに保存されているアイテムを表す、オブジェクトを取得します。
        /// </summary>
        [Editor(typeof(StringArrayTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public new ObjectCollection Items
        {
            get
            {
                // Returns the real base collection, so items edited through StringArrayTypeEditor
                // live in the actual list box, unlike the hidden DataSource and DisplayMember
                // values.
                return base.Items;
            }
        }

        /// <summary>
        /// 任意のオブジェクトを保持します。
        /// </summary>
        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// データ ソース内のコレクション オブジェクトの値を決定するプロパティの名前を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public string ValueMember { get; set; }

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
        /// コントロールがユーザー インターフェイスにドラッグされたデータを受け入れるかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool AllowDrop { get; set; }

        /// <summary>
        /// ListBoxコントロールのコンテキストメニューストリップを取得または設定します。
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
                // Assignment goes through the static helper, not straight into
                // BaseLayoutContextMenuStrip.
                IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
            }
        }

        /// <summary>
        /// List ボックス内のアイテムを手動で描画するかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new DrawMode DrawMode
        {
            get
            {
                return base.DrawMode;
            }
            set
            {
                // Unlike ItemHeight below, DrawMode is passed through to the real list box.
                base.DrawMode = value;
            }
        }

        /// <summary>
        /// List ボックス内のアイテムの高さをピクセル単位で取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new int ItemHeight { get; set; }

        /// <summary>
        /// ユーザーが Tab キーを使用してコントロールにフォーカスを移動できるかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new bool BaseTabStop
        {
            get
            {
                // The real tab stop, kept separate from the TabStop auto-property.
                // CreateLayoutControl turns it off.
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
                // base.Dock is set before the select-frame helper runs, so the helper sees the new
                // dock state.
                base.Dock = value;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// コントロールのマージンを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Margin { get; set; }

        /// <summary>
        /// Reported by the MaximumSize getter. It is taken from ConvertMaximumSize's out value,
        /// which need not match what base.MaximumSize received.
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
                // The return value is applied to the real control; the out value is what this
                // class keeps and reports.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out maximumSize);
                _MaximumSize = maximumSize;
                // Lets the helper adjust the stored minimum against the new maximum by ref.
                // base.MinimumSize is not reassigned here.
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
                // Reconciles the stored maximum against the newly stored minimum, mirroring the
                // MaximumSize setter.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// コントロールの余白を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Padding { get; set; }

        /// <summary>
        /// このコントロールを表すアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                // The icon that represents list boxes in the layout tooling.
                return Resources.ListBox;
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
                // A fixed type name, independent of the control's Name.
                return "ListBox";
            }
        }

        /// <summary>
        /// Backs LayoutVisible. Only this value reaches base.Visible; the Visible auto-property
        /// just stores a flag.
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
                // Requires SelectedFrame, which only CreateLayoutControl assigns.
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
        /// コントロールが有効かどうかを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool Enabled { get; set; } = true;

        /// <summary>
        /// コントロールが表示されているかを取得または設定する値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// コントロールにマウス ポインターが置かれているときに表示されるマウス ポインターを取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Cursor), "Default")]
        public new Cursor Cursor { get; set; } = Cursors.Default;

        #endregion
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IgtListBox()
        {
        }

        /// <summary>
        /// WindowsMessageを処理します。
        /// </summary>
        /// <param name="m">メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Messages rejected by CheckWndProc are dropped. Unlike the button, accepted messages
            // reach the base unchanged.
            if (DragCtrl.CheckWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// レイアウトコントロールを作成します。
        /// </summary>
        /// <returns>作成したレイアウトコントロール</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The initializer turns off the real tab stop and runs the size setters with empty
            // sizes, so both stored limits start from the converted zero size.
            IgtListBox listBox = new IgtListBox
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            // Drag handling and the selection frame are attached after construction; a bare
            // constructor call leaves both unset.
            listBox.DragCtrl = new DragControl(listBox);
            listBox.SelectedFrame = new SelectFrameForm(listBox);
            return listBox;
        }

        /// <summary>
        /// レイアウト情報を設定します。
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// レイアウトコントロールのプレビュー用コントロールを作成します。
        /// </summary>
        /// <returns>作成したプレビュー用コントロール</returns>
        public Control CreatePreviewControl()
        {
            // Properties are copied first, and then the items are added on top of them.
            ListBox preview = new ListBox();
            IgtControlUtility.CopyProperties(this, preview);
            // Adds this list's item objects to the preview's list, so the preview shows the same
            // entries as the design-time control.
            preview.Items.AddRange(Items);
            return preview;
        }

        Control ILayoutControl.Parent
        {
            get
            {
                // Explicit interface implementations expose the real Control.Parent and
                // Control.Name.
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
                // Releases the selection frame created for this list box before the base cleanup.
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コレクションにアイテムがあるかどうかを返します。
        /// </summary>
        /// <returns>アイテムが有るならtrue</returns>
		/// <exclude/>
        private bool ShouldSerializeItems()
        {
            // Designer pattern: Items is serialized only when at least one item exists. For
            // example, an empty list writes nothing, while three items are written.
            return 0 < Items.Count;
        }
    }
}
