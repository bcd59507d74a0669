/*
 * Lets a property grid pick the group of a list view item from a drop-down list. EditValue gets
 * the Windows Forms editor service from the provider and takes the item being edited from the
 * context. It then opens a ListViewGroupDropDown over that item's Groups, starting from the
 * current value. The choice made there becomes the new property value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaItem;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaGroup {
    /// <summary>
    /// <see cref="IgtListViewItem"/>のグループを選択するエディターです。
    /// </summary>
    public class ListViewGroupTypeEditor : UITypeEditor {
        /// <summary>
        /// 提供されている値を編集するために使用する編集スタイルを返します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <returns>ドロップダウン</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) => UITypeEditorEditStyle.DropDown;

        /// <summary>
        /// アイテムが属するリストビューのグループから選択します。
        /// </summary>
        /// <param name="context">書式指定コンテキスト</param>
        /// <param name="provider">エディターのサービス</param>
        /// <param name="value">現在のグループ</param>
        /// <returns>選択したグループ、(なし)を選択したときは null</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editService) {
                // The instance being edited must be an IgtListViewItem. If it is not, this cast
                // throws InvalidCastException.
                var item = (IgtListViewItem)context.Instance;
                // The drop-down control is disposed when this block ends, which is after
                // SelectedGroup has been read.
                using (var control = new ListViewGroupDropDown()) {
                    control.ShowDropDown(editService, (IgtListViewGroup)value, item.Groups);
                    return control.SelectedGroup;
                }
            }
            // When the provider has no editor service, nothing is shown and the current group is
            // kept.
            return value;
        }
    }
}
