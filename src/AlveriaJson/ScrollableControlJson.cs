/*
 * Adds the auto-scroll settings to the control snapshot. They travel through the same property
 * copy as every other member, and their defaults describe a control that does not scroll.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Alveria.AlveriaJson
{
    public abstract class ScrollableControlJson : ControlJson
    {
        public ScrollableControlJson()
        {
        }

        public ScrollableControlJson(Alveria.AlveriaControl.ILayoutControl ctrl) : base(ctrl)
        {
        }

        [DefaultValue(false)] public Boolean AutoScroll { get; set; } = false;
        [DefaultValue(typeof(Size), "0, 0")] public Size AutoScrollMargin { get; set; } = new Size();
        [DefaultValue(typeof(Size), "0, 0")] public Size AutoScrollMinSize { get; set; } = new Size();
    }
}
