/*
 * Provides the sub item counterpart of the list item. Colors and font carry change flags that
 * drive designer serialization through ShouldSerialize/Reset pairs, while Name and Tag are held
 * apart from the base sub item. A sub item can be cloned or flattened into a plain sub item for
 * preview.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaCommonControl;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem
{
    public class IgtListViewSubItem : ListViewItem.ListViewSubItem, ILayout
    {
        /// <summary>
        /// Each flag is true only while its property holds an explicitly set non-empty color or
        /// non-null font; the matching Reset clears it.
        /// </summary>
        bool IsBackColorChanged;
        bool IsFontChanged;
        bool IsForeColorChanged;

        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                IsBackColorChanged = !value.IsEmpty;
                base.BackColor = value;
            }
        }

        bool ShouldSerializeBackColor()
        {
            return IsBackColorChanged;
        }

        void ResetBackColor()
        {
            IsBackColorChanged = false;
            base.BackColor = Color.Empty;
        }

        public new Font Font
        {
            get { return base.Font; }
            set
            {
                IsFontChanged = value != null;
                base.Font = value;
            }
        }

        bool ShouldSerializeFont()
        {
            return IsFontChanged;
        }

        void ResetFont()
        {
            IsFontChanged = false;
            // Resetting restores Control.DefaultFont, not null.
            base.Font = Control.DefaultFont;
        }

        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                IsForeColorChanged = !value.IsEmpty;
                base.ForeColor = value;
            }
        }

        bool ShouldSerializeForeColor()
        {
            return IsForeColorChanged;
        }

        void ResetForeColor()
        {
            IsForeColorChanged = false;
            base.ForeColor = Color.Empty;
        }

        [DefaultValue("")]
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Name and Tag are separate from the base members, so their values are not seen through a
        /// ListViewSubItem reference.
        /// </summary>
        [Browsable(false)]
        public new string Name { get; set; }

        [Browsable(false)]
        public new object Tag { get; set; }

        [Browsable(false)]
        public Image IconImage
        {
            get { return null; }
        }

        [Browsable(false)]
        public string TypeName
        {
            get { return nameof(ListViewItem.ListViewSubItem); }
        }

        /// <summary>
        /// Copies properties onto a fresh sub item through the shared property copier; the new
        /// instance is created with all change flags cleared.
        /// </summary>
        public IgtListViewSubItem CloneListViewSubItem()
        {
            IgtListViewSubItem clone = new IgtListViewSubItem();
            IgtControlUtility.CopyProperties(this, clone);
            return clone;
        }

        public void InitLayoutParam()
        {
        }

        /// <summary>
        /// Carries only colors, font and text into the plain sub item; Name and Tag stay behind.
        /// </summary>
        public ListViewItem.ListViewSubItem CreatePreviewListViewSubItem()
        {
            return new ListViewItem.ListViewSubItem() { BackColor = BackColor, Font = Font, ForeColor = ForeColor, Text = Text };
        }
    }
}
