/*
 * A Form that serves as the root of a layout being designed. Many Form properties are hidden by
 * plain auto-properties, so their values are stored for the layout without changing the design
 * window; only Icon, ImeMode, Size, BackColor and the converted MaximumSize and MinimumSize reach
 * the base form. WndProc swallows most mouse messages on the window frame, so the window cannot be
 * dragged, maximized or given a system menu there, and a left click on the frame selects the form
 * in ControlSelectManager. CreatePreviewForm builds a separate plain Form from these settings and
 * walks the child layout controls recursively. For each visible child it creates a preview
 * control, attaches its context menu and tooltip, and nests that child's own children beneath it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;

namespace Alveria.AlveriaControl
{
  /// <summary>
  /// レイアウトフォームコントロール
  /// </summary>
  public class IgtForm : Form, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
  {
    /// <summary>
    /// アプリケーションアイコン
    /// </summary>
    private IconData _Icon;

    /// <summary>
    /// レイアウトの最大サイズ
    /// </summary>
    private Size _MaximumSize;

    /// <summary>
    /// レイアウトの最小サイズ
    /// </summary>
    private Size _MinimumSize;

    /// <summary>
    /// デフォルトアイコン
    /// </summary>
    private readonly IconData DefaultIcon = new IconData();

    /// <summary>
    /// デフォルトの外見寸法
    /// </summary>
    private Size DefaultLayoutSize;

    /// <summary>
    /// 背景色が変更されたか
    /// </summary>
    private bool IsBackColorChanged = false;


    /// <summary> Dragコントロール </summary>
    private readonly DragContrainerControl DragCtrl;

    /// <summary>カーソルが移動し、カーソルが表示されているコントロールの境界線との間に指定された文字がない場合に送信される</summary>
    private const int WM_SETCURSOR       = 0x0020;
    /// <summary>カーソルがウィンドウの非クライアント領域内で移動したときに送信される</summary>
    private const int WM_NCMOUSEMOVE     = 0x00A0;
    /// <summary>マウスの左ボタンが押されたときに送信される</summary>
    private const int WM_NCLBUTTONDOWN   = 0x00A1;
    /// <summary>マウスの左ボタンがダブルクリックされたときに送信される</summary>
    private const int WM_NCLBUTTONDBLCLK = 0x00A3;
    /// <summary>マウスの右ボタンが押されたときに送信される</summary>
    private const int WM_NCRBUTTONDOWN   = 0x00A4;
    /// <summary>マウスの右ボタンがダブルクリックされたときに送信される</summary>
    private const int WM_NCRBUTTONDBLCLK = 0x00A6;
    /// <summary>コントロールは水平スクロール バー上にあります</summary>
    private const int HTHSCROLL = 6;
    /// <summary>コントロールは垂直スクロール バー上にあります</summary>
    private const int HTVSCROLL = 7;

    /// <summary>
    /// アプリケーションアイコン
    /// </summary>
    [Category("ウィンドウ スタイル"), Description("フォームのアイコンを示します。このアイコンは、フォームが最小化されたときにフォームのシステム メニュー ボックスに表示されます。")]
    [TypeConverter(typeof(IconTypeConverter)), Editor(typeof(IconTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public IconData Icon
    {
      set 
      {
        _Icon = value;
        // The window shows the wrapped Icon; a null IconData throws here.
        base.Icon = value.Icon;
      }
      get
      {
        return _Icon;
      }
    }

    /// <summary>
    /// プロパティウインドウ対応(Trueの場合にValueプロパティが保存される)
    /// </summary>
    /// <returns>Trueの場合にValueプロパティが保存される</returns>
    private bool ShouldSerializeIcon()
    {
      // An icon is saved only when it is not the default; ResetIcon puts back the shared
      // DefaultIcon instance.
      return !Icon.IsDefaultIcon;
    }

    /// <summary>
    /// プロパティウインドウ対応
    /// </summary>
    private void ResetIcon()
    {
      Icon = DefaultIcon;
    }

    #region ---IgtComponentに移動可能プロパティ---

    /// <summary>
    /// MDIコンテナFormか？
    /// </summary>
    [Browsable(false)]
    public bool IsMdiContainer { set; get; }
    /// <summary>
    /// Formに関連付けられたMenuStrip
    /// </summary>
    [Browsable(false)]
    public MenuStrip MainMenuStrip { set; get; }
    /// <summary>
    /// サイズグリップの見た目
    /// </summary>
    [Browsable(false)]
    public SizeGripStyle SizeGripStyle { set; get; }
    /// <summary> 規定ボタン </summary>
    [Browsable(false)]
    public IButtonControl AcceptButton { set; get; }
    /// <summary> キャンセルボタン </summary>
    [Browsable(false)]
    public IButtonControl CancelButton { set; get; }
    /// <summary>
    /// キー入力イベントを優先するか
    /// </summary>
    [Browsable(false)]
    public bool KeyPreview { set; get; }
    /// <summary>ToolTip</summary>
    [Browsable(false)]
    public IgtToolTip BaseLayoutToolTip { set; get; }
    /// <summary>ToolTip</summary>
    public IgtToolTip LayoutToolTip
    {
      set
      {
        // The value is not stored here; it goes to IgtToolTip.SetToolTipProperty, while the getter
        // reads BaseLayoutToolTip.
        IgtToolTip.SetToolTipProperty(this, value);
      }
      get
      {
        return BaseLayoutToolTip;
      }
    }

    /// <inheritdoc/>
    [Browsable(false)]
    public ControlBindingsCollection DataBindings { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public object Tag { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public bool CausesValidation { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public string AccessibleDescription { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public string AccessibleName { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public AccessibleRole AccessibleRole { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public bool AllowDrop { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public ContextMenuStrip ContextMenuStrip { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public IgtContextMenuStrip BaseLayoutContextMenuStrip { set; get; }
    /// <inheritdoc/>
    public IgtContextMenuStrip LayoutContextMenuStrip
    {
      set
      {
        // Same split as LayoutToolTip: the setter hands the value to
        // IgtContextMenuStrip.SetContextMenuStripProperty, and the getter returns
        // BaseLayoutContextMenuStrip.
        IgtContextMenuStrip.SetContextMenuStripProperty(this, value);
      }
      get
      {
        return BaseLayoutContextMenuStrip;
      }
    }

    /// <inheritdoc/>
    [Browsable(false)]
    public AutoValidate AutoValidate { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public bool Enabled { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public bool Visible { set; get; }
    /// <inheritdoc/>
    [DefaultValue(ImeMode.NoControl)]
    public ImeMode ImeMode
    {
      set
      {
        // Unlike most hidden properties, ImeMode is passed to the base form.
        base.ImeMode = value;
      }
      get
      {
        return base.ImeMode;
      }
    }
    /// <inheritdoc/>
    [Browsable(false)]
    public AnchorStyles Anchor { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public bool AutoSize { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public AutoSizeMode AutoSizeMode { set; get; }
    /// <inheritdoc/>
    [Browsable(false)]
    public DockStyle Dock { set; get; }
    /// <inheritdoc/>
    [DefaultValue(typeof(Point), "0, 0")]
    public Point Location { set; get; }
    /// <inheritdoc/>
    [DefaultValue(typeof(Size), "0, 0")]
    public Size MaximumSize
    {
      set
      {
        Size displaySize;
        // The base gets the corrected limit and the property keeps the display value. For example,
        // an input of (0, 300) gives the base the primary screen width and 300, while the property
        // keeps (0, 300). An input of (5, 300) becomes (10, 300) in both.
        base.MaximumSize  = IgtControlUtility.ConvertMaximumSize (value, out displaySize);
        _MaximumSize      = displaySize;
        // Lowers only the stored minimum to the new maximum; for example, min (200,200) with max
        // (100,0) becomes (100,200). base.MinimumSize is not changed here.
        IgtControlUtility.ResetMinimumSize( _MaximumSize, ref _MinimumSize );//MaxよりMinが大きくならない様に補正
      }
      get
      {
        return _MaximumSize;
      }
    }

    /// <inheritdoc/>
    [DefaultValue(typeof(Size), "0, 0")]
    public Size MinimumSize
    {
      set
      {
        Size displaySize;
        // A zero or negative side is stored as 0 but sent to the base as 10, so an input of (0,0)
        // makes the base limit (10,10) while the property shows (0,0).
        base.MinimumSize  = IgtControlUtility.ConvertMinimumSize ( value, out displaySize );
        _MinimumSize      = displaySize;
        // Raises a positive stored maximum up to the minimum; for example, max (100,0) with min
        // (150,40) becomes (150,0). A zero maximum side stays unlimited.
        IgtControlUtility.ResetMaximumSize( _MinimumSize, ref _MaximumSize );//MinよりMaxが小さくならない様に補正
      }
      get
      {
        return _MinimumSize;
      }
    }
    /// <inheritdoc/>
    [Browsable(false)]
    public Padding Padding { set; get; }
    /// <inheritdoc/>
    public new Size Size
    {
      set
      {
        base.Size = value;
      }
      get
      {
        return base.Size;
      }
    }

    /// <summary>
    /// プロパティウインドウ対応(Trueの場合にValueプロパティが保存される)
    /// </summary>
    /// <returns>Trueの場合にValueプロパティが保存される</returns>
    private bool ShouldSerializeSize()
    {
      // DefaultLayoutSize is the size captured in the constructor, so only a size that differs
      // from it is saved.
      return !Size.Equals(DefaultLayoutSize);
    }

    /// <summary>
    /// プロパティウインドウ対応
    /// </summary>
    private void ResetSize()
    {
      Size = DefaultLayoutSize;
    }


    /// <inheritdoc/>
    [DefaultValue(FormWindowState.Normal)]
    public FormWindowState WindowState { set; get; }
    /// <inheritdoc/>
    public new Color BackColor
    {
      set
      {
        // Color.Empty counts as unset, so assigning it stops BackColor from being saved.
        IsBackColorChanged = !(value.IsEmpty);
        base.BackColor = value;
      }
      get { return base.BackColor; }
    }

    /// <inheritdoc/>
    private bool ShouldSerializeBackColor()
    {
      return IsBackColorChanged;
    }
    
    /// <inheritdoc/>
    private void ResetBackColor()
    {
      IsBackColorChanged = false;
      // Setting the base color to Empty lets the form fall back to its default color.
      base.BackColor = System.Drawing.Color.Empty;
    }

    /// <inheritdoc/>
    [Browsable(false)]
    public bool RightToLeftLayout { set; get; }
    /// <inheritdoc/>
    [DefaultValue(false)]
    public bool UseWaitCursor { set; get; }

    #endregion

    /// <inheritdoc/>
    [Browsable(false)]
    public Image IconImage
    {
      get { return null; }
    }

    /// <inheritdoc/>
    [Browsable(false)]
    public string TypeName
    {
      // A fixed type name; IconImage is always null for the form.
      get { return "Form"; }
    }

    /// <summary>コントロールの表示</summary>
    /// <remarks>コントロールの設定状態を表す(プレビュー,Designer)</remarks>
    [Browsable(false)]
    public bool LayoutVisible{ set; get; }

    /// <summary>このレイアウトコントロールが選択中か否か</summary>
    [Browsable(false)]
    public bool IsSelected
    {
      set
      {
        // Selection state is simply the visibility of the selection frame, which is never null
        // once the constructor has run.
        SelectedFrame.Visible = value;
      }
      get
      {
        return SelectedFrame.Visible;
      }
    }

    /// <summary>選択フレーム</summary>
    [Browsable(false)]
    public SelectFrameForm SelectedFrame { get; private set; }

    /// <summary>このコントロールの表示位置</summary>
    [Browsable(false)]
    public Point BaseLocation
    {
      set
      {
        // The window is moved through this property because Location is hidden by an auto-property
        // that only stores a value.
        base.Location = value;
      }
      get
      {
        return base.Location;
      }
    }

    /// <summary>ドラッグ許可動作</summary>
    [Browsable(false)]
    public bool CanDrop { set; get; }

    /// <summary>表示文字列</summary>
    [Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
    [DefaultValue("")]
    [Editor(typeof(Alveria.AlveriaControl.AlveriaType.AlveriaString.StringTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string ToolTipText { set; get; } = "";

    /// <summary>起動時の初期表示位置(Normal/CenterParent/CenterScreen/Manual)</summary>
    /// <remarks>IgtFormのみ</remarks>
    [DefaultValue(FormStartPosition.WindowsDefaultLocation)]
    public FormStartPosition StartPosition { set; get; } = FormStartPosition.WindowsDefaultLocation;

    /// <value>
    /// 規定値<see cref="Cursors.Default"/>
    /// </value>
    [DefaultValue(typeof(Cursor), "Default")]
    public Cursor Cursor { set; get; } = Cursors.Default;
  
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public IgtForm()
    {
      // Name is set first so that InitLayoutParam copies it into the caption.
      Name = "Form";
      InitLayoutParam();//実行時だけ出来ればいいので、Designer初期化とセットで行う方式を廃止

      base.AllowDrop         = true;
      TabStop           = false;
      // The designer window is placed manually; the layout's own StartPosition is kept separately
      // in the auto-property.
      base.StartPosition     = FormStartPosition.Manual;
      base.MinimumSize       = IgtControlUtility.LayoutMinimumSize; // デザイナで開いた時に最小サイズ以下になる場合に最小サイズで開くように設定。
      // Captured after the minimum size is applied; ShouldSerializeSize and ResetSize compare
      // against it.
      DefaultLayoutSize = this.Size;
      // Registers the original form icon before the next line replaces base.Icon with
      // DefaultIcon's icon.
      IconData.SetDefaultIcon(base.Icon);
      Icon              = DefaultIcon;//フォームアイコンのデフォルトを設定

      // Owned by this form and disposed in Dispose.
      DragCtrl          = new DragContrainerControl(this);

      // Only the right-middle, bottom-center and bottom-right handles are enabled, so the form is
      // resized from those edges alone.
      SelectedFrame     = new SelectFrameForm(this);
      SelectedFrame.ShowDragBox(false);//二重枠珍しいので二重枠はやめました
      SelectedFrame.IsEnabledMiddleRight  = true;
      SelectedFrame.IsEnabledBottomCenter = true;
      SelectedFrame.IsEnabledBottomRight  = true;
    }
    
    /// <inheritdoc/>
    protected override void OnGotFocus(EventArgs e)
    {
      // The base handler is not called; focus is sent to MainForm instead.
      MainForm.SetFocusControl();//PreviewやRuntime時に他レイアウトにフォーカスを当てない為
    }

    /// <inheritdoc/>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      MainForm.SetFocusControl();//Designer時にクライアント領域でクリックしたときにそのWindowに入力フォーカスが当たるので対策
    }
    
    /// <inheritdoc/>
    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // Keeps the selection frames in step with the form's new bounds; OnMove does the same.
      ControlSelectManager.ResetSelectFrame();
    }
    
    /// <inheritdoc/>
    protected override void OnMove(EventArgs e)
    {
      base.OnMove(e);

      ControlSelectManager.ResetSelectFrame();
    }
    
    /// <inheritdoc/>
    protected override void OnPaint(PaintEventArgs e)
    {
      // For a borderless form a dashed outline is drawn. GetDashColor picks black when R+G+B
      // exceeds 256, so white (765) gets black and navy (0,0,128) gets gray.
      base.OnPaint(e);

      //タイトルバーのないウィンドウだけ範囲がわかる様に表示
      if ( FormBorderStyle == FormBorderStyle.None )
      {
        //裏で隠れている線なのでパフォーマンス落ちるかなと思いましたが、
        //コンロトールの枠が赤枠だと邪魔になるので記述しておきます
        Pen pen = new Pen( IgtControlUtility.GetDashColor(BackColor), 1.0F);
        // Width-1 and Height-1 keep the right and bottom lines inside the client area.
        Rectangle rectangle = new Rectangle(0,0,this.Width-1,this.Height-1);
        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        e.Graphics.DrawRectangle(pen, rectangle);
        // The pen is released once the rectangle is drawn.
        pen.Dispose();
      }
    }

    /// <inheritdoc/>
    protected override void OnDragEnter(DragEventArgs drgevent)
    {
      base.OnDragEnter(drgevent);

      //ドラッグ可能な項目があるかどうかを確認する。
      //１つも無い場合はドラッグできないように設定
      if( ( CanDrop == false ) && !( drgevent.Data.GetDataPresent( DataFormats.FileDrop ) ) )
      {
        // A drop is refused only when CanDrop is false and the data holds no file list; otherwise
        // it is accepted as a copy.
        drgevent.Effect = DragDropEffects.None;
      }
      else
      {
        drgevent.Effect = DragDropEffects.Copy;
      }
    }

    /// <inheritdoc/>
    protected override void OnDragDrop(DragEventArgs drgevent)
    {
      // Dropped files are handed to MainForm to be opened.
      base.OnDragDrop(drgevent);

      //実行ファイルを引数で開く
      MainForm.OpenDropFiles( drgevent );
    }

    /// <inheritdoc/>
    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        case WM_SETCURSOR:
          //WaitCursorの復帰
          Cursor.Current = Cursors.Default;
          // Returns without calling the base, so each cursor update resets to the default arrow,
          // which also clears a wait cursor.
          return;
        case WM_NCLBUTTONDOWN:
        case WM_NCMOUSEMOVE:
          //枠選択時は選択させない
          //画面範囲内かスクロールバーか判別
          int htResult = m.WParam.ToInt32();
          if ((htResult == HTHSCROLL) || (htResult == HTVSCROLL))
          {
            break;
          }

          //ウィンドウの枠部分ダウン時に呼ばれます(画面内クリックじゃ呼ばれない)
          if ( m.Msg == WM_NCLBUTTONDOWN )
          { 
            //選択中の位置を再反映
            ControlSelectManager.SelectControl(this);
          }
          // Other frame moves and left presses never reach the base, so the system does not start
          // a move or resize from the frame.
          return;
        case WM_NCLBUTTONDBLCLK:
        case WM_NCRBUTTONDOWN:
        case WM_NCRBUTTONDBLCLK:
          // Swallowing these messages keeps a title-bar double-click from maximizing the form and
          // stops the right-click system menu.
          return;//最大化防止と右クリックメニュー無効化
      }
      base.WndProc(ref m);
    }

    /// <inheritdoc/>
    public ILayoutControl CreateLayoutControl()
    {
      // The form produces its preview through CreatePreviewForm, so both single-control factories
      // throw.
      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public void InitLayoutParam()
    {
      // The caption mirrors Name.
      this.Text         = this.Name;//IgtFormでしか有効にならない
    }

    /// <inheritdoc/>
    public Control CreatePreviewControl()
    {
      throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public Form CreatePreviewForm( ContextMenuStrip[] contextMenuStrips )
    {
      Form form = new Form();
      // The menu is matched by name among the preview menus; it is null when no layout menu is set
      // or when nothing matches.
      form.ContextMenuStrip = IgtControlUtility.FindContextMenuStrip(this.LayoutContextMenuStrip, contextMenuStrips);

      // The tooltip is set only when a tooltip component has been assigned.
      BaseLayoutToolTip?.SetToolTip(form, this.ToolTipText);

      //すべてのコントロールのプロパティをコピーする。(プロパティ名が同じもので、Readonly系を除く)
      IgtControlUtility.CopyProperties(this, form);

      // Children are built after the form's properties are copied, then added in one call.
      Control[] preCtrls = CreatePreviewChildControl(this, contextMenuStrips);

      //フォームに子コントロールを配置
      form.Controls.AddRange(preCtrls);

      return form;
    }

    /// <summary>プレビュー用子コントロール作成処理</summary>
    /// <remarks>子コントロールを取得して再帰的に作成するメソッド</remarks>
    /// <param name="parent">親コントロール</param>
    /// <param name="contextMenuStrips">すべてのプレビュー用ContextMenuStrip</param>
    /// <returns>作成した子コントロール配列</returns>
    public static Control[] CreatePreviewChildControl(Control parent, ContextMenuStrip[] contextMenuStrips)
    {
      // Preview controls keep the order of parent.Controls.
      List<Control> previewChildCtrls = new List<Control>();

      //最上部の子コントロールから処理
      for ( int i = 0; i < parent.Controls.Count; ++i )
      {
        ILayoutControl igtControl = parent.Controls[i] as ILayoutControl;

        //レイアウトコントロールでなければ次のコントロールへ
        if ( igtControl == null )
        {
          // Controls that are not layout controls, and their subtrees, are left out of the
          // preview.
          continue;
        }

        //表示フラグがOFFのコントロールは除外
        if ( !(igtControl.LayoutVisible) )
          continue;

        // An invisible control is skipped before this point, so its whole subtree is dropped.
        Control previewControl = igtControl.CreatePreviewControl();

        ILayoutContextMenuStrip contextMenuStrip = igtControl as ILayoutContextMenuStrip;
        // Precondition: every layout control reaching here also implements
        // ILayoutContextMenuStrip, because the result is used without a null check.
        previewControl.ContextMenuStrip = IgtControlUtility.FindContextMenuStrip(contextMenuStrip.LayoutContextMenuStrip, contextMenuStrips);

        //子コントロールの作成
        if ( igtControl is ILayoutContainer )
        {
          // A container recurses over its own Controls, so nesting of any depth is rebuilt under
          // the preview control.
          Control[] childControls = CreatePreviewChildControl((Control)igtControl, contextMenuStrips);
          previewControl.Controls.AddRange(childControls);
        }
        else
        {
          //TreeViewのNodePrivew追加
          IgtTreeView tree = igtControl as IgtTreeView;
          // A tree view that is not a container gets preview copies of its nodes instead.
          if ( tree != null )
          {
            ((TreeView)previewControl).Nodes.AddRange( IgtTreeView.CreatePreviewTreeNodes( tree.Nodes, contextMenuStrips));
          }
        }

        //ToolTip追加
        ILayoutToolTip layoutToolTip = igtControl as ILayoutToolTip;
        if ( layoutToolTip != null )
        {
          string toolTipText = layoutToolTip.ToolTipText;

          IgtTabPage igtTabPage = igtControl as IgtTabPage;
          if ( igtTabPage != null )
          {
            // A tab page shows its PageToolTipText rather than ToolTipText.
            toolTipText = igtTabPage.PageToolTipText;
          }

          // Skipped when the control has no tooltip component.
          layoutToolTip.BaseLayoutToolTip?.SetToolTip( previewControl, toolTipText );
        }

        previewChildCtrls.Add(previewControl);
      }

      return previewChildCtrls.ToArray();
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        // Child controls are disposed, deepest first, before the form's own resources.
        IgtControlUtility.DisposeChildControls(this);

        //リソース解放
        if ( DefaultIcon != this.Icon )
        {
          //大本でリソースを解放してあるので、他で解放しちゃダメ
          Icon.Dispose();
        }
        // A custom icon is disposed above only when it is not the DefaultIcon instance, so
        // DefaultIcon is disposed exactly once here.
        DefaultIcon.Dispose();
        DragCtrl.Dispose();
        SelectedFrame.Dispose();
      }
      // The base form is disposed last, on both paths.
      base.Dispose( disposing );
    }

    #region – プライベート メソッド (Explicit Method) –
    /// <summary>
    /// The explicit interface members map straight onto Control.Parent and Name.
    /// </summary>
    Control   ILayoutControl.Parent
    {
      set { this.Parent = value; }
      get { return this.Parent; }
    }
    #endregion
    #region – プライベート メソッド (Explicit Method) –
    string ILayout.Name
    {
      set { this.Name = value; }
      get { return this.Name; }
    }
    #endregion
  }
}
