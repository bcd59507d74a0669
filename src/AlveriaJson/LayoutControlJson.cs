/*
 * Converts between live layout controls and a serializable shape that keeps one list per control
 * kind. The array constructor sorts controls into those lists and nulls the empty ones.
 * GetLayoutComponents and GetLayoutControls go the other way and rebuild objects from the lists.
 * Components must be rebuilt first, because GetLayoutControls hands the component array to every
 * control's GetLayoutControl. GetLayoutControls also returns the json behind each built control,
 * and SetControl then uses a json's Controls names to move built controls under their parent.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaDialog;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.AlveriaJson.CommonControlJson;
using Alveria.AlveriaJson.ComponentJson;
using Alveria.AlveriaJson.ContainerJson;
using Alveria.AlveriaJson.DialogJson;
using Alveria.AlveriaJson.MenuJson;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Alveria.AlveriaJson
{
    /// <summary>
    /// Each list holds the json form of one control kind. When an instance is built from controls,
    /// a kind with no entries ends up null rather than empty.
    /// </summary>
    public class LayoutControlJson
    {
        /// <summary>
        /// Lists start empty so the array constructor can Add to them without null checks.
        /// DefaultValue(null) matches the null that SetNullForCountZero leaves, so a serializer set
        /// to skip default values leaves such a list out.
        /// </summary>
        [DefaultValue(null)]
        public List<ButtonJson> Buttons { get; set; } = new List<ButtonJson>();
        [DefaultValue(null)]
        public List<CheckBoxJson> CheckBoxes { get; set; } = new List<CheckBoxJson>();
        [DefaultValue(null)]
        public List<CheckedListBoxjson> CheckedListBoxes { get; set; } = new List<CheckedListBoxjson>();
        [DefaultValue(null)]
        public List<ComboBoxJson> ComboBoxes { get; set; } = new List<ComboBoxJson>();
        [DefaultValue(null)]
        public List<DateTimePickerJson> DateTimePickers { get; set; } = new List<DateTimePickerJson>();
        [DefaultValue(null)]
        public List<DomainUpDownJson> DomainUpDowns { get; set; } = new List<DomainUpDownJson>();
        [DefaultValue(null)]
        public List<LabelJson> Labels { get; set; } = new List<LabelJson>();
        [DefaultValue(null)]
        public List<LinkLabelJson> LinkLabels { get; set; } = new List<LinkLabelJson>();
        [DefaultValue(null)]
        public List<ListBoxJson> ListBoxes { get; set; } = new List<ListBoxJson>();
        [DefaultValue(null)]
        public List<ListViewJson> ListViews { get; set; } = new List<ListViewJson>();
        [DefaultValue(null)]
        public List<MaskedTextBoxJson> MaskedTextBoxes { get; set; } = new List<MaskedTextBoxJson>();
        [DefaultValue(null)]
        public List<MonthCalendarJson> MonthCalendars { get; set; } = new List<MonthCalendarJson>();
        [DefaultValue(null)]
        public List<NumericUpDownJson> NumericUpDowns { get; set; } = new List<NumericUpDownJson>();
        [DefaultValue(null)]
        public List<PictureBoxJson> PictureBoxes { get; set; } = new List<PictureBoxJson>();
        [DefaultValue(null)]
        public List<ProgressBarJson> ProgressBars { get; set; } = new List<ProgressBarJson>();
        [DefaultValue(null)]
        public List<RadioButtonJson> RadioButtons { get; set; } = new List<RadioButtonJson>();
        [DefaultValue(null)]
        public List<RichTextBoxJson> RichTextBoxes { get; set; } = new List<RichTextBoxJson>();
        [DefaultValue(null)]
        public List<TextBoxJson> TextBoxes { get; set; } = new List<TextBoxJson>();
        [DefaultValue(null)]
        public List<TreeViewJson> TreeViews { get; set; } = new List<TreeViewJson>();
        [DefaultValue(null)]
        public List<TrackBarJson> TrackBars { get; set; } = new List<TrackBarJson>();
        [DefaultValue(null)]
        public List<WebBrowserJson> WebBrowsers { get; set; } = new List<WebBrowserJson>();

        /// <summary>
        /// Container kinds, rebuilt together with the plain controls in GetLayoutControls.
        /// </summary>
        [DefaultValue(null)]
        public List<GroupBoxJson> GroupBoxes { get; set; } = new List<GroupBoxJson>();
        [DefaultValue(null)]
        public List<PanelJson> Panels { get; set; } = new List<PanelJson>();
        /// <summary>
        /// Tab controls also carry their pages, which GetLayoutControls expands into separate
        /// entries.
        /// </summary>
        [DefaultValue(null)]
        public List<TabControlJson> TabControls { get; set; } = new List<TabControlJson>();

        /// <summary>
        /// ContextMenuStrips are rebuilt as components in GetLayoutComponents, while the other
        /// three strip kinds are rebuilt as controls in GetLayoutControls.
        /// </summary>
        [DefaultValue(null)]
        public List<ContextMenuStripJson> ContextMenuStrips { get; set; } = new List<ContextMenuStripJson>();
        [DefaultValue(null)]
        public List<MenuStripJson> MenuStrips { get; set; } = new List<MenuStripJson>();
        [DefaultValue(null)]
        public List<StatusStripJson> StatusStrips { get; set; } = new List<StatusStripJson>();
        [DefaultValue(null)]
        public List<ToolStripJson> ToolStrips { get; set; } = new List<ToolStripJson>();

        /// <summary>
        /// These kinds and the dialogs below are rebuilt by GetLayoutComponents, not by
        /// GetLayoutControls.
        /// </summary>
        [DefaultValue(null)]
        public List<ImageListJson> ImageLists { get; set; } = new List<ImageListJson>();
        [DefaultValue(null)]
        public List<NotifyIconJson> NotifyIcons { get; set; } = new List<NotifyIconJson>();
        [DefaultValue(null)]
        public List<ToolTipJson> ToolTips { get; set; } = new List<ToolTipJson>();

        [DefaultValue(null)]
        public List<ColorDialogJson> ColorDialogs { get; set; } = new List<ColorDialogJson>();
        [DefaultValue(null)]
        public List<FontDialogJson> FontDialogs { get; set; } = new List<FontDialogJson>();
        [DefaultValue(null)]
        public List<FolderBrowserDialogJson> FolderBrowserDialogs { get; set; } = new List<FolderBrowserDialogJson>();
        [DefaultValue(null)]
        public List<MessageBoxJson> MessageBoxes { get; set; } = new List<MessageBoxJson>();
        [DefaultValue(null)]
        public List<OpenFileDialogJson> OpenFileDialogs { get; set; } = new List<OpenFileDialogJson>();
        [DefaultValue(null)]
        public List<PageSetupDialogJson> PageSetupDialogs { get; set; } = new List<PageSetupDialogJson>();
        [DefaultValue(null)]
        public List<PrintDialogJson> PrintDialogs { get; set; } = new List<PrintDialogJson>();
        [DefaultValue(null)]
        public List<SaveFileDialogJson> SaveFileDialogs { get; set; } = new List<SaveFileDialogJson>();

        /// <summary>
        /// Used when deserializing; every list starts empty, not null, and keeps that state unless
        /// the input replaces it.
        /// </summary>
        public LayoutControlJson() { }

        /// <summary>
        /// Sorts each control into its list by the first interface it matches, so the order of the
        /// tests decides the result whenever one object implements two of them. A control that
        /// matches none of the tests is dropped without notice.
        /// </summary>
        public LayoutControlJson(ILayoutControl[] layCtrls)
        {
            // A null element fails every type test and is skipped.
            foreach (ILayoutControl item in layCtrls)
            {
                // The continue after each match ensures that a control is added to at most one
                // list.
                if (item is IgtButton btn) { Buttons.Add(new ButtonJson(btn)); continue; }
                if (item is IgtCheckBox chk) { CheckBoxes.Add(new CheckBoxJson(chk)); continue; }
                if (item is IgtCheckedListBox chkl) { CheckedListBoxes.Add(new CheckedListBoxjson(chkl)); continue; }
                if (item is IgtComboBox com) { ComboBoxes.Add(new ComboBoxJson(com)); continue; }
                if (item is IgtDateTimePicker dat) { DateTimePickers.Add(new DateTimePickerJson(dat)); continue; }
                if (item is IgtDomainUpDown dom) { DomainUpDowns.Add(new DomainUpDownJson(dom)); continue; }
                if (item is IgtLabel lbl) { Labels.Add(new LabelJson(lbl)); continue; }
                if (item is IgtLinkLabel link) { LinkLabels.Add(new LinkLabelJson(link)); continue; }
                if (item is IgtListBox lis) { ListBoxes.Add(new ListBoxJson(lis)); continue; }
                if (item is IgtListView liv) { ListViews.Add(new ListViewJson(liv)); continue; }
                if (item is IgtMaskedTextBox mas) { MaskedTextBoxes.Add(new MaskedTextBoxJson(mas)); continue; }
                if (item is IgtMonthCalendar mon) { MonthCalendars.Add(new MonthCalendarJson(mon)); continue; }
                if (item is IgtNumericUpDown num) { NumericUpDowns.Add(new NumericUpDownJson(num)); continue; }
                if (item is IgtPictureBox pic) { PictureBoxes.Add(new PictureBoxJson(pic)); continue; }
                if (item is IgtProgressBar pro) { ProgressBars.Add(new ProgressBarJson(pro)); continue; }
                if (item is IgtRadioButton rad) { RadioButtons.Add(new RadioButtonJson(rad)); continue; }
                if (item is IgtRichTextBox ric) { RichTextBoxes.Add(new RichTextBoxJson(ric)); continue; }
                if (item is IgtTextBox tex) { TextBoxes.Add(new TextBoxJson(tex)); continue; }
                if (item is IgtTreeView tre) { TreeViews.Add(new TreeViewJson(tre)); continue; }
                if (item is IgtTrackBar tra) { TrackBars.Add(new TrackBarJson(tra)); continue; }
                if (item is IgtWebBrowser web) { WebBrowsers.Add(new WebBrowserJson(web)); continue; }

                if (item is IgtGroupBox grp) { GroupBoxes.Add(new GroupBoxJson(grp)); continue; }
                if (item is IgtPanel pan) { Panels.Add(new PanelJson(pan)); continue; }
                if (item is IgtTabControl tabc)   {TabControls.Add(new TabControlJson(tabc));  continue; }

                // For strips, ContextMenuStrip is tested before MenuStrip, StatusStrip and
                // ToolStrip, so an item implementing several of these goes to the earliest test it
                // passes.
                if (item is IgtContextMenuStrip conms){   ContextMenuStrips.Add(new ContextMenuStripJson(conms)); continue; }
                if (item is IgtMenuStrip mens){   MenuStrips.Add(new MenuStripJson(mens)); continue; }
                if (item is IgtStatusStrip stas){   StatusStrips.Add(new StatusStripJson(stas)); continue; }
                if (item is IgtToolStrip tools){   ToolStrips.Add(new ToolStripJson(tools)); continue; }

                if (item is IgtImageList ima) { ImageLists.Add(new ImageListJson(ima)); continue; }
                if (item is IgtNotifyIcon noti) { NotifyIcons.Add(new NotifyIconJson(noti)); continue; }
                if (item is IgtToolTip too) { ToolTips.Add(new ToolTipJson(too)); continue; }
                if (item is IgtColorDialog col)   {  ColorDialogs.Add(new ColorDialogJson(col));  continue; }
                if (item is IgtFontDialog fon)   {  FontDialogs.Add(new FontDialogJson(fon));  continue; }
                if (item is IgtFolderBrowserDialog fol)   {  FolderBrowserDialogs.Add(new FolderBrowserDialogJson(fol));  continue; }
                if (item is IgtMessageBox mes)   {  MessageBoxes.Add(new MessageBoxJson(mes));  continue; }
                if (item is IgtOpenFileDialog ope)   {  OpenFileDialogs.Add(new OpenFileDialogJson(ope));  continue; }
                if (item is IgtPageSetupDialog pag)   {  PageSetupDialogs.Add(new PageSetupDialogJson(pag));  continue; }
                if (item is IgtPrintDialog pri)   {  PrintDialogs.Add(new PrintDialogJson(pri));  continue; }
                if (item is IgtSaveFileDialog sav)   {  SaveFileDialogs.Add(new SaveFileDialogJson(sav));  continue; }
            }
            // Runs only after all sorting, so only the kinds that received nothing become null.
            SetNullForCountZero();
        }

        /// <summary>
        /// Turns each empty list into null. Afterwards every list is either null or holds at least
        /// one entry, so code reading an instance built this way must allow for null lists.
        /// </summary>
        private void SetNullForCountZero()
        {
            if (Buttons.Count==0){Buttons = null;}
            if (CheckBoxes.Count==0){CheckBoxes = null;}
            if (CheckedListBoxes.Count==0){CheckedListBoxes = null;}
            if (ComboBoxes.Count==0){ComboBoxes = null;}
            if (DateTimePickers.Count==0){DateTimePickers = null;}
            if (DomainUpDowns.Count==0){DomainUpDowns = null;}
            if (Labels.Count==0){Labels = null;}
            if (LinkLabels.Count==0){LinkLabels = null;}
            if (ListBoxes.Count==0){ListBoxes = null;}
            if (ListViews.Count==0){ListViews = null;}
            if (MaskedTextBoxes.Count==0){MaskedTextBoxes = null;}
            if (MonthCalendars.Count==0){MonthCalendars = null;}
            if (NumericUpDowns.Count==0){NumericUpDowns = null;}
            if (PictureBoxes.Count==0){PictureBoxes = null;}
            if (ProgressBars.Count==0){ProgressBars = null;}
            if (RadioButtons.Count==0){RadioButtons = null;}
            if (RichTextBoxes.Count==0){RichTextBoxes = null;}
            if (TextBoxes.Count==0){TextBoxes = null;}
            if (TreeViews.Count==0){TreeViews = null;}
            if (TrackBars.Count==0){TrackBars = null;}
            if (WebBrowsers.Count==0){WebBrowsers = null;}

            if (GroupBoxes.Count==0){GroupBoxes = null;}
            if (Panels.Count==0){Panels = null;}
            if (TabControls.Count==0){TabControls = null;}

            if (ContextMenuStrips.Count==0){ContextMenuStrips = null;}
            if (MenuStrips.Count==0){MenuStrips = null;}
            if (StatusStrips.Count==0){StatusStrips = null;}
            if (ToolStrips.Count==0){ToolStrips = null;}

            if (ImageLists.Count==0){ImageLists = null;}
            if (NotifyIcons.Count==0){NotifyIcons = null;}
            if (ToolTips.Count==0){ToolTips = null;}
            
            if (ColorDialogs.Count==0){ColorDialogs = null;}
            if (FontDialogs.Count==0){FontDialogs = null;}
            if (FolderBrowserDialogs.Count==0){FolderBrowserDialogs = null;}
            if (MessageBoxes.Count==0){MessageBoxes = null;}
            if (OpenFileDialogs.Count==0){OpenFileDialogs = null;}
            if (PageSetupDialogs.Count==0){PageSetupDialogs = null;}
            if (PrintDialogs.Count==0){PrintDialogs = null;}
            if (SaveFileDialogs.Count==0){SaveFileDialogs = null;}
        }

        /// <summary>
        /// Builds every control from its json and returns the controls, with jsons as a parallel
        /// array: jsons[i] describes the control at index i. Tab pages are added as entries of
        /// their own, so SetControl can later place children on them as on any other control.
        /// </summary>
        public ILayoutControl[] GetLayoutControls(ILayoutComponent[] components, out ControlJson[] jsons)
        {
            // The order follows GetLayoutControlJsons: plain controls first, then containers, then
            // strips.
            ControlJson[] downJsons = GetLayoutControlJsons();
            ILayoutControl[] downControls = new ILayoutControl[downJsons.Length];
            List<ControlJson> tabPageJsons = new List<ControlJson>();
            List<ILayoutControl> tabPages = new List<ILayoutControl>();

            for (int i = 0; i < downControls.Length; i++)
            {
                // Each control is built with the full component array available, which is why
                // components must already exist.
                downControls[i] = downJsons[i].GetLayoutControl(components);
                // A tab control's pages are built inside it, so they are taken from the built
                // control instead of being built again. They are paired with the page jsons by
                // position, which relies on both TabPages collections having the same count and
                // order.
                if (downJsons[i] is TabControlJson tabJson)
                {
                    tabPageJsons.AddRange(tabJson.TabPages);
                    // Cast throws InvalidCastException if any page of the built control is not an
                    // IgtTabPage.
                    IgtTabPage[] tp = ((IgtTabControl)downControls[i]).TabPages.Cast<IgtTabPage>().ToArray();
                    tabPages.AddRange(tp);
                }
            }

            // Tab pages come before all top-level controls. For one button and one tab control
            // with two pages, jsons is [page1, page2, button, tabControl], and the returned
            // controls match it index by index.
            tabPageJsons.AddRange(downJsons);
            tabPages.AddRange(downControls);

            jsons = tabPageJsons.ToArray();
            return tabPages.ToArray();
        }

        /// <summary>
        /// Builds every component, then resolves references between components by name in later
        /// passes. GetLayoutComponentJsons puts ContextMenuStrips before ToolTips, so a tool tip
        /// named by a menu may not exist yet when that menu is built.
        /// </summary>
        public ILayoutComponent[] GetLayoutComponents()
        {
            LayoutComponentJson[] downJsons = GetLayoutComponentJsons();
            ILayoutComponent[] downControls = new ILayoutComponent[downJsons.Length];

            // Keyed by the built menu; the value is the tool tip name taken from that menu's json.
            Dictionary<IgtContextMenuStrip, string> tips = new Dictionary<IgtContextMenuStrip, string>();

            for (int i = 0; i < downControls.Length; i++)
            {
                // The cast throws InvalidCastException if a json builds something that is not an
                // ILayoutComponent.
                downControls[i] = (ILayoutComponent)downJsons[i].GetLayoutControl();
                // Only menus whose json names a tool tip are looked up; the others keep the
                // LayoutToolTip their build gave them.
                if (downControls[i] is IgtContextMenuStrip cont && string.IsNullOrEmpty(downJsons[i].ToolTip) == false)
                {
                    tips[cont] = downJsons[i].ToolTip;
                }
            }

            foreach (var t in tips)
            {
                // The search runs over every built component, so it can find tool tips built after
                // the menu.
                t.Key.LayoutToolTip = ControlJson.GetToolTip(downControls, t.Value);
            }

            // A notify icon names its context menu; the lookup waits, as the tooltips do, until
            // every component is built.
            for (int i = 0; i < downControls.Length; i++)
            {
                if (downControls[i] is IgtNotifyIcon noti)
                {
                    // Every notify icon is assigned here, even one whose json names no menu. For
                    // such an icon, the value comes from whatever GetContextMenuStrip returns for
                    // an empty name.
                    noti.LayoutContextMenuStrip = ControlJson.GetContextMenuStrip(downControls, downJsons[i].ContextMenuStrip);
                }
            }

            // ToArray hands back a new array rather than downControls itself.
            return downControls.ToArray();
        }

        /// <summary>
        /// Gathers the control jsons in a fixed kind order, and that order becomes the order of the
        /// built controls. Context menu strips, image lists, notify icons, tool tips and dialogs
        /// are left out, because GetLayoutComponentJsons collects them instead.
        /// </summary>
        private ControlJson[] GetLayoutControlJsons()
        {
            List<ControlJson> conts = new List<ControlJson>();

            conts.AddRange(Buttons);
            conts.AddRange(CheckBoxes);
            conts.AddRange(CheckedListBoxes);
            conts.AddRange(ComboBoxes);
            conts.AddRange(DateTimePickers);
            conts.AddRange(DomainUpDowns);
            conts.AddRange(Labels);
            conts.AddRange(LinkLabels);
            conts.AddRange(ListBoxes);
            conts.AddRange(ListViews);
            conts.AddRange(MaskedTextBoxes);
            conts.AddRange(MonthCalendars);
            conts.AddRange(NumericUpDowns);
            conts.AddRange(PictureBoxes);
            conts.AddRange(ProgressBars);
            conts.AddRange(RadioButtons);
            conts.AddRange(RichTextBoxes);
            conts.AddRange(TextBoxes);
            conts.AddRange(TreeViews);
            conts.AddRange(TrackBars);
            conts.AddRange(WebBrowsers);

            conts.AddRange(GroupBoxes);
            conts.AddRange(Panels);
            conts.AddRange(TabControls);

            conts.AddRange(MenuStrips);
            conts.AddRange(StatusStrips);
            conts.AddRange(ToolStrips);

            return conts.ToArray();
        }

        /// <summary>
        /// Gathers the component jsons with ContextMenuStrips first and ToolTips fourth; this order
        /// is why GetLayoutComponents resolves tool tip names only after all components are built.
        /// </summary>
        private LayoutComponentJson[] GetLayoutComponentJsons()
        {
            List<LayoutComponentJson> conts = new List<LayoutComponentJson>();

            conts.AddRange(ContextMenuStrips);
            conts.AddRange(ImageLists);
            conts.AddRange(NotifyIcons);
            conts.AddRange(ToolTips);
            conts.AddRange(ColorDialogs);
            conts.AddRange(FontDialogs);
            conts.AddRange(FolderBrowserDialogs);
            conts.AddRange(MessageBoxes);
            conts.AddRange(OpenFileDialogs);
            conts.AddRange(PageSetupDialogs);
            conts.AddRange(PrintDialogs);
            conts.AddRange(SaveFileDialogs);

            return conts.ToArray();
        }

        /// <summary>
        /// 指定したILayoutControlのリストからjson.Controlsに指定されている物をjson.Controlsの順にparentへ追加する
        /// </summary>
        public static void SetControl(Control parent, ControlJson json, List<ILayoutControl> ctrls)
        {
            // A json whose Controls is null adds nothing and leaves ctrls unchanged.
            if (json.Controls != null)
            {
                for (int i = 0; i < json.Controls.Length; i++)
                {
                    // Find returns the first control with a matching name, so when names repeat
                    // only the first is used. A name with no match is skipped.
                    ILayoutControl ctrl = ctrls.Find(c => c.Name == json.Controls[i]);
                    // A control that already has a parent stays where it is and also stays in
                    // ctrls.
                    if (ctrl !=null && ctrl.Parent == null)
                    {
                        // Controls are added in the order of json.Controls, so that array also
                        // sets their order within parent.Controls.
                        parent.Controls.Add((Control)ctrl);
                        // Removing the placed control shrinks the caller's list, so a later call
                        // for another parent can never place the same control a second time.
                        ctrls.Remove(ctrl);
                    }
                }
            }
        }
    }
}
