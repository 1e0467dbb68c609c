using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace QUAVIVIA
{
    /// <summary>
    /// Trace log of a QUAVIVIA program.
    /// The verbose level is set by a flag file on the Desktop whose name starts with XDVECS, such as XDVECS.txt (useXDVECSonDesktopAsVerboseFlag;
    /// the file holds the level, empty: 99), and raised by the top line of the program's control file (debugTraceControlFileStackReadTop).
    /// Trace lines are written to DebugTrace.log in the program's cookie directory, only when the verbose level is above 0.
    /// </summary>
    public static class DebugTrace
    {
        /// <summary>
        /// A level of 0 or below turns tracing off.
        /// </summary>
        public static int verboseLevel = 0;

        static readonly object logLock = new object();

        public static string? desktopFlagFile
        {
            get
            {
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                // Null when there is no Desktop folder or no file matching XDVECS*. With several
                // matches, only the first one returned counts.
                return System.IO.Directory.Exists(desktop) ? System.IO.Directory.GetFiles(desktop, "XDVECS*").FirstOrDefault() : null;
            }
        }
        public static string controlFile => CommonFilenamesAndControlInfo.cookieDirectorySep() + "DebugTraceControl.txt";
        public static string logFile => CommonFilenamesAndControlInfo.cookieDirectorySep() + "DebugTrace.log";

        /// <summary>
        /// use = true: the verbose level follows the flag file on the Desktop (0 when there is none)
        /// </summary>
        public static void useXDVECSonDesktopAsVerboseFlag(bool use)
        {
            if (!use) return;
            string? flagFile = desktopFlagFile;
            // With use false, the level stays as it was.
            verboseLevel = flagFile == null ? 0 : levelInFlagFile(flagFile);
        }

        /// <summary>
        /// Empty or non-numeric content gives 99. A read failure propagates to the caller.
        /// </summary>
        static int levelInFlagFile(string flagFile) => int.TryParse(File.ReadAllText(flagFile).Trim(), out int level) ? level : 99;

        /// <summary>
        /// the control file holds a stack of verbose levels, one a line; its top (last) line raises the verbose level
        /// </summary>
        public static void debugTraceControlFileStackReadTop()
        {
            if (!File.Exists(controlFile)) return;
            // Blank lines are ignored. The top line can only raise the level: at level 2, a top of
            // "5" gives 5 and "1" leaves 2. A non-numeric top changes nothing.
            string[] stack = File.ReadAllLines(controlFile).Where(l => l.Trim() != "").ToArray();
            if (stack.Length > 0 && int.TryParse(stack[stack.Length - 1].Trim(), out int level))
                verboseLevel = Math.Max(verboseLevel, level);
        }

        public static string thisLocation([CallerFilePath] string callerFile = "", [CallerLineNumber] int callerLine = 0)
        {
            return " - " + Path.GetFileName(callerFile.Replace('\\', '/')) + " - line " + callerLine;
        }

        /// <summary>
        /// writes the message (and the exception, and the call stack when asked) to the log when the verbose level is above 0;
        /// also to the console or in a message box when asked
        /// </summary>
        public static void Trace(string message, Exception? e = null, bool UseXDVECSonDesktopAsVerboseFlag = true, bool withCallStack = false,
                                 bool alsoToConsole = false, bool showMessageBox = false, int indentLevel = 0)
        {
            // The flag file is read on every call, so a present file overrides any earlier level,
            // even lowering it. With no file, the level stays.
            string? flagFile = UseXDVECSonDesktopAsVerboseFlag ? desktopFlagFile : null;
            if (flagFile != null) verboseLevel = levelInFlagFile(flagFile);
            if (verboseLevel <= 0) return;

            // Indentation is two spaces per indent level, so indentLevel 3 gives 6 spaces.
            string text = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff") + " UTC - " + new string(' ', 2 * indentLevel) + message + "\r\n";
            if (e != null) text += e.ToString() + "\r\n";
            if (withCallStack) text += Environment.StackTrace + "\r\n";
            // The lock serializes appends from threads of this process only.
            lock (logLock)
            {
                File.AppendAllText(logFile, text);
            }
            if (alsoToConsole) Console.Error.Write(text);
            if (showMessageBox) new MessageBox().Show(true, text);
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA DebugTrace";
            public static string[] historyLines =
            {
                "Version: 2.0 -- 2024-02-01",
                "   * centralized verbose flag: flag file on the Desktop and control file stack",
                ""
            };
        }
    }
}
