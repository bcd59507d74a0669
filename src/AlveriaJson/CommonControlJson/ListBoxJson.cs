/*
 * Captures a list box for JSON and rebuilds it, with the item list as the only value moved by
 * hand. The constructor turns the control's items into a string array, and GetLayoutControl adds
 * them back after the base has made the control. CheckedListBoxjson inherits this handling.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class ListBoxJson : ControlJson
    {
        #region JsonControlBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtListBox.SourceListBox;
        #endregion JsonControlBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(true)] public bool IntegralHeight { get; set; } = true;

        [DefaultValue(SelectionMode.One)]
        [JsonConverter(typeof(StringEnumConverter))]
        public SelectionMode SelectionMode { get; set; } = SelectionMode.One;

        [DefaultValue(true)] public bool UseTabStops { get; set; } = true;

        /// <summary>
        /// BorderStyle starts at Fixed3D, matching its DefaultValue, unlike Label's BorderStyle,
        /// which starts at None.
        /// </summary>
        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        /// <summary>
        /// Items stays null for an empty list, and GetLayoutControl treats null as meaning there
        /// are no items.
        /// </summary>
        [DefaultValue(null)] public string[] Items { get; set; } = null;
        [DefaultValue(0)] public int HorizontalExtent { get; set; } = 0;
        [DefaultValue(false)] public bool HorizontalScrollbar { get; set; } = false;
        [DefaultValue(false)] public bool MultiColumn { get; set; } = false;
        [DefaultValue(false)] public bool ScrollAlwaysVisible { get; set; } = false;
        [DefaultValue(false)] public bool Sorted { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public ListBoxJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public ListBoxJson(ILayoutControl ctrl) : base(ctrl)
        {
            // Casting to the WinForms ListBox rather than IgtListBox lets CheckedListBoxjson reuse
            // this constructor.
            var _ctrl = (ListBox)ctrl;

            if (0 < _ctrl.Items.Count)
            {
                // Cast<string> throws InvalidCastException if any item is not a string.
                Items = _ctrl.Items.Cast<string>().ToArray();
            }
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // The base creates and configures the control, and the items are then appended with
            // AddRange after whatever it already holds.
            var ctrl = (ListBox)base.GetLayoutControl(components);

            if (Items != null)
            {
                ctrl.Items.AddRange(Items);
            }

            return (ILayoutControl)ctrl;
        }
        #endregion メソッド
    }
}
