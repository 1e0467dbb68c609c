/*
 * Reads and changes the Windows screen saver settings through user32's SystemParametersInfo, with
 * typed wrappers for the enabled flag, the timeout in seconds and whether a screen saver is
 * running now. Each getter passes a local by reference for Windows to fill and returns that local;
 * the bool result of the call itself is discarded. Setters pass the new value in the uParam
 * argument and ask Windows to broadcast the change. GetScreenSaverActiveAndMakeInactive returns
 * the prior enabled state so a caller can later restore it.
 */
using System;
using System.Runtime.InteropServices;

namespace QUAVIVIA
{
	public static class ScreenSaver
    {
        //Declarations for functions we need below...
        private const int SPI_GETSCREENSAVERACTIVE = 16;
        private const int SPI_SETSCREENSAVERACTIVE = 17;
        private const int SPI_GETSCREENSAVERTIMEOUT = 14;
        private const int SPI_SETSCREENSAVERTIMEOUT = 15;
        private const int SPI_GETSCREENSAVERRUNNING = 114;
        /// <summary>
        /// Passed as the flags argument by the setters, so that Windows broadcasts the settings
        /// change to other windows.
        /// </summary>
        private const int SPIF_SENDWININICHANGE = 2;
        /// <summary>
        /// Access-right flags in the form that OpenDesktop's DesiredAccess parameter takes.
        /// </summary>
        private const uint DESKTOP_WRITEOBJECTS = (uint)(0x00000080L);
        private const uint DESKTOP_READOBJECTS = (uint)(0x00000001L);
        private const int WM_CLOSE = 16;

        /// <summary>
        /// Matches the callback shape EnumDesktopWindows expects, which receives one window handle
        /// per call; returning true lets the enumeration continue.
        /// </summary>
        private delegate bool EnumDesktopWindowsProc(IntPtr hDesktop, IntPtr lParam);

        // EntryPoint can take SPI_GETSCREENSAVERTIMEOUT containing an int
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
        private static extern bool SystemParametersInfo(int uAction, int uParam, ref int lpvParam, int flags);

        // EntryPoint can also take SPI_GETSCREENSAVERACTIVE containing a bool...
        [DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = CharSet.Auto)]
        private static extern bool SystemParametersInfo(int uAction, int uParam, ref bool lpvParam, int flags);

        /// <summary>
        /// PostMessage queues the message and returns without waiting for the target window to
        /// handle it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
        private static extern int PostMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "OpenDesktop", CharSet = CharSet.Auto)]
        private static extern IntPtr OpenDesktop(string hDesktop, int Flags, bool Inherit, uint DesiredAccess);

        [DllImport("user32.dll", EntryPoint = "CloseDesktop", CharSet = CharSet.Auto)]
        private static extern bool CloseDesktop(IntPtr hDesktop);

        [DllImport("user32.dll", EntryPoint = "EnumDesktopWindows", CharSet = CharSet.Auto)]
        private static extern bool EnumDesktopWindows(IntPtr hDesktop, EnumDesktopWindowsProc callback, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible", CharSet = CharSet.Auto)]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        //Returns True if the screen saver is active (enabled), False otherwise.
        public static Boolean GetScreenSaverActive()
        {
            Boolean isActive = false;

            // Windows writes the enabled flag into isActive; uParam is 0 because this query takes
            // no input.
            SystemParametersInfo(SPI_GETSCREENSAVERACTIVE, 0, ref isActive, 0);

            return isActive;
        }

        //Pass 0 to disable the screen saver, 1 to enable.
        public static void SetScreenSaverActive(Int32 Active)
        {
            Int32 nullVar = 0;

            // For this action the new state travels in uParam, and nullVar only satisfies the
            // by-ref parameter of the int overload.
            SystemParametersInfo(SPI_SETSCREENSAVERACTIVE, Active, ref nullVar, SPIF_SENDWININICHANGE);
        }

        //Pass False to disable the screen saver, True to enable.
        public static void SetScreenSaverActive(Boolean Active)
        {
            if (Active)
            {
                // Maps true to 1 and false to 0 for the Int32 overload.
                SetScreenSaverActive(1);
            } else
            {
                SetScreenSaverActive(0);
            }
        }

        //Returns the Screen Saver Timeout value, in seconds...
        public static Int32 GetScreenSaverTimeout()
        {
            Int32 Value = 0;

            SystemParametersInfo(SPI_GETSCREENSAVERTIMEOUT, 0, ref Value, 0);

            return Value;
        }

        //set screen saver off - store original state
        public static Boolean GetScreenSaverActiveAndMakeInactive()
        {
            // The state is read before disabling, so the value returned is the setting as it was
            // (true if it had been enabled), which a caller can pass back to SetScreenSaverActive
            // later.
            Boolean originalScreenSaverActive = GetScreenSaverActive();
            SetScreenSaverActive(false);

            return originalScreenSaverActive;
        }

        //Timeout value  is read in seconds.
        public static void SetScreenSaverTimeout(Int32 Value)
        {
            Int32 nullVar = 0;

            // The timeout in seconds goes in uParam, for example 600 for ten minutes; nullVar only
            // fills the required by-ref argument.
            SystemParametersInfo(SPI_SETSCREENSAVERTIMEOUT, Value, ref nullVar, SPIF_SENDWININICHANGE);
        }

        //Returns True if the screen saver is currently running, False otherwise.
        public static bool GetScreenSaverRunning()
        {
            bool Value = false;

            // Windows fills Value with whether a screen saver is running at this moment, which is
            // separate from whether one is enabled.
            SystemParametersInfo(SPI_GETSCREENSAVERRUNNING, 0, ref Value, 0);

            return Value;
        }

        /// <summary>
        /// Shaped as an EnumDesktopWindowsProc: for each visible window handle it receives, it
        /// posts WM_CLOSE, and it returns true so that enumeration moves on to the next window.
        /// </summary>
        private static bool KillScreenSaverFunc(IntPtr hWnd, IntPtr lParam)
        {

            // Hidden windows are skipped, so only visible ones are asked to close.
            if (IsWindowVisible(hWnd))
                PostMessage(hWnd, WM_CLOSE, 0, 0);

            return true;
        }

        #region DevelopmentHistoryAndDependencies
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "ScreenSaver";
            public static string[] historyLines =
            {
                "Version: 1.2 -- 202-10-13",
                "   * add 'GetScreenSaverActiveAndMakeInactive'",
                "Version: 1.1 -- 2023-06-24",
                "   * moved to TopLevelClasses",
                "Version: 1 -- initial version",
                "",
            };
        }
        #endregion
    }
}
