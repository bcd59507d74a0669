/*
 * Pairs a category name with an array of layout controls; both are set only by the constructor and
 * are read-only from outside.
 */
using Alveria.AlveriaControl;

namespace Alveria.ModuleControl
{
	/// <summary>
	/// カテゴリツリー
	/// </summary>
	public class CategoryTree
    {
		/// <summary>カテゴリ名</summary>
        public string CategoryName { get; private set; }

		/// <summary>関連コントロール</summary>
		public ILayoutControl[] Ctrls { get; private set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CategoryTree(string name, ILayoutControl[] ctrls)
		{
			this.CategoryName = name;
			this.Ctrls = ctrls;
		}
	}
}
