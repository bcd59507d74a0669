/*
 * Wraps a WinForms ToolStripButton as an item that a layout editor can place, copy and preview.
 * Base members that are rarely used are hidden from the property grid by shadowing them with
 * Browsable(false) auto-properties. BackColor, Font, ForeColor, RightToLeft and TextDirection
 * still forward to the base item, and each keeps a private flag saying whether a value was really
 * set. The designer's ShouldSerialize and Reset methods read that flag. Clone returns another
 * editable IgtToolStripButton and CreatePreviewMenuItem returns a plain ToolStripButton. Both set
 * their first values in an initializer and then call IgtControlUtility.CopyProperties.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    public class IgtToolStripButton : ToolStripButton, ILayoutMenuItem, ILayout
    {
        /// <summary>
        /// Each Is...Changed flag is raised or cleared by its property setter and read by the
        /// matching ShouldSerialize method, so a value that counts as unset is left out of designer
        /// output.
        /// </summary>
        private bool IsBackColorChanged;
        private bool IsFontChanged;
        private bool IsForeColorChanged;
        private bool IsRightToLeftChanged;
        private bool IsTextDirectionChanged;
        /// <summary>
        /// A new auto-property hides the base member from the property grid and has its own backing
        /// field, so a value set through this type stays here and never reaches the base
        /// ToolStripItem.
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

        /// <summary>
        /// Color.Empty counts as unset: assigning it clears the flag and any other color raises it.
        /// The value goes to the base item in either case.
        /// </summary>
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }

            set
            {
                this.IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        /// <summary>
        /// The Windows Forms designer finds this method by name, so it can stay private. Returning
        /// false keeps BackColor out of generated code.
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        /// <summary>
        /// Clears the flag and then empties the base color, so ShouldSerializeBackColor returns
        /// false after a property-grid reset.
        /// </summary>
        private void ResetBackColor()
        {
            IsBackColorChanged = false;
            base.BackColor = Color.Empty;
        }

        [Browsable(false)]
        public new bool Checked { get; set; }

        public new Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                // A null font counts as unset and clears the flag.
                this.IsFontChanged = (value != null);
                base.Font = value;
            }
        }

        private bool ShouldSerializeFont()
        {
            return IsFontChanged;
        }

        /// <summary>
        /// Writes SystemInformation.MenuFont straight into the base item while the flag stays
        /// false, so the menu font is shown but not serialized.
        /// </summary>
        private void ResetFont()
        {
            IsFontChanged = false;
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
                // Inherit is never returned: where the base reports Inherit, the getter yields No
                // instead.
                return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No;
            }

            set
            {
                // Only Yes or No marks the property as set. Inherit clears the flag.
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
            // Goes through the property setter, so a single assignment both clears the flag and
            // hands Inherit to the base item.
            this.RightToLeft = RightToLeft.Inherit;
        }

        public new ToolStripTextDirection TextDirection
        {
            get
            {
                return (base.TextDirection != ToolStripTextDirection.Inherit) ? base.TextDirection : ToolStripTextDirection.Horizontal;
            }

            set
            {
                // The flag changes only after the base accepts the value. If the base setter
                // throws, the flag keeps its earlier state.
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
        /// The shadow starts at true, and DefaultValue(true) keeps that value out of serialized
        /// output. It is stored apart from the base item's own visibility.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        /// <summary>
        /// A fixed icon and a fixed type label that depend on no instance state. Both are hidden
        /// from the property grid.
        /// </summary>
        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Resources.Button;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return @"ToolStripButton";
            }
        }

        public ToolStripItem Clone()
        {
            // Name and Size are set in the initializer before CopyProperties copies from this item
            // onto the new one.
            IgtToolStripButton clone = new IgtToolStripButton()
            {
                Name = this.Name,
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, clone);
            return clone;
        }

        public static IgtToolStripButton SourceToolStripButton = new IgtToolStripButton();
        /// <summary>
        /// Returns a fresh default instance and copies nothing from this one, unlike Clone.
        /// </summary>
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            return new IgtToolStripButton();
        }

        public void InitLayoutParam()
        {
            // The display text becomes the item name, e.g. Name "btnSave" gives Text "btnSave".
            Text = Name;
        }

        public ToolStripItem CreatePreviewMenuItem()
        {
            // The preview is the plain base type, so it carries none of this class's shadows or
            // serialization hooks. Size is set before CopyProperties runs.
            ToolStripButton toolStripButton = new ToolStripButton()
            {
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, toolStripButton);
            return toolStripButton;
        }

        /// <summary>
        /// The explicit ILayout.Name forwards to ToolStripItem.Name, so the interface and the item
        /// read and write one stored name.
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
