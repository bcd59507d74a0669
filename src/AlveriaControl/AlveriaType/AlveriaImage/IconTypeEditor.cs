/*
 * Lets a property grid show an IconData value as a small picture and replace it through a file
 * dialog. PaintValue draws the value's icon, which is the default icon when no file was loaded,
 * into the grid's preview box. EditValue builds a new IconData from the chosen file and returns
 * the old value when the dialog is cancelled or the file can't be read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using Alveria.Tools;
using System.Drawing.Drawing2D;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
	/// <summary>
	/// アイコン表示になるタイプエディタ
	/// </summary>
	public class IconTypeEditor : UITypeEditor
	{
		/// <summary>
		/// ペイントがサポートされているかどうかを返す。
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// プロパティ値のペイント
		/// </summary>
		public override void PaintValue( PaintValueEventArgs e )
		{
			IconData iconData = (IconData)e.Value;
			// A null value or null icon gives a null bitmap, and then nothing is drawn; the
			// temporary bitmap is disposed after painting.
			using ( Bitmap bitmap = iconData?.Icon?.ToBitmap() )
			{
				if ( bitmap != null )
				{
					e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
					// The icon is scaled to fit the preview rectangle the grid passes in.
					e.Graphics.DrawImage(bitmap, e.Bounds);					
				}
			}
		}

		/// <summary>
		/// エディタ表示形式
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// 値の編集用関数
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value){
			if(provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService)
			{
				using ( OpenFileDialog openFile = new OpenFileDialog()
				{
					Filter = "アイコンファイル|*.ico|すべてのイメージファイル|*.bmp;*.png;*.gif;*.jpg;*.jpeg;*.jpe;*.ico",
					FilterIndex = 1
				})
				{
					if ( openFile.ShowDialog() == DialogResult.OK )
					{
						try 
						{
							// The constructor throws for files it can't turn into an image; the
							// catch shows a message and falls through to return the old value.
							return new IconData(openFile.FileName);
						}
						catch 
						{
							MessageBox.Show("アイコンに変換できません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
			// アイコンが作成されなかったら、元の値を返します
			return value;
		}
	}
}
