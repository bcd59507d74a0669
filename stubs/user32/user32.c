/*
 * Stand-in for the Windows user32.dll, which does not exist under Mono on Linux.
 * Only the functions that src/AlveriaControl/DragModule/NativeMethods.cs declares are here.
 * Under Mono the window handles are Mono's own, so a message is handed to Mono's Windows Forms
 * driver (System.Windows.Forms.XplatUI.SendMessage) through the runtime's embedding API, whose
 * functions the mono executable exports. A combo box's edit and list windows are the handles of
 * the text box and list box that Mono's ComboBox keeps as its child controls.
 * Built into libuser32.so beside Alveria.exe; Alveria.exe.config maps user32.dll to it.
 */
#include <stddef.h>

void *mono_image_loaded(const char *name);
void *mono_class_from_name(void *image, const char *name_space, const char *name);
void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
void *mono_runtime_invoke(void *method, void *obj, void **params, void **exc);
void *mono_object_unbox(void *obj);
void *mono_class_get_field_from_name(void *klass, const char *name);
void mono_field_get_value(void *obj, void *field, void *value);
void *mono_object_isinst(void *obj, void *klass);

static void *FormsClass(const char *name)
{
	return mono_class_from_name(mono_image_loaded("System.Windows.Forms"), "System.Windows.Forms", name);
}

/* SendMessage: the window's WndProc gets the message, and its result comes back. */
void *SendMessage(void *hWnd, int msg, void *wParam, void *lParam)
{
	static void *method;
	void *args[] = { &hWnd, &msg, &wParam, &lParam };
	if (method == NULL)
		method = mono_class_get_method_from_name(FormsClass("XplatUI"), "SendMessage", 4);
	return *(void **)mono_object_unbox(mono_runtime_invoke(method, NULL, args, NULL));
}

/* COMBOBOXINFO; the rectangles and the button state are left as they are, no caller reads them. */
typedef struct { int size; int rectItem[4], rectButton[4]; int buttonState; void *combo, *item, *list; } ComboBoxInfo;

/* The handle of a child control kept in the combo box's field, or zero where there is none. */
static void *ChildHandle(void *combo, const char *field)
{
	void *child = NULL;
	mono_field_get_value(combo, mono_class_get_field_from_name(FormsClass("ComboBox"), field), &child);
	return child == NULL ? NULL : *(void **)mono_object_unbox(
		mono_runtime_invoke(mono_class_get_method_from_name(FormsClass("Control"), "get_Handle", 0), child, NULL, NULL));
}

/* GetComboBoxInfo: the combo box's own handle, its text box (edit) and its list box. */
int GetComboBoxInfo(void *comboBoxHandle, ComboBoxInfo *info)
{
	void *args[] = { &comboBoxHandle };
	void *combo = mono_object_isinst(mono_runtime_invoke(
		mono_class_get_method_from_name(FormsClass("Control"), "FromHandle", 1), NULL, args, NULL), FormsClass("ComboBox"));
	if (combo == NULL)
		return 0;
	info->combo = comboBoxHandle;
	info->item = ChildHandle(combo, "textbox_ctrl");
	info->list = ChildHandle(combo, "listbox_ctrl");
	return 1;
}

/* SetFocus: focus stays where Windows Forms put it. */
void *SetFocus(void *hWnd) { return 0; }
