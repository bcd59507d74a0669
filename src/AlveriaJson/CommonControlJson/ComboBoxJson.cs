/*
 * Captures a combo box as JSON data and rebuilds it. The constructor that takes a control copies
 * the auto-complete source and the item list into string arrays, and copies the text.
 * GetLayoutControl lets the base create the control and then pushes those collections and the text
 * back in. Enums are written by name through StringEnumConverter.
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
    public class ComboBoxJson : ControlJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtComboBox.SourceComboBox;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(AutoCompleteSource.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AutoCompleteSource AutoCompleteSource { get; set; } = AutoCompleteSource.None;

        /// <summary>
        /// These size and count values start at the same numbers as their DefaultValue attributes,
        /// so a fresh object matches the declared defaults; for example, DropDownHeight is 106 and
        /// MaxDropDownItems is 8.
        /// </summary>
        [DefaultValue(106)] public int DropDownHeight { get; set; } = 106;
        [DefaultValue(121)] public int DropDownWidth { get; set; } = 121;
        [DefaultValue(true)] public bool IntegralHeight { get; set; } = true;
        [DefaultValue(12)] public int ItemHeight { get; set; } = 12;
        [DefaultValue(8)] public int MaxDropDownItems { get; set; } = 8;
        [DefaultValue(ComboBoxStyle.DropDown)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ComboBoxStyle DropDownStyle { get; set; } = ComboBoxStyle.DropDown;

        [DefaultValue(FlatStyle.Standard)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FlatStyle FlatStyle { get; set; } = FlatStyle.Standard;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(AutoCompleteMode.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AutoCompleteMode AutoCompleteMode { get; set; } = AutoCompleteMode.None;

        [DefaultValue("")] public string[] AutoCompleteCustomSource { get; set; }
        [DefaultValue(null)] public string[] Items { get; set; } = null;
        [DefaultValue(0)] public int MaxLength { get; set; } = 0;
        [DefaultValue(false)] public bool Sorted { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public ComboBoxJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public ComboBoxJson(ILayoutControl ctrl) : base(ctrl)
        {
            // This cast throws InvalidCastException unless the control is an IgtComboBox.
            var _ctrl = (IgtComboBox)ctrl;

            // Arrays are filled only for non-empty collections, so an empty collection stays null
            // instead of becoming a zero-length array. Cast<string> throws if any entry is not a
            // string.
            if (0 < _ctrl.AutoCompleteCustomSource.Count)
            {
                AutoCompleteCustomSource = _ctrl.AutoCompleteCustomSource.Cast<string>().ToArray();
            }

            if (0 < _ctrl.Items.Count)
            {
                Items = _ctrl.Items.Cast<string>().ToArray();
            }

            // Text is copied here by hand and restored at the end of GetLayoutControl.
            Text = _ctrl.Text;
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // The base builds and configures the control first, and the collections below are then
            // appended with AddRange to whatever it already holds.
            var ctrl = (IgtComboBox)base.GetLayoutControl(components);

            // A null array means the control had no entries, so nothing is added.
            if (AutoCompleteCustomSource != null)
            {
                ctrl.AutoCompleteCustomSource.AddRange(AutoCompleteCustomSource);
            }
            if (Items != null)
            {
                ctrl.Items.AddRange(Items);
            }

            // Text is set last, once the item list is already filled.
            ctrl.Text = Text;
            return ctrl;
        }
        #endregion メソッド
    }
}
