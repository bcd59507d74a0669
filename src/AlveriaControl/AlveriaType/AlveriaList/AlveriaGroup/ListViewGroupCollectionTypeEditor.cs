/*
 * Modal property-grid editor for a list view's group collection. It opens
 * ListViewGroupCollectionEditForm on the collection. When the dialog returns OK, it records the
 * old groups for undo and then refills the same collection with the form's groups, so the property
 * keeps its instance.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.UndoRedo;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup {
    /// <summary>
    /// <see cref="IgtListViewGroupCollection"/>を編集するエディターです。
    /// </summary>
    public class ListViewGroupCollectionTypeEditor : UITypeEditor {
        /// <summary>
        /// 提供されている値を編集するために使用する編集スタイルを返します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <returns>モーダル</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.Modal;

        /// <summary>
        /// グループのコレクションを編集します。OKのときだけ、編集したグループでコレクションを置き換えます。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <param name="provider">エディターのサービス</param>
        /// <param name="value">編集する<see cref="IgtListViewGroupCollection"/></param>
        /// <returns>同じコレクション</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            // Without the editor service no dialog is shown and the collection is returned
            // unchanged.
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editService) {
                var groups = (IgtListViewGroupCollection)value;
                using (var form = new ListViewGroupCollectionEditForm(groups)) {
                    // Any result other than OK leaves the collection as it was and adds no undo
                    // entry.
                    if (editService.ShowDialog(form) == DialogResult.OK) {
                        //編集前のグループをUndo用に登録します。
                        UndoManager.AddUndoData(new ListPropertyUndoData<IgtListViewGroup>((ILayoutControl)context.Instance, groups.ToArray(), context.PropertyDescriptor));

                        //編集したグループに入れ替えます。
                        groups.Clear();
                        // The undo entry copied the old groups with ToArray before Clear emptied
                        // the collection; in the other order the snapshot would be empty.
                        // form.Groups is read here, before the using block disposes the form.
                        groups.AddRange(form.Groups);
                    }
                }
            }
            //コレクションは直接変更するので、同じインスタンスを返します。
            return value;
        }
    }
}
