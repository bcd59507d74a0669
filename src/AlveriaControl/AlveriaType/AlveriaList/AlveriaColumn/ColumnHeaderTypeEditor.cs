/*
 * Edits a list view's columns through ColumnHeaderEditForm. On OK, it records the old columns for
 * undo and replaces them in place with the edited clones. On Cancel, it disposes the clones. The
 * same collection object is returned in both cases.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Alveria.AlveriaControl.AlveriaCommonControl;
using Alveria.UndoRedo;

namespace Alveria.AlveriaControl.AlveriaType.AlveriaList.AlveriaColumn
{
	public class ColumnHeaderTypeEditor : UITypeEditor
	{
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
            if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
			{
				// Expects the edited object to be an IgtListView. Its small image list is passed
				// on to the clones.
				var viewBase = (IgtListView)context.Instance;
				var current = (ListView.ColumnHeaderCollection)value;
				using (var form = new ColumnHeaderEditForm(current, viewBase.SmallImageList))
                {
                    if (editorService.ShowDialog(form) == DialogResult.OK)
                    {
                        viewBase.BeginUpdate();
                        // The old columns are copied into an array first, because Clear empties
                        // the live collection that the undo record must keep.
                        ColumnHeader[] undo = new ColumnHeader[current.Count];
                        for (int i = 0; i < current.Count; i++)
                        {
                            undo[i] = current[i];
                        }
                        UndoManager.AddUndoData(new ListPropertyUndoData<ColumnHeader>((ILayoutControl)context.Instance, undo, context.PropertyDescriptor));
                        current.Clear();
                        viewBase.Columns.AddRange(form.Columns);
                        viewBase.EndUpdate();
                    }
                    else
                    {
                        // The clones were never attached to the view, so on Cancel they are
                        // disposed here.
                        foreach (IgtColumnHeader column in form.Columns)
                        {
                            column.Dispose();
                        }
                    }
				}
			}
            return value;
		}
	}
}
