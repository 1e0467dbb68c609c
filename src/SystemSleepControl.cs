using System;
using System.Runtime.InteropServices;
using System.Timers;

namespace QUAVIVIA
{
    // prevent sleep while performing tasks via Win32API
    public class SystemSleepControl
    {
        // Flags for SetThreadExecutionState API
        [FlagsAttribute]
        public enum EXECUTION_STATE : uint
        {
            ES_AWAYMODE_REQUIRED = 0x00000040,
            ES_CONTINUOUS = 0x80000000,
            ES_DISPLAY_REQUIRED = 0x00000002,
            ES_SYSTEM_REQUIRED = 0x00000001
        }
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        private bool screenSaverStartingState;

        /// <summary>
        /// ES_CONTINUOUS keeps the requirement in force until the next call that passes
        /// ES_CONTINUOUS, instead of resetting the idle timer once. The setting belongs to the
        /// calling thread, so allowSleep has to run on that same thread.
        /// </summary>
        public static void disableMonitorSleep()
        //  needed for most of our activities (should NOT stay in action forever without a check)
        {
            SetThreadExecutionState(
                EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED);
        }

        public static void disableMonitorSleepKeepSystemAwake()
        //  keeps the system awake
        {
            SetThreadExecutionState(
                EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED
                | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        public static void disableMonitorSleepKeepSystemAwakeSetAwayMode()
        // fakes away mode (from keyboard!) - should happen in action for fewer than 8 hours without a check
        {
            SetThreadExecutionState(
                EXECUTION_STATE.ES_AWAYMODE_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS
                    | EXECUTION_STATE.ES_DISPLAY_REQUIRED
                    | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
        }

        public static void allowSleep()
        // cancel any disabling of sleep (check will be done for forgetting a check)
        {
            // ES_CONTINUOUS alone clears the display, system and away-mode requirements set
            // earlier on this thread.
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
        }

        public SystemSleepControl(bool disableSleepAndScreenSaver = false)
        {
            if (disableSleepAndScreenSaver)
            {
                this.disableSleepAndScreenSaver();
            }
        }

        public void disableSleepAndScreenSaver()
        {
            // The previous screen saver state is stored first so allowSleepAndResetScreenSaver can
            // restore it.
            screenSaverStartingState = ScreenSaver.GetScreenSaverActiveAndMakeInactive();
            disableMonitorSleepKeepSystemAwake();
        }

        public void repeatDisableSleepAndScreenSaver()
        // to be executed for instance at intervals to repeatedly perform the disable of screen saver and sleep
        {
            disableMonitorSleepKeepSystemAwake();
        }

        public void allowSleepAndResetScreenSaver()
        {
            // If disableSleepAndScreenSaver never ran, screenSaverStartingState is still false,
            // and that value is passed on.
            allowSleep();
            ScreenSaver.SetScreenSaverActive(screenSaverStartingState);
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA SystemSleepControl";
            public static string[] historyLines =
            // version #, date , history_text
            {
                "Version: 1.1 -- 2023-10-14",
                "   * icreat an easier userinterface, combining ScreenSaver and SystemSleepControl v.1",
                "Version: 1 -- 2023-10-13",
                "   * initial version",               
                ""
            };
        }
    }
}
