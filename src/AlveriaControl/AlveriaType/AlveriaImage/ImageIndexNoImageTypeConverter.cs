/*
 * Turns an IgtImageKeyIndex into the text shown for it. Any negative Index shows "(なし)" and any
 * other shows its digits, so 3 shows "3"; the Key and image list are not looked at.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// (なし)表示用のTypeConverter
    /// ImageIndexForNoImageTypeEditorとペアで使用する
    /// </summary>
    public class ImageIndexNoImageTypeConverter : TypeConverter
    {
        /// <summary>
        /// 値が画像一覧に登録されていない場合の表示内容
        /// </summary>
        private const string NoImage = "(なし)";

        /// <summary>
        /// Neither destinationType nor culture affects the result, and value is expected to be an
        /// IgtImageKeyIndex.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var imageValue = value as IgtImageKeyIndex;

            // プロパティの中身を表示する
            // 実際はIndex値は0~なので(なし)を選ぶと-1が内部の値となる
            // ここを見て、-1(NoImage)ならば(なし)と表示する
            if (imageValue.Index < 0)
            {
                return NoImage;
            }

            // 値が登録されているならば
            // Index値を表示する
            return imageValue.Index.ToString();
        }
    }
}
