/*
 * Reports the running program's name and version from its assembly's full name and shuts the
 * program down. Shutdown first runs an optional preamble callback stored in a static field by
 * SetCompletelyCloseApplicationPreamble, then shows or closes a message box and exits the process.
 * The stop message comes from LanguageDependentStrings for the current Language.language.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public static class ExecutingProgram
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA ExecutingProgram";
            public static string[] historyLines = new string[]
            {
"Version: 2 -- 2023-11-13",
"  * provide support for completely closing down the program with a user-defined preamble",

"Version: 1.1 -- 2023-06-27",
"  * provide a string-type version number without trailing zeros ",

"Version: 1.1 -- 2023-06-27",
"  * provide a string-type version number without trailing zeros ",

"Version: 1 -- 2022-02-15",
"  * made compatible with .NET 6",
"  * made compatible with new QUAVIVIA naming conventions",

""
            };
        }

        public delegate void        CompletelyCloseApplicationPreamble(Form[]? forms = null, bool[]? flags = null);

        public static string    ProgramName
        {
            get
            {
                string assemblyName = (typeof(DevelopmentHistoryAndDependencies)).Assembly.FullName;
                int i = assemblyName.IndexOf(',');
                if (i < 0) return assemblyName; 
                return assemblyName.Substring(0, i);    
            }
        }
        
        public static string    ProgramVersion
        {
            get
            {
                string assemblyName = (typeof(DevelopmentHistoryAndDependencies)).Assembly.FullName;
                int i = assemblyName.IndexOf("Version");
                if (i < 0) return "0";

                string v = assemblyName.Substring(i + ("Version=").Length);
                int i2 = v.IndexOf(',');
                if (i2 >= 0) v = v.Substring(0, i2);
                return v    ;
            }
        }

        public static string    ProgramVersionNoTrailingZeros
        {
            get
            {
                string v = ProgramVersion;
                while (v.EndsWith(".0"))
                {
                    v = v.Substring(0, v.Length - 2);
                }
                if (v.Length == 0) v = "0";
                return v;
            }
        }

        public static DottedNumberString    ProgramVersionDns
        {
            get
            {
                return new DottedNumberString(ProgramVersion, 0);
            }
        }

        public static class LanguageDependentStringsEN
        {
            public static string    programWillStopFormat   = "The program {0} will completely stop";
        }
        public static class LanguageDependentStringsJA
        {
            public static string    programWillStopFormat   = "The program {0} will completely stop";
        }
        public static class LanguageDependentStringsNL
        {
            public static string    programWillStopFormat   = "Het programma {0} stopt weldra volledig";
        }
        public static class LanguageDependentStrings
        {
            public static string    programWillStopFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en   : return LanguageDependentStringsEN.programWillStopFormat;
                        case Language.Code.nl   : return LanguageDependentStringsNL.programWillStopFormat;
                        case Language.Code.ja   : return LanguageDependentStringsJA.programWillStopFormat;
                        default                 : return LanguageDependentStringsEN.programWillStopFormat;
                    }
                }
            }
        }
        
        /// <summary>
        /// Stays null until SetCompletelyCloseApplicationPreamble stores a callback; passing null
        /// removes it again.
        /// </summary>
        public static CompletelyCloseApplicationPreamble?
                                completelyCloseApplicationPreamble = null;
        public static void      SetCompletelyCloseApplicationPreamble(CompletelyCloseApplicationPreamble? ccap)
        {
            completelyCloseApplicationPreamble = ccap;
        }
        public static void      CompletelyCloseApplicationCore(MessageBox? msgBox = null)
        {
            // Without a MessageBox, a new one shows the stop message with the program name; a
            // MessageBox that is passed in is closed instead.
            if (msgBox == null) new MessageBox().Show(String.Format(LanguageDependentStrings.programWillStopFormat, ProgramName), 2000);
            else msgBox.Close();
            // Inside a running message loop, Application.Exit closes the forms before the process
            // ends with code 0; with no loop it ends at once with code 1.
            if (Application.MessageLoop)
            {
                Application.Exit();
                Environment.Exit(0);
            }
            else
            {
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// The forms and flags are passed only to the preamble, which runs before the core
        /// shutdown; the core uses only msgBox.
        /// </summary>
        public static void      CompletelyCloseApplication  (MessageBox? msgBox = null,
                                                             Form[]? forms = null, 
                                                             bool[]? flags = null)
        {
            if (completelyCloseApplicationPreamble != null)
            {
                completelyCloseApplicationPreamble(forms, flags);
            }

            CompletelyCloseApplicationCore(msgBox);
        }
    }
}
