/*
 * Abstract container layer that adds no members; both constructors forward to the scrollable base.
 */
namespace Alveria.AlveriaJson
{
    public abstract class ContainerControlJson : ScrollableControlJson
    {
        public ContainerControlJson()
        {
        }

        public ContainerControlJson(Alveria.AlveriaControl.ILayoutControl ctrl) : base(ctrl)
        {
        }
    }
}
