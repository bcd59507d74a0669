/*
 * Wraps a ToolStripProgressBar for the layout editor. Unlike the button-like items it keeps no
 * change flags. BackColor, Font, ForeColor, Step, CausesValidation and the other listed base
 * members are all shadowed by hidden auto-properties. Clone sets Name and Size, while
 * CreatePreviewMenuItem sets only Size. Each then calls IgtControlUtility.CopyProperties.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    public class IgtToolStripProgressBar : ToolStripProgressBar, ILayoutMenuItem, ILayout
    {
        /// <summary>
        /// Each new auto-property has its own backing field, so a value assigned here never reaches
        /// the base progress bar.
        /// </summary>
        [Browsable(false)]
        public new object Tag { get; set; }
        [Browsable(false)]
        public new bool CausesValidation { get; set; }
        [Browsable(false)]
        public new string AccessibleDescription { get; set; }
        [Browsable(false)]
        public new string AccessibleName { get; set; }
        [Browsable(false)]
        public new AccessibleRole AccessibleRole { get; set; }
        [Browsable(false)]
        public new bool DoubleClickEnabled { get; set; }
        [Browsable(false)]
        public new Padding Margin { get; set; }
        [Browsable(false)]
        public new MergeAction MergeAction { get; set; }
        [Browsable(false)]
        public new int MergeIndex { get; set; }
        [Browsable(false)]
        public new int Step { get; set; }
        [Browsable(false)]
        public new ToolStripItemAlignment Alignment { get; set; }
        [Browsable(false)]
        public new ToolStripItemOverflow Overflow { get; set; }
        [Browsable(false)]
        public new Padding Padding { get; set; }
        /// <summary>
        /// These colors and this font are plain shadows without ShouldSerialize or Reset methods,
        /// so they do not forward to the base item.
        /// </summary>
        [Browsable(false)]
        public new Color BackColor { get; set; }
        [Browsable(false)]
        public new Font Font { get; set; }
        [Browsable(false)]
        public new Color ForeColor { get; set; }
        /// <summary>
        /// The hidden Visible shadow starts at true, and DefaultValue(true) marks that value as the
        /// default.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Resources.ProgressBar;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return @"ToolStripProgressBar";
            }
        }

        public ToolStripItem Clone()
        {
            // Name and Size are set before CopyProperties fills in the rest.
            IgtToolStripProgressBar clone = new IgtToolStripProgressBar()
            {
                Name = this.Name,
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, clone);
            return clone;
        }

        public static IgtToolStripProgressBar SourceToolStripProgressBar = new IgtToolStripProgressBar();
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            return new IgtToolStripProgressBar();
        }

        /// <summary>
        /// Does nothing: unlike the button-like items, the progress bar does not copy Name into
        /// Text.
        /// </summary>
        public void InitLayoutParam()
        {
        }

        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is a plain ToolStripProgressBar of the same Size, with the rest taken
            // from CopyProperties.
            ToolStripProgressBar toolStripProgressBar = new ToolStripProgressBar()
            {
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, toolStripProgressBar);
            return toolStripProgressBar;
        }

        /// <summary>
        /// Reading or writing the name through ILayout goes straight to ToolStripItem.Name.
        /// </summary>
        string ILayout.Name
        {
            get
            {
                return this.Name;
            }

            set
            {
                this.Name = value;
            }
        }
    }
}
