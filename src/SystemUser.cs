/*
 * Finds the Windows account name of the current user by reading it out of a folder path, and
 * gathers that user's standard folders into one record that can be compared. getPCSystemUserInfo
 * calls getPCSystemUser, which passes the MyDocuments path to extractSystemUserFromPath; every
 * other field comes straight from Environment.GetFolderPath. Failures are not thrown. They come
 * back as strings that begin with ControlInfo.error, followed by a message that
 * LanguageDependentStrings picks from Language.language, and then the path involved. Callers must
 * therefore test a result for that prefix as well as for the empty string.
 */
using System;
using System.IO;

namespace QUAVIVIA
{
    public class SystemUser
    {
        /// <summary>
        /// Fixed path fragments used to locate the user name, plus the marker prefix that every
        /// error result in this class starts with.
        /// </summary>
        public static class ControlInfo
        {
            /// <summary>
            /// Searched for anywhere in a path when extractSystemUserFromPath runs with onlyDirect
            /// false, so a drive letter is not required.
            /// </summary>
            public const string sepUsersSep = @"\Users\";
            /// <summary>
            /// Required prefix in the onlyDirect case, matched case-insensitively. It is also used
            /// to rebuild CUsersSystemUserSep.
            /// </summary>
            public const string cUsersSep = @"C:\Users\";
            /// <summary>
            /// Ends in a space so that a message can be appended directly, and it also serves as
            /// the placeholder user name set by the parameterless constructor.
            /// </summary>
            public static string error = "**ERROR** ";
        }

        /// <summary>
        /// Snapshot of the user name and the user's standard folder paths, filled by
        /// getPCSystemUserInfo.
        /// </summary>
        public struct SystemUserInfo
        {
            public string SystemUser;
            /// <summary>
            /// The user's profile folder rebuilt from the fixed "C:\Users\" prefix, with a trailing
            /// separator so that a file name can be appended directly.
            /// </summary>
            public string CUsersSystemUserSep;
            public string MyDocuments;
            public string Desktop;
            public string ApplicationFolder;
            public string MyPictures;
            public string MyVideos;
            public string MyMusic;

            /// <summary>
            /// Copies each of the eight fields. Because all fields are immutable strings, the copy
            /// shares no changeable state with the original.
            /// </summary>
            public SystemUserInfo Clone()
            {
                return new SystemUserInfo 
                { SystemUser = this.SystemUser, CUsersSystemUserSep = CUsersSystemUserSep, MyDocuments = MyDocuments,
                    Desktop = Desktop, ApplicationFolder = ApplicationFolder, MyPictures = MyPictures, 
                    MyVideos = MyVideos, MyMusic = MyMusic };
            }

            /// <summary>
            /// Runs for new SystemUserInfo() and for new(). default(SystemUserInfo) and the
            /// elements of a new array skip it, so their fields are null rather than the error
            /// marker and empty strings set here.
            /// </summary>
            public SystemUserInfo()
            {
                // 'SystemUser' is set = ControlInfo.error for initialisation
                SystemUser = ControlInfo.error;
                CUsersSystemUserSep = "";
                MyDocuments = "";
                Desktop = "";
                ApplicationFolder = "";
                MyPictures = "";
                MyVideos = "";
                MyMusic = "";
            }

            /// <summary>
            /// Equal only when all eight fields match under ordinal, case-sensitive string
            /// comparison, so two paths that differ only in letter case count as different. The
            /// check stops at the first mismatch.
            /// </summary>
            public static bool operator ==(SystemUserInfo sui1, SystemUserInfo sui2)
            {
                if (sui1.SystemUser != sui2.SystemUser)
                {
                    return false;
                }

                if (sui1.CUsersSystemUserSep != sui2.CUsersSystemUserSep)
                {
                    return false;
                }

                if (sui1.MyDocuments != sui2.MyDocuments)
                {
                    return false;
                }

                if (sui1.Desktop != sui2.Desktop)
                {
                    return false;
                }

                if (sui1.ApplicationFolder != sui2.ApplicationFolder)
                {
                    return false;
                }

                if (sui1.MyPictures != sui2.MyPictures)
                {
                    return false;
                }

                if (sui1.MyVideos != sui2.MyVideos)
                {
                    return false;
                }

                if (sui1.MyMusic != sui2.MyMusic)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The exact negation of ==, checking the fields in the same order. When a field is
            /// added, this operator, ==, Clone and toStringArray all need to be updated together.
            /// </summary>
            public static bool operator !=(SystemUserInfo sui1, SystemUserInfo sui2)
            {
                if (sui1.SystemUser != sui2.SystemUser)
                {
                    return true;
                }

                if (sui1.CUsersSystemUserSep != sui2.CUsersSystemUserSep)
                {
                    return true;
                }

                if (sui1.MyDocuments != sui2.MyDocuments)
                {
                    return true;
                }

                if (sui1.Desktop != sui2.Desktop)
                {
                    return true;
                }

                if (sui1.ApplicationFolder != sui2.ApplicationFolder)
                {
                    return true;
                }

                if (sui1.MyPictures != sui2.MyPictures)
                {
                    return true;
                }

                if (sui1.MyVideos != sui2.MyVideos)
                {
                    return true;
                }

                if (sui1.MyMusic != sui2.MyMusic)
                {
                    return true;
                }

                return false;
            }
        }
        
