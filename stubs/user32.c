/*
 * Stand-in for Windows' user32.dll, built off Windows as libuser32.so beside the program
 * so that Mono finds the two functions that LProgress imports.
 * An X11 window has no Win32 system menu: GetSystemMenu answers 0, and so
 * LProgress.CloseButtonDisabled leaves the window as it is; RemoveMenu answers 0 (nothing removed).
 */
#include <stdint.h>

intptr_t GetSystemMenu(intptr_t hWnd, int bRevert)
{
    return 0;
}

int RemoveMenu(intptr_t hMenu, unsigned int uPosition, unsigned int uFlags)
{
    return 0;
}
