/*
 * Menu item bound to one ILayoutPreviewable, whose click calls that target's Preview. The static
 * builder keeps the first two entries of a context menu and replaces the rest with one item for
 * each previewable entry in ControlManager.CtrlCombo. It then relabels the first entry for the
 * layout form and shows the second only when preview items were added.
 */
using System.Windows.Forms;

using Alveria.AlveriaControl;

namespace Alveria.ModuleControl
{
	/// <summary>
	/// ダイアログプレビュー管理クラス
	/// </summary>
	class DialogPreviewToolStripMenuItem : ToolStripMenuItem
	{
		/// <summary>対象のコントロール</summary>
		private ILayoutPreviewable Target;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private DialogPreviewToolStripMenuItem(ILayoutPreviewable target)
		{
			this.Target = target;
		}

		/// <summary>クリック時</summary>
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);

			this.Target.Preview();
		}

		/// <summary>
		/// コントロール一覧から項目を追加する
		/// </summary>
		public static void SetPreviewContextMenuStripItems(ContextMenuStrip menuStrip)
		{
			// 無駄な参照を削除
			for (int i = 2; i < menuStrip.Items.Count; i++)
			{
				menuStrip.Items[i].Dispose();
			}

			// 全部removeして、追加し直す
			ToolStripItem item1 = menuStrip.Items[0];
			ToolStripItem item2 = menuStrip.Items[1];
			menuStrip.Items.Clear();
			menuStrip.Items.Add(item1);
			menuStrip.Items.Add(item2);

			// 他のコントロールを追加
			foreach (object obj in ControlManager.CtrlCombo.Items)
			{
				ILayoutPreviewable previewable = obj as ILayoutPreviewable;

				if (previewable != null)
				{
					DialogPreviewToolStripMenuItem addItem = new DialogPreviewToolStripMenuItem(previewable);
					addItem.Text = addItem.Target.Name + " (" + addItem.Target.TypeName + ")";
					addItem.Image = Properties.Resources.MessageBox;
					menuStrip.Items.Add(addItem);
				}
			}

			// 共通項目
			item1.Text = MainForm.LayoutForm.Name + " (" + MainForm.LayoutForm.TypeName + ")";
			// A count above 2 means at least one preview item was added after the two kept
			// entries.
			item2.Visible = (2 < menuStrip.Items.Count);
		}
	}
}
