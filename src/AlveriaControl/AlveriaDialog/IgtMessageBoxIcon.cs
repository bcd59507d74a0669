namespace Alveria.AlveriaControl.AlveriaDialog
{
    /// <summary>メッセージボックスに表示するアイコンを表します</summary>
    public enum IgtMessageBoxIcon
    {
        /// <summary>アイコンなし</summary>
        None = 0,
        /// <summary>エラー</summary>
        Error = 16,
        /// <summary>問い合わせ</summary>
        Question = 32,
        /// <summary>警告</summary>
        Warning = 48,
        /// <summary>情報</summary>
        Information = 64
    }
}
