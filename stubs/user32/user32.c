/*
 * Stand-in for the Windows user32.dll, which does not exist under Mono on Linux.
 * Only the functions that src/AlveriaControl/DragModule/NativeMethods.cs declares are here.
 * Under Mono the window handles are Mono's own, so a message is handed to Mono's Windows Forms
 * driver (System.Windows.Forms.XplatUI.SendMessage) through the runtime's embedding API, whose
 * functions the mono executable exports. Combo boxes have no native child windows to report.
 * Built into libuser32.so beside Alveria.exe; Alveria.exe.config maps user32.dll to it.
 */
#include <stddef.h>

void *mono_image_loaded(const char *name);
void *mono_class_from_name(void *image, const char *name_space, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void *mono_object_unbox(void *obj);

/* SendMessage: the window's WndProc gets the message, and its result comes back. */
void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
	static void *method;
	void *args[] = { &hWnd, &msg, &wParam, &lParam };
	if (method == NULL)
		method = mono_class_get_method_from_name(
			mono_class_from_name(mono_image_loaded("System.Windows.Forms"), "System.Windows.Forms", "XplatUI"),
			"SendMessage", 4);
	return *(void **)mono_object_unbox(mono_runtime_invoke(method, NULL, args, NULL));
}

/* GetComboBoxInfo: the combo box has no native edit or list window; the handles stay zero. */
int GetComboBoxInfo(void *comboBoxHandle, void *info) { return 0; }

/* SetFocus: focus stays where Windows Forms put it. */
void *SetFocus(void *hWnd) { return 0; }
