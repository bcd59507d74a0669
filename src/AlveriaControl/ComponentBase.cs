/*
 * Base for layout components that are not controls themselves: a subclass assigns DisplayCtrl, and
 * visibility, selection and the component name are passed through to it. Parent and SelectedFrame
 * always give null, and preview creation throws. The static ShowDialog copies settings from a
 * previewable source onto a CommonDialog and shows it. Disposal follows the standard pattern, so
 * DisplayCtrl is released only on an explicit Dispose call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Alveria.AlveriaControl.DragModule;

namespace Alveria.AlveriaControl
{
  /// <summary>
  /// レイアウトコンポーネントベースクラス
  /// </summary>
  public abstract class ComponentBase : ILayoutComponent, ILayoutControl, ILayout, IDisposable
  {
    /// <summary>
    /// 親コントロールの取得です。
    /// </summary>
    [Browsable(false)]
    public Control Parent
    {
      // The setter discards the value, so a component never reports a parent control.
      set 
      {
      }
      get 
      {
        return null;
      }
    }

    /// <summary>
    /// 名前
    /// </summary>
    [Browsable(false)]
    public string Name { set; get; } = "";

    /// <summary>
    /// 表示コントロール
    /// </summary>
    [Browsable(false)]
    public ComponentStrageItem DisplayCtrl { get; protected set; }

    /// <summary>
    /// アイコンイメージ
    /// </summary>
    [Browsable(false)]
    public abstract Image IconImage { get;  }

    /// <summary>
    /// タイプ名
    /// </summary>
    [Browsable(false)]
    public abstract string TypeName { get; }

    /// <summary>コントロールの表示</summary>
    /// <remarks>表示コントロールの表示状態</remarks>
    [Browsable(false)]
    public virtual bool LayoutVisible
    {
      set
      {
        // DisplayCtrl must already be assigned by the subclass; a null DisplayCtrl throws here and
        // in IsSelected.
        DisplayCtrl.Visible = value;
      }
      get
      {
        return DisplayCtrl.Visible;
      }
    }

    /// <summary>このレイアウトコントロールが選択中か否か</summary>
    [Browsable(false)]
    public bool IsSelected
    {
      set
      {
        DisplayCtrl.IsSelected = value;
      }
      get
      {
        return DisplayCtrl.IsSelected;
      }
    }

    /// <summary>選択フレーム</summary>
    [Browsable(false)]
    public SelectFrameForm SelectedFrame { get { return null; } }


    /// <summary>
    /// レイアウトの初期化
    /// </summary>
    public void InitLayoutParam()
    {
      // Run after Name is set, or the display item keeps the old name.
      DisplayCtrl.ComponentName = this.Name;
    }

    /// <inheritdoc/>
    public abstract ILayoutControl CreateLayoutControl();

    /// <inheritdoc/>
    public Control CreatePreviewControl()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// CommonDialogのプレビュー表示
    /// </summary>
    /// <param name="src">コピー元</param>
    /// <param name="dialog">対象となるCommonDialog</param>
    public static void ShowDialog( ILayoutPreviewable src, CommonDialog dialog )
    {
      // Only browsable, writable properties of the same type are copied, and only those changed
      // from their defaults, plus TabIndex and any set Location or Size.
      IgtControlUtility.CopyProperties(src, dialog);
      // Modal call whose DialogResult is discarded.
      dialog.ShowDialog();
    }

    /// <summary>
    /// Finalize（デストラクタ）で、Disposeを確実に呼び出す
    /// </summary>
    ~ComponentBase()
    {
      // False keeps the finalizer from touching DisplayCtrl, which may already be finalized.
      Dispose(false);
    }

    /// <summary>
    /// コントロールを破棄させるためのメソッド
    /// </summary>
    public void Dispose()
    {
      //Disposeメソッドの本体
      Dispose(true);
      //デストラクタによる2重解放を抑止する
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose処理本体
    /// </summary>
    /// <param name="disposing">disposingがTrueのとき</param>
    protected virtual void Dispose( bool disposing )
    {
      // Managed members are released only on the explicit Dispose path.
      if (disposing) 
      {
        //リソース解放
        DisplayCtrl?.Dispose();
      }
    }
  }
}
