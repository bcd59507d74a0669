/*
 * Saves one tab page as JSON on top of the panel data and rebuilds it for its tab control. The
 * constructor records the page's image index and key. GetLayoutTabPage builds the page through the
 * inherited machinery and then binds exactly one of the two to the tab control's image list.
 */
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;

namespace Alveria.AlveriaJson.ContainerJson
{
    /// <summary>
    /// タブページのJSON。TabControlJson.TabPages に並び順のまま保持されます。
    /// </summary>
    public class TabPageJson : PanelJson
    {
        public TabPageJson()
        {
        }

        /// <summary>
        /// ImageIndex と ImageKey は同じ値を共有するので、どちらか一方だけが既定値以外になります。
        /// </summary>
        public TabPageJson(ILayoutControl ctrl) : base(ctrl)
        {
            IgtTabPage page = (IgtTabPage)ctrl;

            ImageIndex = page.ImageIndex.Index;
            ImageKey = page.ImageKey.Key;
        }

        protected override ILayoutControl SourceCtrl =>
            IgtTabPage.SourceTabPage;

        [DefaultValue(-1)]
        public int ImageIndex { get; set; } = -1;

        [DefaultValue("")]
        public string ImageKey { get; set; } = "";

        [DefaultValue("")]
        public string PageToolTipText { get; set; } = "";

        [DefaultValue(false)]
        public bool UseVisualStyleBackColor { get; set; }

        /// <summary>
        /// タブコントロールのイメージリストでイメージを指定したタブページを作成します。
        /// </summary>
        public IgtTabPage GetLayoutTabPage(ILayoutComponent[] components, IgtImageList imageList)
        {
            IgtTabPage page = (IgtTabPage)GetLayoutControl(components);
            // A fresh IgtImageKeyIndex is bound to the owning tab control's list, not to anything
            // saved with the page.
            IgtImageKeyIndex imageKeyIndex = new IgtImageKeyIndex(imageList, false);

            // A non-empty key wins. ImageKey "green" with ImageIndex -1 sets the key, while
            // ImageKey "" with ImageIndex 2 sets index 2. With both at their defaults, index -1 is
            // set.
            if (!string.IsNullOrEmpty(ImageKey))
            {
                imageKeyIndex.Key = ImageKey;
                page.ImageKey = imageKeyIndex;
            }
            else
            {
                imageKeyIndex.Index = ImageIndex;
                page.ImageIndex = imageKeyIndex;
            }

            return page;
        }
    }
}
