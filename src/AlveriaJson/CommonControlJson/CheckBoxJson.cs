/*
 * Holds a check box's settings as JSON-ready properties on top of what ButtonBaseJson carries,
 * with enums written by name through StringEnumConverter. There is no conversion code of its own:
 * both constructors pass straight to ButtonBaseJson, and with no GetLayoutControl override,
 * rebuilding a control goes through the base class alone.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaJson.CommonControlJson.SubControlJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson
{
    public class CheckBoxJson : ButtonBaseJson
    {
        #region JsonBaseのメンバ
        /// <summary>
        /// Returns the shared SourceCheckBox instance exposed by IgtCheckBox as this type's source
        /// control, overriding the base member.
        /// </summary>
        protected override ILayoutControl SourceCtrl => IgtCheckBox.SourceCheckBox;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        [DefaultValue(true)] public bool AutoCheck { get; set; } = true;

        [DefaultValue(ContentAlignment.MiddleLeft)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ContentAlignment CheckAlign { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// TextAlign overrides the base property so that a check box's text starts at MiddleLeft,
        /// the same as CheckAlign.
        /// </summary>
        [DefaultValue(ContentAlignment.MiddleLeft)]
        [JsonConverter(typeof(StringEnumConverter))]
        public override ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(false)] public bool ThreeState { get; set; } = false;

        /// <summary>
        /// There is no initializer here because the enum's zero value, Appearance.Normal, already
        /// equals the declared default; CheckState.Unchecked below works the same way.
        /// </summary>
        [DefaultValue(Appearance.Normal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public Appearance Appearance { get; set; }

        [DefaultValue(CheckState.Unchecked)]
        [JsonConverter(typeof(StringEnumConverter))]
        public CheckState CheckState { get; set; }
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public CheckBoxJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public CheckBoxJson(ILayoutControl ctrl) : base(ctrl) { }
        #endregion コンストラクタ
    }
}
