/*
 * The JSON form of a tool tip. It has a parameterless constructor for deserialization and a
 * constructor that copies a live tool tip. In that copy, the three delays are read directly after
 * the base constructor has run. Every property's initializer matches its DefaultValue attribute.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.ComponentJson
{
    /// <summary>
    /// ツールチップのJSON。ツールチップを使うコントロール側が名前で参照します。
    /// </summary>
    public class ToolTipJson : LayoutComponentJson
    {
        /// <summary>
        /// Every property keeps its initializer here, so any value that is missing from the JSON
        /// stays at its default.
        /// </summary>
        public ToolTipJson()
        {
        }

        /// <summary>
        /// AutoPopDelay、InitialDelay、ReshowDelay は既定値を持たないプロパティなので、コピーされず、ここで直接取ります。
        /// </summary>
        public ToolTipJson(ILayoutComponent ctrl) : base(ctrl)
        {
            // The component must be an IgtToolTip. If it is not, this cast throws
            // InvalidCastException.
            IgtToolTip toolTip = (IgtToolTip)ctrl;
            // These three values are read after the base constructor, so they hold the component's
            // real values even though AutomaticDelay is also recorded.
            AutoPopDelay = toolTip.AutoPopDelay;
            InitialDelay = toolTip.InitialDelay;
            ReshowDelay = toolTip.ReshowDelay;
        }

        /// <summary>
        /// The base class is given the shared IgtToolTip.SourceToolTip instance.
        /// </summary>
        protected override ILayoutControl SourceCtrl =>
            IgtToolTip.SourceToolTip;

        #region Properties

        [DefaultValue(true)]
        public bool Active { get; set; } = true;

        /// <summary>
        /// 設定すると AutoPopDelay、InitialDelay、ReshowDelay も変わります。IgtToolTip ではそれらより前に宣言されているので、先に戻されます。
        /// </summary>
        [DefaultValue(500)]
        public int AutomaticDelay { get; set; } = 500;

        /// <summary>
        /// These defaults follow from the AutomaticDelay default of 500. AutoPopDelay is 10 times
        /// that value (5000), InitialDelay is equal to it (500), and ReshowDelay is one fifth of it
        /// (100).
        /// </summary>
        [DefaultValue(5000)]
        public int AutoPopDelay { get; set; } = 5000;

        [DefaultValue(500)]
        public int InitialDelay { get; set; } = 500;

        [DefaultValue(false)]
        public bool IsBalloon { get; set; }

        [DefaultValue(false)]
        public bool OwnerDraw { get; set; }

        [DefaultValue(100)]
        public int ReshowDelay { get; set; } = 100;

        [DefaultValue(false)]
        public bool ShowAlways { get; set; }

        [DefaultValue(false)]
        public bool StripAmpersands { get; set; }

        /// <summary>
        /// StringEnumConverter writes the icon as its enum name instead of a number.
        /// </summary>
        [DefaultValue(ToolTipIcon.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolTipIcon ToolTipIcon { get; set; } = ToolTipIcon.None;

        [DefaultValue("")]
        public string ToolTipTitle { get; set; } = "";

        [DefaultValue(true)]
        public bool UseAnimation { get; set; } = true;

        [DefaultValue(true)]
        public bool UseFading { get; set; } = true;

        #endregion Properties
    }
}
