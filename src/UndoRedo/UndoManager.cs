using Alveria;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alveria.UndoRedo
{
    /// <summary>
    /// Keeps the application-wide undo and redo history as two static stacks of IUndoData entries.
    /// It keeps MainForm's undo and redo buttons and its unsaved flag in step with them. An entry
    /// moves between the stacks on each Undo or Redo and is executed each time, so each entry's
    /// Execute has to reverse whatever its previous run did.
    /// </summary>
    public class UndoManager
    {
        private static System.Collections.Generic.Stack<IUndoData> UndoStack = new System.Collections.Generic.Stack<IUndoData>();

        private static System.Collections.Generic.Stack<IUndoData> RedoStack = new System.Collections.Generic.Stack<IUndoData>();

        public static bool CanUndo
        {
            get
            {
                return (0 < UndoStack.Count);
            }
        }

        public static bool CanRedo
        {
            get
            {
                return (0 < RedoStack.Count);
            }
        }

        public static void AddUndoData(IUndoData data)
        {
            // Any new action clears the redo history, disposing entries that implement
            // IDisposable, and leaves redo disabled.
            UndoStack.Push(data);
            ClearStack(RedoStack);
            MainForm.SetUndoEnabled(true, false);
            MainForm.IsSaved = false;
        }

        public static void Undo()
        {
            if (CanUndo)
            {
                // The popped entry is executed and then pushed onto the redo stack, where Redo
                // will execute it again.
                var data = UndoStack.Pop();
                data.Execute();
                RedoStack.Push(data);
                MainForm.SetUndoEnabled(CanUndo, true);
                MainForm.IsSaved = false;
            }
        }

        public static void Redo()
        {
            if (CanRedo)
            {
                var data = RedoStack.Pop();
                data.Execute();
                UndoStack.Push(data);
                MainForm.SetUndoEnabled(true, CanRedo);
                MainForm.IsSaved = false;
            }
        }

        private static void ClearStack(System.Collections.Generic.Stack<IUndoData> stack)
        {
            while (0 < stack.Count)
            {
                // Entries that do not implement IDisposable are simply dropped.
                var data = stack.Pop() as IDisposable;
                if (data != null)
                {
                    data.Dispose();
                }
            }
        }

        public static void Clear()
        {
            ClearStack(UndoStack);
            ClearStack(RedoStack);
            // Clear leaves IsSaved unchanged, unlike AddUndoData, Undo and Redo.
            MainForm.SetUndoEnabled(false, false);
        }
    }
}
