/*
 * Adds text-box settings such as border style, maximum length, read-only state and word wrap to
 * the JSON model of a control. Both constructors only pass through to ControlJson, so nothing is
 * read from the control here.
 */
using Alveria.AlveriaControl;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Windows.Forms;

namespace Alveria.AlveriaJson.CommonControlJson.SubControlJson
{
    public abstract class TextBoxBaseJson : ControlJson
    {
        [DefaultValue(false)]
        public bool AcceptsTab { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle BorderStyle { get; set; } = BorderStyle.Fixed3D;

        [DefaultValue(true)]
        public bool HideSelection { get; set; } = true;

        /// <summary>
        /// Multiline and MaxLength are virtual, so a derived JSON type can override them.
        /// </summary>
        [DefaultValue(false)]
        public virtual bool Multiline { get; set; }

        [DefaultValue(32767)]
        public virtual int MaxLength { get; set; } = 32767;

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        [DefaultValue(true)]
        public bool ShortcutsEnabled { get; set; } = true;

        [DefaultValue(true)]
        public bool WordWrap { get; set; } = true;

        public TextBoxBaseJson() : base()
        {

        }

        public TextBoxBaseJson(ILayoutControl ctrl)
            : base(ctrl)
        {

        }
    }
}
