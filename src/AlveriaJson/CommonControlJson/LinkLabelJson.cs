/*
 * Extends LabelJson with a link label's link area, link colors and link behavior. The constructor
 * runs LabelJson's image encoding and then copies LinkArea by hand. GetLayoutControl lets
 * LabelJson rebuild the control, image included, before putting LinkArea back.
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
    public class LinkLabelJson : LabelJson
    {
        #region JsonBaseのメンバ
        protected override ILayoutControl SourceCtrl => IgtLinkLabel.SourceLinkLabel;
        #endregion JsonBaseのメンバ

        #region 初期化子の定義があるプロパティ
        /// <summary>
        /// LinkArea is a struct whose default is given through its type converter string; (-1, -1)
        /// is its starting value here.
        /// </summary>
        [DefaultValue(typeof(LinkArea), "-1, -1")]
        public LinkArea LinkArea { get; set; } = new LinkArea(-1, -1);

        /// <summary>
        /// Color.Empty, given by the empty string, is the starting value of each of the three link
        /// colors.
        /// </summary>
        [DefaultValue(typeof(Color), "")]
        public Color ActiveLinkColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color LinkColor { get; set; } = Color.Empty;

        [DefaultValue(typeof(Color), "")]
        public Color VisitedLinkColor { get; set; } = Color.Empty;
        #endregion 初期化子の定義があるプロパティ

        #region その他
        [DefaultValue(LinkBehavior.SystemDefault)]
        [JsonConverter(typeof(StringEnumConverter))]
        public LinkBehavior LinkBehavior { get; set; }

        /// <summary>
        /// Overrides the base TabStop so that a link label starts with TabStop set to false.
        /// </summary>
        [DefaultValue(false)] public override bool TabStop { get; set; } = false;
        [DefaultValue(false)] public bool LinkVisited { get; set; } = false;
        #endregion その他

        #region コンストラクタ
        /// <summary>コンストラクタ</summary>
        public LinkLabelJson() : base() { }
        /// <summary>コンストラクタ</summary>
        public LinkLabelJson(ILayoutControl ctrl) : base(ctrl)
        {
            // Throws InvalidCastException unless the control is a LinkLabel.
            var _ctrl = (LinkLabel)ctrl;

            LinkArea = _ctrl.LinkArea;
        }
        #endregion コンストラクタ

        #region メソッド
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            var ctrl = (LinkLabel)base.GetLayoutControl(components);
            // LinkArea is set after the base call, so it is applied to the control the base has
            // already built.
            ctrl.LinkArea = LinkArea;
            return (ILayoutControl)ctrl;
        }
        #endregion メソッド
    }
}
