/*
 * Holds a JSON-friendly snapshot of the properties shared by layout controls, and is used both to
 * capture a live control and to rebuild one. Capturing goes through the base constructor's
 * property copy, then converts the values that cannot travel as they are: the background image
 * becomes a Base64 string, and the context menu strip and tooltip are kept by name rather than by
 * reference. Rebuilding creates the control through the base, then resolves those names against an
 * array of already-built components. Components must therefore exist before any control that
 * refers to them is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaMenu;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson
{
    public abstract class ControlJson : LayoutJson
    {
        public ControlJson()
        {
        }

        /// <summary>
        /// By the time this runs, the LayoutJson constructor has already copied matching properties
        /// and the name, so only the values that need special handling are set here.
        /// </summary>
        public ControlJson(ILayoutControl ctrl) : base(ctrl)
        {
            Control sourceControl = ctrl as Control;
            ILayoutContextMenuStrip layoutContextMenuStrip;
            ILayoutToolTip layoutToolTip;
            PropertyDescriptor pd;

            if (sourceControl != null)
            {
                // TabIndex is copied only when the control exposes it as a browsable property
                // (exact-case lookup); otherwise it keeps the -1 default.
                pd = TypeDescriptor.GetProperties(
                    ctrl, new Attribute[] { BrowsableAttribute.Yes }).Find("TabIndex", false);
                if (pd != null)
                {
                    this.TabIndex = sourceControl.TabIndex;
                }

                // Stored as Base64 so the image fits in a JSON string; a control without a
                // background image gives null.
                this.BackgroundImage = EncodeImage(sourceControl.BackgroundImage);
            }

            layoutContextMenuStrip = ctrl as ILayoutContextMenuStrip;
            if (layoutContextMenuStrip != null)
            {
                // Only the menu's name is kept; a control with no menu stores null, which
                // GetComponent later resolves to no menu.
                this.ContextMenuStrip = layoutContextMenuStrip.LayoutContextMenuStrip?.Name;
            }

            layoutToolTip = ctrl as ILayoutToolTip;
            if (layoutToolTip != null)
            {
                // Kept by name, like the context menu, and resolved back through GetToolTip when
                // rebuilding.
                this.ToolTip = layoutToolTip.BaseLayoutToolTip?.Name;
            }
        }

        #region Properties

        [DefaultValue(AnchorStyles.Top | AnchorStyles.Left)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AnchorStyles Anchor { get; set; } = AnchorStyles.Top | AnchorStyles.Left;

        [DefaultValue(false)]
        public virtual Boolean AutoSize { get; set; } = false;

        [DefaultValue(typeof(Color), "")]
        public Color BackColor { get; set; } = Color.Empty;

        [DefaultValue(null)]
        public String BackgroundImage { get; set; }

        [DefaultValue(ImageLayout.Tile)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ImageLayout BackgroundImageLayout { get; set; } = ImageLayout.Tile;

        [DefaultValue(typeof(Cursor), "Default")]
        [JsonConverter(typeof(CursorJsonConverter))]
        public Cursor Cursor { get; set; } = System.Windows.Forms.Cursors.Default;

        [DefaultValue(typeof(Color), "")]
        public Color ForeColor { get; set; } = Color.Empty;

        [DefaultValue(null)]
        public String ContextMenuStrip { get; set; }

        [DefaultValue(DockStyle.None)]
        [JsonConverter(typeof(StringEnumConverter))]
        public DockStyle Dock { get; set; } = DockStyle.None;

        [DefaultValue(null)]
        public Font Font { get; set; }

        [DefaultValue(true)]
        public bool Enabled { get; set; } = true;

        [DefaultValue(ImeMode.NoControl)]
        [JsonConverter(typeof(StringEnumConverter))]
        public ImeMode ImeMode { get; set; } = ImeMode.NoControl;

        [DefaultValue(typeof(Point), "0, 0")]
        public Point Location { get; set; }

        [DefaultValue(typeof(Size), "0, 0")]
        public Size MaximumSize { get; set; }

        [DefaultValue(typeof(Size), "0, 0")]
        public Size MinimumSize { get; set; }

        /// <summary>
        /// -1 marks a TabIndex that was not captured, because the control exposed no browsable
        /// TabIndex.
        /// </summary>
        [DefaultValue(-1)]
        public Int32 TabIndex { get; set; } = -1;

        [DefaultValue(RightToLeft.Inherit)]
        [JsonConverter(typeof(StringEnumConverter))]
        public RightToLeft RightToLeft { get; set; } = RightToLeft.Inherit;

        [DefaultValue(typeof(Size), "0, 0")]
        public Size Size { get; set; }

        [DefaultValue(true)]
        public virtual Boolean TabStop { get; set; } = true;

        [DefaultValue("")]
        public String Text { get; set; } = "";

        [DefaultValue("")]
        public String ToolTipText { get; set; } = "";

        [DefaultValue(false)]
        public Boolean UseWaitCursor { get; set; }

        [DefaultValue(true)]
        public Boolean Visible { get; set; } = true;

        /// <summary>
        /// Names of the direct child layout controls, in child order, filled by SetControls; it
        /// stays null when there are none.
        /// </summary>
        public String[] Controls { get; set; }

        [DefaultValue(null)]
        public String ToolTip { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds the control from the SourceCtrl prototype through LayoutJson.GetLayoutControl,
        /// which also copies this snapshot's properties onto it. It then re-links the menu, tooltip
        /// and background image that the plain copy cannot restore. Each name is looked up in
        /// components; a missing or empty name sets the reference to null, so any menu the
        /// prototype had is cleared.
        /// </summary>
        public virtual ILayoutControl GetLayoutControl(ILayoutComponent[] components)
        {
            ILayoutControl ctrl = base.GetLayoutControl();
            ILayoutContextMenuStrip layoutContextMenuStrip =
                ctrl as ILayoutContextMenuStrip;
            ILayoutToolTip layoutToolTip = ctrl as ILayoutToolTip;
            Control ctr = ctrl as Control;

            if (layoutContextMenuStrip != null)
            {
                layoutContextMenuStrip.LayoutContextMenuStrip =
                    GetContextMenuStrip(components, this.ContextMenuStrip);
            }
            if (layoutToolTip != null)
            {
                layoutToolTip.LayoutToolTip = GetToolTip(components, this.ToolTip);
            }
            if (ctr != null)
            {
                // An empty or invalid Base64 string decodes to null, so the control ends up with
                // no background image.
                ctr.BackgroundImage = LayoutJson.DecodeImage(this.BackgroundImage);
            }

            return ctrl;
        }

        public static Alveria.AlveriaControl.AlveriaMenu.IgtContextMenuStrip GetContextMenuStrip(
            ILayoutComponent[] components, String name)
        {
            return GetComponent<Alveria.AlveriaControl.AlveriaMenu.IgtContextMenuStrip>(components, name);
        }

        protected static Alveria.AlveriaControl.AlveriaComponent.IgtImageList GetImageList(
            ILayoutComponent[] components, String name)
        {
            return GetComponent<Alveria.AlveriaControl.AlveriaComponent.IgtImageList>(components, name);
        }

        public static Alveria.AlveriaControl.AlveriaComponent.IgtToolTip GetToolTip(
            ILayoutComponent[] components, String name)
        {
            return GetComponent<Alveria.AlveriaControl.AlveriaComponent.IgtToolTip>(components, name);
        }

        /// <summary>
        /// Finds the first component whose name matches exactly and that is of type T. The type
        /// test keeps same-named components apart: with a tooltip and a context menu both named
        /// "menu1", asking for the tooltip type returns only the tooltip. If nothing matches,
        /// Array.Find returns null and the cast through object gives null. A null or empty name
        /// returns default(T) without searching, so components is touched only for real names.
        /// </summary>
        private static T GetComponent<T>(ILayoutComponent[] components, String name)
        {
            if (!String.IsNullOrEmpty(name))
            {
                return (T)(object)(Array.Find(
                    components, component => (component.Name == name && component is T)));
            }
            return default(T);
        }

        /// <summary>
        /// Records only children that implement ILayoutControl and skips all other child controls.
        /// When no child qualifies, Controls is left unchanged rather than set to an empty array.
        /// </summary>
        protected void SetControls(Control ctrl)
        {
            List<String> ctrls = new List<String>();
            for (Int32 i = 0; i < ctrl.Controls.Count; i++)
            {
                if (ctrl.Controls[i] is ILayoutControl)
                {
                    ctrls.Add(ctrl.Controls[i].Name);
                }
            }
            if (0 < ctrls.Count)
            {
                this.Controls = ctrls.ToArray();
            }
        }

        #endregion Methods
    }
}
