/*
 * Stand-in for the Windows user32.dll, which does not exist under Mono on Linux.
 * Only the functions that src/AlveriaControl/DragModule/NativeMethods.cs declares are here.
 * Mono's Windows Forms draws its own child windows, so there are no native child windows to
 * report or to forward messages to: each call answers "nothing done" and lets the program run.
 * Built into libuser32.so beside Alveria.exe; Alveria.exe.config maps user32.dll to it.
 */
#include <string.h>

/* SendMessage: no native window receives the message. */
void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam) { return 0; }

/* GetComboBoxInfo: the combo box has no native edit or list window; the handles stay zero. */
int GetComboBoxInfo(void *comboBoxHandle, void *info) { return 0; }

/* SetFocus: focus stays where Windows Forms put it. */
void *SetFocus(void *hWnd) { return 0; }
