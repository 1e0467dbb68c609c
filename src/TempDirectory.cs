/*
 * Manages scratch directories that expire, all under a fixed root. getTempDirectoryName builds a
 * unique folder name from the time, creates the folder, and can write a marker file holding its
 * UTC expiry. It also triggers cleanup, which deletes every subfolder of the root whose expiry has
 * passed. A folder without a readable marker expires survivalTimeDays after its creation time. The
 * static lastCleanupUTC throttles cleanup so that within a process the directory scan is skipped
 * until the gap in minutes, never below five, has passed. All file system access goes through
 * LongPathWithRetries with ExceptionTraceNone.Exception.
 */
using System;
using System.IO;

namespace QUAVIVIA
{
    public static class TempDirectory
    {
        // DO NOT USE 'Path.GetTempPath()' for temporary storage
        // 
        // 1) office files (e.g. xlsx) are not easily opened from 'AppData/Local/Temp - which we avoid
        // 2) since experience on Windows XP showed that we may not be able to remove the Temp folder
        //    and this can lead to breakdowns of other programs as well since the 'Temp' folder seems to be open 
        //    all the time.
        //    
        // So, thw way to go is 
        // A) C:\QUAVIVIA_Temp - for temporary files
        // B) C:\QUAVIVIA_TempDirs - for temporary directories that disappear after 4 days (by default)

        public static class FileNames
        {
            /// <summary>
            /// Both roots end with a separator because callers join names to them by plain
            /// concatenation.
            /// </summary>
            public static string tempDir = @"C:\QUAVIVIA_Temp\";
            public static string tempDirectories = @"C:\QUAVIVIA_TempDirs\";
            /// <summary>
            /// Name of the marker file inside each temp directory. It holds the expiry as 14
            /// digits, yyyyMMddHHmmss in UTC.
            /// </summary>
            public static string survivalDateTime = "_#$#_SurvivalDateTime.txt";
        }


        public static class ControlInfo
        {
            /// <summary>
            /// Lower bound for cleanupGapminutes, so callers cannot make cleanup scan more often
            /// than this.
            /// </summary>
            public const int minInBetweenTimeCleanupMinutes = 5;
        }

        /// <summary>
        /// Starts at the minimum DateTime, so the first cleanup call in a process always passes the
        /// throttle.
        /// </summary>
        private static DateTime lastCleanupUTC = new DateTime(0);


        /// <summary>
        /// Deletes expired subfolders of tempDir, or of the default root when tempDir is null.
        /// Folders keep their own marker expiry when they have one; otherwise they expire
        /// survivalTimeDays after creation.
        /// </summary>
        public static void cleanup(
            int survivalTimeDays = 4,
            string tempDir = null,
            bool includeTempFileCleanup = false,
            int cleanupGapminutes = 5)
        {
            // For example, a requested gap of 2 becomes 5, and a gap of 30 stays 30.
            cleanupGapminutes = Math.Max(cleanupGapminutes, ControlInfo.minInBetweenTimeCleanupMinutes);

            if (includeTempFileCleanup)
            {
                // Runs before the throttle check, so temp file cleanup happens on every call that
                // asks for it, even when the directory scan is skipped.
                TempFile.cleanup(3600, 172800, null, false);
            }

            // Compares UTC with UTC. The throttle state is static and shared by every caller and
            // every tempDir.
            if (DateTime.UtcNow < lastCleanupUTC.AddMinutes(cleanupGapminutes) )
            {
                // still recently perfomed a cleanup!
                return;
            }

            // start the timer
            lastCleanupUTC = DateTime.UtcNow;

            if (tempDir == null)
            {
                tempDir = FileNames.tempDirectories;
            }

            // Only the direct subfolders are judged. Their contents are removed together with them
            // by the recursive delete.
            String[] tempDirs = LongPathWithRetries.Directory.GetDirectories(tempDir,
                LongPathWithRetries.ExceptionTraceNone.Exception);

            for (int i = 0; i < tempDirs.Length; i++)
            {
                // Checked again because a folder listed a moment earlier may already have been
                // removed.
                if (LongPathWithRetries.Directory.Exists(tempDirs[i], LongPathWithRetries.ExceptionTraceNone.Exception))
                {
                    // initialize
                    string dateTimeString = "";

                    // set default destruction date for directory that has no information
                    DateTime dtDestroyAfter = LongPathWithRetries.Directory.GetCreationTime(tempDirs[i],
                        LongPathWithRetries.ExceptionTraceNone.Exception).AddDays(survivalTimeDays);

                    // if available - get the destruction date+time
                    string fn = tempDirs[i] + Path.DirectorySeparatorChar + FileNames.survivalDateTime;

                    // When the marker is missing, the creation-time default stays in force.
                    if (LongPathWithRetries.File.Exists(fn, LongPathWithRetries.ExceptionTraceNone.Exception))
                    {
                        // read the time from the file
                        dateTimeString = LongPathWithRetries.File.ReadAllText(fn, LongPathWithRetries.ExceptionTraceNone.Exception);

                        // retrieve the destruction data+time from directory info

                        try
                        {
                            // Fixed positions: year at 0-3, then month, day, hour, minute and
                            // second in two digits each. A short or non-numeric text throws and
                            // falls into the catch.
                            int yr = Convert.ToInt16(dateTimeString.Substring(0, 4));
                            int mo = Convert.ToInt16(dateTimeString.Substring(4, 2));
                            int dd = Convert.ToInt16(dateTimeString.Substring(6, 2));
                            int hh = Convert.ToInt16(dateTimeString.Substring(8, 2));
                            int mi = Convert.ToInt16(dateTimeString.Substring(10, 2));
                            int se = Convert.ToInt16(dateTimeString.Substring(12, 2));

                            // Built as UTC to match the UtcNow the marker was written from. An
                            // impossible value such as month 13 also throws and keeps the default.
                            dtDestroyAfter = new DateTime(yr, mo, dd, hh, mi, se, DateTimeKind.Utc);
                        }
                        catch
                        {
                            // if there is any problem - the 'dtDestroyAfter' is already set to default
                        }
                    }

                    // Strictly earlier than now, so a folder whose expiry equals the current
                    // instant survives this pass.
                    if (dtDestroyAfter < DateTime.UtcNow)
                    {
                        // remove the directory and all its subdirectories and files
                        LongPathWithRetries.Directory.Delete(tempDirs[i], true,
                            LongPathWithRetries.ExceptionTraceNone.Exception);
                    }
                }
            }

        }

