using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.DragModule;

namespace Alveria.AlveriaControl
{
  /// <summary>
  /// コントロールユーティリティクラス
  /// </summary>
  public class IgtControlUtility
  {
    /// <summary>
    /// コピー可能な属性(参照専用除外)
    /// </summary>
    static private readonly Attribute[] CopyableAttr = { BrowsableAttribute.Yes, ReadOnlyAttribute.No };

    /// <summary>
    /// Mono で動いているかどうか
    /// </summary>
    public static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

    /// <summary>
    /// Dockプロパティによって選択枠を表示させる枠位置を設定する
    /// </summary>
    /// <param name="ctrl">対象コントロール</param>
    public static void SetSelectFrameForDock( Control ctrl )
    {
      // The cast throws InvalidCastException when ctrl does not implement ILayoutControl; callers
      // must pass a layout control with a non-null SelectedFrame.
      ILayoutControl layoutCtrl = (ILayoutControl)ctrl;
      SelectFrameForm frame = layoutCtrl.SelectedFrame;

      if ( ctrl.Dock == DockStyle.None )
      {
        frame.ShowDragBox(true);
      }
      else
      {
        frame.ShowDragBox(false);
        // Only the handle on the edge facing away from the docked side is enabled, since that is
        // the only edge the user can still drag; Fill matches no case and leaves every handle as
        // it was.
        switch ( ctrl.Dock )
        {
          case DockStyle.Left:
            frame.IsEnabledMiddleRight = true;
            break;
          case DockStyle.Top:
            frame.IsEnabledBottomCenter = true;
            break;
          case DockStyle.Right:
            frame.IsEnabledMiddleLeft = true;
            break;
          case DockStyle.Bottom:
            frame.IsEnabledTopCenter = true;
            break;
        }
      }
    }

    /// <summary>
    /// レイアウト最小サイズ
    /// </summary>
    public static Size LayoutMinimumSize
    {
      // A new Size is returned on each read, so callers cannot change the shared limit.
      get { return  new Size(10,10); }
    }

    /// <summary>
    /// レイアウト最大サイズ
    /// </summary>
    public static Size LayoutMaximumSize
    {
      // Read on every access, so the upper limit follows the current primary screen resolution
      // rather than a value captured at startup.
      get { return Screen.PrimaryScreen.Bounds.Size; }
    }

    /// <summary>
    /// 指定された値をレイアウト最大サイズの範囲内に変換する
    /// <para>対象外の場合は範囲内に補正し、表示値もコントロールの挙動に合わせた値に補正する</para>
    /// <para>0指定はレイアウトの最大値に補正する</para>
    /// </summary>
    /// <param name="inputSize">入力値</param>
    /// <param name="displaySize">表示値 最大値未満や最大値を超える場合は補正した値(Controlに設定する最大値)に、負値の場合は0に補正した値が設定される</param>
    /// <returns>入力値を最大値・最小値の範囲内に補正したサイズ</returns>
    public static Size ConvertMaximumSize( Size inputSize, out Size displaySize )
    {
      Size setSize = inputSize;

      displaySize = inputSize;

      // Width 0 or negative means "no limit" and maps to the screen width for the control, while
      // the display value keeps the input; for example 0 stays 0 on display but sets 1920 on a
      // 1920-wide screen.
      if ( inputSize.Width < LayoutMinimumSize.Width )
      {
        if ( 0 < inputSize.Width ) 
        {
          //0以外は最小値補正
          setSize.Width    = LayoutMinimumSize.Width;
          displaySize.Width = LayoutMinimumSize.Width;
        }
        else
        {
          //0は最大値補正
          setSize.Width = LayoutMaximumSize.Width;
        }
      }
      else if ( LayoutMaximumSize.Width < inputSize.Width ) 
      {
        setSize.Width    = LayoutMaximumSize.Width;
        displaySize.Width = LayoutMaximumSize.Width;
      }

      // Height follows the same rules as width, independently, so one axis may be clamped while
      // the other is left as entered.
      if ( inputSize.Height < LayoutMinimumSize.Height ) 
      {
        if ( 0 < inputSize.Height )
        {
          //0以外は最小値補正
          setSize.Height    = LayoutMinimumSize.Height;
          displaySize.Height = LayoutMinimumSize.Height;
        }
        else
        {
          //0は最大値補正
          setSize.Height = LayoutMaximumSize.Height;
        }
      }
      else if (LayoutMaximumSize.Height < inputSize.Height) 
      {
        setSize.Height    = LayoutMaximumSize.Height;
        displaySize.Height = LayoutMaximumSize.Height;
      }

      return setSize;
    }

