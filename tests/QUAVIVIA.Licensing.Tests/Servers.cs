using System.Reflection;
using System.Windows.Forms;

namespace QUAVIVIA.Tests
{
    /// <summary>
    /// The local FTP server's root and the mail server's maildir (started by tests/run-tests.sh), and the program's static state reset between tests.
    /// </summary>
    public static class Servers
    {
        /// <summary>the program's relative (Windows) paths land in the test run's own working folder</summary>
        static Servers() => Directory.SetCurrentDirectory(Environment.GetEnvironmentVariable("QUAVIVIA_TEST_WORKDIR") ?? ".");

        /// <summary>
        /// A missing variable gives null, and the concatenations below then build paths starting at
        /// "/public_html".
        /// </summary>
        public static string FtpRoot => Environment.GetEnvironmentVariable("QUAVIVIA_TEST_FTP_ROOT")!;
        public static string Maildir => Environment.GetEnvironmentVariable("QUAVIVIA_TEST_MAILDIR")!;

        /// <summary>local path of an FTP path such as /quavivia_software/protected/x (the account's root is /public_html)</summary>
        public static string Local(string ftpPath) => FtpRoot + "/public_html" + ftpPath;

        public static void Put(string ftpPath, params string[] lines)
        {
            // Missing parent folders are created first, so any FTP path can be written without
            // preparing its directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Local(ftpPath))!);
            File.WriteAllLines(Local(ftpPath), lines);
        }

        /// <summary>an empty site with the folders and lists that the vendor's site always has</summary>
        public static void FreshSite(params string[] publicPrograms)
        {
            string root = Local("/quavivia_software");
            // Removing the whole tree drops licenses, downloads and status files left by an
            // earlier test.
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(Local(License.FileNames.licensesDirFtp));
            Directory.CreateDirectory(Local(License.FileNames.downloadableSwDirFtp));
            Put(License.FileNames.publicSoftwareList, publicPrograms);
            Put(License.FileNames.quaviviaDongles);
            Put(License.FileNames.equivalentProgramNameFileFtp);
            // The program keeps the status file, the equivalent names and the dongle list in
            // static fields. Without this reset, a later test would reuse the earlier test's data
            // instead of reading the fresh site.
            License.SwStatusFile.SwStatusFileDownloaded = false;
            License.SwStatusFile.programs = new License.SwStatusFile.program[0];
            License.SwStatusFile.SwStatusFileAvailable = true;
            // If one of these private fields is renamed, GetField returns null and this line
            // throws NullReferenceException.
            typeof(License.SwStatusFile).GetField("thisProgramIndex", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, -1);
            typeof(License).GetField("equivalentProgramNamesFtp", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, new string[0]);
            typeof(License).GetField("equivalentProgramNamesDownloaded", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, false);
            typeof(License).GetField("equivalentProgramNamesUnavailable", BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, false);
            License.allDonglesMACaddressesReadFromFtp = false;
        }

        public static string[] Mails() => Directory.GetFiles(Maildir + "/new").Select(File.ReadAllText).ToArray();

        /// <summary>puts first on PATH an xdg-open (the desktop's opener) that writes the path it is handed into the returned file</summary>
        public static string RecordingOpener(string folder)
        {
            string bin = Path.GetFullPath(folder), record = bin + "/handed.txt";
            Directory.CreateDirectory(bin);
            // The script overwrites the record on each call, so only the last path handed to it is
            // kept.
            File.WriteAllText(bin + "/xdg-open", "#!/bin/sh\nprintf '%s\\n' \"$1\" > \"" + record + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + bin + "/xdg-open").WaitForExit();
            // PATH is never restored, so this opener wins for the rest of the test process.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return record;
        }

        /// <summary>pumps the message loop until the condition holds (async handlers, timers)</summary>
        public static void PumpUntil(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // When the time runs out it just returns, so the caller must still assert the
            // condition itself.
            while (!condition() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }
    }
}
