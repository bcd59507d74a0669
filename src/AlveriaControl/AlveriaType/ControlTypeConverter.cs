using System;
using System.ComponentModel;
using System.Globalization;

namespace Alveria.AlveriaControl.AlveriaType
{
	/// <summary>
	/// 参照しているコントロールを名前で表示するタイプコンバーター
	/// DropDownTypeEditorとペアで使用する
	/// </summary>
	public class ControlTypeConverter : TypeConverter
	{
		/// <summary>
		/// 参照が無い状態を表す文字列
		/// </summary>
		private const string NoControl = "(なし)";

		/// <summary>
		/// 文字列へのタイプ変換を行う
		/// </summary>
		/// <param name="context">書式指定</param>
		/// <param name="culture">文化</param>
		/// <param name="value">変換対象のデータ</param>
		/// <param name="destinationType">変換先データタイプ</param>
		/// <returns>コントロール名、参照が無ければ(なし)</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// ControlSelectDropDownの一覧と同じ表示にする
			return (value as ILayoutControl)?.Name ?? NoControl;
		}
	}
}
