/*
 * Keeps folder-browser settings as designer properties on a ComponentBase. Preview creates a real
 * FolderBrowserDialog for the duration of one ComponentBase.ShowDialog call. CreateLayoutControl
 * returns a fresh instance with its own ComponentStrageItem.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtFolderBrowserDialog : ComponentBase, ILayoutPreviewable
    {
        public static readonly IgtFolderBrowserDialog SourceFolderBrowserDialog = new IgtFolderBrowserDialog();

        [Category(IgtCategory.BrowseFolders)]
        [Description("参照を開始するルートフォルダーの場所です。指定されたフォルダーとその下にあるサブフォルダーのみがダイアログ ボックスに表示されます。")]
        [DefaultValue(Environment.SpecialFolder.Desktop)]
        public Environment.SpecialFolder RootFolder { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.BrowseFolders)]
        [Description("ダイアログ ボックスのツリー ビュー コントロールの上に表示される文字列です。この文字列は、ユーザー手順を指定するのに使用されます。")]
        [DefaultValue("")]
        public string Description { get; set; } = "";

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.BrowseFolders)]
        [Description("ダイアログで最初に、またはユーザーによって最後に選択されたフォルダーのパスです。")]
        [DefaultValue("")]
        public string SelectedPath { get; set; } = "";

        /// <summary>
        /// 
        /// </summary>
        [Category(IgtCategory.BrowseFolders)]
        [Description("[新しいフォルダー] をダイアログ ボックスに含めます。")]
        [DefaultValue(true)]
        public bool ShowNewFolderButton { get; set; } = true;

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.FolderBrowserDialog;

        [Browsable(false)]
        public override string TypeName => "FolderBrowserDialog";

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtFolderBrowserDialog();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        public void Preview()
        {
            // A dialog is created for each preview and disposed by the using block once ShowDialog
            // returns. This component is passed alongside it.
            using (var dialog = new FolderBrowserDialog())
            {
                ComponentBase.ShowDialog(this, dialog);
            }
        }
    }
}
