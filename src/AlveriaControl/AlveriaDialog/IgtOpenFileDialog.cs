/*
 * Stores open-file dialog settings as designer properties on a ComponentBase. Preview hands a
 * freshly created OpenFileDialog and this component to ComponentBase.ShowDialog, then disposes the
 * dialog. Several settings are kept but hidden from the property grid.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    public class IgtOpenFileDialog : ComponentBase, ILayoutPreviewable
    {
        /// <summary>
        /// Built with the constructor only, so its DisplayCtrl is unset. CreateLayoutControl
        /// returns a new instance with its own display item.
        /// </summary>
        public static readonly IgtOpenFileDialog SourceOpenFileDialog = new IgtOpenFileDialog();

        /// <summary>
        /// Every initializer in this class equals the property's [DefaultValue], for example
        /// FilterIndex 1 and CheckFileExists true. The grid and designer compare values against
        /// that attribute, so changing one without the other makes new components look modified.
        /// </summary>
        [Category(IgtCategory.Data)]
        [Description("ダイアログ ボックスで初めて表示されるファイル、またはユーザーにより選択された最後のファイルです。")]
        [DefaultValue("")]
        public string FileName { get; set; } = "";

        [Category(IgtCategory.Data)]
        [Description("ダイアログ ボックスの初期ディレクトリです。")]
        [DefaultValue("")]
        public string InitialDirectory { get; set; } = "";

        [Category(IgtCategory.Action)]
        [Description("ダイアログで複数のファイルを選択可能にするか制御します。")]
        [DefaultValue(false)]
        public bool Multiselect { get; set; }

        /// <summary>
        /// [Browsable(false)] hides this from the property grid while code can still set it, so its
        /// Category and Description have no visible effect.
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("拡張子が自動的にファイル名に追加されるかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool AddExtension { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("存在しないファイルが指定されたときに、警告を表示するかどうかを示します。")]
        [DefaultValue(true)]
        public bool CheckFileExists { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("ダイアログから戻る前に、指定されたパスが存在することを確認します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool CheckPathExists { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("既定のファイル名の拡張子です。ユーザーがファイル名を入力したときに、ファイル名の後に追加されます。")]
        [DefaultValue("")]
        [Browsable(false)]
        public string DefaultExt { get; set; } = "";

        [Category(IgtCategory.Action)]
        [Description("ダイアログから戻る前に、ショートカットを逆参照するかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool DereferenceLinks { get; set; } = true;

        /// <summary>
        /// Display names and patterns alternate, separated by '|', as in the example text. Two
        /// filters give four segments.
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("ダイアログ ボックスで表示するファイルのフィルターです。例:\"C#ファイル|*.cs|すべてのファイル|*.*\"。")]
        [DefaultValue("")]
        public string Filter { get; set; } = "";

        /// <summary>
        /// Counts from 1, not 0, so the value 1 picks the first name/pattern pair of Filter.
        /// </summary>
        [Category(IgtCategory.Action)]
        [Description("ダイアログ ボックスで選択されているファイル フィルターのインデックスです。最初の項目のインデックスは 1 です。")]
        [DefaultValue(1)]
        public int FilterIndex { get; set; } = 1;

        [Category(IgtCategory.Display)]
        [Description("ダイアログ ボックスのタイトル バーに表示する文字列です。")]
        [DefaultValue("")]
        public string Title { get; set; } = "";

        [Category(IgtCategory.Action)]
        [Description("ダイアログの読み取り専用チェック ボックスの状態です。")]
        [DefaultValue(false)]
        public bool ReadOnlyChecked { get; set; }

        [Category(IgtCategory.Action)]
        [Description("閉じる前に、ダイアログ ボックスが現在のディレクトリを復元するかどうかを制御します。")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool RestoreDirectory { get; set; }

        [Category(IgtCategory.Action)]
        [Description("ヘルプ ボタンを有効にします。")]
        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        [Category(IgtCategory.Action)]
        [Description("ダイアログに読み取り専用のチェック ボックスを表示するかどうかを制御します。")]
        [DefaultValue(false)]
        public bool ShowReadOnly { get; set; }

        [Category(IgtCategory.Action)]
        [Description("無効な文字やシーケンスがファイル名に含まれていないことをダイアログ ボックスが確認するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ValidateNames { get; set; } = true;

        [Category(IgtCategory.Action)]
        [Description("複数のドットが付いた拡張子をサポートするかどうかを制御します。")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool SupportMultiDottedExtensions { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.OpenFileDialog;

        [Browsable(false)]
        public override string TypeName => "OpenFileDialog";

        public override ILayoutControl CreateLayoutControl()
        {
            var ctrl = new IgtOpenFileDialog();
            ctrl.DisplayCtrl = new ComponentStrageItem(ctrl);
            return ctrl;
        }

        public void Preview()
        {
            // Only the new dialog and this component reach ComponentBase.ShowDialog, and the using
            // block disposes the dialog when the call returns.
            using (var dialog = new OpenFileDialog())
            {
                ComponentBase.ShowDialog(this, dialog);
            }
        }
    }
}
