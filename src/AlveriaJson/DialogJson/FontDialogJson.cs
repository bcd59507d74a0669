/*
 * Saves a font dialog component's settings as JSON. Besides the flags and size limits declared
 * here, the capturing constructor decides whether the inherited Font is recorded. It compares the
 * dialog's font with the font of the reference dialog IgtFontDialog.SourceFontDialog.
 */
using System.ComponentModel;
using System.Drawing;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// フォントダイアログのJSON。Font は ControlJson のものを使います。
    /// </summary>
    public class FontDialogJson : LayoutComponentJson
    {
        public FontDialogJson()
        {
        }

        /// <summary>
        /// Font は既定値を持たないプロパティなので、コピーされず、新しいダイアログと違うときだけここで取ります。
        /// </summary>
        public FontDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
            IgtFontDialog dialog = (IgtFontDialog)ctrl;
            // Font.Equals compares the font's values, not the object. A dialog whose font was
            // never changed leaves Font as the base left it, while a different size or family gets
            // recorded.
            if (!dialog.Font.Equals(IgtFontDialog.SourceFontDialog.Font))
            {
                Font = dialog.Font;
            }
        }

        protected override ILayoutControl SourceCtrl =>
            IgtFontDialog.SourceFontDialog;

        [DefaultValue(true)]
        public bool AllowScriptChange { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowSimulations { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowVectorFonts { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowVerticalFonts { get; set; } = true;

        [DefaultValue(typeof(Color), "Black")]
        public Color Color { get; set; } = Color.Black;

        [DefaultValue(false)]
        public bool FixedPitchOnly { get; set; }

        [DefaultValue(false)]
        public bool FontMustExist { get; set; }

        /// <summary>
        /// A size limit of 0 is the declared default for both MaxSize and MinSize.
        /// </summary>
        [DefaultValue(0)]
        public int MaxSize { get; set; }

        [DefaultValue(0)]
        public int MinSize { get; set; }

        [DefaultValue(false)]
        public bool ScriptsOnly { get; set; }

        [DefaultValue(false)]
        public bool ShowApply { get; set; }

        [DefaultValue(false)]
        public bool ShowColor { get; set; }

        /// <summary>
        /// ShowEffects is the only Show option here that starts true.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowEffects { get; set; } = true;

        [DefaultValue(false)]
        public bool ShowHelp { get; set; }
    }
}
