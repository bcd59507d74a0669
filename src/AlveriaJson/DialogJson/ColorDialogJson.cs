/*
 * Saves a colour dialog component's settings as JSON. The parameterless constructor is for
 * deserialisation, and the other copies a live IgtColorDialog.
 */
using System.ComponentModel;
using System.Drawing;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// 色ダイアログのJSON
    /// </summary>
    public class ColorDialogJson : LayoutComponentJson
    {
        public ColorDialogJson()
        {
        }

        /// <summary>
        /// Color は既定値を持たないプロパティなので、コピーされず、ここで直接取ります。黒なら書かれません。
        /// </summary>
        public ColorDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
            // The cast requires an IgtColorDialog, and any other component throws here.
            Color = ((IgtColorDialog)ctrl).Color;
        }

        protected override ILayoutControl SourceCtrl =>
            IgtColorDialog.SourceColorDialog;

        [DefaultValue(true)]
        public bool AllowFullOpen { get; set; } = true;

        /// <summary>
        /// The initializer matches the declared default of Black, so a file that leaves Color out
        /// reads back as black.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color Color { get; set; } = Color.Black;

        [DefaultValue(false)]
        public bool FullOpen { get; set; }

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }
    }
}
