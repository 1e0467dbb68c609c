/*
 * Wraps System.IO file reads, length queries, copies and a prepend operation in one shared retry
 * pattern. Each worker method first calls Exists with the same retry settings, and if the path is
 * found it tries the operation up to numberLongPathWriteTries times, sleeping for sleepDelay after
 * each failure. It then makes one more attempt whose failure ExceptionTraceNone turns into a
 * rethrow, a debug trace or silence. The short overloads forward with the class-level defaults
 * _numberLongPathWriteTries and _longPathInitialRetryDelaysMS. The overwriteKind entry points trim
 * a trailing separator and map each kind to an overwrite flag or a user prompt, and the async
 * copies add one 20-second wait with a message box before their last try.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public static partial class LongPathWithRetries
    {
        public static partial class File
        {
            /// <summary>
            /// Returns the bytes from the first System.IO.File.ReadAllBytes call that succeeds.
            /// With 3 tries and a file that is locked until the second pause, attempts 0 and 1 fail
            /// and sleep, and attempt 2 returns the data. If every loop attempt fails, or Exists
            /// reports no file, one final attempt runs. If that attempt also fails in Trace or None
            /// mode, the result is an empty array, which a caller cannot tell apart from an empty
            /// file.
            /// </summary>
            public static byte[] ReadAllBytes(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                byte[] returnValue = new byte[0];

                int i = 0;
                // When Exists returns false the loop is skipped, so a missing file costs a single
                // attempt and no sleeps instead of numberLongPathWriteTries pauses.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    // i is the zero-based attempt index handed to sleepDelay; a count of zero or
                    // less runs no loop attempt, and only the final attempt below happens.
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            returnValue = System.IO.File.ReadAllBytes(path);
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // Any other failure counts as transient: the calling thread blocks for
                            // the pause sleepDelay computes from the initial delay and this
                            // attempt index, and a UI thread calling this method freezes for that
                            // time.
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                // Runs after the loop is used up or when Exists said no; for a missing file this
                // is where FileNotFoundException comes from.
                try
                {
                    returnValue = System.IO.File.ReadAllBytes(path);
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Drives.isOnline is called for the path on every final failure, before the
                    // mode decides what happens to the exception.
                    Drives.isOnline(path, 0);
                    // Exception rethrows with the original stack trace through throw; Trace writes
                    // the path and exception to DebugTrace only when verboseLevel is at least 1;
                    // None does nothing. The two non-throwing modes fall through to the default
                    // return.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24122" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Reached only when Trace or None absorbed the final failure, so this is still the
                // empty array set at the top.
                return returnValue;
            }


            /// <summary>
            /// Uses the class-level retry count and initial delay; the default mode Exception makes
            /// a final failure throw.
            /// </summary>
            public static string[] ReadAllLines(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return ReadAllLines(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Follows the same attempt sequence as ReadAllBytes, but reads lines with the
            /// System.IO overload that takes no explicit encoding; a failure that is absorbed
            /// yields a zero-length array.
            /// </summary>
            public static string[] ReadAllLines(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];

                int i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            // A successful read leaves the method at once, so no later attempt or
                            // sleep runs.
                            returnValue = System.IO.File.ReadAllLines(path);
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // Passes the index of the attempt that just failed, so sleepDelay sees
                            // 0, 1, 2 and so on across the retries.
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                try
                {
                    returnValue = System.IO.File.ReadAllLines(path);
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Runs for Exception, Trace and None alike, before the switch below.
                    Drives.isOnline(path, 0);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24166" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Zero-length array here means the final read failed and the failure was traced or
                // ignored, not that the file had no lines.
                return returnValue;
            }


            /// <summary>
            /// Encoding-aware variant forwarded with the class-level retry defaults.
            /// </summary>
            public static string[] ReadAllLines(string path, Encoding encoding, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return ReadAllLines(path, encoding, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Passes the same encoding to every attempt, the final one included, so all reads
            /// decode alike. InsertInFrontAllLines uses this overload to capture a file's lines
            /// before rewriting it.
            /// </summary>
            public static string[] ReadAllLines(string path, Encoding encoding, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];

                int i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            returnValue = System.IO.File.ReadAllLines(path, encoding);
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                try
                {
                    // Last read attempt; its failure goes through the mode switch below.
                    returnValue = System.IO.File.ReadAllLines(path, encoding);
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Drives.isOnline(path, 0);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24210" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Empty array only when the final read failed in Trace or None mode.
                return returnValue;
            }


            /// <summary>
            /// Forwards with the class-level retry count and delay and the given encoding.
            /// </summary>
            public static string ReadAllText(string path, Encoding encoding, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return ReadAllText(path, encoding, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns the whole file decoded with encoding, with the same exists check, retry loop
            /// and final attempt as the line readers.
            /// </summary>
            public static string ReadAllText(string path, Encoding encoding, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // An empty string stays the result when the final failure is absorbed, so an
                // unreadable file and an empty file look the same to callers.
                string returnValue = "";

                int i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            returnValue = System.IO.File.ReadAllText(path, encoding);
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                try
                {
                    // The encoding passed in is used here too, so the final attempt decodes
                    // exactly as the loop attempts do.
                    returnValue = System.IO.File.ReadAllText(path, encoding);
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Drives.isOnline(path, 0);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24254" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                return returnValue;
            }


            /// <summary>
            /// Variant without an encoding, forwarded with the class-level retry defaults.
            /// </summary>
            public static string ReadAllText(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return ReadAllText(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same pattern as the encoding overload above, reading through
            /// System.IO.File.ReadAllText with only a path.
            /// </summary>
            public static string ReadAllText(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string returnValue = "";

                int i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            returnValue = System.IO.File.ReadAllText(path);
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                try
                {
                    // Last attempt; a failure here is either rethrown or turned into the empty
                    // string set above.
                    returnValue = System.IO.File.ReadAllText(path);
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Drives.isOnline(path, 0);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24298" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                return returnValue;
            }

            /// <summary>
            /// When createDestDirectory is set, the destination's parent folder is created first
            /// with mode None, whatever mode the caller passed. The copy then goes to the retrying
            /// Copy with the class-level defaults.
            /// </summary>
            public static void Copy(string sourcePath, string destinationPath, bool overwrite, bool createDestDirectory, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                if (createDestDirectory)
                {
                    // Path.GetDirectoryName drops the file name, so C:\out\sub\f.txt gives
                    // C:\out\sub.
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath), ExceptionTraceNone.None);
                }
                Copy(sourcePath, destinationPath, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same as the overload above but with caller-supplied retry count and initial delay;
            /// the overwriteKind switch below sends every copy here.
            /// </summary>
            public static void Copy(string sourcePath, string destinationPath, bool overwrite, bool createDestDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                if (createDestDirectory)
                {
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath), ExceptionTraceNone.None);
                }
                Copy(sourcePath, destinationPath, overwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Turns an overwriteKind into a concrete copy. Every branch uses the class-level retry
            /// defaults and passes createDestDirectory and the mode along. Kinds that are not
            /// listed copy nothing.
            /// </summary>
            public static void Copy(string sourcePath, string destinationPath, overwriteKind overwrite, bool createDestDirectory = false, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // Drops one trailing directory separator, so C:\data\ becomes C:\data. An empty
                // string makes the index -1 and throws, and null throws too; the empty catch lets
                // such a path pass on unchanged.
                try
                {
                    if (sourcePath[sourcePath.Length - 1] == Path.DirectorySeparatorChar)
                    {
                        sourcePath = sourcePath.Substring(0, sourcePath.Length - 1);
                    }
                }
                catch
                { }
                // Trims the destination the same way so that GetDirectoryName below sees a
                // file-style path: untrimmed, C:\out\x\ would give C:\out\x, while trimmed it
                // gives C:\out.
                try
                {
                    if (destinationPath[destinationPath.Length - 1] == Path.DirectorySeparatorChar)
                    {
                        destinationPath = destinationPath.Substring(0, destinationPath.Length - 1);
                    }
                }
                catch
                { }

                // NotSet and DoNotOverwriteNotAskNotDisambiguate share the copy without overwrite;
                // FilesAndDirectories and OverwriteFilesMergeDirectories share the overwriting
                // copy.
                switch (overwrite)
                {
                    case overwriteKind.NotSet:
                    case overwriteKind.DoNotOverwriteNotAskNotDisambiguate:
                        Copy(sourcePath, destinationPath, false, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                        return;
                    case overwriteKind.FilesAndDirectories:
                    case overwriteKind.OverwriteFilesMergeDirectories:
                        Copy(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                        return;
                    case overwriteKind.UseNewestFilesMergeDirectories:
                        // Copies with overwrite only when targetNewerSameThanSource returns false;
                        // otherwise the destination is kept as it is and no copy is made.
                        if (!targetNewerSameThanSource(sourcePath, destinationPath))
                        {
                            Copy(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                        }
                        return;
                    case overwriteKind.DisambiguateFiles:
                        // The destination is replaced by whatever disambiguate returns for it and
                        // its folder, and that copy runs without overwrite.
                        Copy(sourcePath, disambiguate(destinationPath, Path.GetDirectoryName(destinationPath)), false, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                        return;
                    case overwriteKind.FilesAndDirectoriesAsk:
                        // Starts as Yes, so a destination that does not exist is copied without a
                        // prompt.
                        DialogResult userResponse = DialogResult.Yes;
                        if (Exists(destinationPath, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone))
                        {
                            // Shows a modal Yes/No prompt built from overwriteFileFormat with both
                            // paths; only Yes leads to the overwriting copy below.
                            userResponse = new QUAVIVIA.MessageBox().Show(
                            string.Format(LanguageDependentStrings.overwriteFileFormat, sourcePath, destinationPath),
                            "",
                            MessageBoxButtons.YesNo, 2);
                        }
                        if (userResponse == DialogResult.Yes)
                        {
                            Copy(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                        }
                        break;
                    // Any other overwriteKind value copies nothing and reports nothing.
                    default:
                        break;
                }
            }

            /// <summary>
            /// Copies a file.
            /// 
            /// Retries on failure; if it still fails, shows a wait message, waits and tries once more.
            /// </summary>
            public static async Task CopyWithWaitMessageAsync(string sourceFileName, string destFileName, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, bool copyOnlyIfTimestampDiffers = true, MessageBox sentMessage = null)
            {
                // Forwards with the class-level retry defaults; this path always copies with
                // overwrite.
                await CopyWithWaitMessageAsync(sourceFileName, destFileName, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers, sentMessage);
            }

                /// <summary>
                /// Copies a file.
                /// 
                /// Retries on failure; if it still fails, shows a wait message, waits and tries once more.
                /// </summary>
                public static async Task CopyWithWaitMessageAsync(string sourceFileName, string destFileName, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone, bool copyOnlyIfTimestampDiffers = true, MessageBox sentMessage = null)
            {
                // copied means the loop's work is done, whether a copy ran or the timestamp check
                // skipped it; it ends the loop and also bypasses the final attempt.
                bool copied = false;
                // A non-null sentMessage is the wait notice from an earlier call of this method,
                // passed into its recursive retry; it is closed as soon as that retry starts.
                if (sentMessage != null)
                {
                    sentMessage.Close();
                }
                int i = 0;
                // Exists checks the source; if it is absent the loop is skipped and the final
                // attempt below handles the failure.
                if (Exists(sourceFileName, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; !copied && i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            DateTime timestampSource = System.IO.File.GetLastWriteTime(sourceFileName);
                            // For a destination that does not exist, File.GetLastWriteTime returns
                            // a fixed placeholder far in the past instead of throwing. The
                            // difference then exceeds the tolerance, and the copy goes ahead.
                            DateTime timestampDest = System.IO.File.GetLastWriteTime(destFileName);
                            // Copies unless copyOnlyIfTimestampDiffers is set and the two write
                            // times are within acceptableTimeDifferenceSec of each other. With a
                            // 2-second tolerance, a source at 10:00:00 and a destination at
                            // 10:00:01 are inside the window, so the copy is skipped. A
                            // destination at 10:00:05, or one older than 09:59:58, is outside it
                            // and is overwritten.
                            if (!copyOnlyIfTimestampDiffers || timestampSource.AddSeconds(acceptableTimeDifferenceSec) < timestampDest || timestampSource.AddSeconds(-acceptableTimeDifferenceSec) > timestampDest)
                            {
                                // This overload always overwrites and creates no folders.
                                System.IO.File.Copy(sourceFileName, destFileName, true);
                            }
                            // Set after a skip as well, because matching timestamps count as done.
                            copied = true;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // After the pause the for condition checks copied and the attempt
                            // count again; there is no continue because nothing follows in the
                            // body.
                            Thread.Sleep(sleepDelay(sourceFileName, destFileName, longPathInitialRetryDelaysMS, i));
                        }
                    }
                }
                // Reached when the source was not found or every loop attempt failed.
                if (!copied)
                {
                    try
                    {
                        DateTime timestampSource = System.IO.File.GetLastWriteTime(sourceFileName);
                        DateTime timestampDest = System.IO.File.GetLastWriteTime(destFileName);
                        // Adds an explicit destination existence test, so a missing destination is
                        // copied whatever its placeholder timestamp is.
                        if (!copyOnlyIfTimestampDiffers || !System.IO.File.Exists(destFileName) || timestampSource.AddSeconds(acceptableTimeDifferenceSec) < timestampDest || timestampSource.AddSeconds(-acceptableTimeDifferenceSec) > timestampDest)
                        {
                            System.IO.File.Copy(sourceFileName, destFileName, true);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        // On the first failure in a call chain, this shows a wait notice, waits 20
                        // seconds and runs the whole method again with the notice passed in. The
                        // recursive call gets a non-null sentMessage, so its own final failure
                        // lands in the else branch, and there is at most one wait round.
                        if (sentMessage == null)
                        {
                            sentMessage = new MessageBox();
                            // The text fills in both paths and the number 20 formatted with
                            // "{0:##0}", matching the 20000 ms wait below.
                            sentMessage.Show(
                                string.Format(LanguageDependentStrings.cannotCopyWaitMessageFormat, sourceFileName, destFileName, string.Format("{0:##0}", 20)),
                                true);
                            // The sleep runs on a thread-pool thread through Task.Run, so awaiting
                            // it does not block the calling thread for the 20 seconds.
                            await Task.Run(() =>
                            {
                                Thread.Sleep(20000);
                            });
                            // The retry closes sentMessage first and then starts over with the
                            // Exists check and the full loop.
                            await CopyWithWaitMessageAsync(sourceFileName, destFileName, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers, sentMessage);
                        }
                        else
                        {
                            // Passes only the first character of the source path, which is the
                            // drive letter for a path like C:\data\f.txt.
                            Drives.isOnline(sourceFileName.Substring(0, 1), 0);
                            // Works like the readers' switch; in Trace and None mode the method
                            // finishes normally and no copy is made.
                            switch (exceptionTraceNone)
                            {
                                case ExceptionTraceNone.Exception:
                                    throw;
                                case ExceptionTraceNone.Trace:
                                    if (DebugTrace.verboseLevel >= 1)
                                    {
                                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26273" + "\r\n" + sourceFileName, e);
                                    }
                                    break;
                                case ExceptionTraceNone.None:
                                    break;
                            }
                        }
                    }
                }
            }

                /// <summary>
                /// Copies a file.
                /// 
                /// Retries on failure; if it still fails, shows a wait message, waits and tries once more.
                /// </summary>
                public static async Task CopyWithWaitMessageAsync(string sourcePath, string destinationPath, bool overwrite, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, bool copyOnlyIfTimestampDiffers = true, MessageBox sentMessage = null)
            {
                // Forwards with the class-level retry defaults and keeps the caller's overwrite
                // flag.
                await CopyWithWaitMessageAsync(sourcePath, destinationPath, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers, sentMessage);
            }

            /// <summary>
            /// Copies a file.
            /// 
            /// Retries on failure; if it still fails, shows a wait message, waits and tries once more.
            /// </summary>
            public static async Task CopyWithWaitMessageAsync(string sourcePath, string destinationPath, bool overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone, bool copyOnlyIfTimestampDiffers = true, MessageBox sentMessage = null)
            {
                // Works like the overload above, except that it uses the overwrite flag and
                // creates the destination folder inside the loop.
                bool copied = false;
                if (sentMessage != null)
                {
                    sentMessage.Close();
                }
                int i = 0;
                if (Exists(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; !copied && i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            DateTime timestampSource = System.IO.File.GetLastWriteTime(sourcePath);
                            DateTime timestampDest = System.IO.File.GetLastWriteTime(destinationPath);
                            if (!copyOnlyIfTimestampDiffers || timestampSource.AddSeconds(acceptableTimeDifferenceSec) < timestampDest || timestampSource.AddSeconds(-acceptableTimeDifferenceSec) > timestampDest)
                            {
                                // Creates the destination's parent folder before each loop copy,
                                // so a missing folder does not make every attempt fail; the final
                                // attempt below does not create it.
                                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                                // With overwrite false, a destination that exists and is outside
                                // the timestamp window makes File.Copy throw IOException. That run
                                // then goes through every retry, the 20-second wait and the mode
                                // switch.
                                System.IO.File.Copy(sourcePath, destinationPath, overwrite);
                            }
                            copied = true;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(sourcePath, destinationPath, longPathInitialRetryDelaysMS, i));
                        }
                    }
                }
                if (!copied)
                {
                    try
                    {
                        DateTime timestampSource = System.IO.File.GetLastWriteTime(sourcePath);
                        DateTime timestampDest = System.IO.File.GetLastWriteTime(destinationPath);
                        // Same decision as in the overload above, with the extra existence test on
                        // the destination.
                        if (!copyOnlyIfTimestampDiffers || !System.IO.File.Exists(destinationPath) || timestampSource.AddSeconds(acceptableTimeDifferenceSec) < timestampDest || timestampSource.AddSeconds(-acceptableTimeDifferenceSec) > timestampDest)
                        {
                            // Uses the caller's overwrite flag, unlike the fixed true in the other
                            // overload's final attempt.
                            System.IO.File.Copy(sourcePath, destinationPath, overwrite);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        // One wait round at most, for the same reason as in the overload above:
                        // the recursive call receives the notice and so takes the else branch on
                        // failure.
                        if (sentMessage == null)
                        {
                            sentMessage = new MessageBox();
                            sentMessage.Show(
                                string.Format(LanguageDependentStrings.cannotCopyWaitMessageFormat, sourcePath, destinationPath, string.Format("{0:##0}", 20)),
                                true);
                            await Task.Run(() =>
                            {
                                Thread.Sleep(20000);
                            });
                            await CopyWithWaitMessageAsync(sourcePath, destinationPath, overwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers, sentMessage);
                        }
                        else
                        {
                            // Here the full source path, not just its first character, goes to
                            // Drives.isOnline.
                            Drives.isOnline(sourcePath, 0);
                            switch (exceptionTraceNone)
                            {
                                case ExceptionTraceNone.Exception:
                                    throw;
                                case ExceptionTraceNone.Trace:
                                    if (DebugTrace.verboseLevel >= 1)
                                    {
                                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26354" + "\r\n" + sourcePath, e);
                                    }
                                    break;
                                case ExceptionTraceNone.None:
                                    break;
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// If asked, creates the destination folder first with mode None. It then awaits the
            /// wait-message copy with copyOnlyIfTimestampDiffers fixed to true and the class-level
            /// retry defaults.
            /// </summary>
            public static async Task CopyWithWaitMessageAsync(string sourcePath, string destinationPath, bool overwrite, bool createDestDirectory, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, MessageBox sentMessage = null)
            {
                if (createDestDirectory)
                {
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath), ExceptionTraceNone.None);
                }
                await CopyWithWaitMessageAsync(sourcePath, destinationPath, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, true, sentMessage);
            }

            /// <summary>
            /// Same as above with caller-supplied retry count and initial delay;
            /// copyOnlyIfTimestampDiffers is still fixed to true.
            /// </summary>
            public static async Task CopyWithWaitMessageAsync(string sourcePath, string destinationPath, bool overwrite, bool createDestDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone, MessageBox sentMessage = null)
            {
                if (createDestDirectory)
                {
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath), ExceptionTraceNone.None);
                }
                await CopyWithWaitMessageAsync(sourcePath, destinationPath, overwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone, true, sentMessage);
            }


            /// <summary>
            /// Async counterpart of the overwriteKind Copy. It trims separators the same way and
            /// maps each kind to the same flag, but every branch awaits the wait-message copy and
            /// passes sentMessage along.
            /// </summary>
            public static async Task CopyWithWaitMessageAsync(string sourcePath, string destinationPath, overwriteKind overwrite, bool createDestDirectory = false, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, MessageBox sentMessage = null)
            {
                try
                {
                    // An empty or null path throws here, and the empty catch passes it on
                    // unchanged; C:\data\ becomes C:\data.
                    if (sourcePath[sourcePath.Length - 1] == Path.DirectorySeparatorChar)
                    {
                        sourcePath = sourcePath.Substring(0, sourcePath.Length - 1);
                    }
                }
                catch
                { }
                try
                {
                    // Trimming the destination keeps GetDirectoryName in the DisambiguateFiles
                    // branch on the parent folder.
                    if (destinationPath[destinationPath.Length - 1] == Path.DirectorySeparatorChar)
                    {
                        destinationPath = destinationPath.Substring(0, destinationPath.Length - 1);
                    }
                }
                catch
                { }

                DialogResult userResponse;
                switch (overwrite)
                {
                    case overwriteKind.NotSet:
                    case overwriteKind.DoNotOverwriteNotAskNotDisambiguate:
                        await CopyWithWaitMessageAsync(sourcePath, destinationPath, false, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, sentMessage);
                        break;
                    case overwriteKind.FilesAndDirectories:
                    case overwriteKind.OverwriteFilesMergeDirectories:
                        await CopyWithWaitMessageAsync(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, sentMessage);
                        break;
                    case overwriteKind.UseNewestFilesMergeDirectories:
                        // Awaits the overwriting copy only when targetNewerSameThanSource returns
                        // false; otherwise it returns without copying.
                        if (!targetNewerSameThanSource(sourcePath, destinationPath))
                        {
                            await CopyWithWaitMessageAsync(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, sentMessage);
                        }
                        break;
                    case overwriteKind.DisambiguateFiles:
                        // Copies without overwrite to the path disambiguate returns for the
                        // destination and its folder.
                        await CopyWithWaitMessageAsync(sourcePath, disambiguate(destinationPath, Path.GetDirectoryName(destinationPath)), false, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, sentMessage);
                        break;
                    case overwriteKind.FilesAndDirectoriesAsk:
                        userResponse = DialogResult.Yes;
                        // The prompt below is modal and runs on the caller's thread before any
                        // copy is awaited; a destination that does not exist skips it and keeps
                        // the Yes default.
                        if (Exists(destinationPath, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone))
                        {
                            userResponse = new QUAVIVIA.MessageBox().Show(
                            string.Format(LanguageDependentStrings.overwriteFileFormat, sourcePath, destinationPath),
                            "",
                            MessageBoxButtons.YesNo, 2);
                        }
                        if (userResponse == DialogResult.Yes)
                        {
                            await CopyWithWaitMessageAsync(sourcePath, destinationPath, true, createDestDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, sentMessage);
                        }
                        break;
                    default:
                        // Kinds that are not listed end the method with no copy and no report.
                        break;
                }
            }


            /// <summary>
            /// Uses the class-level retry count and delay; the default mode Exception makes a final
            /// failure throw.
            /// </summary>
            public static long GetLength(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLength(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns FileInfo.Length from the first attempt that succeeds. FileInfo.Length throws
            /// for a missing file, so that failure drives the retries. When the final failure is
            /// absorbed, the result is 0, the same as for an empty file.
            /// </summary>
            public static long GetLength(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                long returnValue = 0;

                int i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i += 1)
                    {
                        try
                        {
                            // A new FileInfo is built on each attempt, so every try reads the
                            // length fresh instead of reusing a cached object.
                            System.IO.FileInfo file = new System.IO.FileInfo(path);
                            returnValue = file.Length;
                            return returnValue;
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                    }
                }
                try
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(path);
                    returnValue = file.Length;
                    return returnValue;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    Drives.isOnline(path, 0);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26479" + "\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Reached only in Trace or None mode after the final attempt failed, so this is
                // still 0.
                return returnValue;
            }

            /// <summary>
            /// Prepends lines with the class-level retry defaults; createDirectory is passed
            /// through to the write and the append.
            /// </summary>
            public static void InsertInFrontAllLines(string path, IEnumerable<string> contents, Encoding encoding, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                InsertInFrontAllLines(path, contents, encoding, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Puts contents in front of the file's existing lines by reading the old lines,
            /// overwriting the file with contents and appending the old lines. A file holding b and
            /// c, given a, ends as a, b, c. For a missing file, the read throws in Exception mode
            /// before anything is written; in Trace or None mode it returns an empty array and the
            /// file ends up holding only contents.
            /// </summary>
            public static void InsertInFrontAllLines(string path, IEnumerable<string> contents, Encoding encoding, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Must run before the write, which replaces the file's contents.
                string[] pathContent = ReadAllLines(path, encoding, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                WriteAllLines(path, contents, encoding, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                // Until this append succeeds, the old lines exist only in memory; if it fails, the
                // file on disk holds just the new contents.
                AppendAllLines(path, pathContent, encoding, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Variant without an encoding, forwarded with the class-level retry defaults.
            /// </summary>
            public static void InsertInFrontAllLines(string path, IEnumerable<string> contents, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                InsertInFrontAllLines(path, contents, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

        }

    }
}
