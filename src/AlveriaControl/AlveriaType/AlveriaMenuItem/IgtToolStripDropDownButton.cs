/*
 * Wraps a ToolStripDropDownButton for the layout editor and lets it hold nested layout items.
 * Rarely used base members are shadowed by hidden auto-properties. The five styling properties
 * forward to the base item and keep a private "really set" flag that drives designer serialization
 * and reset. Child items live in the base DropDownItems collection. Clone walks that collection
 * recursively through each child's own Clone, and CreatePreviewMenuItem walks it through each
 * child's preview. As a result, a copied or previewed drop-down mirrors the whole nested tree
 * under it.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaMenuItem
{
    public class IgtToolStripDropDownButton : ToolStripDropDownButton, ILayoutMenuItem, ILayout
    {
        /// <summary>
        /// Set by the property setters and read by the ShouldSerialize methods. A false flag keeps
        /// the property out of designer output.
        /// </summary>
        private bool IsBackColorChanged;
        private bool IsFontChanged;
        private bool IsForeColorChanged;
        private bool IsRightToLeftChanged;
        private bool IsTextDirectionChanged;
        /// <summary>
        /// DropDown is shadowed by its own auto-property, so a drop-down assigned here is kept
        /// apart from the base one. DropDownItems still reaches the base collection.
        /// </summary>
        [Browsable(false)]
        public new ToolStripDropDown DropDown { get; set; }
        [Browsable(false)]
        public new ToolStripItemCollection DropDownItems {
            get {
                return base.DropDownItems;
            }
        }
        /// <summary>
        /// Values set through these hidden shadows stay in their own fields and do not change the
        /// base ToolStripItem.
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
                // Color.Empty clears the flag and any other color raises it. The base item
                // receives the value either way.
                this.IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        private bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        /// <summary>
        /// Resetting clears the flag before emptying the base color, so the property drops out of
        /// serialized output.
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
                // Null clears the flag, and any font instance raises it.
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
            // The base item gets the menu font while the flag stays false, so the default font is
            // shown without being written out.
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
                // The getter maps Inherit to No, so callers only ever see Yes or No.
                return (base.RightToLeft != RightToLeft.Inherit) ? base.RightToLeft : RightToLeft.No;
            }

            set
            {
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
            // Assigning Inherit through the setter clears the flag and also passes Inherit on to
            // the base item.
            this.RightToLeft = RightToLeft.Inherit;
        }

        public new ToolStripTextDirection TextDirection
        {
            get
            {
                // Inherit reads as Horizontal, so callers never see Inherit from this getter.
                return (base.TextDirection != ToolStripTextDirection.Inherit) ? base.TextDirection : ToolStripTextDirection.Horizontal;
            }

            set
            {
                // The base is assigned before the flag, so a throwing base setter leaves the flag
                // unchanged.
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
        /// This shadow has its own field, starting at true, which DefaultValue(true) keeps out of
        /// serialized output.
        /// </summary>
        [DefaultValue(true)]
        public new bool Visible { get; set; } = true;

        [Browsable(false)]
        public Image IconImage
        {
            get
            {
                return Resources.ToolStripDropDownButton;
            }
        }

        [Browsable(false)]
        public string TypeName
        {
            get
            {
                return @"ToolStripDropDownButton";
            }
        }

        public ToolStripItem Clone()
        {
            // Name and Size are set first, then CopyProperties runs, and only then are the
            // children added.
            IgtToolStripDropDownButton clone = new IgtToolStripDropDownButton()
            {
                Name = this.Name,
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, clone);
            // foreach casts each child to ILayoutMenuItem, so a child that does not implement it
            // throws InvalidCastException. An empty collection gives a clone with no children.
            // Each child's own Clone supplies the copy, so nesting is copied to any depth.
            foreach (ILayoutMenuItem child in this.DropDownItems)
            {
                clone.DropDownItems.Add(child.Clone());
            }
            return clone;

        }

        public static IgtToolStripDropDownButton SourceToolStripDropDownButton = new IgtToolStripDropDownButton();
        public ILayoutMenuItem CreateLayoutMenuItem()
        {
            // Returns an empty new instance with no children and no copied settings.
            return new IgtToolStripDropDownButton();
        }

        public void InitLayoutParam()
        {
            // Copies Name into Text, so the caption shows the item name.
            Text = Name;
        }

        public ToolStripItem CreatePreviewMenuItem()
        {
            // Builds a plain ToolStripDropDownButton and fills it with the previews of the
            // children, e.g. two child IgtToolStripButtons become two plain ToolStripButtons under
            // it.
            ToolStripDropDownButton toolStripDropDownButton = new ToolStripDropDownButton()
            {
                Size = this.Size
            };
            IgtControlUtility.CopyProperties(this, toolStripDropDownButton);
            foreach (ILayoutMenuItem child in this.DropDownItems)
            {
                toolStripDropDownButton.DropDownItems.Add(child.CreatePreviewMenuItem());
            }
            return toolStripDropDownButton;
        }

        /// <summary>
        /// Forwards to ToolStripItem.Name, so the interface and the item share one value.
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
