/*
 * Static hub that places, moves, names and registers the designer's layout controls through shared
 * UI objects (the combo box, property grid, component panel and splitter), which must be assigned
 * before any method runs. The combo box items act as the registry of live controls: naming,
 * duplicate checks and lookup all search them, and AlveriaProject.Reflection rebuilds the saved
 * list from them. A new visual control goes either into the deepest visible container under the
 * mouse or into a parent chosen from the selection. It is checked against the nesting limit,
 * centered, staggered while it overlaps, then registered and selected. Components go to the
 * component storage panel instead. Moves record undo data before reparenting. Removal hides
 * controls and unregisters them rather than disposing them, and ReAddControl reverses that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Alveria.AlveriaControl;
using Alveria.AlveriaControl.DragModule;
using Alveria.AlveriaControl.AlveriaContainer;
using Alveria.AlveriaControl.AlveriaType.AlveriaTab;
using Alveria.ModuleControl;
using Alveria.UndoRedo;

namespace Alveria
{
    public static class ControlManager
    {
        /// <summary>
        /// Depth limit; checks use a strict comparison, so a depth of exactly 30 is still allowed.
        /// </summary>
        private const int MaxNestCount = 30;

        /// <summary>
        /// レイアウトフォーム
        /// </summary>
        private static IgtForm LayoutForm
        {
            // Read through MainForm on every access so it always follows the current form.
            get { return MainForm.LayoutForm; }
        }

        /// <summary>
        /// コントロールコンボボックス
        /// </summary>
        public static ControlComboBox CtrlCombo { get; set; }

        /// <summary>
        /// コントロールのプロパティを表示する
        /// </summary>
        public static ControlPropertyGrid CtrlPropertyGrid { get; set; }

        /// <summary>
        /// コンポーネントストレージ
        /// </summary>
        public static ComponentStragePanel ComponentPanel { get; set; }

        /// <summary>
        /// コンポーネントストレージのスプリッタ
        /// </summary>
        public static Splitter ComponentSplitter { get; set; }


        /// <summary>
        /// Registers the form and, recursively, its visible descendants, then selects the form.
        /// </summary>
        public static void AddForm(IgtForm form)
        {
            CtrlCombo.Items.Add(form);
            AddChildControl(form);
            ControlSelectManager.SelectForm();
        }

        /// <summary>
        /// Names the control and initializes its parameters before placement. Components always
        /// succeed. For other controls a failed placement disposes the control, shows an error and
        /// records no undo.
        /// </summary>
        public static void AddControl(ILayoutControl addCtrl, bool isMousePosition)
        {
            SetOriginalName(addCtrl);
            addCtrl.InitLayoutParam();

            if (addCtrl is ILayoutComponent)
            {
                AddComponent((ILayoutComponent)addCtrl);
                ControlSelectManager.SelectControl(addCtrl);
            }
            else if (!(isMousePosition ? AddControl(addCtrl, Control.MousePosition) : AddControl(addCtrl)))
            {
                ((Control)addCtrl)?.Dispose();
                MessageBox.Show("コントロールの階層が深すぎるため追加できません。"
                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            UndoManager.AddUndoData(new AddRemoveUndoData(addCtrl));
        }

        /// <summary>
        /// 選択コントロールに配置（コントロールビュー・ClickAddから呼ばれる時に使用）
        /// </summary>
        /// <param name="ctrl"></param>
        /// <returns></returns>
        private static bool AddControl(ILayoutControl ctrl)
        {
            // Passes 0 as the extra depth, so only the target parent's depth is checked.
            return AddControls(new[] { ctrl }, 0);
        }

        /// <summary>
        /// 選択されているコントロールの中に配置
        /// </summary>
        /// <param name="ctrls">追加する対象のコントロール</param>
        /// <param name="nest">ネストする数（コントロールビュー・Undo・Redoから追加するときは設定する）</param>
        /// <returns>true:正常追加、false:MaxNestCountを超えて追加しない</returns>
        public static bool AddControls(ILayoutControl[] ctrls, int nest)
        {
            // The target parent depends on the selection. A selected container receives the
            // controls; a tab control takes only tab pages, so, as under the mouse, its selected
            // page receives them, and one with no pages is passed over like any other control.
            // A selected form or component sends them to the layout form. Any other selection
            // sends them to its own parent.
            object selCtrl = ControlSelectManager.SelectedCtrl;
            // For a non-tab selection tabCtrl is null, and null != 0 is true, so every container
            // passes this test; only a tab control with zero pages fails it.
            var tabCtrl = selCtrl as IgtTabControl;
            Control currentCtrl; // 現在位置から開始するためのコントロール
            if (selCtrl is ILayoutContainer && tabCtrl?.TabCount != 0)
            {
                // A non-tab container gets null from the null-conditional access and falls back to
                // itself.
                currentCtrl = tabCtrl?.SelectedTab ?? (Control)selCtrl;
            }
            else if (selCtrl is IgtForm || selCtrl is ILayoutComponent)
            {
                currentCtrl = LayoutForm;
            }
            else
            {
                currentCtrl = ((Control)selCtrl).Parent;
            }

            // 追加後のネスト数を調べて指定の数以上ならば追加しない
            var currentNest = IgtControlUtility.GetNestCount(currentCtrl, LayoutForm); // formからだとIgtFormがネスト数に入ってしまうので
            // e.g. a target depth of 25 plus nest 6 gives 31 and is rejected; 24 plus 6 gives 30
            // and is accepted.
            if (MaxNestCount < currentNest + nest)
            {
                return false;
            }

            var addCtrls = new List<Control>();
            foreach (Control ctrl in ctrls)
            {
                // Only controls without a parent are positioned and added below; the loop further
                // down still names and registers every control passed in.
                if (ctrl.Parent == null)
                {
                    addCtrls.Add(ctrl);
                }
            }
            var addCtrlsArray = addCtrls.ToArray();

            // 追加するコントロールを左上揃えにしてRectangleを作成
            var rect = GetRectangleFromControls(addCtrlsArray);
            // 追加するコントロールを親コントロールに移動
            var movePt = new Point(
                (currentCtrl.ClientSize.Width - rect.Width) / 2 - rect.Left,
                (currentCtrl.ClientSize.Height - rect.Height) / 2 - rect.Top);
            OffsetControls(addCtrlsArray, movePt);

            // 親コントロールにすでにコントロールが置かれている場合ずらす処理
            while (CheckSameControlLocation(currentCtrl, addCtrlsArray))
            {
                OffsetControls(addCtrlsArray, new Point(5, 5));
            }

            // Each name is resolved against the combo box as it grows, so controls in the same
            // batch never receive the same generated name.
            for (int i = ctrls.Length - 1; -1 < i; i--)
            {
                SetOriginalName(ctrls[i]);
                CtrlCombo.Items.Add(ctrls[i]);
            }

            currentCtrl.Controls.AddRange(addCtrlsArray);

            // Bringing the controls forward in reverse order leaves the first array element
            // front-most.
            for (int i = addCtrlsArray.Length - 1; -1 < i; i--)
            {
                addCtrlsArray[i].BringToFront();
            }

            ControlSelectManager.SelectControls(addCtrlsArray.Cast<ILayoutControl>().ToArray());

            return true;
        }

        /// <summary>
        /// マウスの位置のコントロールに配置
        /// </summary>
        /// <param name="layCtrl"></param>
        /// <param name="mpt"></param>
        /// <returns></returns>
        private static bool AddControl(ILayoutControl layCtrl, Point mpt)
        {
            // Target is the deepest visible container under the screen point, or the layout form
            // itself.
            Control parentCtrl = GetContainsControl(LayoutForm, mpt);

            // Only the parent's depth is counted here, not any children of the new control.
            if (MaxNestCount < IgtControlUtility.GetNestCount(parentCtrl, LayoutForm))
            {
                return false;
            }

            var ctrl = (Control)layCtrl;
            // Converts the screen point into the parent's client coordinates, so the control's
            // top-left corner lands at the mouse.
            ctrl.Location = parentCtrl.PointToClient(mpt);
            ctrl.Parent = parentCtrl;
            ctrl.BringToFront();
            CtrlCombo.Items.Add(ctrl);
            ControlSelectManager.SelectControl(layCtrl);

            return true;
        }

        /// <summary>
        /// Controlをマウスの位置に応じて移動
        /// </summary>
        /// <param name="bpt">開始位置</param>
        /// <param name="dragItems"></param>
        /// <returns>移動時に限界のネスト数を超えていなければtrue</returns>
        public static bool MoveControls(Point bpt, DragItem[] dragItems)
        {
            // If the mouse has not moved, no undo entry is made, but the controls are still
            // detached and re-added below.
            Point npt = Control.MousePosition; // 終了点
            // Every dragged control is treated as coming from the first item's old parent.
            Control oldParent = dragItems[0].OldParent;
            MoveUndoData moveUndo = null;

            if (bpt != npt)
            {
                int count = dragItems.Length;
                var ctrls = new ILayoutControl[count];
                var posis = new Point[count];
                var indexes = new int[count];
                for (int i = 0; i < count; i++)
                {
                    ctrls[i] = (ILayoutControl)dragItems[i].Ctrl;
                    posis[i] = dragItems[i].OldLocation;
                    indexes[i] = dragItems[i].Index;
                }
                moveUndo = new MoveUndoData(ctrls, posis, oldParent, indexes);
            }

            foreach (var item in dragItems)
            {
                // Detaching first keeps the dragged containers from being found as their own drop
                // target by GetContainsControl.
                item.Ctrl.Parent = null;
            }

            Control nowCtrl = GetContainsControl(LayoutForm, npt); // 置こうとしているコントロール
            bool isSameParent = nowCtrl == oldParent; // 元々あるコントロールの中に置くかどうか

            if (!isSameParent)
            {
                // The depth of the target plus the deepest subtree among the dragged controls;
                // dropping back into the same parent skips this check because depths stay the
                // same.
                int nest = IgtControlUtility.GetNestCount(nowCtrl, LayoutForm);
                int maxChildNest = 0;
                foreach (DragItem dragItem in dragItems)
                {
                    int childNest = IgtControlUtility.GetMaxNestCount(dragItem.Ctrl);
                    if (maxChildNest < childNest)
                    {
                        maxChildNest = childNest;
                    }
                }

                // MaxNestCountを超えるかどうか調べる
                if (MaxNestCount < nest + maxChildNest)
                {
                    // Rolls back by restoring each control to its old parent, location and child
                    // index, and records no undo.
                    for (int i = dragItems.Length - 1; i != -1; i--)
                    {
                        DragItem item = dragItems[i];
                        oldParent.Controls.Add(item.Ctrl);
                        item.Ctrl.Location = item.OldLocation;
                        oldParent.Controls.SetChildIndex(item.Ctrl, item.Index);
                    }
                    return false;
                }
            }

            // ドラッグ先のコントロールに移動する
            for (int i = dragItems.Length - 1; i != -1; i--)
            {
                DragItem item = dragItems[i];
                nowCtrl.Controls.Add(item.Ctrl);
                // The current Location is taken as layout-form client coordinates and converted to
                // the target's, e.g. (120,80) with the target's client origin at form point
                // (100,50) becomes (20,30).
                Point disPoint = LayoutForm.PointToScreen(item.Ctrl.Location);
                item.Ctrl.Location = nowCtrl.PointToClient(disPoint);
                // The same parent keeps the original z-order index; a new parent puts the control
                // in front.
                if (isSameParent)
                {
                    nowCtrl.Controls.SetChildIndex(item.Ctrl, item.Index);
                }
                else
                {
                    item.Ctrl.BringToFront();
                }
            }

            if (moveUndo != null)
            {
                UndoManager.AddUndoData(moveUndo);
            }

            return true;
        }

        /// <summary>
        /// Only records undo data for a component drag when the mouse has moved; the actual
        /// repositioning happens outside this method.
        /// </summary>
        public static void MoveComponent(Point bpt, DragItem[] dragItems)
        {
            if (bpt == Control.MousePosition)
            {
                return;
            }
            int count = dragItems.Length;
            var ctrls = new ComponentStrageItem[count];
            var posis = new Point[count];
            for (int i = 0; i < count; i++)
            {
                ctrls[i] = (ComponentStrageItem) dragItems[i].Ctrl;
                posis[i] = dragItems[i].OldLocation;
            }
            UndoManager.AddUndoData(new ComponentMoveUndoData(ctrls, posis));
        }

        /// <summary>
        /// 配置可能なコントロールから最終的にどのコントロールに置くか
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        private static Control GetContainsControl(Control parent, Point pt)
        {
            // コントロールビュー上でpt位置にあるコントロールを調べる
            for (int i = 0; i < parent.Controls.Count; i++)
            {
                Control child = parent.Controls[i];
                // Only visible containers are candidates. The first match in Controls order wins,
                // which in WinForms is the front-most control.
                if (child is ILayoutContainer && child.Visible)
                {
                    var tabCtrl = child as IgtTabControl;
                    if (tabCtrl != null)
                    {
                        // 選択されているタブページをchildにします。
                        if (tabCtrl.TabPages.Count == 0)
                        {
                            // A tab control with no pages has no page to drop into and is passed
                            // over.
                            continue;
                        }
                        else
                        {
                            child = tabCtrl.SelectedTab;
                        }
                    }

                    Point pt2 = child.PointToClient(pt);
                    if (child.ClientRectangle.Contains(pt2))
                    {
                        // ネストが深くしていく
                        return GetContainsControl(child, pt);
                    }
                }
            }
            // No child container contains the point, so the current parent is the drop target.
            return parent;
        }

        /// <summary>
        /// Controlsのすべてが収まる範囲がRectangleで返されます。
        /// </summary>
        /// <param name="ctrls">Controls</param>
        /// <returns>収まる範囲のRectangle</returns>
        private static Rectangle GetRectangleFromControls(Control[] ctrls)
        {
            // コントロールたちが収まる範囲を決める
            using (var f = new Form())
            {
                // A temporary minimized form without a taskbar entry gives all the controls one
                // common parent, so their bounds are compared in one coordinate space.
                f.WindowState = FormWindowState.Minimized;
                f.ShowInTaskbar = false;
                f.Show();
                // The first control seeds the bounds; the loop then widens them.
                Control ctrl = ctrls[0];
                ctrl.Parent = f;
                int left = ctrl.Left;
                int top = ctrl.Top;
                int right = ctrl.Right;
                int bottom = ctrl.Bottom;
                foreach (Control item in ctrls)
                {
                    item.Parent = f;
                    if (item.Left < left)
                    {
                        left = item.Left;
                    }
                    if (item.Top < top)
                    {
                        top = item.Top;
                    }
                    if (right < item.Right)
                    {
                        right = item.Right;
                    }
                    if (bottom < item.Bottom)
                    {
                        bottom = item.Bottom;
                    }
                }
                // Detaches the controls before the using block disposes the form, so they are not
                // disposed with it; they come out with no parent.
                f.Controls.Clear();
                return new Rectangle(left, top, right - left, bottom - top);
            }
        }

        /// <summary>
        /// 親のコントロールの中に同じX座標とY座標が配置されているかどうか
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="ctrls"></param>
        /// <returns></returns>
        private static bool CheckSameControlLocation(Control parent, Control[] ctrls)
        {
            // True only if every control matches the exact location of some visible layout control
            // in the parent; hidden, deleted ones are ignored.
            foreach (Control tempCtrl in ctrls)
            {
                bool checkSame = false;
                foreach (Control parentChildCtrl in parent.Controls)
                {
                    var ctrl = parentChildCtrl as ILayoutControl;
                    if (ctrl != null && ctrl.LayoutVisible && tempCtrl.Location == parentChildCtrl.Location)
                    {
                        checkSame = true;
                        break;
                    }
                }
                if (!checkSame)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Controlsをオフセットする
        /// </summary>
        /// <param name="ctrls">オフセットするControls</param>
        /// <param name="offset">どのくらいオフセットするか</param>
        private static void OffsetControls(Control[] ctrls, Point offset)
        {
            foreach (Control ctrl in ctrls)
            {
                ctrl.Left = ctrl.Left + offset.X;
                ctrl.Top = ctrl.Top + offset.Y;
            }
        }

        /// <summary>
        /// Componentを追加する
        /// </summary>
        /// <param name="component"></param>
        private static void AddComponent(ILayoutComponent component)
        {
            AddComponents(new[] {component}, true);
        }

        /// <summary>
        /// コンポーネントストレージにコンポーネントを置く
        /// </summary>
        /// <param name="components">追加したいコンポーネント群</param>
        /// <param name="isAutoSetLocation">自動で場所の設定を行うかどうか</param>
        public static void AddComponents(ILayoutComponent[] components, bool isAutoSetLocation)
        {
            // Each component is initialized, placed in the storage panel, and registered in the
            // combo box; the panel and its splitter are shown, with the splitter brought to the
            // front.
            foreach (var component in components)
            {
                component.InitLayoutParam();
                ComponentPanel.AddComponent(component, isAutoSetLocation);
                ComponentSplitter.Visible = true;
                ComponentPanel.Visible = true;
                ComponentSplitter.BringToFront();
                CtrlCombo.Items.Add(component);
            }
        }

        /// <summary>
        /// 展開し直す
        /// </summary>
        /// <param name="ctrls"></param>
        public static void ReAddControl(ILayoutControl[] ctrls)
        {
            // Reverses RemoveControl: a container's visible descendants are registered before the
            // container itself, then the controls are made visible again and selected.
            foreach (ILayoutControl item in ctrls)
            {
                var container = item as ILayoutContainer;
                if (container != null)
                {
                    AddChildControl((Control)container); // これしないとコンテナの子が正しく設定できない
                }
                item.LayoutVisible = true;
                CtrlCombo.Items.Add(item);
            }
            ControlSelectManager.SelectControls(ctrls);
        }

        /// <summary>
        /// 表示されている子コントロールを見つけてコンボに追加（削除・Undoで隠れているものは載せない）
        /// </summary>
        /// <param name="parent"></param>
        private static void AddChildControl(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // Comparing with true skips both non-layout controls, which give null, and
                // controls hidden by delete or undo.
                if ((ctrl as ILayoutControl)?.LayoutVisible == true)
                {
                    if (ctrl is ILayoutContainer)
                    {
                        AddChildControl(ctrl);
                    }
                    CtrlCombo.Items.Add(ctrl);
                }
            }
        }

        /// <summary>
        /// Hides rather than disposes; a container's whole subtree leaves the combo box whatever
        /// its visibility, and selection falls back to the form.
        /// </summary>
        public static void RemoveControl(ILayoutControl[] ctrls)
        {
            foreach (ILayoutControl item in ctrls)
            {
                var container = item as ILayoutContainer;
                if (container != null)
                {
                    RemoveChildControl((Control)container);
                }
                item.LayoutVisible = false;
                CtrlCombo.Items.Remove(item);
            }
            ControlSelectManager.SelectForm();
        }

        private static void RemoveChildControl(Control parent)
        {
            foreach (Control ctrl in parent.Controls)
            {
                if (ctrl is ILayoutContainer)
                {
                    RemoveChildControl(ctrl);
                }
                CtrlCombo.Items.Remove(ctrl);
            }
        }

        /// <summary>
        /// Registers only the pages themselves, not any controls inside them.
        /// </summary>
        public static void AddTabPage(IgtTabPage[] tabPages)
        {
            Array.ForEach(tabPages, tabPage =>
            {
                CtrlCombo.Items.Add(tabPage);
            });
        }

        /// <summary>
        /// Unregisters each page together with its whole subtree.
        /// </summary>
        public static void RemoveTabPage(IgtTabPage[] tabPages)
        {
            foreach (TabPage item in tabPages)
            {
                RemoveChildControl(item);
                CtrlCombo.Items.Remove(item);
            }
        }

        /// <summary>
        /// 全てのコントロールを削除
        /// </summary>
        public static void Clear()
        {
            // Empties the component panel, the registry and the selection; the layout form's
            // controls are left as they are.
            ComponentPanel.ClearComponent();

            CtrlCombo.Items.Clear();


            ControlSelectManager.ClearSelected();
        }

        /// <summary>
        /// コントロールのオリジナル名（ControlTypeControl.btn1、ControlTypeControl.btn4）を設定する
        /// </summary>
        /// <param name="ctrl">名前をつけるコントロール</param>
        public static void SetOriginalName(ILayoutControl ctrl)
        {
            // 何もコントロールを使用していないかコントロールの名前が被っていないか
            var ctrls = CtrlCombo.Items.Cast<ILayout>().ToArray();
            // A non-empty name is kept only if no registered item already uses it; a control
            // already in the combo box finds its own name here and is renumbered.
            if (ctrl.Name.Length > 0 && !Array.Exists(ctrls, item => item.Name == ctrl.Name))
            {
                return;
            }

            string typeName = ctrl.TypeName;
            // Matches only the type name followed by digits.
            var match = new Regex("^" + typeName + "[0-9]+$");
            ILayout[] sameCtrls = Array.FindAll(ctrls, item => match.IsMatch(item.Name) && item != ctrl);
            // Picks the lowest free number starting at 1, e.g. with btn1, btn2 and btn4 taken the
            // result is btn3.
            int incNum = 1;
            string originalName = typeName + incNum;
            while (Array.Exists(sameCtrls, item => item.Name == originalName))
            {
                originalName = typeName + (++incNum);
            }

            ctrl.Name = originalName;
        }

        /// <summary>
        /// オリジナル名が被っていないか
        /// </summary>
        /// <param name="newName"></param>
        /// <returns>true:被っていない, false:被っている</returns>
        public static bool DuplicationCheckName(ILayout ctrl, string newName)
        {
            // The control itself is excluded, so keeping its current name counts as no duplicate.
            var hasControl = Array.Find(CtrlCombo.Items.Cast<ILayoutControl>().ToArray(),
                item => item != ctrl && item.Name == newName);
            return hasControl == null;
        }

        /// <summary>
        /// 名前からコントロールを取得してくる
        /// </summary>
        /// <param name="name">コントロールの名前</param>
        /// <returns>コントロール</returns>
        public static ILayoutControl GetControlFromName(string name)
        {
            // Returns the first match in combo box order, or null.
            return Array.Find(CtrlCombo.Items.Cast<ILayoutControl>().ToArray(),
                item => item.Name == name);
        }

    }
}
