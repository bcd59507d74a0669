/*
 * Holds the state of one open layout document: the layout form, the list of layout controls, the
 * file path and name, and the saved flag. Load first parses the file as plain JSON and, if that
 * fails, decrypts the text and parses again. It then warns when the file came from a newer
 * assembly version, appends the stored controls and takes the IgtForm among them as the layout
 * form. Save first rebuilds LayoutControls from the control combo box through Reflection, then
 * writes unencrypted JSON with the shared Settings. Assigning FilePath after a successful load or
 * write updates FileName and HasFile, which Overwrite and Confirm rely on, and Reset returns
 * everything to an untitled state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alveria.Tools;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using Alveria.AlveriaJson;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaType;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.UndoRedo;
using Newtonsoft.Json;

namespace Alveria
{
    public class AlveriaProject : IDisposable
    {
        /// <summary>
        /// Name shown while no file is attached; Reset restores it and the save dialog offers it as
        /// the suggested name.
        /// </summary>
        private const string DefaultFileName = "無題";
        private const string FileFilter = "Igetaファイル|*.alveria";
        /// <summary>
        /// Backing field for FilePath; Reset writes it directly because the property setter would
        /// also set HasFile to true.
        /// </summary>
        private string _FilePath = "";

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get; set; } = DefaultFileName;

        /// <summary>
        /// 開いているファイルパス
        /// </summary>
        private string FilePath
        {
            get
            {
                return _FilePath;
            }
            // Every assignment derives FileName from the path, e.g. "C:\work\menu.alveria" gives
            // "menu", and marks the project as having a file even if the path is the same as
            // before.
            set
            {
                _FilePath = value;
                FileName = Path.GetFileNameWithoutExtension(_FilePath);
                HasFile = true;
            }
        }

        /// <summary>
        /// ファイルがあるかどうか
        /// </summary>
        public bool HasFile { get; private set; }

        /// <summary>
        /// 保存しているかどうか
        /// </summary>
        public bool IsSaved { get; set; } = true;

        /// <summary>
        /// レイアウトフォーム
        /// </summary>
        public IgtForm LayoutForm { get; private set; }

        /// <summary>
        /// さまざまなコントロール
        /// </summary>
        public List<ILayoutControl> LayoutControls { get; private set; } = new List<ILayoutControl>();

        /// <summary>
        /// Reset builds the initial empty layout form, so a new project always starts with one.
        /// </summary>
        public AlveriaProject()
        {
            Reset();
        }

        /// <summary>
        /// 初期状態にする
        /// </summary>
        public void Reset()
        {
            // The old form is disposed before it is replaced; the controls in LayoutControls are
            // only dropped from the list, and the global undo history is cleared with them.
            LayoutForm?.Dispose();
            LayoutForm = new IgtForm();
            LayoutControls.Clear();
            UndoManager.Clear();

            // Written through the field, not the property, so HasFile can be set to false just
            // below.
            _FilePath = "";
            FileName = DefaultFileName;
            HasFile = false;
        }

        /// <summary>
        /// データと見た目が違う恐れがあるとき使用（ファイル保存時など）
        /// </summary>
        public void Reflection()
        {
            // ToArray takes a snapshot before the list is cleared; Cast throws if any combo item
            // is not an ILayoutControl.
            ILayoutControl[] ctrls = ControlManager.CtrlCombo.Items.Cast<ILayoutControl>().ToArray();
            LayoutControls.Clear();
            LayoutControls.AddRange(ctrls);
        }

        /// <summary>
        /// 確認メッセージを出して保存するしないを選択させる
        /// </summary>
        /// <returns></returns>
        public bool Confirm()
        {
            // True means the caller may go on: nothing unsaved, the user chose No, or chose Yes
            // and the save worked (falling through to the last return). Cancel, closing the
            // dialog, or a failed or cancelled save gives false.
            if (!IsSaved)
            {
                var dlgResult = MessageBox.Show(FileName + " は変更されています。"
                    + "\r\n保存しますか？", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dlgResult == DialogResult.Yes)
                {
                    if (!Overwrite())
                    {
                        return false;
                    }
                }
                else if (dlgResult == DialogResult.No)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ファイルダイアログで開いて読み込む
        /// </summary>
        public static void Open()
        {
            // Loads nothing itself; every selected path is passed to MainForm.StartProcesses, and
            // cancelling the dialog does nothing.
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = FileFilter;
                dialog.Multiselect = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                MainForm.StartProcesses(dialog.FileNames);
            }
        }

        /// <summary>
        /// 指定のパスからファイルを読み込む
        /// </summary>
        /// <param name="filePath">開くファイルのパス</param>
        /// <returns>ファイルを読み込めましたらtrue、読み込めませんでしたらfalse</returns>
        public bool Load(string filePath)
        {
            MainJson mainJson;
            // Declared outside the try so the decryption attempt can use the text that was read.
            string json = "";
            try
            {
                // そのまま読み込んで普通のファイルかどうか
                json = File.ReadAllText(filePath);
                // A read failure or a parse failure both lead to the decryption attempt.
                mainJson = JsonConvert.DeserializeObject<MainJson>(json, Settings);
            }
            catch
            {
                try
                {
                    // 復号化して暗号化ファイルかどうか
                    json = Encrypt.DecryptString(json);
                    // A bad cipher makes DecryptString return an empty string, but text that is
                    // not Base64 throws and lands in the catch below.
                    mainJson = JsonConvert.DeserializeObject<MainJson>(json, Settings);
                }
                catch
                {
                    MessageBox.Show(filePath + "\r\nファイルの読み込みに失敗しました。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            try
            {
                // バージョンの確認
                Version currentVer = Assembly.GetExecutingAssembly().GetName().Version;
                if (0 < mainJson.VersionInfo.CompareTo(currentVer))
                {
                    if (MessageBox.Show(filePath
                        + "\n\nこのファイルは現在のバージョンより新しいバージョンで保存されています。"
                        + "\n\n現在のバージョン " + currentVer + "\n保存したバージョン " + mainJson.VersionValue
                        + "\n\n保存したデータの一部が失われる可能性がありますが開きますか？", Application.ProductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                // The stored controls are appended; nothing here clears earlier contents of the
                // list.
                LayoutControls.AddRange(mainJson.GetAllLayoutControls());
                LayoutForm?.Dispose();
                // Find returns null when the file holds no IgtForm, and LayoutForm then becomes
                // null.
                LayoutForm = (IgtForm)LayoutControls.Find(layout => layout is IgtForm);
                // Set last, so a declined or failed load leaves the name and HasFile unchanged.
                FilePath = filePath;

                return true;
            }
            catch
            {
                MessageBox.Show(filePath + "\r\nファイルの読み込みに失敗しました。", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// ファイルダイアログで名前をつけて保存
        /// 保存するしないの確認は外部に頼む
        /// </summary>
        public bool Save()
        {
            // Returns false when the dialog is cancelled; the dialog is prefilled with the current
            // FileName.
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = FileFilter;
                dialog.FileName = FileName;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    return Save(dialog.FileName);
                }
            }
            return false;
        }

        /// <summary>
        /// 指定のパスにファイルを保存
        /// </summary>
        /// <param name="filePath">ファイルの保存先のパス</param>
        /// <returns>保存できましたらtrue、保存できませんでしたらfalse</returns>
        private bool Save(string filePath)
        {
            // Must run first so the saved list matches what the combo box currently holds.
            Reflection();

            var mainJson = new MainJson(LayoutControls.ToArray());
            // Serialization is outside the try, so an exception here goes to the caller instead of
            // the error dialog.
            string json = JsonConvert.SerializeObject(mainJson, Settings);
            try
            {
                File.WriteAllText(filePath, json);
                // The path changes only after the write succeeds.
                FilePath = filePath;
                return true;
            }
            catch
            {
                MessageBox.Show(filePath + "\r\nファイルの保存に失敗しました。", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 今のままの名前で上書き
        /// 保存するしないの確認は外部に頼む
        /// </summary>
        public bool Overwrite()
        {
            // HasFile is true after a successful load or save; otherwise this falls back to the
            // Save As dialog.
            if (HasFile)
            {
                return Save(FilePath);
            }
            else
            {
                return Save();
            }
        }

        /// <summary>
        /// デザインに沿った画面を開いてみる
        /// </summary>
        public void Preview()
        {
            // The preview object is given this project and is disposed once ShowPreview returns.
            using (var preview = new PreviewControl(this))
            {
                preview.ShowPreview();
            }
        }

        /// <summary>
        /// Hides the main form and each visible SelectFrameForm it owns during the preview, then
        /// shows again only the frames that were visible before.
        /// </summary>
        public void Preview(Form mainForm)
        {
            mainForm.Hide();
            var forms = new List<Form>();
            foreach (var form in mainForm.OwnedForms)
            {
                var selectForm = form as SelectFrameForm;
                if (selectForm != null && selectForm.Visible)
                {
                    forms.Add(form);
                    selectForm.Hide();
                }
            }
            Preview();
            mainForm.Show();
            forms.ForEach(form => form.Show());
        }

        /// <summary>
        /// ファイルを保存するセッティング
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            DefaultValueHandling = DefaultValueHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore,
            Formatting = Formatting.None
        };

        /// <summary>
        /// Dispose(false) does nothing, because the only cleanup runs when disposing is true.
        /// </summary>
        ~AlveriaProject()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Releases the layout form only on an explicit Dispose call.
                LayoutForm.Dispose();
            }
        }
    }
}