    /// <summary>
    /// 指定された値をレイアウト最大サイズの範囲内に変換する
    /// <para>対象外の場合は範囲内に補正し、表示値もコントロールの挙動に合わせた値に補正する</para>
    /// <para>Minimum用</para>
    /// </summary>
    /// <param name="inputSize">入力値</param>
    /// <param name="displaySize">表示値 最大値未満や最大値を超える場合は補正した値(Controlに設定する最小値)に、負値の場合は0に補正した値が設定される</param>
    /// <returns>入力値を最大値・最小値の範囲内に補正したサイズ</returns>
    public static Size ConvertMinimumSize( Size inputSize, out Size displaySize )
    {
      Size setSize = inputSize;

      displaySize = inputSize;

      // Unlike the maximum case, 0 or negative never maps to the screen size; the control gets the
      // 10-pixel floor while the display reads 0, so for example -3 displays as 0 and sets 10.
      if ( inputSize.Width < LayoutMinimumSize.Width) 
      {
        setSize.Width = LayoutMinimumSize.Width;
        if( 0 < inputSize.Width )
        {
          displaySize.Width   = LayoutMinimumSize.Width;
        }
        else
        {
          displaySize.Width = 0;
        }
      }
      else if ( LayoutMaximumSize.Width < inputSize.Width ) 
      {
        setSize.Width    = LayoutMaximumSize.Width;
        displaySize.Width = setSize.Width;
      }

      if ( inputSize.Height < LayoutMinimumSize.Height)
      {
        setSize.Height = LayoutMinimumSize.Height;
        if ( 0 < inputSize.Height )
        {
          displaySize.Height   = LayoutMinimumSize.Height;
        }
        else
        {
          displaySize.Height = 0;
        }
      }
      else if (LayoutMaximumSize.Height < inputSize.Height) 
      {
        setSize.Height    = LayoutMaximumSize.Height;
        displaySize.Height = setSize.Height;
      }

      return setSize;
    }

    /// <summary>
    /// MinimumSizeより最小サイズが小さくならない様に、MaximumSize値を補正します
    /// Designer, Runtime共通
    /// </summary>
    /// <param name="maxSize">MaximumSize</param>
    /// <param name="minSize">MinimumSize</param>
    public static void ResetMinimumSize( Size maxSize, ref Size minSize)
    {
      // A zero or negative minimum means "unset" and a zero maximum "no limit"; both leave the
      // minimum alone. Otherwise the minimum is lowered to the maximum, for example max 50 and
      // min 80 gives min 50.
      if( 0 < minSize.Width && 0 < maxSize.Width && maxSize.Width < minSize.Width )
      {
        minSize.Width = maxSize.Width;
      }
      if( 0 < minSize.Height && 0 < maxSize.Height && maxSize.Height < minSize.Height )
      {
        minSize.Height = maxSize.Height;
      }
    }

    /// <summary>
    /// MaximumSizeより最大サイズが小さくならない様に、MinimumSize値を補正します
    /// Designer, Runtime共通
    /// </summary>
    /// <param name="minSize">MinimumSize</param>
    /// <param name="maxSize">MaximumSize</param>
    public static void ResetMaximumSize( Size minSize, ref Size maxSize )
    {
      // A zero or negative maximum means "no limit" and is never raised; otherwise it is raised to
      // the minimum, for example min 80 and max 50 gives max 80.
      if( 0 < maxSize.Width && maxSize.Width < minSize.Width )
      {
        maxSize.Width = minSize.Width;
      }
      if( 0 < maxSize.Height && maxSize.Height < minSize.Height )
      {
        maxSize.Height = minSize.Height;
      }
    }

