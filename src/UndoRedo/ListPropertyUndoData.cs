/*
 * Restores a list-valued property of a layout control through reflection, so each Execute swaps
 * two item sets. It gets the list object through the PropertyDescriptor, copies its current items
 * into an array, clears the list, adds the stored items with AddRange, and keeps the copied ones.
 * The list type must have Count, Clear and AddRange(T[]), plus either CopyTo(T[], int) or a
 * default indexer that takes an int.
 */
using Alveria.AlveriaControl;
using System;
using System.ComponentModel;
using System.Reflection;

namespace Alveria.UndoRedo
{
    public class ListPropertyUndoData<T> : IUndoData, IDisposable
    {
        private readonly ILayoutControl Ctrl;

        private T[] OldValues;
        private PropertyDescriptor Descriptor;

        public ListPropertyUndoData(ILayoutControl ctrl, T[] oldValues, PropertyDescriptor descriptor)
        {
            Ctrl = ctrl;
            OldValues = oldValues;
            Descriptor = descriptor;
        }

        public void Execute()
        {
            ControlSelectManager.HideAllSelectControl();
            object currentList = Descriptor.GetValue(Ctrl);
            Type currentListType = currentList.GetType();
            int valueCount = (int)currentListType.GetProperty("Count").GetValue(currentList);
            T[] currentValues = new T[valueCount];
            MethodInfo copyMethod = currentListType.GetMethod("CopyTo", new Type[] { typeof(T[]), typeof(int) });
            if (copyMethod != null)
                copyMethod.Invoke(currentList, new object[] { currentValues, 0 });
            else
            {
                Type[] indexParamType = new Type[] { typeof(int) };
                // Without CopyTo, the type's DefaultMemberAttribute names the indexer, which is
                // read once for each index from 0 to Count-1.
                PropertyInfo indexedProperty = currentListType.GetProperty(currentListType.GetCustomAttribute<DefaultMemberAttribute>().MemberName,
                                                                              indexParamType);
                for (int i = 0; i < valueCount; i++)
                    currentValues[i] = (T)indexedProperty.GetValue(currentList, new object[] { i });
            }
            currentListType.GetMethod("Clear", Type.EmptyTypes).Invoke(currentList, new object[0]);
            currentListType.GetMethod("AddRange", new Type[] { typeof(T[]) }).Invoke(currentList, new object[] { OldValues });
            OldValues = currentValues;
            ControlSelectManager.SelectControl(Ctrl);

            // Refreshing makes the property grid show the restored list.
            ControlManager.CtrlPropertyGrid.Refresh();
        }

        ~ListPropertyUndoData()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Whether to dispose is decided from the first stored item alone; an empty array
                // disposes nothing.
                if (OldValues.Length > 0 && OldValues[0] is IDisposable)
                    foreach (var value in OldValues)
                        ((IDisposable)value).Dispose();
            }
        }
    }
}
