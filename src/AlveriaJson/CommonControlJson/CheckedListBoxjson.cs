/*
 * Adds a checked list box's two check flags to ListBoxJson and inherits its item copying and
 * rebuilding unchanged. That reuse works because ListBoxJson only needs the control to be a
 * ListBox.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using System.ComponentModel;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class CheckedListBoxjson : ListBoxJson
    {
        #region JsonControlBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtCheckedListBox.SourceCheckedListBox;
        #endregion JsonControlBaseのメンバ

        #region その他
        /// <summary>
        /// Both flags start false without initializers, since false is bool's default.
        /// </summary>
        [DefaultValue(false)] public bool CheckOnClick { get; set; }
        [DefaultValue(false)] public bool ThreeDCheckBoxes { get; set; }
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public CheckedListBoxjson() : base() { }
        /// <summary>コンストラクタ</summary>
        public CheckedListBoxjson(ILayoutControl ctrl) : base(ctrl) { }
        #endregion コンストラクタ
    }
}
