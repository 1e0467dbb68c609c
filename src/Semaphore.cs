/*
 * Coordinates exclusive access between threads or processes through a cookie text file in a
 * per-project cookie directory. The file's existence means locked, and its first two lines hold
 * the UTC lock time and the locking caller's source location. The constructor fixes the file path
 * and deals with a file that already exists, either releasing it or throwing. Callers then wait
 * for the file to disappear by polling with growing sleep intervals, lock by writing the file, and
 * unlock by deleting it. Two instance monitors guard the file and the cached lock time, and an
 * optional callback is told of each lock and of each unlock that deletes the file.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MessageBox = QUAVIVIA.MessageBox;
using System.Security.AccessControl;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32.SafeHandles;
using System.Dynamic;
using System.Security.Policy;
using System.Threading.Tasks;

namespace QUAVIVIA
{
    /// <summary>
    /// Informs about which operations are currently locked.
    /// The locking operates via a cookie file containing the date and time (UTC) of the lock and the sourcecode location of the locking call.
    /// When the cookie file is found, this means that the operation is being used by another sub-process.
    /// 
    /// How it works in the code:
    /// 1) Create a Semaphore for the operation (optionally with a fixed cookie name and project).
    /// 2) Call waitForSemaphore (or one of its async variants) to wait until the cookie file is deleted by another sub-process,
    /// or waitAndLockSemaphore to wait and lock the semaphore afterwards.
    /// 3) When all file operations are completed, use unlockSemaphore to remove the cookie file, so that other sub-processes can do their work.
    /// </summary>
    public class Semaphore
    {
        /// <summary>
        /// Guards each existence check, read and write of the cookie file within this instance
        /// only; other instances and other processes are kept apart by the file itself.
        /// </summary>
        private readonly object cookieFileLockObject = new();
        /// <summary>
        /// Guards lockDateTimeUTC, which the property getter, the wait methods, lockSemaphore and
        /// unlockSemaphore read or write from possibly different threads.
        /// </summary>
        private readonly object lockDateLockObject = new();
        /// <summary>
        /// Sleep lengths in minutes for successive polls. After truncation to whole seconds the
        /// first ten sleeps are 1+6+15+30+30+30+60+120+180+300 = 772 s, and every later poll
        /// repeats the last entry.
        /// </summary>
        private double[] waitingStagesMin = new double[] { 0.02, 0.1, 0.25, 0.5, 0.5, 0.5, 1, 2, 3, 5 };

        /// <summary>
        /// Static descriptive data; each of its arrays ends with an empty string entry.
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Semaphore";
            public static string[] historyLines = new string[] {
                "Version: 2 -- 2023-08-19"
                ,"   * add the possibility for a callback method, called when sempaphore gets locked/unlocked"
                ,"Version: 1.67 -- 2023-06-24"
                ,"   * moved to TopLevelClasses"
                ,"Version: 1.6 -- 2021-12-09"
                ,"   * extended use of the sourcode location (if given, otherwise <unknown>) of the locking and of the accessing command"
                ,"Version: 1.5 -- 2021-11-20"
                ,"   * register the sourcode location (if given, otherwise blank) of the locking command"
                ,"Version: 1.4 -- 2021-11-14"
                ,"   * ensure a semaphore can be unlocked even if its locking-file does not exist anymore"
                ,"Version: 1.3 -- 2021-08-29"
                ,"   * stop using QUAVIVIA_LongpathWithRetries, switch to LongPathWithRetries"
                ,"Version: 1.2 -- 2020-12-23"
                ,"   * integerToBeAdded lock call trace information (optional)"
                ,"Version: 1.1 -- 2020-04-16"
                ,"   * integerToBeAdded waitAndLockSemaphoreAsyc"
                ,"Version: 1 -- 2020-03-23"
                ,"   * lifted from QUAVIVIA_TimeRecordingBackUp"
                ,"   * made significant changes in the functionality"
                , ""
            };
            public static string[] QUAVIVIA_dependencies = new string[] {
                "QUAVIVIA_ReformatTextWidth",
                "QUAVIVIA_MessageBox",
                "" };
            public static string[] reference_dependencies = new string[] {
                "" };
            public static string[] nuget_dependencies = new string[] {
                "LongPathWithRetries",
                ""
            };
        }


        /// <summary>
        /// Static, so it is shared by every Semaphore instance in the process; waitAndLockSemaphore
        /// is the only code here that takes it.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// Receives true inside lockSemaphore before the file is written, and false inside
        /// unlockSemaphore before the file is deleted.
        /// </summary>
        private System.Action<bool>? _lockUnlockCallback;

        /// <summary>
        /// In these formats {0} is the cookie file name and {1} the UTC lock time, except in the
        /// WithTraceInfo formats.
        /// </summary>
        public static class LanguageDependentStrings
        {
            public static string lockedSemaphoreOnCreationExceptionFormat = "The newly created semaphore was still locked ({0} on {1:yyyy-MM-dd HH:mm:ss} - UTC)";
            public static string suggestForcedUnlockSemaphoreOnCreationFormat = "The newly created semaphore was still locked ({0} on {1:yyyy-MM-dd HH:mm:ss} - UTC).\r\nOK to forcefully unlock it?";
            public static string suggestForcedUnlockSemaphoreOnCreationWithTraceInfoFormat = "The newly created semaphore was still locked ({0} on {1:yyyy-MM-dd HH:mm:ss} - UTC).\r\n\r\nOK to forcefully unlock it?\r\n\r\nSemaphore info:\r\n\r\n{2}\r\n\r\nOK to forcefully unlock it?";

            public static string suggestForcedUnlockSemaphoreFormat = "The operation was locked by semaphore {0} on {1:yyyy-MM-dd HH:mm:ss} (UTC).\r\nOK to forcefully unlock it?";
            public static string suggestForcedUnlockAtCancellationSemaphoreFormat = "The operation was canceled while it was locked by semaphore {0} on {1:yyyy-MM-dd HH:mm:ss} (UTC).\r\nOK to forcefully unlock it?";
            public static string suggestForcedUnlockNoCancelableOperationSemaphoreFormat = "The operation was locked by semaphore {0} on {1:yyyy-MM-dd HH:mm:ss} (UTC), but there was no cancelable operation.\r\nOK to forcefully unlock it?";
            /// <summary>
            /// Here {1} takes the full cookie text and {2} the current caller's location.
            /// </summary>
            public static string suggestForcedUnlockSemaphoreWithTraceInfoFormat = "The operation was locked by semaphore {0}.\r\nSourcecode Location of te current call: {2}\r\n\r\nOK to forcefully unlock it?\r\n\r\nSemaphore info:\r\n\r\n{1}\r\n\r\nOK to forcefully unlock it?";
            /// <summary>
            /// {0} is the location recorded by the locking call, {1} the location of the current
            /// call.
            /// </summary>
            public static string sourceCodeLocationAddonFormat = "\r\nSourcecode Location of the current call: {1}\r\nSourcecode Location of original locking: {0}";
            public static string waitingForSemaphoreFormat = "The operation is waiting for semaphore {0} that was locked on {1:yyyy-MM-dd HH:mm:ss} (UTC)";
            public static string lockedShort = "Semaphore Is Locked";

        }
        public static class ControlInfo
        {
            /// <summary>
            /// Written as the prefix of the cookie's second line and stripped by its length when
            /// read back, so a change here breaks reading cookies written with the old text.
            /// </summary>
            public static string sourceCodeLocationLabel = "Locked from Sourcecode Location: ";
        }
        public static class FileNames
        {
            /// <summary>
            /// A null project maps to "Generic". The directory is created on every call, which does
            /// nothing when it already exists.
            /// </summary>
            public static string cookieDirectory(string? project = null)
            {
                if (project == null) project = "Generic";
                string dir = CommonFilenamesAndControlInfo.cookieDirectory(project);
                Directory.CreateDirectory(dir);
                return dir;
            }
            public static string cookieDirectorySep(string? project = null)
            {
                return cookieDirectory(project) + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Full path of the cookie file, fixed in the constructor; whether this file exists is the
        /// lock state.
        /// </summary>
        private string cookieFilepath;
        /// <summary>
        /// UTC time of the current lock; a DateTime with zero ticks is the sentinel for unknown or
        /// unlocked.
        /// </summary>
        private DateTime lockDateTimeUTC;
        /// <summary>
        /// Adds the stack trace to the cookie and makes the prompts show the whole cookie text
        /// instead of the short one.
        /// </summary>
        private bool withLockTraceInfo;

        /// <summary>
        /// Reads the file only when the cache holds the sentinel. The check and the read are
        /// separate steps, and if no file exists the sentinel itself is returned.
        /// </summary>
        public DateTime LockDateTimeUTC
        {
            get
            {
                bool found;
                lock (lockDateLockObject)
                    found = (lockDateTimeUTC == new DateTime(0, DateTimeKind.Utc));
                if (found)
                    findLockDateTimeUTC();
                return lockDateTimeUTC;
            }
        }

        DateTime _nextSemaphoreCheckUTC = DateTime.UtcNow;
        /// <summary>
        /// When unlocked this is the current time. While locked it is the next poll time that the
        /// synchronous waitForSemaphore stores before each sleep.
        /// </summary>
        public DateTime nextSemaphoreCheckUTC
        {
            get
            {
                if (!this.isLocked()) _nextSemaphoreCheckUTC = DateTime.UtcNow;
                return _nextSemaphoreCheckUTC;
            }
        }

        /// <summary>
        /// Yields names of the form "Cookie yyyy-MM-dd HH.mm.ss.fff" from the UTC clock, with dots
        /// instead of colons so the text is valid in a Windows file name. The resolution is one
        /// millisecond.
        /// </summary>
        static string getUniqueCookieNameWithoutExtension()
        {
            return $"Cookie {DateTime.UtcNow:yyyy-MM-dd HH.mm.ss.fff}";
        }

        /// <summary>
        /// Creates a semaphore whose cookie file lies in the cookie directory of the project
        /// </summary>
        /// <param name="cookieAtomicFilenameWithoutExtension">Name of the cookie file (a unique name is generated if null)</param>
        /// <param name="project"></param>
        /// <param name="alreadyLockedMessage"></param>
        /// <param name="withLockTraceInfoP"></param>
        /// <param name="lockUnlockCallback">Callback that gets called when semaphore gets locked (argument true) or unlocked (argument false)</param>
        public Semaphore(string? cookieAtomicFilenameWithoutExtension = null, string? project = null, bool alreadyLockedMessage = true, bool withLockTraceInfoP = false, string sourceCodeLocation = "<unknown>", System.Action<bool>? lockUnlockCallback = null, bool forceUnlock = false)
        {
            withLockTraceInfo = withLockTraceInfoP;
            _lockUnlockCallback = lockUnlockCallback;

            if (cookieAtomicFilenameWithoutExtension == null)
            {
                cookieAtomicFilenameWithoutExtension = getUniqueCookieNameWithoutExtension();
            }

            // Example: a null project and the name "Backup" give the Generic cookie directory plus
            // "Backup.txt". All instances built with the same name and project share one file,
            // which is what makes them exclude each other.
            cookieFilepath = FileNames.cookieDirectorySep(project) + cookieAtomicFilenameWithoutExtension;
            cookieFilepath += ".txt";

            // Starts from the zero-tick sentinel, which LockDateTimeUTC treats as not yet read
            // from the file.
            lock (lockDateLockObject) lockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
            // A file that already exists here is a lock held elsewhere; the constructor only
            // returns normally once that file has been released.
            if (isLocked())
            {
                findLockDateTimeUTC();
                if (alreadyLockedMessage)
                {
                    var result = DialogResult.No;
                    var message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreOnCreationFormat,
                        Path.GetFileName(cookieFilepath), lockDateTimeUTC) +
                        string.Format(LanguageDependentStrings.sourceCodeLocationAddonFormat, findLockSourceCodeLocation(), sourceCodeLocation);
                    if (withLockTraceInfo)
                    {
                        message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                        Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation);
                    }
                    // forceUnlock skips the Yes/No dialog, but it only matters when
                    // alreadyLockedMessage is true. With alreadyLockedMessage false the
                    // constructor throws InvalidOperationException whatever forceUnlock says.
                    if (forceUnlock) result = DialogResult.Yes;
                    else { 
                        result = new MessageBox().Show(message, LanguageDependentStrings.lockedShort, MessageBoxButtons.YesNo);
                    }
                    // No throws, so no instance is created. Yes deletes the file, fires the
                    // callback with false and leaves the instance unlocked.
                    if (result == DialogResult.Yes)
                        forceReleaseSemaphore();
                    else
                        throw new Exception(string.Format(LanguageDependentStrings.lockedSemaphoreOnCreationExceptionFormat,
                        Path.GetFileName(cookieFilepath), lockDateTimeUTC));
                }
                else
                    throw new InvalidOperationException(string.Format(LanguageDependentStrings.lockedSemaphoreOnCreationExceptionFormat,
                        Path.GetFileName(cookieFilepath), lockDateTimeUTC));
            }
        }

        /// <summary>
        /// Writes a file which serves as semaphore that signals to other processes that some files/directories are in use.
        /// Other processes can check on this semaphore and wait until it is unlocked (via unlockSemaphore)
        /// </summary>
        /// <param name="sourceCodeLocation"></param>

        public void lockSemaphore(string sourceCodeLocation)
        {
            // The two monitors are taken in this order, cookie file first, and no other method
            // nests them; keeping one order rules out deadlock. The callback runs inside both
            // locks and before the write, so an exception from it leaves no file.
            lock (cookieFileLockObject)
                lock (lockDateLockObject)
                {
                    // call callback function if given
                    if (_lockUnlockCallback != null) _lockUnlockCallback(true);
                    lockDateTimeUTC = DateTime.UtcNow; // DateTime of the lock written into cookie file for better tracking when sempaphore was given            
                    // This layout is read back by findLockDateTimeUTC from the first line and by
                    // findLockSourceCodeLocation from the second: first the timestamp with
                    // milliseconds, then the label followed by the caller's location.
                    string cookieContent = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}", lockDateTimeUTC) +
                        "\r\n" + ControlInfo.sourceCodeLocationLabel + sourceCodeLocation;
                    // The stack trace fills the following lines, and getFullSemaphoreLockInfo
                    // returns it along with the rest for the prompts.
                    if (withLockTraceInfo) cookieContent += "\r\n" + Environment.StackTrace;
                    // WriteAllText replaces any existing file, so locking an already locked
                    // semaphore overwrites the other holder's record without waiting; the
                    // waitAndLock methods check isLocked before calling this.
                    File.WriteAllText(cookieFilepath, cookieContent);
                }
        }

        /// <summary>
        /// Deletes semaphore so that other processes can continue their work. Must be done somehow when all file access
        /// for the current process is completed
        /// </summary>
        public void unlockSemaphore()
        {
            lock (cookieFileLockObject)
            {
                // The callback fires with false only when a file is actually deleted, so a second
                // unlock in a row reports nothing.
                if (File.Exists(cookieFilepath))
                {
                    // call callback function if given
                    if (_lockUnlockCallback != null) _lockUnlockCallback(false);
                    File.Delete(cookieFilepath);
                }
            }
            // The cached time is reset even when the file was already gone, so an instance can
            // always be brought back to the unlocked state.
            lock (lockDateLockObject)
                lockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
        }

        /// <summary>
        /// Identical to unlockSemaphore, but with a different name so that this function can be used for special purposes like
        /// removing stale cookie semaphores
        /// </summary>
        public void forceReleaseSemaphore()
        {
            unlockSemaphore();
        }

        /// <summary>
        /// The lock state is only whether the file exists. Any instance or process that uses the
        /// same path gets the same answer.
        /// </summary>
        public bool isLocked()
        {
            lock (cookieFileLockObject)
                return File.Exists(cookieFilepath);
        }

        /// <summary>
        /// Overwrites member lockDateTimeUTC with the date of the semaphore lock written into the file
        /// </summary>
        /// <returns></returns>
        DateTime findLockDateTimeUTC()
        {
            // Reads the UTC lock time from the cookie's first line. A missing file, an empty file
            // or an unparsable line all leave the zero sentinel, which is also stored in the
            // field.
            DateTime dt = new DateTime(0, DateTimeKind.Utc);
            if (File.Exists(cookieFilepath))
            {
                try
                {
                    string[] lines;
                    lock (cookieFileLockObject)
                        lines = File.ReadAllLines(cookieFilepath);
                    dt = lines[0].ToDateTimeUTC("YMD");

                }
                catch
                {
                    dt = new DateTime(0, DateTimeKind.Utc);
                }
            }
            lock (lockDateLockObject)
                lockDateTimeUTC = dt;
            return lockDateTimeUTC;
        }


        /// <summary>
        /// Returns the text after the label on the cookie's second line, so "Locked from Sourcecode
        /// Location: Form1.Save" gives "Form1.Save". An empty string means no file;
        /// "&lt;unknown&gt;" means fewer than two lines, or a second line shorter than the label.
        /// </summary>
        string findLockSourceCodeLocation()
        {
            string s = "";
            if (File.Exists(cookieFilepath))
            {
                try
                {
                    var lines = new string[] { };
                    lock (cookieFileLockObject) lines = File.ReadAllLines(cookieFilepath);
                    s = lines[1];
                    s = lines[1].Substring(ControlInfo.sourceCodeLocationLabel.Length);
                }
                catch
                {
                    s = "<unknown>";
                }
            }
            return s;
        }


        public string getFullSemaphoreLockInfo()
        {
            // Returns the raw cookie text, stack trace included when recorded. ReadAllText throws
            // when the file does not exist, so call this only while the semaphore is locked.
            return File.ReadAllText(cookieFilepath);
        }

        /// <summary>
        /// Builds the prompt for the no-cancelable-operation case from the cached lockDateTimeUTC
        /// without re-reading the file. With trace info the whole cookie replaces the short text;
        /// otherwise both source locations are appended.
        /// </summary>
        public string getSemaphoreLockInfo(string sourceCodeLocation)
        {
            var message = string.Format(LanguageDependentStrings.suggestForcedUnlockNoCancelableOperationSemaphoreFormat,
                    Path.GetFileName(cookieFilepath), lockDateTimeUTC);
            if (withLockTraceInfo)
            {
                message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation);
            }
            else
            {
                var lockInfo = findLockSourceCodeLocation();
                message += string.Format(LanguageDependentStrings.sourceCodeLocationAddonFormat, lockInfo, sourceCodeLocation);
            }
            return message;
        }

        /// <summary>
        /// Waits until the semaphore is unlocked or the maximum waiting time has elapsed
        /// </summary>
        /// <param name="maxWaitMin"></param>
        /// <param name="OKneededAfterMaxWait"></param>
        /// <param name="shortWaitMessageTimeSec"></param>
        /// <param name="sourceCodeLocation"></param>                
        public bool waitForSemaphore(int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1, string sourceCodeLocation = "<unknown>")
        {
            // Decides the outcome once the time limit is spent. Without OKneededAfterMaxWaitP the
            // lock is released unconditionally; with it the user sees the lock time and either the
            // cookie text or both locations, and only DialogResult.OK releases it. It returns
            // whether a release happened, and true makes the caller return false.
            bool forcedUnlockAfterMaxExpiration(DateTime lockTimeUtcP, bool OKneededAfterMaxWaitP, string sourceCodeLocation2)
            {
                bool forceUnlock = true;
                if (OKneededAfterMaxWaitP)
                {
                    var message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), lockTimeUtcP);
                        if (withLockTraceInfo)
                        {
                            message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                            Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation2);
                        }
                        else
                        {
                            message += string.Format(LanguageDependentStrings.sourceCodeLocationAddonFormat, findLockSourceCodeLocation(), sourceCodeLocation2);
                        }
                        forceUnlock = new MessageBox().Show(message) == DialogResult.OK;
                }
                if (forceUnlock) forceReleaseSemaphore();
                return forceUnlock;
            }

            // Already free: returns true at once, with no sleep and no reading of the lock time.
            if (!isLocked())
                return true;

            // Copies the cached field, not a fresh read of the file, so the waiting message shows
            // whatever the constructor, lockSemaphore or LockDateTimeUTC last stored.
            DateTime localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
            lock (lockDateLockObject)
                localLockDateTimeUTC = lockDateTimeUTC;
            double waitedInMin = 0;
            int stepCt = 0;
            int waitIncrementInSec = 5;
            bool shortWaitMessageGiven = false;

            // Example: with maxWaitMin = 2 the total after six sleeps is 112 s (1.87 min), so a
            // seventh sleep runs, giving 172 s and ending the loop; the last sleep can overshoot
            // the limit. With zero or less the loop never runs.
            while (isLocked() && waitedInMin < maxWaitMin)
            {
                // stepCt picks the stage and is clamped at the last one, and minutes become whole
                // seconds by truncation: stage 0 gives 0.02*60 = 1.2, so 1 s; stage 1 gives 6 s;
                // stage 9 and later give 300 s.
                waitIncrementInSec = (int)(waitingStagesMin[Math.Min(stepCt, waitingStagesMin.Length - 1)] * 60);
                _nextSemaphoreCheckUTC = DateTime.UtcNow.AddSeconds(waitIncrementInSec);
                // Blocks the calling thread for the whole sleep, up to 300 s per step; on a
                // WinForms UI thread the window stops responding meanwhile.
                Thread.Sleep(waitIncrementInSec * 1000);
                // Adds the truncated whole seconds, so the waited total matches the sleeps
                // actually done.
                waitedInMin += waitIncrementInSec / 60.0;
                //display message if semaphore is locked for more than shortWaitMessageTimeSec 
                if (!shortWaitMessageGiven && shortWaitMessageTimeSec > 0 && waitedInMin * 60 > shortWaitMessageTimeSec)
                {
                    // Shown once. With shortWaitMessageTimeSec = 10 the totals after the sleeps
                    // are 1, 7 and then 22 s, so the message appears after the third sleep; zero
                    // or negative values turn it off.
                    new MessageBox().Show(string.Format(LanguageDependentStrings.waitingForSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), localLockDateTimeUTC), 5000);
                    shortWaitMessageGiven = true;
                }

                stepCt++;
            }
            // Reached whenever the waited time hits the limit, including when maxWaitMin is zero
            // or negative; the cached lock time is copied again for the prompt.
            if (waitedInMin >= maxWaitMin)
            {
                localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
                lock (lockDateLockObject)
                    localLockDateTimeUTC = lockDateTimeUTC;
                if (forcedUnlockAfterMaxExpiration(localLockDateTimeUTC, OKneededAfterMaxWait, sourceCodeLocation))
                    return false;
            }
            return !isLocked();   // still locked when a forced unlock was declined
        }


        public bool waitAndLockSemaphore(string sourceCodeLocation = "<unknown>" , int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1)
        {
            bool semaphoreWaitResult;
            // Because _locker is static, this wait-and-lock sequence runs for one call at a time
            // across all instances. A second caller blocks here for as long as the first one
            // waits, up to that caller's maxWaitMin.
            lock (_locker)
            {
                semaphoreWaitResult = this.waitForSemaphore(maxWaitMin, OKneededAfterMaxWait, shortWaitMessageTimeSec, sourceCodeLocation);
                if (!this.isLocked()) this.lockSemaphore(sourceCodeLocation);   // a lock that was not given up stays its owner's
            }
            // This is the wait's result, not whether the lock was taken. After a forced release
            // the wait returns false, the file is gone, and the lock above has still been written.
            return semaphoreWaitResult;
        }

        /// <summary>
        /// Waits asynchronously until the semaphore is unlocked or the maximum waiting time has elapsed
        /// </summary>
        /// <param name="maxWaitMin"></param>
        /// <param name="OKneededAfterMaxWait"></param>
        /// <param name="shortWaitMessageTimeSec"></param>
        /// <param name="sourceCodeLocation"></param>               

        public async Task<bool> waitForSemaphoreAsync(int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1, string sourceCodeLocation = "<unknown>")
        {
            // Same rule as in waitForSemaphore: without the OK requirement the lock is released at
            // once, otherwise only an OK answer releases it.
            bool forcedUnlockAfterMaxExpiration(DateTime lockTimeUtcP, bool OKneededAfterMaxWaitP, string sourceCodeLocation2)
            {
                bool forceUnlock = true;
                if (OKneededAfterMaxWaitP)
                {
                    var message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), lockTimeUtcP);
                        if (withLockTraceInfo)
                        {
                            message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                            Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation2);
                        }
                        else
                        {
                            message += string.Format(LanguageDependentStrings.sourceCodeLocationAddonFormat, findLockSourceCodeLocation(), sourceCodeLocation2);
                        }
                        forceUnlock = new MessageBox().Show(message) == DialogResult.OK;
                }
                if (forceUnlock) forceReleaseSemaphore();
                return forceUnlock;
            }


            // Stages, limits, the waiting message and the return value follow waitForSemaphore;
            // this variant differs only in how it sleeps and does not update
            // nextSemaphoreCheckUTC.
            if (!isLocked())
                return true;

            DateTime localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
            lock (lockDateLockObject)
                localLockDateTimeUTC = lockDateTimeUTC;

            double waitedInMin = 0;
            int stepCt = 0;
            int waitIncrementInSec = 5;
            bool shortWaitMessageGiven = false;


            while (isLocked() && waitedInMin < maxWaitMin)
            {
                waitIncrementInSec = (int)(waitingStagesMin[Math.Min(stepCt, waitingStagesMin.Length - 1)] * 60);
                // The sleep blocks a thread-pool thread inside Task.Run, so the awaiting caller's
                // thread stays free. Nothing can cut a sleep short once it has started.
                await Task.Run(() =>
                {
                    Thread.Sleep(waitIncrementInSec * 1000);
                });
                waitedInMin += waitIncrementInSec / 60.0;
                //display message if semaphore is locked for more than shortWaitMessageTimeSec 
                if (!shortWaitMessageGiven && shortWaitMessageTimeSec > 0 && waitedInMin * 60 > shortWaitMessageTimeSec)
                {
                    new MessageBox().Show(string.Format(LanguageDependentStrings.waitingForSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), localLockDateTimeUTC), 5000);
                    shortWaitMessageGiven = true;
                }

                stepCt++;
            }
            if (waitedInMin >= maxWaitMin)
            {
                localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
                lock (lockDateLockObject)
                    localLockDateTimeUTC = lockDateTimeUTC;
                if (forcedUnlockAfterMaxExpiration(localLockDateTimeUTC, OKneededAfterMaxWait, sourceCodeLocation))
                    return false;
            }
            return !isLocked();   // still locked when a forced unlock was declined
        }


        public async Task<bool> waitForSemaphoreAsync(CancellationToken cancelToken, int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1, string sourceCodeLocation = "<unknown>")
        {
            bool forcedUnlockAfterMaxExpiration(DateTime lockTimeUtcP, bool OKneededAfterMaxWaitP, string sourceCodeLocation2  )
            {
                bool forceUnlock = true;
                if (OKneededAfterMaxWaitP)
                {
                    var message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), lockTimeUtcP);
                        if (withLockTraceInfo)
                        {
                            message = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                            Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation2);
                        }
                        else
                        {
                            message += string.Format(LanguageDependentStrings.sourceCodeLocationAddonFormat, findLockSourceCodeLocation(), sourceCodeLocation2);
                        }
                        forceUnlock = new MessageBox().Show(message) == DialogResult.OK;
                }
                if (forceUnlock) forceReleaseSemaphore();
                return forceUnlock;
            }


            if (!isLocked())
                return true;

            DateTime localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
            lock (lockDateLockObject)
                localLockDateTimeUTC = lockDateTimeUTC;

            double waitedInMin = 0;
            int stepCt = 0;
            int waitIncrementInSec = 5;
            bool shortWaitMessageGiven = false;


            while (isLocked() && waitedInMin < maxWaitMin)
            {
                // Cancellation is checked only at the top of each iteration, so a request made
                // during a sleep of up to 300 s is noticed only when that sleep ends.
                if (cancelToken.IsCancellationRequested)
                {
                    var question = string.Format(LanguageDependentStrings.suggestForcedUnlockAtCancellationSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), lockDateTimeUTC);
                    if (withLockTraceInfo)
                    {
                        question = string.Format(LanguageDependentStrings.suggestForcedUnlockSemaphoreWithTraceInfoFormat,
                        Path.GetFileName(cookieFilepath), getFullSemaphoreLockInfo(), sourceCodeLocation);
                    }
                    // Yes releases the lock and No leaves it. Either way the method returns false,
                    // so only isLocked tells the caller which one happened.
                    if (new MessageBox().Show(question, LanguageDependentStrings.lockedShort, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        forceReleaseSemaphore();
                    return false;
                }
                waitIncrementInSec = (int)(waitingStagesMin[Math.Min(stepCt, waitingStagesMin.Length - 1)] * 60);
                await Task.Run(() =>
                {
                    Thread.Sleep(waitIncrementInSec * 1000);
                });
                waitedInMin += waitIncrementInSec / 60.0;
                //display message if semaphore is locked for more than shortWaitMessageTimeSec 
                if (!shortWaitMessageGiven && shortWaitMessageTimeSec > 0 && waitedInMin * 60 > shortWaitMessageTimeSec)
                {
                    new MessageBox().Show(string.Format(LanguageDependentStrings.waitingForSemaphoreFormat,
                        Path.GetFileName(cookieFilepath), localLockDateTimeUTC), 5000);
                    shortWaitMessageGiven = true;
                }

                stepCt++;
            }
            if (waitedInMin >= maxWaitMin)
            {
                localLockDateTimeUTC = new DateTime(0, DateTimeKind.Utc);
                lock (lockDateLockObject)
                    localLockDateTimeUTC = lockDateTimeUTC;
                if (forcedUnlockAfterMaxExpiration(localLockDateTimeUTC, OKneededAfterMaxWait, sourceCodeLocation))
                    return false;
            }
            return !isLocked();   // still locked when a forced unlock was declined
        }



        public async Task<bool> waitAndLockSemaphoreAsync(string sourceCodeLocation = "<unknown>", int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1)
        {
            // Unlike waitAndLockSemaphore, no _locker is held here; C# does not allow await inside
            // a lock statement.
            bool semaphoreWaitResult = await this.waitForSemaphoreAsync(maxWaitMin, OKneededAfterMaxWait, shortWaitMessageTimeSec, sourceCodeLocation);
            if (!this.isLocked()) this.lockSemaphore(sourceCodeLocation);   // a lock that was not given up stays its owner's
            return semaphoreWaitResult;
        }

        public async Task<bool> waitAndLockSemaphoreAsync(CancellationToken cancelToken, string sourceCodeLocation = "<unknown>", int maxWaitMin = 180, bool OKneededAfterMaxWait = false, int shortWaitMessageTimeSec = -1)
        {
            // After a cancellation answered Yes the file is gone, so the lock below is taken
            // anyway and false is returned. After No the other holder's file stays and nothing is
            // written.
            bool semaphoreWaitResult = await this.waitForSemaphoreAsync(cancelToken, maxWaitMin, OKneededAfterMaxWait, shortWaitMessageTimeSec, sourceCodeLocation);
            if (!this.isLocked()) this.lockSemaphore(sourceCodeLocation);   // a lock that was not given up stays its owner's
            return semaphoreWaitResult;
        }
    }
}
