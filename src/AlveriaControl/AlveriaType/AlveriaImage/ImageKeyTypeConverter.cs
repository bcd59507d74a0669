/*
 * Turns an IgtImageKeyIndex into the text the property grid shows: its Key, or (なし) when the key
 * is an empty string.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// Keyの値を表示するためのTypeConverter
    /// </summary>
    public class ImageKeyTypeConverter : TypeConverter
    {
        /// <summary>
        /// キーが設定されていない場合の表示内容
        /// </summary>
        private const string NoImage = "(なし)";

        /// <summary>
        /// 文字列へのタイプ変換を行う
        /// </summary>
        /// <param name="context">書式指定</param>
        /// <param name="culture">文化</param>
        /// <param name="value">変換対象のIgtImageKeyIndex</param>
        /// <param name="destinationType">変換先データタイプ</param>
        /// <returns>キー、空文字ならば(なし)</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var imageValue = value as IgtImageKeyIndex;

            // Only the empty string counts as no key; culture and destinationType are not
            // consulted.
            if (imageValue.Key != "")
            {
                return imageValue.Key;
            }
            return NoImage;
        }
    }
}
