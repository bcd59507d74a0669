/*
 * Wraps a WinForms Button so it can be placed, dragged and selected on a layout design surface.
 * Many base properties are hidden by auto-properties that only store a value and leave the real
 * button alone. Text, BackColor, Dock, MaximumSize, MinimumSize and LayoutVisible instead forward
 * to the base control with extra handling. A working instance comes from CreateLayoutControl,
 * which attaches a DragControl and a SelectFrameForm. WndProc filters every message through the
 * DragControl, and IsSelected shows the frame. The Dock setter, WndProc, IsSelected and Dispose
 * all dereference these two. Until a color is set explicitly, the background follows the container
 * chain.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// Buttonコントロールです。
    /// </summary>
    public class IgtButton : Button, ILayoutControl, Alveria.AlveriaControl.AlveriaMenu.ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>
        /// プレビュー用のコントロールです。
        /// </summary>
        public static readonly IgtButton SourceButton = new IgtButton();

        /// <summary>
        /// Holds the text exactly as assigned; base.Text gets the version produced by SetText, so
        /// the two can differ.
        /// </summary>
        private string _Text = "";
        /// <summary>
        /// Becomes true once a non-empty color is assigned through BackColor. While it is false,
        /// the background is recomputed from the parent chain on reparenting and on parent color
        /// changes.
        /// </summary>
        private bool IsBackColorChanged;
        /// <summary>
        /// Backs UseMnemonic. The base flag is forced false in the constructor, so ampersand
        /// handling happens only through SetText.
        /// </summary>
        private bool _UseMnemonic = true;
        /// <summary>
        /// Assigned only by CreateLayoutControl. WndProc consults it for every message, and the
        /// Dock setter updates its CanDrag.
        /// </summary>
        private DragControl DragCtrl;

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
                // The getter reads BaseLayoutToolTip, but the setter does not store the value
                // here. What the getter returns therefore depends on what
                // IgtToolTip.SetToolTipProperty does with this control.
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
        /// ユーザーがドラッグ アンド ドロップ操作を行うパネルを表す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool AllowDrop { get; set; }

        /// <summary>
        /// Buttonコントロールのコンテキストメニューストリップを取得または設定します。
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
                // Like LayoutToolTip, assignment is routed through a static helper rather than
                // into BaseLayoutContextMenuStrip directly.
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
                // Reaches the real Control.TabStop, which the TabStop auto-property below never
                // touches. CreateLayoutControl turns it off while TabStop keeps its stored value
                // of true.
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
        [DefaultValue(true)]
        public bool TabStop { get; set; } = true;

        /// <summary>
        /// コントロールにフォントでレンダリングされたテキストを表示するかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool UseCompatibleTextRendering { get; set; }

        /// <summary>
        /// コントロールがその内容に合わせてサイズを変更できるかどうかを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public new bool AutoSize { get; set; }

        /// <summary>
        /// サイズの自動変更モードを指定します。
        /// </summary>
        [Browsable(false)]
        public new AutoSizeMode AutoSizeMode { get; set; }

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
                // base.Dock is assigned first, so the drag flag and the select-frame helper work
                // from the control already in its new dock state.
                base.Dock = value;
                // Dragging is allowed only while undocked. For example, DockStyle.Fill gives
                // CanDrag false, and None gives true.
                DragCtrl.CanDrag = value == DockStyle.None;
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// コントロールのマージンを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Margin { get; set; }

        /// <summary>
        /// The value the MaximumSize getter reports. It comes from ConvertMaximumSize's out
        /// parameter, not from base.MaximumSize.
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
                // ConvertMaximumSize returns the size applied to the real control and yields,
                // through its out parameter, the size kept for the getter.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out maximumSize);
                _MaximumSize = maximumSize;
                // After the new maximum is stored, the stored minimum is passed by ref so the
                // helper can adjust it against the maximum. Only the field is touched here, not
                // base.MinimumSize.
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
                // Mirror of the MaximumSize setter: the stored maximum is reconciled against the
                // newly stored minimum.
                IgtControlUtility.ResetMaximumSize(_MinimumSize, ref _MaximumSize);
            }
        }

        /// <summary>
        /// コントロールの余白を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public Padding Padding { get; set; }

        /// <summary>
        /// コントロールの背景色を取得または設定します。
        /// </summary>
        public new Color BackColor
        {
            get
            {
                // With no explicit color, the parent's current BackColor is returned directly.
                // This can differ from base.BackColor, which holds the container-chain default and
                // may be Transparent.
                if (!IsBackColorChanged && Parent != null)
                {
                    return Parent.BackColor;
                }
                return base.BackColor;
            }
            set
            {
                // Assigning Color.Empty clears the flag, so the control goes back to following its
                // parent. Any other color, even one equal to the parent's, pins it.
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// コントロールの背景色をシリアライズする必要があるかどうかを示す値を返します。
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            // Found by the designer through the ShouldSerialize naming pattern. BackColor is
            // written out only when it was set explicitly.
            return IsBackColorChanged;
        }

        /// <summary>
        /// コントロールの背景色のリセットされた色を設定します。
        /// </summary>
        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            // Resetting takes the color from the container chain, the same source OnParentChanged
            // uses.
            base.BackColor = GetDefaultBackColor();
        }

        /// <summary>
        /// コントロールの既定色を返します。
        /// </summary>
        private Color GetDefaultBackColor()
        {
            Control parent = Parent;
            Color result = Color.Transparent;
            // Climbs only through ILayoutContainer and IgtForm ancestors. A null parent or any
            // other type ends the walk and leaves Transparent.
            while (parent is ILayoutContainer || parent is IgtForm)
            {
                // Stops at the first ancestor whose BackColor descriptor reports the value as
                // resettable. Example: in a container that cannot reset its color, inside an
                // IgtForm that can, the form's color is taken.
                if (TypeDescriptor.GetProperties(parent).Find("BackColor", false).CanResetValue(parent))
                {
                    result = parent.BackColor;
                    break;
                }
                parent = parent.Parent;
            }
            return result;
        }

        /// <summary>
        /// ボタンに表示する画像のListバインディングによって取得する値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public int ImageIndex { get; set; }

        /// <summary>
        /// ボタンに表示する画像のキーを取得または設定します。このキーは、ボタンに関連付けられた System.Windows.Forms.ImageList のキーコレクションで使用されます。
        /// </summary>
        [Browsable(false)]
        public string ImageKey { get; set; }

        /// <summary>
        /// ボタンのイメージとキーのコレクションであるImageListを取得または設定します。
        /// </summary>
        [Browsable(false)]
        public ImageList ImageList { get; set; }

        /// <summary>
        /// コントロールに関連付けられているテキストを取得または設定します。
        /// </summary>
        [DefaultValue("")]
        public new string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
                // Re-derives base.Text from the new raw text under the current UseMnemonic
                // setting.
                SetText();
            }
        }

        /// <summary>
        /// Textプロパティをセットします。
        /// </summary>
        private void SetText()
        {
            // When UseMnemonic is true, the raw text goes through
            // IgtControlUtility.EscapeAmpersand before reaching the base; otherwise it is passed
            // unchanged.
            base.Text = UseMnemonic ? IgtControlUtility.EscapeAmpersand(_Text) : _Text;
        }

        /// <summary>
        /// オブジェクトのテキストに含まれるアクセラレータの記号（&）を文字列に変換するかどうかを示す値を取得または設定します。
        /// </summary>
        public bool UseMnemonic
        {
            get
            {
                return _UseMnemonic;
            }
            set
            {
                _UseMnemonic = value;
                // Reapplies the text, so toggling the flag updates the displayed text without
                // reassigning Text.
                SetText();
            }
        }

        /// <summary>
        /// コントロールの周囲の線枠やコントロールの背景をVisualStyleをサポートするパネルの背景色と一致させて描画するかどうかを示す値を取得または設定します。
        /// </summary>
        [Browsable(false)]
        public bool UseVisualStyleBackColor { get; set; }

        /// <summary>
        /// このコントロールを表すアイコンを取得します。
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Resources.Button;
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
                return "Button";
            }
        }

        /// <summary>
        /// Backs LayoutVisible, which also drives base.Visible. The Visible auto-property below
        /// stores a value without showing or hiding the real control.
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
                // Selection state lives only in the frame's visibility, so this requires
                // SelectedFrame to be set.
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
        public IgtButton()
        {
            // Keeps the base from interpreting ampersands itself; the UseMnemonic property of this
            // class decides instead through SetText.
            base.UseMnemonic = false;
        }

        /// <summary>
        /// ParentChangedイベントが発生した際に実行されます。
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // On reparenting without an explicit color, the default is recomputed from the new
            // container chain.
            if (!IsBackColorChanged)
            {
                base.BackColor = GetDefaultBackColor();
            }
        }

        /// <summary>
        /// ParentBackColorChangedイベントが実行された場合の処理です。
        /// </summary>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            if (!IsBackColorChanged)
            {
                // Follows a parent color change only while no explicit color is set.
                base.BackColor = GetDefaultBackColor();
                // Repaints the parent after the button's background has changed.
                Parent.Refresh();
            }
        }

        /// <summary>
        /// WindowsMessageを処理します。
        /// </summary>
        /// <param name="m">メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // Messages for which CheckWndProc returns false never reach the Button.
            if (DragCtrl.CheckWndProc(ref m))
            {
                if (m.Msg == DragControl.WM_LBUTTONDOWN)
                {
                    // A left-button press that passes the filter is rewritten to WM_XBUTTONDOWN,
                    // so the base button does not receive it as a left press.
                    m.Msg = DragControl.WM_XBUTTONDOWN;
                }
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// レイアウトコントロールを作成します。
        /// </summary>
        /// <returns>作成したレイアウトコントロール</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // The initializer runs the BaseTabStop, MaximumSize and MinimumSize setters in that
            // order. The empty sizes go through the conversion and cross-reset logic.
            IgtButton button = new IgtButton
            {
                BaseTabStop = false,
                MaximumSize = new Size(),
                MinimumSize = new Size()
            };
            // The new button is independent of the instance this is called on; no property values
            // are copied from it.
            button.DragCtrl = new DragControl(button);
            button.SelectedFrame = new SelectFrameForm(button);
            return button;
        }

        /// <summary>
        /// レイアウト情報を設定します。
        /// </summary>
        public void InitLayoutParam()
        {
            // Goes through the Text setter, so the control's Name is escaped as SetText requires.
            Text = Name;
        }

        /// <summary>
        /// レイアウトコントロールのプレビュー用コントロールを作成します。
        /// </summary>
        /// <returns>作成したプレビュー用コントロール</returns>
        public Control CreatePreviewControl()
        {
            // Uses the explicit color, or else the container-chain default. It does not use the
            // getter's live parent color, because the preview is a separate control.
            Button preview = new Button
            {
                BackColor = IsBackColorChanged ? BackColor : GetDefaultBackColor()
            };
            IgtControlUtility.CopyProperties(this, preview);
            // Flat appearance is copied by its own helper, apart from CopyProperties.
            IgtControlUtility.CopyFlatButtonAppearance(FlatAppearance, preview.FlatAppearance);
            return preview;
        }

        /// <summary>
        /// Explicit interface members route Parent and Name straight to the base Control, bypassing
        /// the hiding members of this class.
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
                // SelectedFrame is created for this button in CreateLayoutControl and disposed
                // along with it.
                SelectedFrame.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
