/*
 * Wraps a WinForms ImageList as a designer component. Size, transparent colour and colour depth
 * are read from and written to that inner list, and each write is followed by
 * Images.ResetImageList(). Working instances come from CreateLayoutControl, which builds the keyed
 * Images dictionary over the new instance's own ImageList before any setter runs. Setting
 * LayoutVisible hands this component to, or clears it from, every list view and tree view in the
 * five reference lists. Dispose releases the inner ImageList.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;

namespace Alveria.AlveriaControl.AlveriaComponent
{
    /// <summary>
    /// AlveriaComponent.ImageList
    /// </summary>
    [Category(IgtCategory.Action)]
    [DefaultValue((string)null), DefaultProperty("Images")]
    [RefreshProperties(RefreshProperties.Repaint)]
    [TypeConverter(typeof(ControlTypeConverter))]
    [Editor(typeof(DropDownTypeEditor<IgtImageList>), typeof(UITypeEditor))]
    public class IgtImageList : ComponentBase
    {
        /// <summary>
        /// 
        /// </summary>
        public static readonly IgtImageList SourceImageList = new IgtImageList();
        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public ImageList BaseImageList { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("ImageList 内の個々のイメージのサイズです。")]
        [DefaultValue(typeof(Size), "16, 16")]
        public Size ImageSize
        {
            get => BaseImageList.ImageSize;
            set
            {
                BaseImageList.ImageSize = value;

                // This setter and the TransparentColor and ColorDepth setters need Images assigned
                // first, because this call dereferences it. On an instance that only ran the
                // constructor it throws NullReferenceException.
                this.Images.ResetImageList();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("透過として扱われる色です。")]
        [DefaultValue(typeof(Color), "Empty")]
        public Color TransparentColor
        {
            get => BaseImageList.TransparentColor;
            set
            {
                BaseImageList.TransparentColor = value;
                this.Images.ResetImageList();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("イメージの表示に使用する色の数です。")]
        [DefaultValue(ColorDepth.Depth8Bit)]
        public ColorDepth ColorDepth
        {
            get => BaseImageList.ColorDepth;
            set
            {
                BaseImageList.ColorDepth = value;

                this.Images.ResetImageList();
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public ImageList.ImageCollection BaseImages => BaseImageList.Images;
        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.Display)]
        [Description("この ImageList に保存されたイメージです。")]
        [MergableProperty(false)]
        [Editor(typeof(ImageListItemsTypeEditor), typeof(UITypeEditor))]
        public KeyImageDictionary Images { get; private set; }

        /// <summary>
        /// Follows the ShouldSerialize{Property} naming pattern that the designer looks up by name.
        /// Images is persisted only when it holds at least one entry, so a dictionary with Count 0
        /// is left out.
        /// </summary>
        private bool ShouldSerializeImages()
        {
            return 0 < Images.Count;
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Properties.Resources.ImageList;

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override string TypeName => "ImageList";

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override bool LayoutVisible
        {
            get => DisplayCtrl.Visible;
            set
            {
                DisplayCtrl.Visible = value;
                // When shown, every referencing view gets this component back; when hidden, every
                // one gets null. The reference lists themselves are not changed here, so showing
                // the component again restores the same views.
                var imageList = value ? this : null;
                ReferenceLargeListViews.ForEach(ctrl => { ctrl.BaseLargeImageList = imageList; });
                ReferenceSmallListViews.ForEach(ctrl => { ctrl.BaseSmallImageList = imageList; });
                ReferenceStateListViews.ForEach(ctrl => { ctrl.BaseStateImageList = imageList; });

                ReferenceTreeViews.ForEach(ctrl => { ctrl.BaseImageList = imageList; });
                ReferenceStateTreeViews.ForEach(ctrl => { ctrl.BaseStateImageList = imageList; });
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public List<IgtListView> ReferenceLargeListViews { get; } = new List<IgtListView>();

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public List<IgtListView> ReferenceSmallListViews { get; } = new List<IgtListView>();

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public List<IgtListView> ReferenceStateListViews { get; } = new List<IgtListView>();

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public List<IgtTreeView> ReferenceTreeViews { get; } = new List<IgtTreeView>();

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public List<IgtTreeView> ReferenceStateTreeViews { get; } = new List<IgtTreeView>();

        /// <summary>
        /// 
        /// </summary>
        public IgtImageList()
        {
            // The setter is private and assigned only here, so the inner ImageList exists from
            // construction on.
            BaseImageList = new ImageList();
        }

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtImageList();
            // Binds the dictionary to the new instance's own ImageList so both share state. This
            // line must come before the TransparentColor line, because that setter calls
            // Images.ResetImageList().
            ctrl.Images = new KeyImageDictionary(ctrl.BaseImageList);
            // Color.Transparent is not equal to the declared [DefaultValue] of Empty, so new
            // instances start with a value the property grid counts as changed.
            ctrl.TransparentColor = Color.Transparent;
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The base component is disposed before the inner ImageList, the reverse of the dialog
            // wrappers, which release their display item first.
            base.Dispose(disposing);
            if (disposing)
            {
                BaseImageList?.Dispose();
            }
        }
    }
}
