using System;
using System.Globalization;
using System.IO;

namespace QUAVIVIA
{
    /// <summary>
    /// The user interface language of a QUAVIVIA program: chosen in the Language menu (MenuStrip.addLanguageSelector),
    /// remembered in a cookie file of the program, and read by every LanguageDependentStrings class.
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// The cookie file stores these names as text, so renaming a member makes existing cookie
        /// files unreadable and the selection fall back.
        /// </summary>
        public enum Code { en, nl, ja, OSLangauage }

        public delegate void InitializeLanguageInApplication();

        static Code selected = Code.OSLangauage;

        /// <summary>
        /// The language in use: the chosen one, or the one of the operating system's user interface (English when it is none of en, nl, ja).
        /// </summary>
        public static Code language
        {
            get
            {
                if (selected != Code.OSLangauage)
                    return selected;
                // Any other user interface language, e.g. "de", gives English.
                return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
                {
                    "nl" => Code.nl,
                    "ja" => Code.ja,
                    _ => Code.en,
                };
            }
        }

        /// <summary>
        /// The path is built on every access, so it follows the current cookie directory.
        /// </summary>
        static string cookieFile => CommonFilenamesAndControlInfo.cookieDirectorySep() + "Language.txt";

        public static void setLanguageAndCookie(Code code, Action<Code>? languageSet = null)
        {
            selected = code;
            // The cookie is written before the callback runs; if writing throws, the language is
            // already changed in memory but the callback does not run.
            File.WriteAllText(cookieFile, code.ToString());
            languageSet?.Invoke(code);
        }

        public static void setLanguageFromCookie(Action<Code>? languageSet = null)
        {
            // A missing file or unparsable content keeps the current selection. The callback still
            // runs with whatever is selected.
            if (File.Exists(cookieFile) && Enum.TryParse(File.ReadAllText(cookieFile).Trim(), out Code code))
                selected = code;
            languageSet?.Invoke(selected);
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Language";
            public static string[] historyLines =
            {
                "Version: 1.0 -- 2024-02-01",
                "   * language selection, kept in a cookie file of the program",
                ""
            };
        }
    }
}
