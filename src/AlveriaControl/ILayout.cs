using Alveria.AlveriaControl.DragModule;
using System.Drawing;

namespace Alveria.AlveriaControl
{
    /// <summary>
    /// レイアウトデザイン可能なオブジェクトのインターフェースです。
    /// </summary>
    public interface ILayout
    {
        /// <summary>
        /// 当該コントロールのアイコン画像
        /// </summary>
        Image IconImage { get; }
        /// <summary>
        /// 型名
        /// </summary>
        string TypeName { get; }
        /// <summary>
        /// コントロール名
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// プロパティ初期化処理です。
        /// </summary>
        void InitLayoutParam();
    }

    /// <summary>
    /// コンポーネントのインターフェースです。
    /// </summary>
    public interface ILayoutComponent : ILayoutControl
    {
        /// <summary>
        /// 表示用コントロール
        /// </summary>
        ComponentStrageItem DisplayCtrl { get; }
    }

    /// <summary>
    /// レイアウト上に配置可能なコントロールのインターフェースです。
    /// </summary>
    public interface ILayoutControl : ILayout
    {
        /// <summary>
        /// 親コントロール
        /// </summary>
        System.Windows.Forms.Control Parent
        {
            // Parent the control is placed in on the layout.
            get;
            set;
        }
        /// <summary>
        /// レイアウト上の表示/非表示
        /// </summary>
        bool LayoutVisible { get; set; }
        /// <summary>
        /// 選択状態
        /// </summary>
        bool IsSelected
        {
            get;
            set;
        }
        /// <summary>
        /// 要素選択枠
        /// </summary>
        SelectFrameForm SelectedFrame
        {
            // Frame shown around this control when it is selected.
            get;
        }

        /// <summary>
        /// レイアウトコントロールを生成します。
        /// </summary>
        /// <returns>生成したILayoutControl</returns>
        ILayoutControl CreateLayoutControl();
        /// <summary>
        /// プレビューで使用するコントロールを生成します。
        /// </summary>
        /// <returns>プレビューで使用するコントロール</returns>
        System.Windows.Forms.Control CreatePreviewControl();
    }

    /// <summary>
    /// 他のレイアウトコントロールを格納するコンテナのインターフェースです。
    /// </summary>
    public interface ILayoutContainer : ILayoutControl
    {
    }
}
