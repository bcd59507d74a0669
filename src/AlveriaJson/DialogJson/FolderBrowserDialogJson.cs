/*
 * Saves a folder browser dialog component's settings as JSON. The capturing constructor adds
 * nothing of its own beyond the base constructor.
 */
using System;
using System.ComponentModel;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaDialog;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Alveria.AlveriaJson.DialogJson
{
    /// <summary>
    /// フォルダー参照ダイアログのJSON
    /// </summary>
    public class FolderBrowserDialogJson : LayoutComponentJson
    {
        public FolderBrowserDialogJson()
        {
        }

        public FolderBrowserDialogJson(ILayoutComponent ctrl) : base(ctrl)
        {
        }

        protected override ILayoutControl SourceCtrl =>
            IgtFolderBrowserDialog.SourceFolderBrowserDialog;

        [DefaultValue("")]
        public string Description { get; set; } = "";

        /// <summary>
        /// RootFolder is written by enum name, such as Desktop, not by number, and it starts at
        /// Desktop to match its declared default.
        /// </summary>
        [DefaultValue(Environment.SpecialFolder.Desktop)]
        [JsonConverter(typeof(StringEnumConverter))]
        public Environment.SpecialFolder RootFolder { get; set; } = Environment.SpecialFolder.Desktop;

        /// <summary>
        /// Strings start as empty rather than null, which matches their declared defaults.
        /// </summary>
        [DefaultValue("")]
        public string SelectedPath { get; set; } = "";

        [DefaultValue(true)]
        public bool ShowNewFolderButton { get; set; } = true;
    }
}
