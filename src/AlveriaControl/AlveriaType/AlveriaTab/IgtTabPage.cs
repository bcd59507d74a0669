/*
 * A TabPage used as an editable layout element. It hides many inherited Control members from the
 * property grid. For ImeMode, colors, cursor, font and RightToLeft it tracks explicit assignment,
 * so the ShouldSerialize/Reset pairs report only changed values. Image index and image key share
 * one IgtImageKeyIndex field, and each setter pushes its own part to the base TabPage. Hiding and
 * showing remove the page from, and reinsert it into, the TabControl recorded on first parenting,
 * at its saved position. Clones and previews are built by copying properties into a new page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using Alveria.Properties;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaImage;
using Alveria.AlveriaControl.AlveriaType.AlveriaString;
using Alveria.AlveriaControl.AlveriaComponent;


namespace Alveria.AlveriaControl.AlveriaType.AlveriaTab
{
	public class IgtTabPage : TabPage, ILayoutContainer, ILayoutControl, ILayout, ILayoutContextMenuStrip, ILayoutToolTip
	{
		/// <summary>
		/// Built with the parameterless constructor, so it has no Id, image entry, drag control or
		/// selection frame.
		/// </summary>
		public static readonly IgtTabPage SourceTabPage = new IgtTabPage();

		/// <summary>
		/// Backs both ImageIndex and ImageKey, and the ShouldSerialize/Reset methods read it, so it
		/// must be set before they run.
		/// </summary>
		private IgtImageKeyIndex ImageKeyIndex;

		#region TabPageに対して設定値が変更された際の情報保存

		/// <summary>
		/// Each flag is set by its property setter, cleared by its Reset method and read by its
		/// ShouldSerialize method.
		/// </summary>
		private bool IsImeModeChanged;
		private bool IsBackColorChanged;
		private bool IsCursorChanged;
		private bool IsFontChanged;
		private bool IsForeColorChanged;
		private bool IsRightToLeftChanged;
		#endregion

		//
		//implementation ILayoutContainer
		//
		private TabControl ParentTabControl;
		/// <summary>
		/// Position within the TabControl, saved when the page is hidden so that showing it
		/// restores the same place.
		/// </summary>
		private int TabPageIndex;

		[Category("動作")]
		[Description("タブに表示されたイメージを識別します。")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(ImageIndexNoImageTypeConverter))]
		[Editor(typeof(ImageIndexNoImageTypeEditor), typeof(UITypeEditor))]
		public IgtImageKeyIndex ImageIndex
		{
			get { return ImageKeyIndex; }
			set
			{
				ImageKeyIndex = value;
				// On the base TabPage, setting the index clears the key and setting the key clears
				// the index, so whichever setter ran last takes effect.
				base.ImageIndex = value.Index;
			}
		}

		/// <summary>
		/// An index of -1 means no image is chosen by index.
		/// </summary>
		private bool ShouldSerializeImageIndex() => ImageIndex.Index != -1;
		/// <summary>
		/// Rebuilds the entry on the same image list with the same arguments the constructor uses.
		/// </summary>
		private void ResetImageIndex() => ImageIndex = new IgtImageKeyIndex(ImageKeyIndex.ImageList, false);

		[Category("動作")]
		[Description("タブに表示されたイメージを識別します。")]
		[RefreshProperties(RefreshProperties.Repaint)]
		[TypeConverter(typeof(ImageKeyTypeConverter))]
		[Editor(typeof(ImageKeyNoImageTypeEditor), typeof(UITypeEditor))]
		public IgtImageKeyIndex ImageKey
		{
			get { return ImageKeyIndex; }
			set
			{
				ImageKeyIndex = value;
				base.ImageKey = value.Key;
			}
		}

		private bool ShouldSerializeImageKey() => ImageKeyIndex.Key != "";
		private void ResetImageKey() => ImageKey = new IgtImageKeyIndex(ImageKey.ImageList, false);

		//implementation ILayoutToolTip
		[Browsable(false)]
		public IgtToolTip BaseLayoutToolTip { get; set; }

		public IgtToolTip LayoutToolTip
		{
			get { return BaseLayoutToolTip; }
			// The getter returns BaseLayoutToolTip, not the value passed in. The setter hands the
			// value to IgtToolTip.SetToolTipProperty.
			set { IgtToolTip.SetToolTipProperty(this, value); }
		}

		[Description("マウス ポインターをコントロールの上に配置したときに表示されるテキストです。")]
		[DefaultValue("")]
		[Editor(typeof(StringTypeEditor), typeof(UITypeEditor))]
		public string PageToolTipText { get; set; }

		//implementation ILayout
		[Browsable(false)]
		public ControlBindingsCollection DataBindings { get; set; }

		[Browsable(false)]
		public object Tag { get; set; }

		[Browsable(false)]
		public bool CausesValidation { get; set; }

		[Browsable(false)]
		public string AccessibleDescription { get; set; }

		[Browsable(false)]
		public string AccessibleName { get; set; }

		[Browsable(false)]
		public AccessibleRole AccessibleRole { get; set; }

		[Browsable(false)]
		public bool AllowDrop { get; set; }

		[Browsable(false)]
		public ContextMenuStrip ContextMenuStrip { get; set; }

		//implementation ILayoutContextMenuStrip
		[Browsable(false)]
		public IgtContextMenuStrip BaseLayoutContextMenuStrip { get; set; }

		public IgtContextMenuStrip LayoutContextMenuStrip
		{
			get { return BaseLayoutContextMenuStrip; }
			set { IgtContextMenuStrip.SetContextMenuStripProperty(this, value); }
		}

		public new ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set
			{
				base.ImeMode = value;
				IsImeModeChanged = true;
			}
		}
		private bool ShouldSerializeImeMode() => IsImeModeChanged;
		private void ResetImeMode()
		{
			// NoControl is the value restored on reset, and it clears the flag so the property is
			// no longer serialized.
			base.ImeMode = ImeMode.NoControl;
			IsImeModeChanged = false;
		}

		[Browsable(false)]
		public Padding Margin { get; set; }

		[Browsable(false)]
		public Padding Padding { get; set; }

		[Browsable(false)]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		public new Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				// Assigning Color.Empty counts as unset, so it behaves like ResetBackColor.
				IsBackColorChanged = !value.IsEmpty;
				base.BackColor = value;
			}
		}
		private bool ShouldSerializeBackColor() => IsBackColorChanged;
		public override void ResetBackColor()
		{
			IsBackColorChanged = false;
			base.BackColor = Color.Empty;
		}
		public new Cursor Cursor
		{
			get { return base.Cursor; }
			set
			{
				base.Cursor = value;
				IsCursorChanged = true;
			}
		}
		private bool ShouldSerializeCursor() => IsCursorChanged;
		public override void ResetCursor()
		{
			base.Cursor = Cursors.Default;
			IsCursorChanged = false;
		}
		public new Font Font
		{
			get { return base.Font; }
			set
			{
				// A null font counts as unset.
				IsFontChanged = (value != null);
				base.Font = value;
			}
		}
		private bool ShouldSerializeFont() => IsFontChanged;
		public override void ResetFont()
		{
			IsFontChanged = false;
			base.Font = DefaultFont;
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
		private bool ShouldSerializeForeColor() => IsForeColorChanged;
		public override void ResetForeColor()
		{
			IsForeColorChanged = false;
			base.ForeColor = Color.Empty;
		}
		public new RightToLeft RightToLeft
		{
			get
			{
				// Inherit is reported as No, so this getter never returns Inherit.
				if (base.RightToLeft != RightToLeft.Inherit)
					return base.RightToLeft;
				else
					return RightToLeft.No;
			}
			set
			{
				IsRightToLeftChanged = (value != RightToLeft.Inherit);
				base.RightToLeft = value;
			}
		}
		private bool ShouldSerializeRightToLeft() => IsRightToLeftChanged;
		/// <summary>
		/// Goes through the setter, which clears IsRightToLeftChanged because the value is Inherit.
		/// </summary>
		private void ResetRightToLeft() => RightToLeft = RightToLeft.Inherit;


		[Browsable(false)]
		public Image IconImage => Resources.TabPage;

		[Browsable(false)]
		public Guid Id { get; private set; }

		[Browsable(false)]
		public string TypeName => nameof(TabPage);

		private IgtTabPage() { }
		public IgtTabPage(IgtImageList imageList)
		{
			// Each page gets a new Id; CloneTabPage then overwrites it so the clone keeps the
			// original's Id.
			Id = Guid.NewGuid();
			ImageKeyIndex = new IgtImageKeyIndex(imageList, false);

			DragCtrl = new DragContrainerControl(this);
			SelectedFrame = new SelectFrameForm(this);
			SelectedFrame.ShowDragBox(false);
		}
		public IgtTabPage(IgtImageList imageList, Size size) : this(imageList)
		{
			Size = size;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);

			// Only the first non-null parent is kept, and the cast requires it to be a TabControl.
			// LayoutVisible depends on this reference even while the page is detached.
			if (Parent != null && ParentTabControl == null)
				ParentTabControl = (TabControl)Parent;
		}


		//implementation ILayoutContainer
		[Browsable(false)]
		public bool LayoutVisible
		{
			get
			{
				return (Parent != null);
			}
			set
			{
				if (value)
				{
					// The page must have been parented before; it is reinserted at the saved index
					// and selected.
					ParentTabControl.TabPages.Insert(TabPageIndex, this);
					ParentTabControl.SelectedTab = this;
				}
				else
				{
					// The index must be read while the page is still attached, before Remove.
					TabPageIndex = Parent.Controls.GetChildIndex(this);
					ParentTabControl.TabPages.Remove(this);
				}
			}
		}

		[Browsable(false)]
		public bool IsSelected
		{
			get
			{
				return SelectedFrame.Visible;
			}
			set
			{
				SelectedFrame.Visible = value;
			}
		}

		[Browsable(false)]
		public SelectFrameForm SelectedFrame
		{
			get;
			private set;
		}

		private readonly DragContrainerControl DragCtrl;

		public IgtTabPage CloneTabPage(IgtImageList imageList)
		{
			var tab = new IgtTabPage(imageList)
			{
				Id = this.Id,
				Name = this.Name,
				Size = Size
			};
			IgtControlUtility.CopyProperties(this, tab);

			// A new Bitmap is made so the clone does not share the original's image.
			if (BackgroundImage != null)
				tab.BackgroundImage = new Bitmap(BackgroundImage);

			IgtImageKeyIndex c = ImageKeyIndex.Clone(imageList);
			// An empty key means the index is in effect, so the matching setter is used on the
			// clone.
			if (c.Key == "")
				tab.ImageIndex = c;
			else
				tab.ImageKey = c;

			return tab;
		}

		/// <summary>
		/// イメージリストを持たないレイアウトコントロールを生成します。
		/// </summary>
		public ILayoutControl CreateLayoutControl() => new IgtTabPage(null);

		public void InitLayoutParam()
		{
			// The tab caption starts out equal to the control's name.
			Text = Name;
		}

		public Control CreatePreviewControl()
		{
			var tabPage = new TabPage()
			{
				Size = Size
			};
			IgtControlUtility.CopyProperties(this, tabPage);
			// Uses the same key-or-index choice as CloneTabPage on a plain TabPage.
			if (ImageKeyIndex.Key == "")
				tabPage.ImageIndex = ImageKeyIndex.Index;
			else
				tabPage.ImageKey = ImageKeyIndex.Key;

			return tabPage;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Child controls, the drag helper and the selection frame are released only on
				// explicit disposal.
				IgtControlUtility.DisposeChildControls(this);
				DragCtrl.Dispose();
				SelectedFrame.Dispose();
			}
			base.Dispose(disposing);
		}

		Control ILayoutControl.Parent
		{
			get { return Parent; }
			set { Parent = value; }
		}

		string ILayout.Name
		{
			get { return Name; }
			set { Name = value; }
		}

		/// <summary>
		/// Maps to TabPage.ToolTipText, not to PageToolTipText.
		/// </summary>
		string ILayoutToolTip.ToolTipText
		{
			get { return ToolTipText; }
			set { ToolTipText = value; }
		}
	}
}
