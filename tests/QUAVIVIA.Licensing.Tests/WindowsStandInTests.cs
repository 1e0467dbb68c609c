/*
 * Tests for the screen saver settings, for the sleep control that holds off both system sleep and
 * the screen saver, and for shortcut detection. The sleep test reads the thread execution state
 * straight from kernel32 to check the flags SystemSleepControl set. The screen saver tests leave
 * the active flag on at the end, so later tests start from an active screen saver.
 */
using System.Runtime.InteropServices;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class WindowsStandInTests
    {
        [DllImport("kernel32.dll")]
        static extern uint SetThreadExecutionState(uint flags);   // called with 0 it only reads the state

        /// <summary>
        /// These are the ES_CONTINUOUS, ES_DISPLAY_REQUIRED and ES_SYSTEM_REQUIRED flags: the state
        /// lasts until it is changed, and it keeps the display and the system awake.
        /// </summary>
        const uint continuous = 0x80000000, display = 2, system = 1;

        [Fact]
        public void ScreenSaverActiveFlagAndTimeoutAreSetAndRead()
        {
            ScreenSaver.SetScreenSaverActive(true);
            ScreenSaver.SetScreenSaverTimeout(300);
            Assert.True(ScreenSaver.GetScreenSaverActive());
            Assert.Equal(300, ScreenSaver.GetScreenSaverTimeout());
            // A single call reads the flag as true and turns it off, as the next assertion shows.
            Assert.True(ScreenSaver.GetScreenSaverActiveAndMakeInactive());
            Assert.False(ScreenSaver.GetScreenSaverActive());
            Assert.False(ScreenSaver.GetScreenSaverRunning());
            ScreenSaver.SetScreenSaverActive(true);
        }

        [Fact]
        public void SleepControlDisablesSleepAndScreenSaverAndRestoresThem()
        {
            ScreenSaver.SetScreenSaverActive(true);
            SystemSleepControl control = new SystemSleepControl(disableSleepAndScreenSaver: true);
            Assert.False(ScreenSaver.GetScreenSaverActive());
            Assert.Equal(continuous | display | system, SetThreadExecutionState(0));

            // allowSleep clears the state, and the repeat call has to set all three flags again.
            SystemSleepControl.allowSleep();
            control.repeatDisableSleepAndScreenSaver();
            Assert.Equal(continuous | display | system, SetThreadExecutionState(0));

            control.allowSleepAndResetScreenSaver();
            Assert.True(ScreenSaver.GetScreenSaverActive());
            // After the restore only the continuous flag is left, so neither the display nor the
            // system is held awake.
            Assert.Equal(continuous, SetThreadExecutionState(0));
        }

        [Fact]
        public void ShortcutsAreRecognisedByTheirExtension()
        {
            // The extension check ignores case.
            Assert.True(Shortcut.IsShortcut("program.LNK", onlyCheckExtension: true));
            Assert.False(Shortcut.IsShortcut("program.exe", onlyCheckExtension: true));
            File.WriteAllText("program.lnk", "");
            Assert.True(Shortcut.IsShortcut(Path.GetFullPath("program.lnk")));    // Shell.Application can't be created here: the extension decides
            bool failed = false;
            // Resolving a file that is not a shortcut returns an empty string and sets the failed
            // flag.
            Assert.Equal("", Shortcut.ResolveShortcut(Path.GetFullPath("program.txt"), ref failed));
            Assert.True(failed);
        }
    }
}
