/* Stand-in for the Windows library user32.dll: the functions that QUAVIVIA.ScreenSaver imports.
   It keeps a screen saver of its own (active flag, timeout in seconds, never running) and has no desktop windows.
   Built as libuser32.so, which Mono loads for [DllImport("user32.dll")]. */
#include <stddef.h>

#define SPI_GETSCREENSAVETIMEOUT 14
#define SPI_SETSCREENSAVETIMEOUT 15
#define SPI_GETSCREENSAVEACTIVE 16
#define SPI_SETSCREENSAVEACTIVE 17
#define SPI_GETSCREENSAVERRUNNING 114

static int screenSaverActive = 1;
static int screenSaverTimeout = 600;

int SystemParametersInfo(int action, int param, int *value, int flags)
{
    (void)flags;
    switch (action) {
    case SPI_GETSCREENSAVEACTIVE: *value = screenSaverActive; return 1;
    case SPI_SETSCREENSAVEACTIVE: screenSaverActive = param != 0; return 1;
    case SPI_GETSCREENSAVETIMEOUT: *value = screenSaverTimeout; return 1;
    case SPI_SETSCREENSAVETIMEOUT: screenSaverTimeout = param; return 1;
    case SPI_GETSCREENSAVERRUNNING: *value = 0; return 1;
    default: return 0;
    }
}

/* no desktop of the screen saver and no windows on it */
void *OpenDesktop(const char *name, int flags, int inherit, unsigned int access) { (void)name; (void)flags; (void)inherit; (void)access; return NULL; }
int CloseDesktop(void *desktop) { return desktop != NULL; }
int EnumDesktopWindows(void *desktop, int (*callback)(void *, void *), void *param) { (void)callback; (void)param; return desktop != NULL; }
int IsWindowVisible(void *window) { (void)window; return 0; }
int PostMessage(void *window, int message, int wParam, int lParam) { (void)message; (void)wParam; (void)lParam; return window != NULL; }
void *GetForegroundWindow(void) { return NULL; }
