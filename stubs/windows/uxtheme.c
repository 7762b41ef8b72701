/*
 * Stand-in for Windows' uxtheme.dll (MainForm.UseSystemDark), built as libuxtheme.so for Mono.
 * Mono draws its own controls, so nothing is themed: it reports E_NOTIMPL, which the caller ignores.
 */
#include <stdint.h>

int32_t SetWindowTheme(void *window, const uint16_t *appName, const uint16_t *idList)
{
    (void)window; (void)appName; (void)idList;
    return (int32_t)0x80004001u;
}
