/*
 * Wraps a Windows Forms Label for a layout editor. CreateLayoutControl builds a working instance
 * and attaches its DragControl and SelectFrameForm, which WndProc, Dock, AutoSize, IsSelected and
 * Dispose then use. Many base members are shadowed by plain stored properties, so values set
 * through them stay on this object. Text and UseMnemonic are kept here and pushed to the base
 * label through SetText. The size limits are kept here and pushed to the base label through
 * IgtControlUtility converters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;

namespace Alveria.AlveriaControl.AlveriaCommonControl
{
	/// <summary>
	/// ラベルを表します
	/// System.Windows.Forms.Labelのラッパークラスです。
	/// </summary>
	public class IgtLabel : Label, ILayoutControl, ILayoutContextMenuStrip, ILayoutToolTip
	{
		/// <summary>
		/// レイアウトレーレーム以外のコントロールを定義する場合に使うLabelのテンプレートインスタンス
		/// </summary>
		public static readonly IgtLabel SourceLabel = new IgtLabel();

		/// <summary>
		/// These are the limits the getters report; the base label receives the converters' return
		/// values, while these fields hold their out values.
		/// </summary>
		private Size _MaximumSize;
		private Size _MinimumSize;
		/// <summary>
		/// Assigned only in CreateLayoutControl, after its object initializer has run; WndProc and
		/// the Dock setter read it.
		/// </summary>
		private DragControl DragCtrl;

		#region データ吸出し備え付け

		//プロパティ（Label）
		[Browsable(false)]
		public IgtToolTip BaseLayoutToolTip { get; set; }

		/// <summary>
		/// The setter hands the value to IgtToolTip.SetToolTipProperty rather than storing it, and
		/// the getter reads BaseLayoutToolTip.
		/// </summary>
		public IgtToolTip LayoutToolTip { get { return this.BaseLayoutToolTip; } set { IgtToolTip.SetToolTipProperty(this, value); } }
		/// <summary>
		/// The hidden properties from here on are auto-properties that shadow the Label members, so
		/// assigning them does not change the base control.
		/// </summary>
		[Browsable(false)]
		public ControlBindingsCollection DataBindings { get; set; }
		[Browsable(false)]
		public new object Tag { get; set; }
		[Browsable(false)]
		public bool CausesValidation { get; set; }
		[Browsable(false)]
		public string AccessibleDescription { get; set; }
		[Browsable(false)]
		public string AccessibleName { get; set; }
		[Browsable(false)]
		public AccessibleRole AccessibleRole { get; set; }
		[Browsable(false)]
		public new bool AllowDrop { get; set; }
		[Browsable(false)]
		public new ContextMenuStrip ContextMenuStrip { get; set; }
		[Browsable(false)]
		public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }
		public IgtContextMenuStrip LayoutContextMenuStrip { get { return this.BaseLayoutContextMenuStrip; } set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); } }
		/// <summary>
		/// TabStop is shadowed by a stored value, so this is the path that reaches base.TabStop;
		/// CreateLayoutControl sets it false.
		/// </summary>
		[Browsable(false)]
		public bool BaseTabStop { get { return base.TabStop; } set { base.TabStop = value; } }
		[Browsable(false)]
		public bool UseCompatibleTextRendering { get; set; }

		/// <summary>
		///  ラベルのサイズに合わせてサイズを自動調整するかどうかを示す値。
		/// </summary>
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
				SetSelectFormDrag();
			}
		}

		public new DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			// Dragging is allowed only when undocked: Fill sets CanDrag false and None sets it
			// true. The drag box is then refreshed for the new state.
			set
			{
				base.Dock = value;
				// どっきんぐ時はドラッグ移動無効
				this.DragCtrl.CanDrag = (value == DockStyle.None);

				SetSelectFormDrag();
			}
		}

		/// <summary>
		/// With AutoSize on, the label computes its own size, so the frame's drag box is hidden;
		/// otherwise SetSelectFrameForDock sets up the frame.
		/// </summary>
		private void SetSelectFormDrag()
		{
			if (this.AutoSize)
			{
				SelectedFrame.ShowDragBox(false);
			}
			else
			{
				IgtControlUtility.SetSelectFrameForDock(this);
			}
		}

		[Browsable(false)]
		public new Padding Margin { get; set; }

		[DefaultValue(typeof(Size), "0, 0")]
		public new Size MaximumSize
		{
			get
			{
				return this._MaximumSize;
			}
			// Only the stored minimum is reconciled by ResetMinimumSize; base.MinimumSize keeps
			// whatever it last received.
			set
			{
				Size convertSize;
				base.MaximumSize = IgtControlUtility.ConvertMaximumSize(value, out convertSize);
				this._MaximumSize = convertSize;
				IgtControlUtility.ResetMinimumSize(this._MaximumSize, ref this._MinimumSize);
			}
		}
		[DefaultValue(typeof(Size), "0, 0")]
		public new Size MinimumSize
		{
			get
			{
				return this._MinimumSize;
			}
			// This mirrors MaximumSize: ResetMaximumSize adjusts only the stored maximum and
			// leaves base.MaximumSize unchanged.
			set
			{
				Size convertSize;
				base.MinimumSize = IgtControlUtility.ConvertMinimumSize(value, out convertSize);
				this._MinimumSize = convertSize;
				IgtControlUtility.ResetMaximumSize(this._MinimumSize, ref this._MaximumSize);
			}
		}

		/// <summary>
		/// Mono は幅を指定しない測定でも最小幅で折り返すので、最大幅まで一行で測らせます
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			// Under Mono, a proposed size of (0, 0) becomes (int.MaxValue, 0) before the base
			// measures it. A size of (200, 0), or any size outside Mono, passes through unchanged.
			if (IgtControlUtility.IsMono && proposedSize.Width <= 1)
			{
				proposedSize.Width = int.MaxValue;
			}
			return base.GetPreferredSize(proposedSize);
		}
		[Browsable(false)]
		public new Padding Padding { get; set; }
		[Browsable(false)]
		public int ImageIndex { get; set; }
		[Browsable(false)]
		public string ImageKey { get; set; }
		[Browsable(false)]
		public ImageList ImageList { get; set; }
		/// <summary>
		/// Text
		/// </summary>
		[DefaultValue("")]
		public new string Text
		{
			get
			{
				return this._Text;
			}
			// The getter returns this raw text, even when base.Text holds an escaped form.
			set
			{
				this._Text = value;
				this.SetText();
			}
		}
		private string _Text = "";

		/// <summary>
		/// This must run after either _Text or _UseMnemonic changes, so that base.Text always
		/// matches the pair.
		/// </summary>
		private void SetText()
		{
			base.Text = (this.UseMnemonic) ? IgtControlUtility.EscapeAmpersand(this._Text) : this._Text;
		}

		public new bool UseMnemonic
		{
			get { return this._UseMnemonic; }
			set
			{
				this._UseMnemonic = value;
				this.SetText();
			}
		}
		private bool _UseMnemonic = true;

		#endregion データ吸出し備え付け

		#region レイアウトクラスプロパティ

		#region レイアウト共通プロパティ
		// ツールチップのテキスト
		[Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
		[DefaultValue("")]
		[Editor(typeof(StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ToolTipText { get; set; } = "";


		// (共通) イメージ
		[Browsable(false)]
		public Image IconImage { get { return Properties.Resources.Label; } }

		// (共通) タイプ名
		[Browsable(false)]
		public string TypeName { get { return "Label"; } }

		// (共通) Visible
		bool _LayoutVisible = true;
		/// <summary>
		/// Unlike Visible below, which only stores a value, this setter also shows or hides the
		/// base control.
		/// </summary>
		[Browsable(false)]
		public bool LayoutVisible { get { return this._LayoutVisible; } set { _LayoutVisible = value; base.Visible = value; } }

		// (共通) IsSelected
		[Browsable(false)]
		public bool IsSelected { get { return SelectedFrame.Visible; } set { SelectedFrame.Visible = value; } }

		// (共通) 選択枠
		[Browsable(false)]
		public SelectFrameForm SelectedFrame { get; private set; }

		// (共通) Enabled
		[DefaultValue(true)]
		public new bool Enabled { get; set; } = true;


		// (共通) TabStop
		public new bool TabStop { get; set; } = true;
        
		// (共通) Visible
		[DefaultValue(true)]
		public new bool Visible { get; set; } = true;


		// (共通) Cursor
		[DefaultValue(typeof(Cursor), "Default")]
		public new Cursor Cursor { get; set; } = Cursors.Default;
		#endregion


		#endregion

		/// <summary>
		/// The base label's own mnemonic handling is turned off, so the wrapper's UseMnemonic, true
		/// by default, only decides whether ampersands are escaped.
		/// </summary>
		public IgtLabel()
		{
			base.UseMnemonic = false;
		}

		/// <summary>
		/// 解決フォームのメッセージハンドラ
		/// </summary>
		/// <param name="m">WMメッセージ</param>
		protected override void WndProc(ref Message m)
		{
			// CheckWndProc sees each message first; a false result keeps the message from the base
			// Label.
			if( DragCtrl.CheckWndProc(ref m) )
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// 初期化したインスタンスを作成します
		/// </summary>
		public ILayoutControl CreateLayoutControl()
		{
			// The initializer runs the size setters with (0, 0) before DragCtrl and SelectedFrame
			// exist, so anything set here must not need either of them.
			var result = new IgtLabel()
			{
				BaseTabStop = false,
				MaximumSize = new Size(),
				MinimumSize = new Size(),
			};

			result.DragCtrl = new DragControl(result);

			result.SelectedFrame = new SelectFrameForm(result);

			return result;
		}

		/// <summary>
		/// インスタンスの初期化
		/// </summary>
		public void InitLayoutParam()
		{
			// Turning AutoSize on reaches SelectedFrame through SetSelectFormDrag, so this needs a
			// control made by CreateLayoutControl.
			this.AutoSize = true;
			this.Text = this.Name;
		}

		/// <summary>
		/// プレビュー用コントロールを作成します
		/// </summary>
		public Control CreatePreviewControl()
		{
			// プレビュー用ラベルはデフォルトのラベル（プロパティをコピー）
			var labelControl = new Label();

			IgtControlUtility.CopyProperties(this, labelControl);

			return labelControl;
		}

		/// <summary>
		/// Label の使用しているリソースを解放します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// SelectedFrame is created for this control in CreateLayoutControl and is disposed
			// along with it.
			if (disposing)
			{
				// フォーム選択枠
				this.SelectedFrame.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
