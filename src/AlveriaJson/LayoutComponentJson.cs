/*
 * Extends the control record with the location of a component's display control: it is captured
 * from a component, and when the layout control is rebuilt it is put back on the display control
 * together with the record's name.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;

namespace Alveria.AlveriaJson
{
    public abstract class LayoutComponentJson : ControlJson
    {
        [DefaultValue(typeof(System.Drawing.Point), "0, 0")]
        public System.Drawing.Point LabelLocation { get; set; }

        public LayoutComponentJson()
        {
        }

        public LayoutComponentJson(ILayoutControl ctrl) : base(ctrl)
        {
        }

        public LayoutComponentJson(ILayoutComponent component) : base(component)
        {
            LabelLocation = component.DisplayCtrl.Location;
        }

        public override ILayoutControl GetLayoutControl()
        {
            // The cast throws InvalidCastException if the base record builds a control that is not
            // an ILayoutComponent.
            ILayoutComponent c = (ILayoutComponent)base.GetLayoutControl();
            c.DisplayCtrl.ComponentName = Name;
            c.DisplayCtrl.Location = LabelLocation;
            return c;
        }
    }
}
