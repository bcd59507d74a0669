/*
 * Keeps a selection into an image list either by index or by key. Setting Index clears Key, and
 * setting a non-empty Key sets Index to -1. Attaching a list for the first time selects index 0,
 * and removing the list clears both values. Clone gives the copy a new list and keeps the same key
 * and index.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Alveria.Tools;
using Alveria.AlveriaControl.AlveriaComponent;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaImage
{
	/// <summary>
	/// 画像リストのキー、インデックスを管理するクラス。
	/// </summary>
	[Category("動作")]
	[RefreshProperties(RefreshProperties.Repaint)]
	[MergableProperty(false)]
	public class IgtImageKeyIndex
	{
		IgtImageList _ImageList;
		/// <summary>
		/// 親の画像リスト
		/// </summary>
		public IgtImageList ImageList {
			get{return _ImageList;}
			set
			{
				bool init;
				// Only the first non-null list selects index 0; swapping one list for another
				// keeps the current key or index.
				init = _ImageList == null;
				_ImageList = value;
				if ( value == null)
				{
					_Key = "";
					_Index = -1;
				}
				else if ( init )
				{
					Index = 0;
				}
			}
		}
		private int _Index = -1;	// 画像インデクス

		/// <summary>
		/// アイコンリストの画像インデックス
		/// 既定値は -1
		/// </summary>
		public int Index
		{
			get{return _Index;}
			set
			{
				_Index = value;
				_Key =  "";
			}
		}
		private string _Key = "";	// 画像キー

		/// <summary>
		/// アイコンリストの画像キー
		/// </summary>
		public string Key
		{
			get {return _Key;}
			set 
			{
				_Key = value;
				// An empty key falls back to index 0, so Key = "" selects the first image rather
				// than none.
				_Index = value != "" ? -1 : 0;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IgtImageKeyIndex()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="imageList">画像リスト</param>
		public IgtImageKeyIndex(IgtImageList imageList) : this(imageList, true)
		{
			_ImageList = imageList;
			if ( _ImageList != null )
			{
				Index = 0;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="imageList">画像リスト</param>
		/// <param name="isInitZero">画像を代入しなかった場合にインデックスを 0 に設定するかを指定する</param>
		public IgtImageKeyIndex(IgtImageList imageList, bool isInitZero)
		{
			_ImageList = imageList;
			if ( _ImageList != null )
			{
				// 初期化時のインデックスを設定
				Index = isInitZero ? 0 : -1;
			}
		}

		/// <summary>
		/// クローンを作成します。
		/// </summary>
		/// <param name="imageList">新しい画像リスト</param>
		/// <returns>クローン</returns>
		public IgtImageKeyIndex Clone( IgtImageList imageList)
		{
			// Assigning the backing fields skips the setters, which would otherwise reset the
			// other value; both key and index carry over.
			return new IgtImageKeyIndex(){
				_ImageList	= imageList,
				_Index		= Index,
				_Key		= Key};
		}
	}
}
