using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup {
    /// <summary>
    /// <see cref="IgtListViewGroup"/>を名前で表示するコンバーターです。
    /// </summary>
    public class ListViewGroupTypeConverter : TypeConverter {
        /// <summary>
        /// グループが無い状態の表示です。
        /// </summary>
        private const string NoGroup = "(なし)";

        /// <summary>
        /// グループを表示文字列に変換します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <param name="culture">現在の文化圏に関する情報。</param>
        /// <param name="value">変換する<see cref="IgtListViewGroup"/></param>
        /// <param name="destinationType">変換後の型</param>
        /// <returns>グループ名、グループが無いときは(なし)</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            return (value as IgtListViewGroup)?.Name ?? NoGroup;
        }
    }
}
