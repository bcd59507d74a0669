/*
 * Shows an IgtImageKeyIndex by its Key, or as "(既定値)" when the Key is the empty string; the Index
 * is never looked at.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
    public class ImageKeyDefaultTypeConverter : TypeConverter
    {
        private const string DefaultImage = "(既定値)";

        /// <summary>
        /// Neither destinationType nor culture affects the result, and value is expected to be an
        /// IgtImageKeyIndex.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var imageValue = value as IgtImageKeyIndex;

            // 値が登録されているならばそのまま集得
            if (imageValue.Key != "")
            {
                return imageValue.Key;
            }
            else
            {
                // 空文字ならば(既定値)を入手
                return DefaultImage;
            }
        }
    }
}
