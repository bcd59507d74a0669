/*
 * Keeps one shared list of selected layout controls and mirrors it into the combo box and property
 * grid that ControlManager owns. Selecting replaces the list, while adding or toggling extends it,
 * but only among controls with the same parent. After each change the combo shows the single
 * selection or nothing, the grid gets the whole array, and enclosing tab pages are brought to the
 * front. Removing the last control falls back to the layout form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.ModuleControl;

namespace Alveria {
	/// <summary>
	/// 選択中コントロールクラス
	/// </summary>
	public static class ControlSelectManager {
		/// <summary>複数選択リスト</summary>
		private static readonly List<ILayoutControl> SelectedCtrlList = new List<ILayoutControl>();
		/// <summary>単独選択か</summary>
		public static bool IsSingleSelect { get { return 1 == SelectedCtrlList.Count; } }

		/// <summary>
		/// Reads index 0 with no count check, so it throws when nothing is selected; callers must
		/// ensure at least one selection.
		/// </summary>
		public static ILayoutControl SelectedCtrl { get { return SelectedCtrlList[ 0 ]; } }

		private static ControlComboBox CtrlCombo { get { return ControlManager.CtrlCombo; } }
		private static ControlPropertyGrid CtrlPropertyGrid { get { return ControlManager.CtrlPropertyGrid; } }
		private static ComponentStragePanel ComponentPanel { get { return ControlManager.ComponentPanel; } }

		public static ILayoutControl[] GetSelectedCtrls() {
			return SelectedCtrlList.ToArray();
		}

		public static void SelectControl( ILayoutControl ctrl ) {
			// Returns early only when ctrl is already the sole entry and its flag is still set; a
			// control whose flag was cleared elsewhere goes through full re-selection.
			if( 1 == SelectedCtrlList.Count && SelectedCtrlList[ 0 ] == ctrl && SelectedCtrlList[ 0 ].IsSelected ) {
				return;
			}

			// Flags are cleared before the list is emptied so no dropped control keeps showing as
			// selected.
			SelectedCtrlList.ForEach( item => { item.IsSelected = false; } );
			SelectedCtrlList.Clear();
			AddSelectedControl( ctrl );
		}

		public static void SelectControls( ILayoutControl[] ctrls ) {
			SelectedCtrlList.ForEach( item => { item.IsSelected = false; } );
			SelectedCtrlList.Clear();

			for( int i = 0; i < ctrls.Length; i++ ) {
				ctrls[ i ].IsSelected = true;
				SelectedCtrlList.Add( ctrls[ i ] );
			}

			// The combo can show only one item, so a multi or empty selection sets index -1 to
			// blank it.
			if( 1 == SelectedCtrlList.Count ) {
				CtrlCombo.SelectedItem = SelectedCtrlList[ 0 ];

			} else {
				CtrlCombo.SelectedIndex = -1;
			}
			CtrlPropertyGrid.SelectedObjects = GetSelectedCtrls();

			SelectTabPage();
		}

		public static void SelectForm() {
			if( null != MainForm.LayoutForm ) {
				MainForm.LayoutForm.SelectedFrame.SetFrame();
				MainForm.LayoutForm.IsSelected = true;
			}
			CtrlCombo.SelectedItem = MainForm.LayoutForm;
			CtrlPropertyGrid.Refresh();
		}

		private static void SelectTabPage() {
			// Forms and components never sit inside tab pages, so there is nothing to reveal.
			if( SelectedCtrl is IgtForm || SelectedCtrl is ILayoutComponent ) {
				return;
			}

			// Walks up until the parent is the form, selecting each tab page whose parent is a tab
			// control, so nested tabs all open. Example: button in page A of tab control T on the
			// form selects A, then stops at T.
			for( var parent = (Control)SelectedCtrl; !(parent.Parent is IgtForm); parent = parent.Parent ) {
				if( parent.Parent is AlveriaControl.AlveriaContainer.IgtTabControl ) {
					var tabControl = (AlveriaControl.AlveriaContainer.IgtTabControl)parent.Parent;
					tabControl.SelectedTab = (TabPage)parent;
				}
			}
		}

		/// <summary>選択変更</summary>
		/// <param name="ctrl">コントロール</param>
		public static void ChangeSelected( ILayoutControl ctrl ) {
			// The control's IsSelected flag, not list membership, decides whether this adds or
			// removes.
			if( ctrl.IsSelected ) {
				RemoveSelectedControl( ctrl );

			} else {
				AddSelectedControl( ctrl );
			}
		}

		/// <summary>追加選択</summary>
		/// <param name="ctrl">コントロール</param>
		private static void AddSelectedControl( ILayoutControl ctrl ) {
			// Multi-selection stays among siblings: a control with a different parent than the
			// first entry discards the existing selection.
			if( 0 < SelectedCtrlList.Count && SelectedCtrlList[ 0 ].Parent != ctrl.Parent ) {
				SelectedCtrlList.ForEach( item => { item.IsSelected = false; } );
				SelectedCtrlList.Clear();
			}

			if( null != ctrl.SelectedFrame ) {
				ctrl.SelectedFrame.SetFrame();
			}

			ctrl.IsSelected = true;
			SelectedCtrlList.Add( ctrl );

			if( 1 == SelectedCtrlList.Count ) {
				CtrlCombo.SelectedItem = SelectedCtrlList[ 0 ];

			} else {
				CtrlCombo.SelectedIndex = -1;
			}
			CtrlPropertyGrid.SelectedObjects = GetSelectedCtrls();

			SelectTabPage();
		}

		/// <summary>選択解除</summary>
		/// <param name="ctrl">コントロール</param>
		private static void RemoveSelectedControl( ILayoutControl ctrl ) {
			ctrl.IsSelected = false;
			SelectedCtrlList.Remove( ctrl );

			// With nothing left, the layout form becomes the shown object.
			if( 0 == SelectedCtrlList.Count ) {
				SelectForm();

			} else if( 1 == SelectedCtrlList.Count ) {
				CtrlCombo.SelectedItem = SelectedCtrlList[ 0 ];
				CtrlPropertyGrid.SelectedObject = SelectedCtrlList[ 0 ];

			} else {
				CtrlCombo.SelectedIndex = -1;
				CtrlPropertyGrid.SelectedObjects = GetSelectedCtrls();
			}
		}

		/// <summary>
		/// Only empties the list; IsSelected flags, combo and grid are left as they were.
		/// </summary>
		public static void ClearSelected() {
			SelectedCtrlList.Clear();
		}

		/// <summary>コントロールのフレームをリセットする</summary>
		public static void ResetSelectFrame() {
			// Repositions the frame of each still-selected control, skipping those without one.
			SelectedCtrlList.ForEach( item => {
				if( null != item.SelectedFrame ) {
					item.SelectedFrame.SetFrame();
				}
			} );
		}

		public static void SelectAllControl() {
			// A selected component delegates select-all to the component panel.
			if( SelectedCtrl is ILayoutComponent ) {
				ComponentPanel.SelectAllComponent();

			} else {
				var ctrls = new List<ILayoutControl>();
				// A selected container or form yields its children, any other control its
				// siblings; only visible layout controls are collected.
				foreach( Control ctrl in (((SelectedCtrl is ILayoutContainer || SelectedCtrl is IgtForm)) ? (Control)SelectedCtrl : SelectedCtrl.Parent).Controls ) {
					var control = ctrl as ILayoutControl;
					if( null != control && control.LayoutVisible ) {
						ctrls.Add( control );
					}
				}

				// With no candidates the current selection is left unchanged.
				if( 0 < ctrls.Count ) {
					SelectControls( ctrls.ToArray() );
				}
			}
		}

		public static void HideAllSelectControl() {
			SelectedCtrlList.ForEach( item => { item.IsSelected = false; } );
			SelectedCtrlList.Clear();
			// Also clears the form's flag, but the combo and grid are not updated.
			MainForm.LayoutForm.IsSelected = false;
		}
	}
}
