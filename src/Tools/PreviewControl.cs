/*
 * Builds and runs a live preview of the designed form. The constructor makes preview copies of the
 * project's context menus, notify icons and form. It also makes a tray icon of its own whose menu
 * can activate the preview or end it. ShowPreview shows that tray icon and, when the setting
 * allows, a balloon hint. It then blocks in ShowDialog until the preview form is closed by Escape
 * or by the tray menu. Dispose releases every object the constructor created.
 */
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.AlveriaComponent;
using Alveria.AlveriaControl.AlveriaMenu;
using Alveria.Properties;
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Alveria.Tools
{
    /// <summary>
    /// プレビュー機能を提供するクラスです。
    /// </summary>
    public class PreviewControl : IDisposable
    {
        /// <summary>
        /// プレビューフォーム
        /// </summary>
        private readonly Form PreviewForm;

        /// <summary>
        /// プレビュー用の通知アイコン
        /// </summary>
        private readonly NotifyIcon PreviewNotifyIcon;

        /// <summary>
        /// 通知アイコンで使用するコンテキストメニュー
        /// </summary>
        private readonly ContextMenuStrip NotifyMenu;

        /// <summary>
        /// 通知アイコンのコンテキストメニューで使用するアイテム
        /// </summary>
        private readonly ToolStripMenuItem ActiveMenuItem;

        /// <summary>
        /// 通知アイコンのコンテキストメニューで使用するアイテム
        /// </summary>
        private readonly ToolStripMenuItem CloseMenuItem;

        /// <summary>
        /// プレビューで使用するコンテキストメニュー
        /// </summary>
        private readonly IgtContextMenuStrip[] ContextMenuStrips;

        /// <summary>
        /// プレビューで使用する通知アイコン
        /// </summary>
        private readonly NotifyIcon[] NotifyIcons;

        /// <summary>
        /// PreviewControl オブジェクトの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="project">AlveriaProject オブジェクト</param>
        public PreviewControl(AlveriaProject project)
        {
            // Works on a snapshot array of the project's layout controls.
            var layCtrls = project.LayoutControls.ToArray();

            var toolTips = Array.FindAll(layCtrls, ctrl => ctrl is IgtToolTip);
            // RemoveAll is called on every design-time tooltip before the copies are built, and it
            // acts on the project's own tooltip objects.
            Array.ForEach(toolTips, toolTip => ((IgtToolTip)toolTip).RemoveAll());

            // ContextMenuStripを設定する。
            var menus = Array.FindAll(layCtrls,
                ctrl => ctrl is IgtContextMenuStrip);
            ContextMenuStrips = new IgtContextMenuStrip[menus.Length];
            for (int i = 0; i < ContextMenuStrips.Length; ++i)
            {
                // Each copy takes the name of its design object, and the array keeps the project's
                // order.
                ContextMenuStrips[i] = (IgtContextMenuStrip)menus[i].CreatePreviewControl();
                ContextMenuStrips[i].Name = menus[i].Name;
            }

            // NotifyIconを設定する。
            var notifyIcons = Array.FindAll(layCtrls,
                ctrl => ctrl is IgtNotifyIcon);
            NotifyIcons = new NotifyIcon[notifyIcons.Length];
            for (int i = 0; i < NotifyIcons.Length; ++i)
            {
                var notifyIcon = (IgtNotifyIcon)notifyIcons[i];
                // Notify icon copies are created after the menus because they receive the finished
                // menu array.
                NotifyIcons[i] = notifyIcon.CreatePreviewNotifyIcon(ContextMenuStrips);
            }

            // The form is built last and gets the same menu array.
            PreviewForm = project.LayoutForm.CreatePreviewForm(ContextMenuStrips);
            // コントロールにフォーカスがあってもEscapeキーを受け取れるよう、キーをプレビューする。
            PreviewForm.KeyPreview = true;
            PreviewForm.KeyDown += new KeyEventHandler(OnKeyDown);

            // Activate brings the preview form to the front when it is behind other windows.
            ActiveMenuItem = new ToolStripMenuItem("アクティブ化(&A)", null,
                (sender, e) =>
                {
                    PreviewForm.Activate();
                });

            // For a project whose FileName is Form1, the item reads "Form1 - プレビュー終了(&X)".
            var closeName = project.FileName + " - プレビュー終了(&X)";
            CloseMenuItem = new ToolStripMenuItem(closeName, null,
                (sender, e) =>
                {
                    // Closing ends the modal ShowDialog in ShowPreview.
                    PreviewForm.Close();
                });

            NotifyMenu = new ContextMenuStrip();
            NotifyMenu.Items.Add(ActiveMenuItem);
            NotifyMenu.Items.Add(CloseMenuItem);

            PreviewNotifyIcon = new NotifyIcon()
            {
                Icon = Resources.MainIcon,
                Text = Application.ProductName,
                BalloonTipTitle = Application.ProductName,
                BalloonTipIcon = ToolTipIcon.Info,
                BalloonTipText = "Escapeキーでプレビューを終了します。",
                ContextMenuStrip = NotifyMenu,
            };
            // A left-button release also opens the tray menu; see the handler below.
            PreviewNotifyIcon.MouseUp
                += new MouseEventHandler(PreviewNotifyIcon_OnMouseUp);
        }

        /// <summary>
        /// プレビュー用通知アイコンのマウスアップイベントを処理します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">MouseEventArgsクラスのインスタンス</param>
        private void PreviewNotifyIcon_OnMouseUp(object sender, MouseEventArgs e)
        {
            // NotifyIcon opens its ContextMenuStrip by itself only on a right click. For the left
            // button, its non-public ShowContextMenu method is invoked through reflection.
            if (e.Button == MouseButtons.Left)
            {
                typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(PreviewNotifyIcon, null);
            }
        }

        /// <summary>
        /// プレビューフォームのキーダウンイベントを処理します。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">クラスKeyEventArgsのインスタンス</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler sees Escape even when a child control of the
            // preview has focus. Other keys pass through untouched.
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }

            // Closing a modal form ends ShowDialog without disposing it; under Mono, hiding it
            // instead leaves the main window disabled.
            PreviewForm.Close();
        }

        /// <summary>
        /// プレビュー機能を起動します。
        /// </summary>
        public void ShowPreview()
        {
            // 通知アイコンを開始する。
            PreviewNotifyIcon.Visible = true;

            // バルーンヒントの状態を更新する。
            var settings = Settings.Default;
            // Reload rereads the saved settings, so a PreviewNotification change saved since
            // startup takes effect.
            settings.Reload();
            if (settings.PreviewNotification)
            {
                // The argument is the requested display time in milliseconds, here ten seconds.
                PreviewNotifyIcon.ShowBalloonTip(10000);
            }

            // プレビューフォームを表示する。
            PreviewForm.ShowDialog();

            // 通知アイコンを終了する。
            PreviewNotifyIcon.Visible = false;
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(false) releases nothing.
        /// </summary>
        ~PreviewControl()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            // SuppressFinalize keeps the finalizer from running after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                ActiveMenuItem.Dispose();
                CloseMenuItem.Dispose();
                NotifyMenu.Dispose();
                PreviewNotifyIcon.Dispose();

                if (isDisposing)
                {
                    // The preview form's child controls are released through IgtControlUtility
                    // first, then the menu and icon copies, and finally the form itself.
                    IgtControlUtility.DisposeChildControls(PreviewForm);
                }
                Array.ForEach(ContextMenuStrips, item => item.Dispose());
                Array.ForEach(NotifyIcons, item => item.Dispose());

                PreviewForm.Dispose();
            }
        }
    }
}
