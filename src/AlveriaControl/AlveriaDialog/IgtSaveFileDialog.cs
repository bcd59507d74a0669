/*
 * Describes a save-file dialog as a designer component. Each property stores one SaveFileDialog
 * option, and its initializer matches its DefaultValue attribute, so an unchanged value counts as
 * the default in the property grid. Several rarely used options are hidden from the grid with
 * Browsable(false) but still keep their values. CreateLayoutControl returns a fresh instance
 * paired with a ComponentStrageItem. Preview shows a real dialog by passing this component and a
 * temporary SaveFileDialog to ShowDialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.Properties;

namespace Alveria.AlveriaControl.AlveriaDialog
{
    /// <summary>ファイルを保存するダイアログ ボックスを表すコンポーネントです。</summary>
    public class IgtSaveFileDialog : ComponentBase, ILayoutPreviewable
    {
        /// <summary>マネージ SaveFileDialog の元になったインスタンスです。</summary>
        public static readonly IgtSaveFileDialog SourceSaveFileDialog = new IgtSaveFileDialog();

        /// <summary>ファイル名です。</summary>
        [Category("データ")]
        [Description("ダイアログ ボックスで初めて表示されるファイル、またはユーザーにより選択された最後のファイルです。")]
        [DefaultValue("")]
        public string FileName { get; set; } = "";

        /// <summary>ダイアログ ボックスの初期ディレクトリです。</summary>
        [Category("データ")]
        [Description("ダイアログ ボックスの初期ディレクトリです。")]
        [DefaultValue("")]
        public string InitialDirectory { get; set; } = "";

        /// <summary>拡張子が自動的にファイル名に追加されるかどうかです。</summary>
        [Category("動作")]
        [Description("拡張子が自動的にファイル名に追加されるかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool AddExtension { get; set; } = true;

        /// <summary>既定のファイル名の拡張子です。</summary>
        [Category("動作")]
        [Description("既定のファイル名の拡張子です。ユーザーがファイル名を入力したときに、ファイル名の後に追加されます。")]
        [DefaultValue("")]
        [Browsable(false)]
        public string DefaultExt { get; set; } = "";

        /// <summary>ダイアログから戻る前に、ショートカットを逆参照するかどうかです。</summary>
        [Category("動作")]
        [Description("ダイアログから戻る前に、ショートカットを逆参照するかどうかを設定します。")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool DereferenceLinks { get; set; } = true;

        /// <summary>ダイアログ ボックスで表示するファイルのフィルターです。</summary>
        [Category("動作")]
        [Description("ダイアログ ボックスで表示するファイルのフィルターです。例:\"C#ファイル|*.cs|すべてのファイル|*.*\"。")]
        [DefaultValue("")]
        public string Filter { get; set; } = "";

        /// <summary>ダイアログ ボックスで選択されているファイル フィルターのインデックスです。</summary>
        [Category("動作")]
        [Description("ダイアログ ボックスで選択されているファイル フィルターのインデックスです。最初の項目のインデックスは 1 です。")]
        [DefaultValue(1)]
        public int FilterIndex { get; set; } = 1;

        /// <summary>
        /// 既存のファイルを上書きしようとしているときに、ユーザーに確認メッセージを表示するかどうかです。
        /// 'ValidateNames' が true に設定されているときのみ有効です。
        /// </summary>
        [Category("動作")]
        [Description("既存のファイルを上書きしようとしているときに、ユーザーに確認メッセージを表示するかどうかを設定します。" +
                     "'ValidateNames' が true に設定されているときのみ有効です。")]
        [DefaultValue(true)]
        public bool OverwritePrompt { get; set; } = true;

        /// <summary>無効な文字やシーケンスがファイル名に含まれないか確認するかどうかです。</summary>
        [Category("動作")]
        [Description("無効な文字やシーケンスがファイル名に含まれていないことをダイアログ ボックスが確認するかどうかを設定します。")]
        [DefaultValue(true)]
        public bool ValidateNames { get; set; } = true;

        /// <summary>
        /// 新しいファイルを作成しようとしているときに、ユーザーに確認メッセージを表示するかどうかです。
        /// 'ValidateNames' が true に設定されているときのみ有効です。
        /// </summary>
        [Category("動作")]
        [Description("新しいファイルを作成しようとしているときに、ユーザーに確認メッセージを表示するかどうかを設定します。" +
                     "'ValidateNames' が true に設定されているときのみ有効です。")]
        [DefaultValue(false)]
        public bool CreatePrompt { get; set; }

        /// <summary>閉じる前に、ダイアログ ボックスが現在のディレクトリを復元するかどうかです。</summary>
        [Category("動作")]
        [Description("閉じる前に、ダイアログ ボックスが現在のディレクトリを復元するかどうかを制御します。")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool RestoreDirectory { get; set; }

        /// <summary>オブジェクトの ShowHelp フィールドの値です。</summary>
        [Category("動作")]
        [Description("ヘルプ ボタンを有効にします。")]
        [DefaultValue(false)]
        public bool ShowHelp { get; set; }

        /// <summary>複数のドットが付いた拡張子をサポートするかどうかです。</summary>
        [Category("動作")]
        [Description("複数のドットが付いた拡張子をサポートするかどうかを制御します。")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool SupportMultiDottedExtensions { get; set; }

        /// <summary>ダイアログ ボックスのタイトル バーに表示する文字列です。</summary>
        [Category("表示")]
        [Description("ダイアログ ボックスのタイトル バーに表示する文字列です。")]
        [DefaultValue("")]
        public string Title { get; set; } = "";

        #region Implement ILayoutPreviewable

        /// <summary>
        /// 処理設計での表示に使用するアイコンのイメージのプロパティです。
        /// </summary>
        [Browsable(false)]
        public override Image IconImage => Resources.SaveFileDialog;

        /// <summary>
        /// ComponentTreeViewに表示される型の文字列のプロパティです。
        /// </summary>
        [Browsable(false)]
        public override string TypeName => "SaveFileDialog";

        /// <summary>
        /// 生成対象となる .NET Framework オブジェクトを返します。
        /// </summary>
        /// <returns>生成対象となった .NET Framework オブジェクト。</returns>
        public override ILayoutControl CreateLayoutControl()
        {
            // The new instance starts from the property initializers; no values from this instance
            // are carried over.
            var ctrl = new IgtSaveFileDialog();

            #region Initialize Layout parameter. ここでは必要な分だけ書く

            // DisplayCtrl is assigned only on the instance made here. SourceSaveFileDialog, built
            // with the plain constructor, gets no ComponentStrageItem from this method.
            ctrl.DisplayCtrl = new DragModule.ComponentStrageItem(ctrl);

            #endregion

            return ctrl;
        }

        /// <summary>
        /// 開発支援ツールのプレビュー画面にコンポーネントのプレビューを表示します。
        /// </summary>
        public void Preview()
        {
            // The SaveFileDialog exists only for this call: the using block disposes it as soon as
            // ShowDialog returns, including when ShowDialog throws.
            using (var dummy = new SaveFileDialog())
            {
                // This component, whose properties hold the configured options, is passed together
                // with the temporary dialog.
                ShowDialog(this, dummy);
            }
        }

        #endregion
    }
}