        /// <summary>
        /// Creates and returns a new folder path, with no trailing separator, under baseTempDir.
        /// Only the last path segment of dn is used in the name. A positive dirSurvivalHours writes
        /// an expiry marker; otherwise cleanup falls back to creation time plus its
        /// survivalTimeDays.
        /// </summary>
        public static string getTempDirectoryName(string dn = "x", string baseTempDir = null, int dirSurvivalHours = -1)
        {
            if (baseTempDir == null)
            {
                baseTempDir = FileNames.tempDirectories;
            }

            if (dn == null)
            {
                dn = "x";
            }

            if (dn == "")
            {
                dn = "x";
            }

            // A trailing separator is removed so that the segment taken below is not empty.
            if (dn[dn.Length - 1] == System.IO.Path.DirectorySeparatorChar)
            {
                // ignore a trailing "\\"
                dn = dn.Substring(0, dn.Length - 1);
            }

            // Makes sure the root exists before names are checked in it and the folder is created.
            LongPathWithRetries.Directory.CreateDirectory(baseTempDir,
                LongPathWithRetries.ExceptionTraceNone.Exception);

            int i = dn.LastIndexOf(Path.DirectorySeparatorChar);

            string fn;

            DateTime dt = DateTime.Now;

            // Built from local time. For example, dn "reports" at minute 7, second 9 and 45 ms
            // gives "7-9-45-reports".
            string fileName = dt.Minute.ToString() + "-" + dt.Second.ToString() + "-" + dt.Millisecond.ToString() +
                "-" + dn.Substring(i + 1);

            fn = baseTempDir + fileName;

            int attempts = 60;

            while (LongPathWithRetries.File.Exists(fn, LongPathWithRetries.ExceptionTraceNone.Exception))
            {
                // Retries add attempts, starting at 60, to the seconds. The values tried (60, 61,
                // ...) cannot equal a real second of 0 to 59, so they cannot repeat a name made
                // from the first attempt.
                fileName = dt.Minute.ToString() + "-" + (dt.Second  + attempts).ToString() + "-" + dt.Millisecond.ToString() +
                "-" + dn.Substring(i);
                fn = baseTempDir + fileName;
                attempts++;
            }

            // Runs the throttled cleanup with its defaults before the new folder exists, so the
            // scan cannot remove the folder being created.
            TempDirectory.cleanup();

            LongPathWithRetries.Directory.CreateDirectory(fn, 
                LongPathWithRetries.ExceptionTraceNone.Exception);

            if (dirSurvivalHours > 0)
            {
                string createDateTime;

                DateTime dtNew = DateTime.UtcNow;

                // The expiry is in UTC, matching the DateTimeKind.Utc that cleanup uses when it
                // reads the marker back.
                dtNew = dtNew.AddHours(dirSurvivalHours);

                // database-sortable string of destruction date+time
                createDateTime = dtNew.ToString("yyyyMMddHHmmss");

                // The marker is written inside the new folder, so cleanup finds it by the fixed
                // file name.
                LongPathWithRetries.File.WriteAllText(fn + Path.DirectorySeparatorChar + FileNames.survivalDateTime,
                    createDateTime, true, LongPathWithRetries.ExceptionTraceNone.Exception);
            }


            return fn;
        }

        /// <summary>
        /// Has the same defaults and result as getTempDirectoryName, which already creates the
        /// folder and can write its marker.
        /// </summary>
        public static string createTempDirectory(string dn = "x", string baseTempDir = null, int dirSurvivalHours = -1)
        {
            if (baseTempDir == null)
            {
                baseTempDir = FileNames.tempDirectories;
            }

            string fn = getTempDirectoryName(dn, baseTempDir, dirSurvivalHours);

            LongPathWithRetries.Directory.CreateDirectory(fn, LongPathWithRetries.ExceptionTraceNone.Exception);

            return fn;
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA TempFileDirectory";

            public static string[] historyLines =
            // version #, date , history_text
            {
                "Version 1.4 -- 2023-08-09",
                "  * integerToBeAdded the option to clean up temporary files when cleaning up temporary directories",
                "Version 1.3 -- 2022-03-15",
                "  * split in TempFile and TempDirectory",
                "Version 1.2.1 -- 2022-02-17",
                "  * made compatible with .NET 6",
                "  * made compatible with new QUAVIVIA naming conventions",
                "Version: 1.2 -- 2022-01-26",
                "   * do not perform cleanup if it was performed already less than 5 minutes before",
                "Version: 1.1 -- 2020-10-14",
                "   * fix problem with cleanup of directories (creation date was not taken into account properly)",
                "Version: 1 -- 2020-03-23",
                "   * lifted from QUAVIVIA_TimeRecordingBackUp",
                "   * made significant changes in the functionality",
                "Version: 0.2 -- 2016-11-01",
                "   * retry once when creating tempfile by copying",
                "Version: 0.2 -- 2016-06-25",
                "   * start tracking",
                ""
            };

        }
    }
}
