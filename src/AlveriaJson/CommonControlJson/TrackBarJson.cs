/*
 * Holds a track bar's range, step and tick settings for JSON. It has no conversion code of its
 * own, so both constructors and rebuilding rely entirely on ControlJson.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class TrackBarJson : ControlJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtTrackBar.SourceTrackBar;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        /// <summary>
        /// With these starting values, a fresh object describes a bar from 0 to 10 that moves by 1
        /// per small step and by 5 per large step, with a tick at every unit.
        /// </summary>
        [DefaultValue(5)] public int LargeChange { get; set; } = 5;
        [DefaultValue(10)] public int Maximum { get; set; } = 10;
        [DefaultValue(1)] public int SmallChange { get; set; } = 1;
        [DefaultValue(1)] public int TickFrequency { get; set; } = 1;
        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(TickStyle.BottomRight)]
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(0)] public int Minimum { get; set; } = 0;
        /// <summary>
        /// Value starts at 0, the same as Minimum, so the default object stays inside its own
        /// range.
        /// </summary>
        [DefaultValue(0)] public int Value { get; set; } = 0;
        /// <summary>
        /// No initializer is needed because Orientation.Horizontal is the enum's zero value.
        /// </summary>
        [DefaultValue(Orientation.Horizontal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public Orientation Orientation { get; set; }
        [DefaultValue(false)] public bool RightToLeftLayout { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public TrackBarJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public TrackBarJson(ILayoutControl ctrl) : base(ctrl) { }
        #endregion コンストラクタ
    }
}
