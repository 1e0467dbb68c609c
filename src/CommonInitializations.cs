/*
 * Runs a program's startup steps: a startup message, licensing setup, finding out whether the
 * program is public and downloadable, registering code page encodings, touching icon paths and
 * picking a file passed on the command line. Licensing setup stores the licensing flag and
 * refreshes the public and downloadable flags, then, only when licensing is used, registers
 * encodings and looks up the license; licenseInitialization ends the process when none is found,
 * while licenseInitializationAlwaysReturn reports false. The public and downloadable flags come
 * from a small versioned cache file in the program's cookie folder unless a check is forced, in
 * which case FTP server listings are read and the cache is rewritten. State is shared through
 * static fields of CommonFilenamesAndControlInfo.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using static QUAVIVIA.CommonFilenamesAndControlInfo;
using static QUAVIVIA.CommonLanguageDependentStrings;
using static QUAVIVIA.License;

namespace QUAVIVIA
{
    public static class CommonInitializations
    {
        #region Announcements
        /// <summary>
        /// One shared instance, so Close acts on the same object that Show used; call Show before
        /// Close.
        /// </summary>
        public static MessageBox startingDVECSprogramAnnouncement = new MessageBox();
        public static void startingDVECSprogramAnnouncementShow()
        {
            startingDVECSprogramAnnouncement.Show(string.Format(commonInitializationStartingDVECSprogramFormat, ExecutingProgram.ProgramName), true, "");
        }
        public static void startingDVECSprogramAnnouncementClose()
        {
            startingDVECSprogramAnnouncement.Close();
        }
        #endregion

        #region License
        static bool licenseUseOverrulingIfDebug(bool useLicensing)
        {
            return useLicensing;
        }

        public static void licenseInitialization(bool useDVECSlicensing, bool forcePublicCheck)
        {
            useDVECSlicensing = licenseUseOverrulingIfDebug(useDVECSlicensing);
            DVECSlicensingInUse = useDVECSlicensing;

            // Runs before the licensing branch, so the public and downloadable flags are refreshed
            // even when licensing is off.
            setProgramIsPublicDownloadable(forcePublicCheck);

            if (useDVECSlicensing)
            {
                // Code page encodings are registered only on the licensing path, before the
                // license lookup runs.
                encodingInitialization();

                licenseForThis = findLicenseForThisApplication();
                if (licenseForThis == null)
                {
                    new MessageBox().Show(CommonLanguageDependentStrings.commonInitializationStartingLicensingFailed);
                    // Application.Exit only asks the message loops to close, so Environment.Exit
                    // follows to end the process at once.
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// Same steps as licenseInitialization, but it shows a progress box during the lookup,
        /// keeps the wait cursor up throughout and returns false instead of exiting; every return
        /// path restores the previous cursor before showing any message.
        /// </summary>
        public static bool licenseInitializationAlwaysReturn(bool useDVECSlicensing, bool forcePublicCheck = false)
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                useDVECSlicensing = licenseUseOverrulingIfDebug(useDVECSlicensing);

                setProgramIsPublicDownloadable(forcePublicCheck);

                DVECSlicensingInUse = useDVECSlicensing;
                if (useDVECSlicensing)
                {
                    var ms = new MessageBox();
                    ms.Show(string.Format(LanguageDependentStrings.verifyingLicenseFormat, ExecutingProgram.ProgramName + " " + ExecutingProgram.ProgramVersion), true);

                    encodingInitialization();

                    licenseForThis = findLicenseForThisApplication();

                    // The progress box is closed before the null check, so it is not left open
                    // behind the failure message.
                    ms.Close();

                    if (licenseForThis == null)
                    {
                        Cursor.Current = oldCursor;
                        new MessageBox().Show(CommonLanguageDependentStrings.commonInitializationStartingLicensingFailed);
                        return false;
                    }
                }

                Cursor.Current = oldCursor;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception thrown in the steps above is shown with its full text and turned
                // into a false result.
                Cursor.Current = oldCursor;
                new MessageBox().Show(unexpectedError + "\r\n" + ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Reads the public software list, one name per line, and reports whether any line equals
        /// the program name exactly; the comparison is case sensitive, stops at the first match,
        /// and an empty list yields false.
        /// </summary>
        static bool programIsPublicCore(WebAccessFTP ftp)
        {
            string[] list = ftp.readAllLines(FileNames.publicSoftwareList);
            bool isPublic = false;
            for (int i = 0; !isPublic && i < list.Length; i++)
            {
                if (list[i] == ExecutingProgram.ProgramName)
                    isPublic = true;
            }
            return isPublic;
        }

        public static bool programIsPublic()
        {
            bool isPublic = false;
            try
            {
                using (WebAccessFTP ftp = new("jp"))
                {
                    isPublic = programIsPublicCore(ftp);
                }
            }
            catch { }
            return isPublic;
        }

        /// <summary>
        /// Lists the downloadable folder and looks for a file named after the program plus .zip,
        /// lowercasing both sides, so a program MyTool matches MYTOOL.ZIP.
        /// </summary>
        static bool programIsDownloadableCore(WebAccessFTP ftp)
        {
            string[] list = ftp.getFilesNoPath(FileNames.downloadableSwDirFtp);
            bool isPublic = false;
            string otherProgramName = ExecutingProgram.ProgramName.ToLower() + ".zip";
            for (int i = 0; !isPublic && i < list.Length; i++)
            {
                if (list[i].ToLower() == otherProgramName)
                    isPublic = true;
            }
            return isPublic;
        }
        public static bool programIsDownloadable()
        {
            bool isDownloadable = false;
            try
            {
                using (WebAccessFTP ftp = new("jp"))
                {
                    isDownloadable = programIsDownloadableCore(ftp);
                }
            }
            catch { }
            return isDownloadable;
        }
        public static void setProgramIsPublicDownloadable(bool forceCheck = false)
        {
            // Both flags are reset first, so a path that fails below leaves them false rather than
            // holding values from an earlier call.
            CommonFilenamesAndControlInfo.softwareIsPublic = false;
            CommonFilenamesAndControlInfo.softwareIsDownloadable = false;

            string fileName = cookieDirectorySep(null) + thisSWpublicDownloadable;

            // Without forceCheck, a cache file of at least three lines whose first line is exactly
            // "Version: 1" and whose next two lines start with "public" and "downloadable"
            // supplies the flags without contacting the server; any other content falls through to
            // the server check.
            if (!forceCheck)
            {
                if (File.Exists(fileName))
                {
                    string[] lines = LongPathWithRetries.File.ReadAllLines(fileName, LongPathWithRetries.ExceptionTraceNone.Exception);
                    if (lines.Length > 2)
                    {
                        if (lines[0] == "Version: 1")
                        {
                            if (lines[1].ToLower().StartsWith("public") && lines[2].ToLower().StartsWith("downloadable"))
                            {
                                // The value is the text after the label, lowercased and trimmed,
                                // so "Public: TRUE" becomes " true", then "true", giving true.
                                CommonFilenamesAndControlInfo.softwareIsPublic = (lines[1].ToLower().Substring("public:".Length).Trim() == "true");
                                CommonFilenamesAndControlInfo.softwareIsDownloadable = (lines[2].ToLower().Substring("downloadable:".Length).Trim() == "true");
                                return;
                            }
                        }
                    }
                }
            }

            // Both lookups share one connection; if one throws, the catch skips writing the cache,
            // so the next call checks the server again, and a flag set before the failure keeps
            // its value.
            try
            {
                using (WebAccessFTP ftp = new("jp"))
                {
                    CommonFilenamesAndControlInfo.softwareIsPublic = programIsPublicCore(ftp);
                    CommonFilenamesAndControlInfo.softwareIsDownloadable = programIsDownloadableCore(ftp);
                }
                _ = Directory.CreateDirectory(cookieDirectory());

                string writeIsPublic = "public: false";
                if (CommonFilenamesAndControlInfo.softwareIsPublic)
                    writeIsPublic = "public: true";
                string writeIsDownloadable= "downloadable: false";
                if (CommonFilenamesAndControlInfo.softwareIsDownloadable)
                    writeIsDownloadable = "downloadable: true";

                string[] lines = new string[]
                {
                    "Version: 1",
                    writeIsPublic,
                    writeIsDownloadable,
                };

                // Writes the same three-line format that the cache read above expects, so later
                // calls without forceCheck skip the server.
                File.WriteAllLines(fileName, lines);
            }
            catch { }
        }
        #endregion

        public static void encodingInitialization()
        {
            // Makes legacy code page encodings available through Encoding.GetEncoding on .NET Core
            // and later.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        #region Icons
        /// <param name="pngIconNames">names including ".png"</param>
        public static void iconInitialization(string[]? pngIconNames = null)
        {
            // A null list is treated as empty, so the loop does nothing.
            if (pngIconNames == null)
                pngIconNames = new string[] { };

            for (int i = 0; i < pngIconNames.Length; i++)
            {
                // Each pass reads iconDirectorySep, which creates the Icons folder if needed; the
                // existence result is discarded.
                _ = File.Exists(iconDirectorySep + pngIconNames[i]);
            }
        }
        #endregion

        #region command line arguments
        /// <param name="verifyFileExt">ext in extension, not file name executing extension(?)</param>
        public static bool getDoubleClickedOpeningFile(string[] args, out string doubleClickedFile, bool verifyFileExt = true)
        {
            // When the first argument is the debug placeholder or names a file that does not
            // exist, the user picks a file in a dialog; cancelling sets the argument to an empty
            // string, which later yields false. It changes the caller's array in place.
            string[] argsReplacementDebug(string[] args)
            {
                if (args.Length > 0)
                {
                    if (args[0] == CommonFilenamesAndControlInfo.debugArgumentFilename || !LongPathWithRetries.File.Exists(args[0], 0, LongPathWithRetries.ExceptionTraceNone.Exception))
                    {
                        // in Debug double clicked file will not be passed.   normal execution for debugging
                        OpenFileDialog d = new();
                        d.Title = CommonLanguageDependentStrings.doubleClickedFileNotFound(args[0]);
                        if (d.ShowDialog() == DialogResult.OK)
                            args[0] = d.FileName;
                        else
                            args[0] = "";
                    }
                }

                return args;
            }

            doubleClickedFile = "";
            args = argsReplacementDebug(args);

            string[] exts = new string[] { };
            try
            {
                // The extension list is copied from the program's status record; if that record or
                // its list is missing, the exception is swallowed and exts stays empty, so with
                // verifyFileExt every file is rejected.
                exts = (string[])License.SwStatusFile.thisProgram.fileAssociations!.Clone();
            }
            catch { }
            if (args.Length > 0)
            {
                if (args[0] != "")
                {
                    string fileExtName = Path.GetExtension(args[0]);
                    // Path.GetExtension keeps the dot, e.g. "data.csv" gives ".csv" and then
                    // "csv"; with no extension both are empty, and the lookup below is case
                    // sensitive, so "CSV" does not match "csv".
                    string thisNameWithoutDot = fileExtName.Length > 0 ? fileExtName.Substring(1) : "";
                    if (verifyFileExt)
                    {
                        if (Array.IndexOf(exts, thisNameWithoutDot) == -1)
                        {
                            // An unsupported extension shows this message and falls through to
                            // return false.
                            new MessageBox().Show(string.Format(notSupportedExtensionForOpeningFileFormat, License.SwStatusFile.thisProgram.programName, thisNameWithoutDot));
                        }
                        else
                        {
                            doubleClickedFile = args[0];
                            return true;
                        }
                    }
                    else
                    {
                        doubleClickedFile = args[0];
                        return true;
                    }
                }
            }
            // Reached with no arguments, an empty first argument or a rejected extension;
            // doubleClickedFile stays empty.
            return false;
        }
        #endregion
    }
}
