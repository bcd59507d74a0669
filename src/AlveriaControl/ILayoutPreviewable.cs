namespace Alveria.AlveriaControl
{
    /// <summary>
    /// プレビュー可能なオブジェクトのインターフェースです。
    /// </summary>
    public interface ILayoutPreviewable
    {
        /// <summary>
        /// プレビューを実行します。
        /// </summary>
        void Preview();

        /// <summary>
        /// 名前
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 型名
        /// </summary>
        string TypeName { get; }
    }
}
