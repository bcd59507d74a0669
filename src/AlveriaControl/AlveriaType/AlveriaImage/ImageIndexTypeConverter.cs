/*
 * Shows an IgtImageKeyIndex as its Index digits only when it has an image list and an empty Key;
 * otherwise it shows "(なし)".
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    /// <summary>
    /// Indexの値を表示するためのTypeConverter
    /// </summary>
    public class ImageIndexTypeConverter : TypeConverter
    {
        /// <summary>
        /// 値が画像一覧に登録されていない場合の表示内容
        /// </summary>
        private const string NoImage = "(なし)";

        /// <summary>
        /// A set Key wins over the index, so Key "abc" with Index 2 displays "(なし)". A null Key
        /// also differs from "" and likewise gives the label.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var imageValue = value as IgtImageKeyIndex;

            // プロパティの中身を見て
            // 画像一覧が登録されているかを確認する
            if (imageValue.ImageList == null || imageValue.Key != "")
            {
                return NoImage;
            }

            // 値が登録されているならば
            // Index値を表示する
            return imageValue.Index.ToString();
        }
    }
}
