/*
 * Stand-in for the parts of Windows' user32.dll that DorleNia calls (Corel.cs, MainForm.cs,
 * Theme.cs), built as libuser32.so for Mono. No CorelDRAW window exists here: no window is in
 * front, no window has a rectangle or can be printed, and no owner is set.
 */
#include <stdint.h>

void *GetForegroundWindow(void) { return 0; }

int GetWindowRect(void *window, int32_t *rect) { (void)window; (void)rect; return 0; }

int PrintWindow(void *window, void *dc, uint32_t flags) { (void)window; (void)dc; (void)flags; return 0; }

intptr_t SetWindowLongPtrW(void *window, int index, intptr_t value) { (void)window; (void)index; (void)value; return 0; }
