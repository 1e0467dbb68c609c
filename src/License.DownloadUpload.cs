using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using File = QUAVIVIA.LongPathWithRetries.File;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        /// <summary>
        /// source name that prefixes the trace lines of the License class
        /// </summary>
        static string thisSourceFile = "QUAVIVIA License";

        /// <summary>
        /// uploads the license file to the licenses folder on the ftp, without a copy on this PC; true if uploaded
        /// </summary>
        public static bool uploadLicenseWithoutSavingOnPC(License lic, bool verbose = false)
        {
            // Any exception while saving counts as not uploaded; it is traced only when verbose.
            try
            {
                return lic.saveLicense("", false, true, true);
            }
            catch (Exception e)
            {
                if (verbose) DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nlicense not uploaded: " + lic.licenseSerialNr, e);
                return false;
            }
        }

        /// <summary>
        /// looks for the license file of the program, serial number and MAC address ("" = without MAC address) on the ftp
        /// and downloads it to the licenses folder on this PC; false if it is not found
        /// </summary>
        public static bool findAndDownloadLicense(string progName, string serial, string MAC, out bool serialNrEnteredByUserOnFtp)
        {
            // Set first so the out value is false on every early return.
            serialNrEnteredByUserOnFtp = false;
            string fileName = constructLicenseFilename(progName, serial, MAC);
            string localFileName = FileNames.userLicensesDir + Path.DirectorySeparatorChar + fileName;
            using (WebAccessFTP ftp = new WebAccessFTP("jp"))
            {
                // Existence is checked before the local folder is created, so nothing is created
                // on this PC when the license is not on the ftp.
                if (!ftp.fileExists(FileNames.licensesDirFtp + "/" + fileName)) return false;
                // The local licenses folder must exist before the download writes into it.
                LongPathWithRetries.Directory.CreateDirectory(FileNames.userLicensesDir, LongPathWithRetries.ExceptionTraceNone.Exception);
                if (!ftp.download(FileNames.licensesDirFtp + "/" + fileName, localFileName)) return false;
            }
            // The downloaded file is read only after the ftp connection is disposed.
            serialNrEnteredByUserOnFtp = new License(localFileName).serialNrEnteredByUser;
            return true;
        }

        /// <summary>
        /// downloads every license on the ftp whose file name holds a MAC address of this PC to the licenses folder on this PC
        /// </summary>
        public static void downloadAllLicensesForThisPC(bool verbose = false)
        {
            using (WebAccessFTP ftp = new WebAccessFTP("jp"))
            {
                LongPathWithRetries.Directory.CreateDirectory(FileNames.userLicensesDir, LongPathWithRetries.ExceptionTraceNone.Exception);
                foreach (string fileName in ftp.getFilesNoPath(FileNames.licensesDirFtp))
                {
                    // Empty MAC entries are skipped because IndexOf("") is 0, which would match
                    // every file name. A MAC anywhere in the name counts as a match.
                    if (!MACadressesThisPC.Any(mac => mac != "" && fileName.IndexOf(mac) >= 0)) continue;
                    // A failed download of one file does not stop the others.
                    bool downloaded = ftp.download(FileNames.licensesDirFtp + "/" + fileName, FileNames.userLicensesDir + Path.DirectorySeparatorChar + fileName);
                    if (verbose) DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nlicense " + fileName + (downloaded ? " downloaded" : " not downloaded"));
                }
            }
        }

        /// <summary>
        /// licenses with the same serial number are one license: they are merged into the one that is valid longest,
        /// which keeps the key as entered when the user entered it in any of them (also in otherLicenses);
        /// merged and changed licenses (all of them when forceUpdate) are saved on this PC
        /// </summary>
        public static License[] judgeMergeMultipleLicensesAndUpdate(License[] licenses, License[] otherLicenses, bool forceUpdate = false)
        {
            // Only serial numbers present in licenses give a result. A serial found only in
            // otherLicenses is not returned.
            License[] merged = licenses.GroupBy(l => l.licenseSerialNr).Select(sameSerial =>
            {
                License[] all = sameSerial.Concat(otherLicenses.Where(o => o.licenseSerialNr == sameSerial.Key)).ToArray();
                // The sort is stable, so on equal validity dates the first one wins, and entries
                // from licenses come before those from otherLicenses.
                License best = all.OrderByDescending(l => l.licenseValidityDateUTC).First();
                // The flag only goes from false to true, so a key entered by the user is never
                // lost in a merge.
                if (!best.serialNrEnteredByUser && all.Any(l => l.serialNrEnteredByUser)) best.serialNrEnteredByUser = true;
                // Saved whenever more than one license shares the serial, even if the best one
                // itself is unchanged.
                if (forceUpdate || best.licenseChanged || all.Length > 1) best.saveLicense();
                return best;
            }).ToArray();
            return merged;
        }

        /// <summary>
        /// downloads the latest version of this program (or of the equivalent program of the higher version) and installs it
        /// with the installer pathAndFilename ("" = setup.exe of the downloaded program)
        /// </summary>
        public static void downloadLatestVersionSoftwareAndInstall(string pathAndFilename = "")
        {
            // The higher-version equivalent is used, so the installer can belong to a different
            // program than the running one.
            string progName = SwStatusFile.thisProgram.equivalentProgramNameOfHigherVersion;
            // Failures in download or install are traced and shown to the user, not rethrown.
            try
            {
                downloadLatestVersionSoftware(progName);
                installDownloadedVersionSoftware(progName, pathAndFilename);
            }
            catch (Exception e)
            {
                DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n" + progName, e);
                new MessageBox().Show(LanguageDependentStrings.installOnPCFailed);
            }
        }

        /// <summary>
        /// runs the installer of the program in its download folder (pathAndFilename, "" = its setup.exe);
        /// when that program is the running one, it is closed completely so that the installer can replace it
        /// </summary>
        public static void installDownloadedVersionSoftware(string progName, string pathAndFilename = "")
        {
            string dir = FileNames.userSoftwareDownloadSubDirectoryCreateIfNeeded(progName);
            if (pathAndFilename == "") pathAndFilename = dir + Path.DirectorySeparatorChar + "setup.exe";
            // Throwing here lets the caller's catch show the install failure message.
            if (!File.Exists(pathAndFilename, LongPathWithRetries.ExceptionTraceNone.None)) throw new FileNotFoundException(LanguageDependentStrings.installOnPCFailed, pathAndFilename);
            // Shell execution lets Windows show the elevation prompt an installer may need;
            // without it, starting such an installer fails.
            Process.Start(new ProcessStartInfo(pathAndFilename) { WorkingDirectory = dir, UseShellExecute = true });
            // Closes only after the installer has started, and only when the installed program is
            // this one, so its files can be replaced.
            if (progName == ExecutingProgram.ProgramName) ExecutingProgram.CompletelyCloseApplication();
        }
    }
}