        /// <summary>
        /// Gets the name from the MyDocuments path using the strict onlyDirect rule, so it succeeds
        /// only when that folder lies under "C:\Users\&lt;name&gt;\".
        /// </summary>
        public static string getPCSystemUser()
        {
            string systemUser;

            systemUser = extractSystemUserFromPath(Environment.GetFolderPath(
                Environment.SpecialFolder.MyDocuments));

            // An empty result means the path did not start with "C:\Users\" (or was empty). An
            // error string from the extraction is not empty and is returned unchanged below.
            if (systemUser == "")
            {
                return ControlInfo.error + LanguageDependentStrings.startingStringNotFound + "\r\n" +
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }

            return systemUser;
        }

        public static SystemUserInfo getPCSystemUserInfo()
        {
            // Uses the parameterless constructor, so SystemUser holds the error marker until it is
            // overwritten on the next step.
            SystemUserInfo sui = new();
            
            sui.SystemUser = getPCSystemUser();

            // For example, the user "alice" gives "C:\Users\alice\". If SystemUser holds an error
            // message, that text is joined in as it stands, so check SystemUser before using this
            // field.
            sui.CUsersSystemUserSep = ControlInfo.cUsersSep + sui.SystemUser + Path.DirectorySeparatorChar;

            sui.MyDocuments = Environment.GetFolderPath(
                Environment.SpecialFolder.MyDocuments);

            sui.Desktop = Environment.GetFolderPath(
                Environment.SpecialFolder.Desktop);

            sui.ApplicationFolder = Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);

            sui.MyPictures = Environment.GetFolderPath(
                Environment.SpecialFolder.MyPictures);

            sui.MyVideos = Environment.GetFolderPath(
                Environment.SpecialFolder.MyVideos);

            sui.MyMusic = Environment.GetFolderPath(
                Environment.SpecialFolder.MyMusic);

            return sui;
        }

        /// <summary>
        /// Returns seven paths in a fixed order: profile, documents, desktop, application data,
        /// pictures, videos, music. SystemUser itself is left out.
        /// </summary>
        public static string[] toStringArray(SystemUserInfo sui)
        {
            return new string[] {
                sui.CUsersSystemUserSep,
                sui.MyDocuments,
                sui.Desktop,
                sui.ApplicationFolder,
                sui.MyPictures,
                sui.MyVideos,
                sui.MyMusic
            };
        }


        /// <summary>
        /// Returns the user name, an empty string when no user folder is present, or an error
        /// string that starts with ControlInfo.error.
        /// </summary>
        public static string extractSystemUserFromPath(string path, bool onlyDirect = true, bool allSame = true)
        // by default, it will conclude only on the standard format of the path
        // if 'onlyDirect' == false, every occurrence of '\Users\' in the path is analysed
        // if 'allSame' is true all occurrences must name the same system user if 'onlyDirect' is false
        // if 'allSame' is false, the first system user found is returned
        {
            string userString;

            // Null and empty input give an empty string rather than an error, which
            // getPCSystemUser treats as "not found".
            if ((path == null) || (path == ""))
            {
                return "";
            }

            if (onlyDirect)
            {
                userString = path;
                if (!userString.StartsWith(ControlInfo.cUsersSep, StringComparison.OrdinalIgnoreCase))
                {
                    return "";
                }

                userString = userString.Substring(ControlInfo.cUsersSep.Length);

                // The name ends at the first separator after the prefix. "C:\Users\alice" has no
                // such separator and yields the error below, even though the name is present.
                int i = userString.IndexOf(Path.DirectorySeparatorChar);

                if (i < 0)
                {
                    return ControlInfo.error + LanguageDependentStrings.dirSepCharNotFound + "\r\n" + path;
                }

                // For "C:\Users\alice\Documents", what remains after the prefix is
                // "alice\Documents", and the text before index 5 is "alice".
                userString = userString.Substring(0, i);
            }
            else
            {
                // An empty userString also means "no name taken yet", which the loop uses to take
                // the first name it finds.
                userString = "";
                // search the path for the SystemUser string (case insensitive)
                int index = path.IndexOf(ControlInfo.sepUsersSep, 0, StringComparison.OrdinalIgnoreCase);

                while (index >= 0)
                {
                    // Looks for the separator that ends this name, starting just after the
                    // "\Users\" that was found.
                    int i = path.IndexOf(Path.DirectorySeparatorChar, index + ControlInfo.sepUsersSep.Length);

                    if (i < 0)
                    {
                        return ControlInfo.error + LanguageDependentStrings.dirSepCharNotFound + "\r\n" + path;
                    }

                    // Takes the text between "\Users\" and the separator. For "X:\Users\bob\y",
                    // index is 2 and i is 12, giving a length of 12 - 2 - 7 = 3, which is "bob".
                    string thisSystemUser = path.Substring(index + ControlInfo.sepUsersSep.Length, 
                        i - index -ControlInfo.sepUsersSep.Length);

                    // An empty name such as in "\Users\\" leaves userString empty, so a later
                    // occurrence becomes the chosen name.
                    if (userString == "")
                    {
                        // still empty
                        userString = thisSystemUser;
                    }
                    else
                    {
                        // Names are compared ordinally and with case, although the "\Users\"
                        // search ignores case, so "Bob" and "bob" count as different users. When
                        // allSame is false, the first name is kept and later ones are only
                        // scanned.
                        if (allSame && (userString != thisSystemUser))
                        {
                            return ControlInfo.error + LanguageDependentStrings.differentSystemUsersFound + 
                                "\r\n" + path;
                        }
                    }

                    // search for the next occurrence of potential different System User
                    index = path.IndexOf(ControlInfo.sepUsersSep, i, StringComparison.OrdinalIgnoreCase);
                }
            }

            // In the non-direct case this is an empty string when "\Users\" never occurs.
            return userString;
        }


