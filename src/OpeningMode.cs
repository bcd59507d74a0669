namespace Alveria
{
    /// <summary>
    /// alveriaファイルを開く時の動作（Properties.Settings.OpeningMode の値）
    /// </summary>
    public static class OpeningMode
    {
        /// <summary>編集</summary>
        public const int Edit = 0;
        /// <summary>プレビュー</summary>
        public const int Preview = 1;
    }
}
