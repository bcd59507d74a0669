/*
 * Turns an IgtImageKeyIndex into the text a property grid shows for it. Only Index is read; the
 * destination type and culture are ignored.
 */
using System;
using System.ComponentModel;

using Alveria.AlveriaControl.AlveriaComponent;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// 画像インデックスを表示文字列に変換するタイプコンバーター
    /// </summary>
    public class ImageIndexDefaultTypeConverter : TypeConverter
    {
        /// <summary>
        /// インデックス有効値領域以外に入ってる状態を表す文字列
        /// </summary>
        private const string NoImage = "(なし)";
        /// <summary>
        /// インデックス通常値領域以外の値に入ってる状態を表す文字列
        /// </summary>
        private const string DefaultImage = "(既定値)";

        /// <summary>
        /// 文字列へのタイプ変換を行う
        /// </summary>
        /// <param name="context">書式指定</param>
        /// <param name="culture">文化</param>
        /// <param name="value">変換対象のデータ</param>
        /// <param name="destinationType">変換先データタイプ</param>
        /// <returns>変換後の値</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,  object value, System.Type destinationType )
        {
            IgtImageKeyIndex info = (IgtImageKeyIndex)value;
            // Index 3 shows as "3", -1 shows as DefaultImage, and any other negative value, such
            // as -2, shows as NoImage.
            if ( 0 <= info.Index )
            {
                return info.Index.ToString();
            }

            if ( info.Index != -1 )
            {
                return NoImage;
            }

            // 既定値入ってるなら
            return DefaultImage;
        }
    }
}
