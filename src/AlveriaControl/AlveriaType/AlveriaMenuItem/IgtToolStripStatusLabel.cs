/*
 * Wraps a ToolStripStatusLabel as an item the layout editor can place, copy and preview. Base
 * members that are seldom used are hidden from the property grid by shadowing them with
 * Browsable(false) auto-properties. BackColor, Font, ForeColor, RightToLeft and TextDirection
 * forward to the base label and keep a private flag recording an explicit value, which the
 * designer's ShouldSerialize and Reset methods use. Clone returns an editable
 * IgtToolStripStatusLabel and CreatePreviewMenuItem returns a plain ToolStripStatusLabel. Both
 * finish through IgtControlUtility.CopyProperties.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    public class IgtToolStripStatusLabel : ToolStripStatusLabel, ILayoutMenuItem, ILayout
    {
        /// <summary>
        /// Each flag is true only while its property holds a value that counts as set.
        /// ShouldSerialize returns the flag, so false keeps the property out of designer output.
        /// </summary>
        private bool IsBackColorChanged;
        private bool IsFontChanged;
        private bool IsForeColorChanged;
        private bool IsRightToLeftChanged;
        private bool IsTextDirectionChanged;
        /// <summary>
        /// These shadows store values in their own fields, separate from the base label, and stay
        /// hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public new object Tag { get; set; }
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
        public new ToolStripItemAlignment Alignment { get; set; }
        [Browsable(false)]
        public new ToolStripItemOverflow Overflow { get; set; }
        [Browsable(false)]
        public new Padding Padding { get; set; }

        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                // Color.Empty clears the flag and any other color sets it. The value always
                // reaches the base label.
                this.IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        /// <summary>
        /// Clears the flag and empties the base color, so a reset BackColor is no longer
        /// serialized.
        /// </summary>
        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            base.BackColor = Color.Empty;
        }


        public new Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                // A null font leaves the flag false.
                this.IsFontChanged = (value != null);
                base.Font = value;
            }
        }

        private bool ShouldSerializeFont()
        {
            return IsFontChanged;
        }

        private void ResetFont()
        {
            IsFontChanged = false;
            // The base label shows SystemInformation.MenuFont after reset, but the cleared flag
            // keeps it out of generated code.
            base.Font = SystemInformation.MenuFont;
        }

        public new Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                this.IsForeColorChanged = !value.IsEmpty;
                base.ForeColor = value;
            }
        }

        private bool ShouldSerializeForeColor()
        {
            return IsForeColorChanged;
        }

        private void ResetForeColor()
        {
            IsForeColorChanged = false;
            base.ForeColor = Color.Empty;
        }

        public new RightToLeft RightToLeft
        {
            get
            {
                // Inherit from the base is reported as No, so the getter returns only Yes or No.
                return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No;
            }

            set
            {
                // Setting Inherit marks the property as unset, and Yes or No marks it as set.
                this.IsRightToLeftChanged = (value != RightToLeft.Inherit);
                base.RightToLeft = value;
            }
        }

        private bool ShouldSerializeRightToLeft()
        {
            return this.IsRightToLeftChanged;
        }

        private void ResetRightToLeft()
        {
            // Using the setter with Inherit resets both the flag and the base value in one step.
            this.RightToLeft = RightToLeft.Inherit;
        }

        public new ToolStripTextDirection TextDirection
        {
            get
            {
                // The getter reports Horizontal where the base reports Inherit.
                return (base.TextDirection != ToolStripTextDirection.Inherit) ? base.TextDirection : ToolStripTextDirection.Horizontal;
            }

            set
            {
                // The flag is updated only after the base setter returns, so an exception leaves
                // it as it was.
                base.TextDirection = value;
                this.IsTextDirectionChanged = (value != ToolStripTextDirection.Inherit);
            }
        }

        private bool ShouldSerializeTextDirection()
        {
            return IsTextDirectionChanged;
        }

        private void ResetTextDirection()
        {
            this.TextDirection = ToolStripTextDirection.Inherit;
        }

        [Browsable(false)]
        public new TextImageRelation TextImageRelation { get; set; }

        /// <summary>
        /// The shadow starts visible (true), and DefaultValue(true) treats that as the default for
        /// serialization.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// A constant icon and type label for this kind of item, hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Resources.Label;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return @"ToolStripStatusLabel";
            }
        }

        public ToolStripItem Clone()
        {
            // The new label gets Name and Size first, then the rest through CopyProperties.
            IgtToolStripStatusLabel clone = new IgtToolStripStatusLabel()
            {
                Name = this.Name,
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, clone);
            return clone;
        }

        public static IgtToolStripStatusLabel SourceToolStripStatusLabel = new IgtToolStripStatusLabel();
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            // A brand-new default label, with nothing copied from this instance.
            return new IgtToolStripStatusLabel();
        }

        public void InitLayoutParam()
        {
            // The label text is taken from Name, e.g. Name "lblStatus" shows "lblStatus".
            Text = Name;
        }

        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is a plain ToolStripStatusLabel of the same Size, filled by
            // CopyProperties.
            ToolStripStatusLabel toolStripMaxLabel = new ToolStripStatusLabel()
            {
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, toolStripMaxLabel);
            return toolStripMaxLabel;
        }

        /// <summary>
        /// Forwards ILayout.Name to ToolStripItem.Name, so both names stay equal.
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
