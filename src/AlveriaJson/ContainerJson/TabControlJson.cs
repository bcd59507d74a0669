/*
 * Saves a tab control as JSON and rebuilds it. The capturing constructor records the image list by
 * name and turns each page into a TabPageJson. GetLayoutControl lets the base build the control,
 * resolves the image list, and then hands that list to each page as the page is re-created and
 * added.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.ContainerJson
{
    /// <summary>
    /// タブコントロールのJSON。タブページは TabPages に並び順のまま保持し、子コントロールは各タブページが持ちます。
    /// </summary>
    public class TabControlJson : ControlJson
    {
        public TabControlJson()
        {
        }

        public TabControlJson(ILayoutControl ctrl) : base(ctrl)
        {
            IgtTabControl tabControl = (IgtTabControl)ctrl;

            // Only the list's Name is saved, as with the other image list references.
            ImageList = tabControl.ImageList?.Name;
            // Every page must be an IgtTabPage, or Cast throws, and the array keeps the pages'
            // current order.
            TabPages = tabControl.TabPages.Cast<IgtTabPage>().Select(page => new TabPageJson(page)).ToArray();
        }

        protected override ILayoutControl SourceCtrl =>
            IgtTabControl.SourceTabControl;

        [DefaultValue(TabAlignment.Top)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TabAlignment Alignment { get; set; } = TabAlignment.Top;

        [DefaultValue(TabAppearance.Normal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TabAppearance Appearance { get; set; } = TabAppearance.Normal;

        [DefaultValue("")]
        public string ImageList { get; set; } = "";

        /// <summary>
        /// Size has no initializer, so it starts at 0, 0, which matches the declared default.
        /// </summary>
        [DefaultValue(typeof(Size), "0, 0")]
        public Size ItemSize { get; set; }

        [DefaultValue(false)]
        public bool Multiline { get; set; }

        [DefaultValue(false)]
        public bool RightToLeftLayout { get; set; }

        [DefaultValue(false)]
        public bool ShowToolTips { get; set; }

        [DefaultValue(TabSizeMode.Normal)]
        [JsonConverter(typeof(StringEnumConverter))]
        public TabSizeMode SizeMode { get; set; } = TabSizeMode.Normal;

        /// <summary>
        /// LayoutControlJson.GetLayoutControls がタブコントロールの TabPages と同じ順で読むので、空でも null にしません。
        /// </summary>
        public TabPageJson[] TabPages { get; set; } = new TabPageJson[0];

        /// <summary>
        /// イメージリストを名前で戻してから、タブページを保存順に追加します。
        /// </summary>
        public override ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            IgtTabControl ctrl = (IgtTabControl)base.GetLayoutControl(components);
            // The list must be assigned before the loop, because each page's image index or key is
            // bound to ctrl.ImageList as the page is built.
            ctrl.ImageList = GetImageList(components, ImageList);

            for (int i = 0; i < TabPages.Length; i++)
            {
                // Pages are appended in array order, so pages saved as A, B, C come back as tabs
                // 0, 1, 2 named A, B, C.
                ctrl.TabPages.Add(TabPages[i].GetLayoutTabPage(components, ctrl.ImageList));
            }

            return ctrl;
        }
    }
}
