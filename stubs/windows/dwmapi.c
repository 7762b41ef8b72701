/*
 * Stand-in for Windows' dwmapi.dll (MainForm.ThemeTitleBar), built as libdwmapi.so for Mono.
 * There is no window manager to theme a caption here: it reports E_NOTIMPL, which the caller ignores.
 */
#include <stdint.h>

int32_t DwmSetWindowAttribute(void *window, uint32_t attribute, const void *value, uint32_t size)
{
    (void)window; (void)attribute; (void)value; (void)size;
    return (int32_t)0x80004001u;
}