    /// <summary>
    /// 文字列の単独の"&"を取り除き、"&&"は"&"にする
    /// </summary>
    /// <param name="text">対象文字列</param>
    /// <returns>変換後の文字列</returns>
    public static string EscapeAmpersand( string text )
    {
      // "&&" is parked as a NUL character so the single-& removal cannot split it; text that
      // already contains NUL will come back with "&" in its place. A null text throws.
      return text.Replace("&&","\0").Replace("&","").Replace("\0","&");
    }

    /// <summary>
    /// Editorで表示するDash枠の色を取得する
    /// </summary>
    /// <param name="baseColor">背景色</param>
    /// <returns>枠の色 背景色の明るさにより 黒 or グレー</returns>
    public static Color GetDashColor( Color baseColor )
    {
      // The sum of R, G and B runs from 0 to 765; a sum above 256 counts as a light background and
      // gets black, otherwise gray, for example (100,100,100) gives black. Alpha is ignored.
      if( 256 < ( baseColor.R + baseColor.G + baseColor.B ) )
      {
        return Color.Black;
      }
      else
      {
        return Color.Gray;
      }
    }

    /// <summary>
    /// FlatButtonAppearanceの色データをコピー
    /// </summary>
    /// <param name="src">コピー元</param>
    /// <param name="dst">コピー先</param>
    public static void CopyFlatButtonAppearance( FlatButtonAppearance src, FlatButtonAppearance dst )
    {
      dst.BorderColor       = src.BorderColor;
      dst.BorderSize        = src.BorderSize;
      dst.CheckedBackColor  = src.CheckedBackColor;
      dst.MouseDownBackColor= src.MouseDownBackColor;
      dst.MouseOverBackColor= src.MouseOverBackColor;
    }

    /// <summary>
    /// プロパティが規定値から変更されているか調べる
    /// </summary>
    /// <param name="obj">判断するoibject</param>
    /// <param name="name">プロパティ名</param>
    /// <returns>規定値から変更されている(Resetボタンで規定値にリセットできる)場合return true</returns>
    public static bool CheckPropertyChanged( object obj, string name )
    {
      // Find returns null for an unknown name, and CanResetValue then throws
      // NullReferenceException.
      return TypeDescriptor.GetProperties(obj).Find(name, false).CanResetValue(obj);
    }

    /// <summary>
    /// 同名のContextMenuStripを検索する
    /// </summary>
    /// <param name="igtContextMenuStrip">検索名称</param>
    /// <param name="contextMenuStrips">検索対象ContextMenuStrip配列</param>
    /// <returns>対象となるContextMenuStrip。対象がない場合null.</returns>
    public static ContextMenuStrip FindContextMenuStrip( IgtContextMenuStrip igtContextMenuStrip, ContextMenuStrip[] contextMenuStrips )
    {
      if ( igtContextMenuStrip != null )
      {
        string contextMenuStripName = igtContextMenuStrip.Name;
        // Debug.WriteLine runs only in DEBUG builds and has no effect on the result.
        Debug.WriteLine("FindContextMenuStrip Name="+contextMenuStripName);

        // Names are matched exactly and case-sensitively; when names repeat, the first match in
        // the array wins. A null array throws.
        foreach ( ContextMenuStrip cms in contextMenuStrips )
        {
          if ( igtContextMenuStrip.Name == cms.Name )
          {
            return cms;
          }
        }

        Debug.WriteLine(" not fount!" );
      }
      return null;
    }

    /// <summary>
    /// 子コントロールを再帰的に検索してすべてのDisposeを呼び出す
    /// </summary>
    /// <param name="parent">親コントール</param>
    public static void DisposeChildControls( Control parent )
    {
      // Children are disposed from the deepest level first, so each control's descendants are
      // released before the control itself.
      Control[] ctrls = new Control[parent.Controls.Count];
      parent.Controls.CopyTo(ctrls, 0);
      foreach ( Control ctrl in ctrls )
      {
        // 子コントロールを探して、Disposeを呼び出す
        DisposeChildControls(ctrl);
        // Disposing a control removes it from parent.Controls; the loop runs over a copy of that
        // collection, so every child is reached.
        ctrl.Dispose();
      }
    }

