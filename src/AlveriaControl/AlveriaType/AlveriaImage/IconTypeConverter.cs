using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using Alveria.Tools;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
	/// <summary>
	/// アイコン表示になるタイプコンバータ
	/// </summary>
	public class IconTypeConverter : TypeConverter
	{
		/// <summary>
		/// 文字列へのタイプ変換を行う
		/// </summary>
		/// <param name="context">書式指定</param>
		/// <param name="culture">文化</param>
		/// <param name="value">変換対象のデータ</param>
		/// <param name="destinationType">変換先データタイプ</param>
		/// <returns>変換後の値</returns>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			// Every value shows the same fixed text, whatever its content or the target type.
			return "(アイコン)";
		}
	}

}
