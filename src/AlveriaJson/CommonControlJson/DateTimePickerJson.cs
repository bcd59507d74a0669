/*
 * Captures a date-time picker's settings for JSON and rebuilds the control. Only Value is tracked
 * specially: its setter raises a private flag, and GetLayoutControl writes Value to the picker
 * only while that flag is up. An object whose Value was never assigned therefore leaves the
 * picker's own value in place. Enums are written by name through StringEnumConverter.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class DateTimePickerJson : ControlJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtDateTimePicker.SourceDateTimePicker;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(true)] public bool Checked { get; set; } = true;
        [DefaultValue("")] public string CustomFormat { get; set; } = "";
        /// <summary>
        /// 1753-01-01 to 9998-12-31 are the bounds a WinForms DateTimePicker itself accepts, and
        /// both properties start at them.
        /// </summary>
        [DefaultValue(typeof(DateTime), "9998/12/31")] public DateTime MaxDate { get; set; } = new DateTime(9998, 12, 31);
        [DefaultValue(typeof(DateTime), "1753/01/01")] public DateTime MinDate { get; set; } = new DateTime(1753, 01, 01);

        [DefaultValue(DateTimePickerFormat.Long)]
        [JsonConverter(typeof(StringEnumConverter))]
        public DateTimePickerFormat Format { get; set; } = DateTimePickerFormat.Long;
        #endregion 初期化子の定義があるプロパティ

        #region その他

        /// <summary>
        /// The flag starts false and is never reset. Any assignment to Value sets it, even one that
        /// stores DateTime's default.
        /// </summary>
        private bool IsValueChanged = false;
        private DateTime _Value;

        /// <summary>
        /// Value has no DefaultValue, so there is no declared value to compare it against; the flag
        /// records instead whether it was ever given.
        /// </summary>
        public DateTime Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                IsValueChanged = true;
            }
        }
        [DefaultValue(LeftRightAlignment.Left)]
        [JsonConverter(typeof(StringEnumConverter))]
        public LeftRightAlignment DropDownAlign { get; set; }

        [DefaultValue(false)] public bool RightToLeftLayout { get; set; } = false;
        [DefaultValue(false)] public bool ShowCheckBox { get; set; } = false;
        [DefaultValue(false)] public bool ShowUpDown { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public DateTimePickerJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public DateTimePickerJson(ILayoutControl ctrl) : base(ctrl) { }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            var ctrl = (IgtDateTimePicker)base.GetLayoutControl(components);

            // Without this check, an unassigned Value (DateTime.MinValue, 0001-01-01) would be
            // written. That date lies below the 1753-01-01 minimum a WinForms picker allows, and
            // the picker rejects it.
            if (IsValueChanged)
            {
                ctrl.Value = Value;
            }

            return ctrl;
        }
        #endregion メソッド
    }
}