    /// <summary>
    /// コントロールのプロパティサイズが同じで参照可能なもの(Readonly除外)をコピーする
    /// </summary>
    /// <param name="src">コピー元コントロール</param>
    /// <param name="dst">コピー先コントロール</param>
    public static void CopyProperties( object src, object dst )
    {
      // The source is filtered to properties that are browsable and not read-only; the destination
      // list is unfiltered, so only names and types found in both are copied.
      PropertyDescriptorCollection srcProps = TypeDescriptor.GetProperties( src, CopyableAttr );
      foreach (PropertyDescriptor dstProp in TypeDescriptor.GetProperties(dst))
      {
        PropertyDescriptor p = srcProps.Find(dstProp.Name, false);
        if( p != null && p.PropertyType == dstProp.PropertyType )
        {
          // Only values that differ from their defaults (resettable) are copied, so defaults on
          // the target stay as they are; TabIndex is always copied so the tab order is kept, and
          // Location and Size, which have no reset method under Mono, whenever they are set.
          if( p.CanResetValue(src) || dstProp.Name == "TabIndex"
            || (dstProp.Name == "Location" || dstProp.Name == "Size") && p.ShouldSerializeValue(src) )
          {
            // Some property combinations are rejected by the target type at set time; each failure
            // skips that one property and the copy goes on.
            try
            {
              dstProp.SetValue(dst, p.GetValue(src));
            }
            catch
            {
              //コピー先のコントールによって設定の組み合わせがありうるので、
              //setで発生した例外は握りつぶす
            }
          }
        }
      }
    }

    /// <summary>
    /// トップコントロールから指定したコントロールまでのネストしたコントロール数を取得する
    /// </summary>
    /// <param name="targetCtrl">コントロールのネスト数を確認中のコントロール</param>
    /// <param name="topCtrl">対象となるコントロールコレクションのトップコントロール</param>
    /// <returns>ネストしたコントロール数</returns>
    public static int GetNestCount( Control targetCtrl, Control topCtrl )
    {
      int nest = 0;

      // topCtrl must be an ancestor of targetCtrl or the same control; otherwise Parent eventually
      // becomes null and the loop throws NullReferenceException. Example: a grandchild of topCtrl
      // returns 2.
      while( targetCtrl != topCtrl )
      {
        nest++;
        targetCtrl = targetCtrl.Parent;
      }

      return nest;
    }

    /// <summary>
    /// 指定したコントロール配下で最深部にネストしたコントロールのネスト配下数を取得する
    /// </summary>
    /// <param name="ctrl">対象コントロール</param>
    /// <returns>最深部のネスト配下数</returns>
    public static int GetMaxNestCount( Control ctrl )
    {
      // A control with no children returns 0, and one with only leaf children returns 1.
      return GetNest(ctrl,0);
    }

    /// <summary>
    /// 指定したコントロール配下でネストしたコントロールのネスト配下数を取得する
    /// <para>コントロールコレクションにコントロールが有れば更にネストが深くなる</para>
    /// </summary>
    /// <param name="ctrl">ネスト配下が深いかチェック対象のコントロール</param>
    /// <param name="nest">ネスト数</param>
    /// <returns>ネスト配下数</returns>
    private static int GetNest( Control ctrl, int nest )
    {
      int retNest = nest ;
      // Each level that has children adds one, and the deepest branch decides the result; for
      // example Form > Panel > Button gives 2.
      if ( 0 < ctrl.Controls.Count )
      {
        retNest++;
        foreach (Control childCtrl in ctrl.Controls)
        {
          int childNest = GetNest( childCtrl, retNest );
          if ( retNest < childNest )
          {
            retNest = childNest;
          }
        }
      }
      return retNest;
    }
  }




}
