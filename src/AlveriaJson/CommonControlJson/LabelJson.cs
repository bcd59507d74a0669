/*
 * Captures a label's settings for JSON and rebuilds it. The image is the one value moved by hand:
 * the constructor turns it into a string through LayoutJson.EncodeImage, and GetLayoutControl
 * turns it back with LayoutJson.DecodeImage. Everything else passes through ControlJson, and
 * LinkLabelJson builds on this class.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class LabelJson : ControlJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtLabel.SourceLabel;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(FlatStyle.Standard)]
        [JsonConverter(typeof(StringEnumConverter))]
        public FlatStyle FlatStyle { get; set; } = FlatStyle.Standard;

        /// <summary>
        /// ImageAlign and TextAlign both start at MiddleCenter, matching their DefaultValue
        /// attributes.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleCenter)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleCenter;

        [DefaultValue(ContentAlignment.MiddleCenter)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(false)] public bool AutoEllipsis { get; set; } = false;

        [DefaultValue(BorderStyle.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public BorderStyle BorderStyle { get; set; }

        /// <summary>
        /// Holds the encoded image string produced by the constructor, and starts as null.
        /// </summary>
        [DefaultValue(null)] public string Image { get; set; } = null;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public LabelJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public LabelJson(ILayoutControl ctrl) : base(ctrl)
        {
            // Casting to the WinForms Label rather than an Igt type lets this constructor also
            // serve LinkLabelJson, since LinkLabel derives from Label.
            var _ctrl = (Label)ctrl;

            Image = LayoutJson.EncodeImage(_ctrl.Image);
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            // This is the same cast as in the constructor; the base creates the control, and this
            // method only adds the image. Image is assigned whatever DecodeImage returns on every
            // call.
            var ctrl = (Label)base.GetLayoutControl(components);
            //NOTE:画像をオブジェクトとして変換できないので、保持しているbase64を変換して戻す。
            ctrl.Image = LayoutJson.DecodeImage(Image);

            return (ILayoutControl)ctrl;
        }
        #endregion メソッド
    }
}