        /// <summary>
        /// Holds only static text data, a module name and descriptive lines. No logic in this class
        /// depends on it.
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA SystemUser";

            public static string[] historyLines =
            {
                "Version: 2 -- 2023-09-30",
                "   * add a structure that notes 'MyDocuments' etc.",
                "Version: 1.1 -- 2023-09-18",
                "   * add analysis if any path",
                "Version: 1 -- 2023-09-17",
                "   * initial version",
                ""
            };
        }

        /// <summary>
        /// Each property switches on Language.language and falls back to the English text for any
        /// language not listed.
        /// </summary>
        public static class LanguageDependentStrings
        // functions to supply language-dependent strings
        {
            public static string startingStringNotFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                            {
                                return LanguageDependentStringsEN.startingStringNotFound;
                            }
                        case Language.Code.nl:
                            {
                                return LanguageDependentStringsNL.startingStringNotFound;
                            }
                        case Language.Code.ja:
                            {
                                return LanguageDependentStringsJA.startingStringNotFound;
                            }
                        default:
                            {
                                return LanguageDependentStringsEN.startingStringNotFound;
                            }
                    }
                }
            }

            public static string dirSepCharNotFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                            {
                                return LanguageDependentStringsEN.dirSepCharNotFound;
                            }
                        case Language.Code.nl:
                            {
                                return LanguageDependentStringsNL.dirSepCharNotFound;
                            }
                        case Language.Code.ja:
                            {
                                return LanguageDependentStringsJA.dirSepCharNotFound;
                            }
                        default:
                            {
                                return LanguageDependentStringsEN.dirSepCharNotFound;
                            }
                    }
                }
            }


            public static string differentSystemUsersFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                            {
                                return LanguageDependentStringsEN.differentSystemUsersFound;
                            }
                        case Language.Code.nl:
                            {
                                return LanguageDependentStringsNL.differentSystemUsersFound;
                            }
                        case Language.Code.ja:
                            {
                                return LanguageDependentStringsJA.differentSystemUsersFound;
                            }
                        default:
                            {
                                return LanguageDependentStringsEN.differentSystemUsersFound;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// The English texts. The NL and JA classes define the same three fields.
        /// </summary>
        public static class LanguageDependentStringsEN
        {
            public static string startingStringNotFound = "The MyDocuments path did not start with 'C:\\Users\\'";
            /// <summary>
            /// Built at type initialisation from the platform's directory separator, so the message
            /// names the character the code actually searched for.
            /// </summary>
            public static string dirSepCharNotFound = "'" + Path.DirectorySeparatorChar +
                "' was not found after the user name in the path of MyDocuments";
            public static string differentSystemUsersFound = "Differing 'System Users' where found in the path";
        }

        public static class LanguageDependentStringsNL
        {
            public static string startingStringNotFound = "Het pad van MijnDocumenten begon niet met 'C:\\Users\\'";
            public static string dirSepCharNotFound = "'" + Path.DirectorySeparatorChar +
                "' werd niet gevonden in het pad van MijnDocumenten";
            public static string differentSystemUsersFound = "Er werden van elkaar verschillende 'System Users' gevonden in het pad";
        }

        public static class LanguageDependentStringsJA
        {
            public static string startingStringNotFound = "The MyDocuments path did not start with 'C:\\Users\\'";
            public static string dirSepCharNotFound = "'" + Path.DirectorySeparatorChar +
                "' was not found after the user name in the path of MyDocuments";
            public static string differentSystemUsersFound = "Differing 'System Users' where found in the path";
        }
    }
}
