/*
 * Top-level layout document: the version string of the assembly that saved it, the form snapshot,
 * and, through the LayoutControlJson base, the component and control snapshots.
 * GetAllLayoutControls rebuilds everything in dependency order. Components come first because
 * controls and the form resolve menus and tooltips from them by name. Controls and the form are
 * then built, and children are attached to the form and to each container. The result lists
 * components, then controls, then the form.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaMenu;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Alveria.AlveriaJson
{
    public class MainJson : LayoutControlJson
    {
        #region CTOR

        public MainJson()
        {
        }

        public MainJson(ILayoutControl[] layCtrls) : base(layCtrls)
        {
            // Records the version of the assembly doing the save; VersionInfo parses it back.
            this.VersionValue = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Form = new FormJson(MainForm.LayoutForm);
        }

        #endregion CTOR

        #region Properties

        [JsonProperty("Version")]
        public String VersionValue { get; set; }

        [JsonIgnore]
        public Version VersionInfo { get { return Version.Parse(this.VersionValue); } }

        public FormJson Form { get; set; }

        #endregion Properties

        #region Methods

        public ILayoutControl[] GetAllLayoutControls()
        {
            if (this.Form == null)
            {
                // A document without a form cannot be rebuilt, so it is rejected as malformed.
                throw new FormatException();
            }

            ILayoutComponent[] comps = this.GetLayoutComponents();

            ControlJson[] ctrlJsons;
            ILayoutControl[] ctrls = this.GetLayoutControls(comps, out ctrlJsons);
            IgtForm form = (IgtForm)this.Form.GetLayoutControl(comps);

            List<ILayoutControl> layCtrls = new List<ILayoutControl>();
            layCtrls.AddRange(ctrls);
            SetControl(form, this.Form, layCtrls);

            // Pairs each rebuilt control with the snapshot at the same index in ctrlJsons. Tab
            // controls are skipped, and layCtrls still holds every rebuilt control as the pool of
            // children to attach.
            for (Int32 i = 0; i < ctrls.Length; i++)
            {
                if (ctrls[i] is ILayoutContainer && !(ctrls[i] is IgtTabControl))
                {
                    SetControl((Control)ctrls[i], ctrlJsons[i], layCtrls);
                }
            }

            // The working list is reused to build the result in the order components, controls,
            // form.
            layCtrls.Clear();
            layCtrls.AddRange(comps);
            layCtrls.AddRange(ctrls);
            layCtrls.Add(form);
            return layCtrls.ToArray();
        }

        #endregion Methods
    }
}
