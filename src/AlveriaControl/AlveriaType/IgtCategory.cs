using System;

namespace Alveria.AlveriaControl.AlveriaType
{
    /// <summary>
    /// Category属性の定数値を格納したクラス
    /// </summary>
    public static class IgtCategory
    {
        ///<summary>ウィンドウ スタイル カテゴリ</summary>
        public const string WindowStyle = "ウィンドウ スタイル";
        ///<summary>データ カテゴリ</summary>
        public const string Data = "データ";
        ///<summary>フォルダ参照 カテゴリ</summary>
        public const string BrowseFolders = "フォルダーの参照";
        ///<summary>動作 カテゴリ</summary>
        public const string Action = "動作";
        ///<summary>表示 カテゴリ</summary>
        public const string Display = "表示";
        ///<summary>その他　カテゴリ</summary>
        public const string Other = "その他";

    }
}
