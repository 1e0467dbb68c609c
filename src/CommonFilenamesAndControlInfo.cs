/*
 * Builds the per-user folder paths for cookie-style state and icons under the roaming application
 * data folder, and holds shared static settings: menu tag strings, licensing flags, user manual
 * address parts and a debug placeholder argument. The cookie directory methods create their folder
 * on every call before returning the path, so callers receive a path that exists, while the Sep
 * variants append one directory separator so a file name can be concatenated directly. The
 * licensing flags start false and are written by CommonInitializations, which reads them back as
 * shared state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QUAVIVIA
{
    public static class CommonFilenamesAndControlInfo
    {
        #region program info
        #region cookie directory
        /// <summary>
        /// AppData/Roaming
        /// </summary>
        public static string mainCookieDirectory
        {
            // Only composes the path and does not create the folder; use one of the methods below
            // when the directory must exist.
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "QUAVIVIA" + Path.DirectorySeparatorChar + "Cookies";
            }
        }

        /// <summary>
        /// AppData/Roaming + \
        /// </summary>
        public static string mainCookieDirectorySep
        {
            get { return mainCookieDirectory + Path.DirectorySeparatorChar; }
        }        

        /// <summary>
        /// generic properties, ex. statistic check
        /// </summary>
        /// <returns>\Generic</returns>
        public static string cookieDirectoryGeneric()
        {
            string generic = "Generic";
            string retVal = mainCookieDirectorySep + generic;
            // Directory.CreateDirectory also creates any missing parent folders, such as Cookies
            // itself, and does nothing if the folder already exists, so repeated calls are
            // harmless; only the path string is returned.
            _ = Directory.CreateDirectory(retVal);
            return retVal;
        }

        public static string cookieDirectoryGenericSep()
        {
            return cookieDirectoryGeneric() + Path.DirectorySeparatorChar;
        }

        public static string cookieDirectory(string? project = null)
        {
            // A null project falls back to the running program's name, giving one subfolder per
            // program, e.g. a program named X gets the folder Cookies\X.
            if (project == null)
                project = ExecutingProgram.ProgramName;

            string retVal = mainCookieDirectorySep + project;
            _ = Directory.CreateDirectory(retVal);
            return retVal;
        }

        public static string cookieDirectorySep(string? project = null)
        {
            return cookieDirectory(project) + Path.DirectorySeparatorChar;
        }
        #endregion
        #endregion

        #region files, icons
        /// <summary>
        /// File name, inside the program's cookie folder, of the cached public and downloadable
        /// flags that setProgramIsPublicDownloadable reads and writes.
        /// </summary>
        public static string thisSWpublicDownloadable = "_$#$_thisSWpublicDownloadable_$#$_.txt";

        /// <summary>
        /// %AppData%\D-VECS\Icons
        /// </summary>
        public static string iconDirectorySep
        {
            // Unlike mainCookieDirectory, this getter creates the Icons folder on every read,
            // through LongPathWithRetries, before returning it with a trailing separator.
            get
            {
                string retVal = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "QUAVIVIA" +  Path.DirectorySeparatorChar + "Icons";
                LongPathWithRetries.Directory.CreateDirectory(retVal, LongPathWithRetries.ExceptionTraceNone.Exception);
                return retVal + Path.DirectorySeparatorChar;
            }
        }
        #endregion

        #region language tags
        /// <summary>
        /// Each tag's value is identical to its field name.
        /// </summary>
        public static string quaviviaHelpToolStripMenuItem = "quaviviaHelpToolStripMenuItem";
        public static string helpToolStripMenuItemHelp = "helpToolStripMenuItemHelp";
        public static string helpToolStripMenuItemVersionAndDependencies = "helpToolStripMenuItemVersionAndDependencies";
        public static string helpToolStripMenuItemShowLicenseInfo = "helpToolStripMenuItemShowLicenseInfo";
        public static string helpToolStripMenuItemRegisterPaidLicense = "helpToolStripMenuItemRegisterPaidLicense";
        public static string helpToolStripMenuItemUpdateSW = "helpToolStripMenuItemUpdateSW";
        public static string helpToolStripMenuItemOpenUserManual = "helpToolStripMenuItemOpenUserManual";
        public static string languageToolStripMenuItem = "languageToolStripMenuItem";
        public static string enEnglishToolStripMenuItem = "enEnglishToolStripMenuItem";
        public static string nlNederlandsDutchToolStripMenuItem = "nlNederlandsDutchToolStripMenuItem";
        public static string jaJapaneseToolStripMenuItem = "jaJapaneseToolStripMenuItem";
        public static string osLanguageToolStripMenuItem = "osLanguageToolStripMenuItem";
        #endregion

        #region license
        /// <summary>
        /// Shared licensing state: the licensing flag is set by licenseInitialization and
        /// licenseInitializationAlwaysReturn, the public and downloadable flags by
        /// setProgramIsPublicDownloadable, and licenseForThis is only assigned when licensing is in
        /// use.
        /// </summary>
        public static bool DVECSlicensingInUse = false;
        public static bool softwareIsPublic = false;
        public static bool softwareIsDownloadable = false;

        public static License? licenseForThis = null;
        #endregion

        #region user manual
        public static string userManualPart1www = "http://www.software-vendor.example";
        public static string userManualPart1ftp = "/quavivia_software/user_manuals/";
        /// <summary>
        /// Static field initializers run in textual order, so both parts above are already set
        /// here; placing this line above them would concatenate nulls and yield an empty string.
        /// </summary>
        public static string userManualPart1 = userManualPart1www + userManualPart1ftp;
        public static string[] userManualPart2 = new string[] { "/QUAVIVIA_", "/" };
        public static string userManualPart3 = "_UserManual.pdf";
        #endregion

        #region VSC debug
        /// <summary>
        /// getDoubleClickedOpeningFile compares the first command-line argument with this value
        /// and, on a match, asks for a file in a dialog instead.
        /// </summary>
        public static string debugArgumentFilename = "debug-testfile-to-open(set-in-Debug-Properties-menu)";  // argument filename of consumer
        #endregion

        public static string iconDVECSftpDirectorySep = "/quavivia_software/icons/";
        public static string TopLevelClassesCs = "C:\\Users\\exampleuser\\ドキュメント\\_QUAVIVIA Software\\SOURCE\\QUAVIVIA\\QUAVIVIA\\TopLevelClasses.cs";
    }
}
