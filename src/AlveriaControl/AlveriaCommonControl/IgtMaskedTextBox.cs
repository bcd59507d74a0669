/*
 * Extends the WinForms MaskedTextBox for the same layout editor: it stores designer-facing
 * properties separately from the live control, and it forwards only Multiline, Dock, size limits
 * and LayoutVisible to the base. CreateLayoutControl assigns the drag handler and selection frame,
 * then calls SetSelectFormDrag. Later Multiline and Dock changes call SetSelectFormDrag again to
 * decide which selection-frame handles can resize the box. A single-line box exposes only the
 * horizontal handles. CreatePreviewControl copies the stored properties onto a plain
 * MaskedTextBox.
 */
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.UndoRedo;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
    /// <summary>
    /// 拡張MaskedTextBox
    /// </summary>
    public class IgtMaskedTextBox : MaskedTextBox, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
    {
        /// <summary>ドラッグ処理</summary>
        private DragControl DragCtrl;

        /// <summary>
        /// 基本プロパティに登録されているツールチップ
        /// </summary>
        [Browsable(false)]
        public IgtToolTip BaseLayoutToolTip
        {
            get;
            set;
        }

        /// <summary></summary>
        public IgtToolTip LayoutToolTip
        {
            get => BaseLayoutToolTip;
            // The getter reads BaseLayoutToolTip, so the value read back is whatever
            // IgtToolTip.SetToolTipProperty stores there.
            set => IgtToolTip.SetToolTipProperty(this, value);
        }

        /// <summary>
        /// コントロールのデータバインド
        /// </summary>
        [Browsable(false)]
        public ControlBindingsCollection DataBindings
        {
            // Like the other Browsable(false) auto-properties here, this hides the inherited
            // member with separate storage, and assigning it leaves the real control untouched.
            get;
            set;
        }

        /// <summary>　
        /// コントロールに関するユーザーデータ
        /// </summary>
        [Browsable(false)]
        public object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// プロパティの整合性をチェックするかどうか
        /// </summary>
        [Browsable(false)]
        public bool CausesValidation
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleDescription
        /// </summary>
        [Browsable(false)]
        public string AccessibleDescription
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleName
        /// </summary>
        [Browsable(false)]
        public string AccessibleName
        {
            get;
            set;
        }

        /// <summary>
        /// AccessibleRole
        /// </summary>
        [Browsable(false)]
        public AccessibleRole AccessibleRole
        {
            get;
            set;
        }

        /// <summary>
        /// ドロップの許可
        /// </summary>
        [Browsable(false)]
        public bool AllowDrop
        {
            get;
            set;
        }

        /// <summary>
        /// プロンプト文字を入力として扱う
        /// </summary>
        [Browsable(false)]
        public bool AllowPromptAsInput
        {
            get;
            set;
        }

        /// <summary>
        /// 関連付けられたショートカットコンテキストメニュー
        /// </summary>
        [Browsable(false)]
        public ContextMenuStrip ContextMenuStrip
        {
            get;
            set;
        }

        /// <summary>
        /// ショートカットメニュー
        /// </summary>
        [Browsable(false)]
        public IgtContextMenuStrip BaseLayoutContextMenuStrip
        {
            get;
            set;
        }

        /// <summary></summary>
        public IgtContextMenuStrip LayoutContextMenuStrip
        {
            get => BaseLayoutContextMenuStrip;
            // Assignment is delegated to IgtContextMenuStrip.SetContextMenuStripProperty, and
            // reading returns BaseLayoutContextMenuStrip.
            set => IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
        }

        /// <summary>
        /// 複数行にするかどうか
        /// </summary>
        public new bool Multiline
        {
            get => base.Multiline;
            set
            {
                // The frame handles depend on Multiline, so they are recomputed. This requires
                // SelectedFrame to be assigned already.
                base.Multiline = value;
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// 最初の失敗後に、ユーザーの入力を拒否
        /// </summary>
        [Browsable(false)]
        public bool RejectInputOnFirstFailure
        {
            get;
            set;
        }

        /// <summary>
        /// プロンプト モードがオンのときに、マスク文字列の置換シーケンス中に 1 つでも無効な文字が入力されている場合、入力された文字列全体を無視するかどうか
        /// </summary>
        [Browsable(false)]
        public bool ResetOnPrompt
        {
            get;
            set;
        }

        /// <summary>
        /// マスクで指定したリテラル文字列を入力することが優先されているかどうか
        /// </summary>
        [Browsable(false)]
        public bool SkipLiterals
        {
            get;
            set;
        }

        /// <summary>
        /// 基本プロパティの「Tab」キーを優先して使用するかどうか
        /// </summary>
        [Browsable(false)]
        public bool BaseTabStop
        {
            // Direct access to the real Control.TabStop; the public TabStop below only stores a
            // value.
            get => base.TabStop;
            set => base.TabStop = value;
        }

        /// <summary>テキストマスク形式。</summary>
        [Browsable(false)]
        public MaskFormat TextMaskFormat
        {
            get;
            set;
        }

        /// <summary>
        /// ドッキングの方法
        /// </summary>
        public new DockStyle Dock
        {
            get => base.Dock;
            set
            {
                base.Dock = value;
                // Dragging is allowed only when the control is not docked. This setter needs
                // DragCtrl and SelectedFrame, which CreateLayoutControl assigns.
                this.DragCtrl.CanDrag = value == DockStyle.None;
                SetSelectFormDrag();
            }
        }

        /// <summary>
        /// 選択フレームのドラッグを設定するメソッド
        /// </summary>
        private void SetSelectFormDrag()
        {
            // A single-line box gets its height from the font, so only the horizontal handles are
            // considered.
            if (!this.Multiline)
            {
                this.SelectedFrame.ShowDragBox(false);
                // The left handle is enabled unless the control is docked to some edge other than
                // Right. For example, Dock Left disables it, and Top, Bottom and Fill disable both
                // side handles.
                this.SelectedFrame.IsEnabledMiddleLeft = this.Dock == DockStyle.None || this.Dock == DockStyle.Right;
                // The right handle is enabled when the control is undocked or docked Left.
                this.SelectedFrame.IsEnabledMiddleRight = this.Dock == DockStyle.None || this.Dock == DockStyle.Left;
            }
            else
            {
                // A multiline box uses the same dock-based frame setup as the other controls.
                IgtControlUtility.SetSelectFrameForDock(this);
            }
        }

        /// <summary>
        /// 外余白
        /// </summary>
        [Browsable(false)]
        public Padding Margin
        {
            get;
            set;
        }

        private Size _MaximumSize;
        /// <summary>
        /// Control クラスが使用できる最大サイズ
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MaximumSize
        {
            get => this._MaximumSize;
            set
            {
                Size maxSize;
                // The base control receives the converted value, and the getter returns the size
                // produced through the out parameter.
                base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out maxSize);
                this._MaximumSize = maxSize;
                // The stored minimum is then adjusted against the new maximum.
                IgtControlUtility.ResetMinimumSize(this._MaximumSize, ref this._MinimumSize);
            }
        }

        private Size _MinimumSize;
        /// <summary>
        /// Control クラスが使用できる最小サイズ
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public new Size MinimumSize
        {
            get => this._MinimumSize;
            set
            {
                Size minSize;
                base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out minSize);
                this._MinimumSize = minSize;
                // The stored maximum is then adjusted against the new minimum.
                IgtControlUtility.ResetMaximumSize(this._MinimumSize, ref this._MaximumSize);
            }
        }

        /// <summary>
        /// ツールボックスで表示するイメージ
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Image IconImage => Alveria.Properties.Resources.MaskedTextBox;

        /// <summary>
        /// テキストボックスのテキスト行を取得
        /// </summary>
        [Browsable(false)]
        public new string[] Lines => base.Lines;

        /// <summary>
        /// コントロールの種類名
        /// </summary>
        [Browsable(false)]
        public string TypeName => nameof(MaskedTextBox);

        private bool _LayoutVisible = true;
        /// <summary>
        /// Windows フォーム デザイナの VS.NET IDE に対する LayoutVisible を表示または非表示にします。
        /// </summary>
        [Browsable(false)]
        public bool LayoutVisible
        {
            get => this._LayoutVisible;
            set
            {
                this._LayoutVisible = value;
                // This is the only property here that changes real visibility.
                base.Visible = value;
            }
        }

        /// <summary>
        /// 選択されているかどうか
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get => this.SelectedFrame.Visible;
            set => this.SelectedFrame.Visible = value;
        }

        /// <summary>レイアウトエディタで使用する選択フレーム</summary>
        [Browsable(false)]
        public SelectFrameForm SelectedFrame
        {
            get;
            private set;
        }

        /// <summary>
        /// ツールチップで表示するテキスト
        /// </summary>
        [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
        [DefaultValue("")]
        [Editor(typeof(AlveriaType.AlveriaString.StringTypeEditor), typeof(UITypeEditor))]
        public string ToolTipText
        {
            get;
            set;
        } = "";
        /// <summary>
        /// 有効か無効かどうか
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            get;
            set;
        } = true;

        /// <summary>
        /// ショートカットキー
        /// </summary>
        public bool ShortcutsEnabled
        {
            get;
            // A stored value with default true, while the constructor turns the real shortcuts
            // off.
            set;
        } = true;

        /// <summary>
        /// 「Tab」キーを優先して使用するかどうか
        /// </summary>
        public new bool TabStop
        {
            get;
            set;
        } = true;

        /// <summary>
        /// 表示状態
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible
        {
            // Stored value only; LayoutVisible controls real visibility.
            get;
            set;
        } = true;

        /// <summary>
        /// マウス ポインターがコントロール上にあるときに使用するカーソル
        /// </summary>
        [DefaultValue(typeof(Cursor), nameof(Cursors.IBeam))]
        public new Cursor Cursor
        {
            get;
            // Stored cursor value with default IBeam; it does not change the live control's
            // cursor.
            set;
        } = Cursors.IBeam;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IgtMaskedTextBox()
        {
            //基本プロパティ
            base.ShortcutsEnabled = false;
        }

        /// <summary>
        /// WndProc のオーバーロード
        /// </summary>
        /// <param name="m">Windows メッセージ</param>
        protected override void WndProc(ref Message m)
        {
            // 各クラスの処理
            if (this.DragCtrl.CheckWndProc(ref m))
            {
                // The base MaskedTextBox sees a message only when the drag handler passes it on.
                base.WndProc(ref m);
            }
        }


        /// <summary>
        /// レイアウトコントロールを生成する
        /// </summary>
        /// <returns>レイアウトコントロール</returns>
        public ILayoutControl CreateLayoutControl()
        {
            // A new instance without a real tab stop; both size limits are set through their
            // setters with 0,0.
            var ctrl = new IgtMaskedTextBox() { BaseTabStop = false, MaximumSize = new Size(0, 0), MinimumSize = new Size(0, 0) };

            //ドラッグ処理を生成する
            ctrl.DragCtrl = new DragControl(ctrl);

            //選択フレームを追加する
            ctrl.SelectedFrame = new SelectFrameForm(ctrl);

            //選択フレームのドラッグを設定
            ctrl.SetSelectFormDrag();

            // The order above matters: SetSelectFormDrag reads SelectedFrame, so the frame must
            // exist before that call.
            return ctrl;
        }

        /// <summary>
        /// レイアウトコントロール用のレイアウトパラメータを初期化する
        /// </summary>
        public void InitLayoutParam()
        {
        }

        /// <summary>一覧表示用のインスタンス</summary>
        public static readonly IgtMaskedTextBox SourceMaskedTextBox = new IgtMaskedTextBox();

        /// <summary>
        /// 参照用のプレビューコントロールを作成する
        /// </summary>
        /// <returns>プレビューコントロール</returns>
        public Control CreatePreviewControl()
        {
            //プレビューコントロールを作成する
            var viewCtrl = new MaskedTextBox();
            // Copies the stored properties onto a plain MaskedTextBox.
            IgtControlUtility.CopyProperties(this, viewCtrl);

            return viewCtrl;
        }

        /// <summary>
        /// 親コントロールです。
        /// </summary>
        Control ILayoutControl.Parent
        {
            // Forwards to Control.Parent for reparenting through the interface.
            get => this.Parent;
            set => this.Parent = value;
        }

        /// <summary>
        /// コントロールの後始末をする
        /// </summary>
        /// <param name="disposing">マネージリソースを dispose する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the selection frame form that this control owns.
                this.SelectedFrame.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Explicit ILayout.Name forwards to Control.Name.
        /// </summary>
        string ILayout.Name { get => this.Name; set => this.Name = value; }
    }
}
