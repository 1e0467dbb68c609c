/*
 * Asks Windows Explorer to open the given path, so that the shell starts whatever program is
 * associated with that file. Any exception from starting the process is caught and its text is
 * passed to a message box instead of propagating to the caller.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public static class OpenFileWithDefaultProgram
    {
        public static void openFileWithDefaultProgram(string path)
        {
            try
            {
                // The path is wrapped in double quotes so that a path containing spaces reaches
                // explorer as a single argument.
                Process.Start("explorer", "\""+path+"\"");
            }
            catch (Exception exc)
            {
                new MessageBox().Show(exc.ToString());
            }
        }
        #region DevelopmentHistoryAndDependencies
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA OpenFileWithDefaultProgram";
            public static string[] historyLines =
            {
                "Version 1.1 -- 2023-07-14",
                "  * simplified design",
                "  * added try/catch to avoid program breakdown in case of problems",
                "Version 1 -- 2023-06-27",
                "  * original design",
                "",
            };
        }
        #endregion
    }
}
