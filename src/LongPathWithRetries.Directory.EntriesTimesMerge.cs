/*
 * Wraps System.IO.Directory queries and operations in a retry loop so that brief failures on local
 * or remote drives are absorbed instead of surfacing at once. Most methods first strip one
 * trailing separator, then often gate on Exists, and call the System.IO method up to
 * numberLongPathWriteTries times, sleeping for sleepDelay between failures. They then make one
 * last call whose exception is either rethrown, traced or swallowed according to
 * ExceptionTraceNone. Short overloads supply the shared defaults _numberLongPathWriteTries and
 * _longPathInitialRetryDelaysMS. DeleteIfEmpty, Merge and IsEmpty build on the retrying GetFiles,
 * GetDirectories, Exists and Delete helpers, and Merge and DeleteIfEmpty recurse through
 * subdirectories.
 */
using System;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;

namespace QUAVIVIA
{
    /// <summary>
    /// LongPathWithRetries functions as a substitute for classical File functions. It adds some retry functionality
    /// that tolerates programmatic and file-locking glitches that can occur when dealing with files remotely.
    /// </summary>
    public static partial class LongPathWithRetries
    {

        /// <summary>
        /// Directory emulates the standard System.IO.Directory class but with the following difference:
        /// includes (network-aware) retries to deal with programmatic glitches and deals with lock clashes via longer retries.
        /// Note: we purposely try the functions an additional time after catching the number of times specified. This gives us the chance to
        /// catch the error.
        /// </summary>
        public static partial class Directory
        {

            /// <summary>
            /// Lists the files matching searchPattern in path, retrying on failure. Unlike the
            /// other listing methods, it only checks existence when allowNonExistingDirectory is
            /// set, and then a missing directory yields an empty array instead of an error.
            /// </summary>
            public static string[] GetFiles(string path, string searchPattern, bool allowNonExistingDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // This empty array is what the caller gets for a null or empty path, for a missing
                // directory allowed by the flag, or when every attempt fails and the error is
                // traced or swallowed.
                string[] files = new string[0];
                if ((path == null) || path.Length == 0)
                {
                    return files;

                }
                // A one-character path makes path.Length - 2 equal -1, so the index throws and the
                // empty catch leaves the path as it was.
                try
                {
                    // Drops a single trailing separator unless it follows the volume separator, so
                    // "C:\data\" becomes "C:\data" while a drive root such as "C:\" keeps its
                    // separator and stays a valid root.
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }
                // The existence check always uses ExceptionTraceNone.Exception here, whatever mode
                // the caller passed, before deciding to return the empty array.
                if (allowNonExistingDirectory && (!Exists(path, ExceptionTraceNone.Exception)))
                    return files;



                int i = 0;
                // With numberLongPathWriteTries set to 3, up to three failing calls each sleep
                // once, and then the call after the loop makes a fourth and last attempt. Zero or
                // a negative count skips the loop, so only that single final call is made.
                for (; i < numberLongPathWriteTries; i++)
                {
                    try
                    {
                        files = System.IO.Directory.GetFiles(path, searchPattern);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation is never retried or traced; it passes straight to the
                        // caller so a cancelled operation stops at once.
                        throw;
                    }
                    catch (Exception)
                    {
                        // The attempt index i is passed so that sleepDelay can vary the wait per
                        // attempt from the caller's initial delay in milliseconds.
                        System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                        continue;
                    }
                    // Returns on the first successful call, so the later retries and the final
                    // attempt are only reached after failures.
                    return files;
                }
                try
                {
                    // The final attempt is made outside the loop so that its exception, unlike
                    // those in the loop, is kept and handled by the switch below.
                    files = System.IO.Directory.GetFiles(path, searchPattern);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    // Drives.isOnline is called with the failing path before the error is handled,
                    // and its result is discarded.
                    Drives.isOnline(path, 0d);
                    // Exception rethrows the original exception with its stack. Trace logs it only
                    // when verboseLevel is at least 1. Any other value swallows it, and execution
                    // falls through to return the empty array.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25656\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                // Reached only after a final attempt that either succeeded or failed in a
                // non-throwing mode.
                return files;
            }

            /// <summary>
            /// Delegates to the full overload with the class-wide default retry count and initial
            /// delay; exceptions are rethrown unless a mode is given.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, string searchPattern, System.IO.SearchOption options, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetFileSystemEntries(path, searchPattern, options, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns files and directories matching searchPattern in path, searching
            /// subdirectories when options says so. It retries only when the directory is first
            /// seen to exist.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, string searchPattern, System.IO.SearchOption options, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] files = new string[0];
                if ((path == null) || path.Length == 0)
                {
                    return files;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }

                var i = 0;
                // When Exists reports false, the retry loop is skipped and only the single final
                // call below runs. A missing directory therefore fails once and is handled by the
                // mode, without any sleeps.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            // With SearchOption.AllDirectories the whole subtree is listed again
                            // on every retry, so a failure deep in the tree repeats the full walk.
                            files = System.IO.Directory.GetFileSystemEntries(path, searchPattern, options);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return files;

                    }
                }
                // Reached either after all retries failed or directly when the directory was not
                // found, so this call decides between the real result and the mode-driven failure.
                try
                {
                    files = System.IO.Directory.GetFileSystemEntries(path, searchPattern, options);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    // Checks the drive of the failing path before the exception is rethrown,
                    // traced or swallowed.
                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25708\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                // An empty array here means either no matching entries or a swallowed failure;
                // callers cannot tell the two apart.
                return files;
            }


            /// <summary>
            /// Uses the class-wide retry defaults and searches only the top level of path.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, string searchPattern, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetFileSystemEntries(path, searchPattern, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same retry and existence-gating flow as the SearchOption overload, but it calls the
            /// two-argument System.IO form, which lists only the top level.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, string searchPattern, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] files = new string[0];
                if ((path == null) || path.Length == 0)
                {
                    return files;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }

                var i = 0;
                // The caller's mode is also passed to Exists, so an error raised while checking
                // existence follows the same rethrow, trace or swallow choice.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            files = System.IO.Directory.GetFileSystemEntries(path, searchPattern);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return files;

                    }
                }
                try
                {
                    // Last attempt, whose exception is kept for the mode switch below instead of
                    // being retried.
                    files = System.IO.Directory.GetFileSystemEntries(path, searchPattern);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25760\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                return files;
            }

            /// <summary>
            /// Lists every entry of path without a pattern, using the class-wide retry defaults.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetFileSystemEntries(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Retrying version of the unfiltered listing; the flow is the same as the pattern
            /// overloads apart from the System.IO call.
            /// </summary>
            public static string[] GetFileSystemEntries(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] files = new string[0];
                if ((path == null) || path.Length == 0)
                {
                    return files;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }
                var i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            // No pattern argument, so every file and subdirectory name at the top
                            // level is returned with its full path.
                            files = System.IO.Directory.GetFileSystemEntries(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return files;

                    }
                }
                try
                {
                    files = System.IO.Directory.GetFileSystemEntries(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    // The drive check uses the path after its trailing separator was stripped.
                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25812\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                return files;
            }

            /// <summary>
            /// Returns the local last access time of the directory, using the class-wide retry
            /// defaults.
            /// </summary>
            public static DateTime GetLastAccessTime(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLastAccessTime(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Reads the directory's last access time with retries. The result is only read inside
            /// the loop when Exists confirms the directory.
            /// </summary>
            public static DateTime GetLastAccessTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // A zero-tick DateTime, equal to DateTime.MinValue, is returned for a null or
                // empty path and after a failure that is traced or swallowed, so callers can test
                // for it.
                DateTime t = new DateTime(0);
                if ((path == null) || path.Length == 0)
                {
                    return t;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }


                var i = 0;
                // The existence check comes first, so a missing directory goes straight to the
                // single final read and its result.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            t = System.IO.Directory.GetLastAccessTime(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            // Each failed read waits before the next try, with the delay chosen
                            // from the attempt number i.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return t;

                    }
                }
                try
                {
                    // Final read; any exception from it reaches the mode switch instead of the
                    // loop's silent retry.
                    t = System.IO.Directory.GetLastAccessTime(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25864\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                // Either the time from the final read or the zero-tick default when that read
                // failed quietly.
                return t;
            }

            /// <summary>
            /// UTC counterpart of GetLastAccessTime, with the class-wide retry defaults.
            /// </summary>
            public static DateTime GetLastAccessTimeUtc(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLastAccessTimeUtc(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same flow as GetLastAccessTime but asks System.IO for UTC, so no local time-zone
            /// offset is applied.
            /// </summary>
            public static DateTime GetLastAccessTimeUtc(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Zero-tick default, returned for an empty path or a quiet failure, as in the
                // local-time version.
                DateTime t = new DateTime(0);
                if ((path == null) || path.Length == 0)
                {
                    return t;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }


                var i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            t = System.IO.Directory.GetLastAccessTimeUtc(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return t;

                    }
                }
                try
                {
                    // Final UTC read, whose exception is handled by the mode switch below.
                    t = System.IO.Directory.GetLastAccessTimeUtc(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25916\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                return t;
            }

            /// <summary>
            /// Local last write time of the directory, using the class-wide retry defaults.
            /// </summary>
            public static DateTime GetLastWriteTime(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLastWriteTime(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Retries the last write time read for an existing directory and otherwise makes a
            /// single read whose failure follows the mode.
            /// </summary>
            public static DateTime GetLastWriteTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Stays at zero ticks unless a read succeeds.
                DateTime t = new DateTime(0);
                if ((path == null) || path.Length == 0)
                {
                    return t;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }


                var i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            // On success the loop returns at once, so later attempts never
                            // overwrite a good value.
                            t = System.IO.Directory.GetLastWriteTime(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return t;

                    }
                }
                try
                {
                    t = System.IO.Directory.GetLastWriteTime(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    // Drive check on the stripped path before the error is rethrown, traced or
                    // swallowed.
                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 25968\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                return t;
            }

            /// <summary>
            /// UTC last write time with the class-wide retry defaults.
            /// </summary>
            public static DateTime GetLastWriteTimeUtc(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLastWriteTimeUtc(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// UTC version of GetLastWriteTime, using the same existence gate, retry loop and final
            /// attempt.
            /// </summary>
            public static DateTime GetLastWriteTimeUtc(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                DateTime t = new DateTime(0);
                if ((path == null) || path.Length == 0)
                {
                    return t;

                }
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }


                var i = 0;
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            t = System.IO.Directory.GetLastWriteTimeUtc(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return t;

                    }
                }
                try
                {
                    // Last UTC read outside the loop; its exception is handled according to
                    // exceptionTraceNone.
                    t = System.IO.Directory.GetLastWriteTimeUtc(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26020\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                return t;
            }

            /// <summary>
            /// Lists the logical drive roots with the class-wide retry defaults.
            /// </summary>
            public static string[] GetLogicalDrives(ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return GetLogicalDrives(_numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Retries System.IO.Directory.GetLogicalDrives. It takes no path, so there is no
            /// separator stripping or existence check.
            /// </summary>
            public static string[] GetLogicalDrives(int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] sa = new string[0];

                var i = 0;
                for (; i < numberLongPathWriteTries; i++)
                {
                    try
                    {
                        sa = System.IO.Directory.GetLogicalDrives();
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // An empty path is passed because there is no directory to base the delay
                        // on.
                        System.Threading.Thread.Sleep(sleepDelay("", "", longPathInitialRetryDelaysMS, i));
                        continue;
                    }
                    return sa;

                }
                try
                {
                    sa = System.IO.Directory.GetLogicalDrives();
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    // Unlike the path methods, no drive check is made before handling the final
                    // failure, since there is no path to check.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26062", e, false, false, false, false, 0);
                            break;
                    }
                }


                // An empty array when the final call failed quietly, otherwise the drive roots.
                return sa;
            }

            /// <summary>
            /// Strips one trailing separator, except after a volume separator, before delegating
            /// with the class-wide retry defaults.
            /// </summary>
            public static DirectoryInfo GetParent(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                try
                {
                    // For "C:\data\sub\" this gives "C:\data\sub", so System.IO returns "C:\data"
                    // as the parent; kept, the trailing separator would make the parent
                    // "C:\data\sub" itself.
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }
                return GetParent(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns the parent directory of path with retries. Because the full overload strips
            /// again, a path reached through the short overload may lose a second trailing
            /// separator.
            /// </summary>
            public static DirectoryInfo GetParent(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }

                // Stays null if the parent is never obtained, such as after a quiet failure, and
                // is null from System.IO itself for a root path.
                DirectoryInfo di = null;


                var i = 0;
                // The existence check is on path itself, not on its parent, so the retry loop only
                // runs for a directory that exists.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (; i < numberLongPathWriteTries; i++)
                    {
                        try
                        {
                            di = System.IO.Directory.GetParent(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                            continue;
                        }
                        return di;

                    }
                }
                try
                {
                    di = System.IO.Directory.GetParent(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception e)
                {

                    Drives.isOnline(path, 0d);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26119\r\n" + path, e, false, false, false, false, 0);
                            break;
                    }
                }


                // A null result can mean a root path or a quietly handled failure.
                return di;
            }

            /// <summary>
            /// Returns true if the directory is empty.
            /// </summary>
            /// <param name="path"></param>
            /// <returns></returns>
            public static bool IsEmpty(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // Checks for emptiness with the class-wide retry defaults.
                return IsEmpty(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);

            }

            /// <summary>
            /// Returns true if the directory is empty.
            /// </summary>
            /// <param name="path"></param>
            /// <returns></returns>
            public static bool IsEmpty(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Files are checked first, and the directory count is skipped as soon as any file
                // is found.
                if (GetFiles(path, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone).Length > 0)
                    return false;
                // A subdirectory makes the directory non-empty even if that subdirectory holds
                // nothing.
                if (GetDirectories(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone).Length > 0)
                    return false;

                // Reached only when both listings returned no entries, which also covers listings
                // that came back empty after a quiet failure.
                return true;
            }


            /// <summary>
            /// Iff the directory (recursively if specified) contains no files, deletes the directory and returns true, else returns false
            /// </summary>
            /// <param name="path"></param>
            /// <param name="recursive"></param>
            /// <param name="trickleUp"> if the path is not empty, works up the directory structure to delete the farthest ancestor that would be emptied if all above it was deleted.</param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static bool DeleteIfEmpty(string path, bool recursive = false, bool trickleUp = false, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // Uses the class-wide retry defaults, and by default checks only the top level
                // without climbing to ancestors.
                return DeleteIfEmpty(path, recursive, trickleUp, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Iff the directory (recursively if specified) contains no files, deletes the directory and returns true, else returns false
            /// </summary>
            /// <param name="path"></param>
            /// <param name="recursive"></param>
            /// <param name="trickleUp"> if the path is not empty, works up the directory structure to delete the farthest ancestor that would be emptied if all above it was deleted.</param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static bool DeleteIfEmpty(string path, bool recursive, bool trickleUp, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Strips one trailing separator, except after a volume separator, so that
                // GetDirectoryName below yields the real parent instead of the same directory.
                try
                {
                    if ((path[path.Length - 1] == System.IO.Path.DirectorySeparatorChar) && (path[path.Length - 2] != System.IO.Path.VolumeSeparatorChar))
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {

                }

                string[] files;
                bool deleteTopLevelDirOK = true;
                string[] dirs;
                // Climbs from path while each parent holds no files and at most one subdirectory,
                // the one just climbed out of, and makes the last such ancestor the directory to
                // test and delete.
                if (trickleUp)
                {
                    // trickling up the directory tree
                    // note that if recursive is NOT set, then a subdirectory will prevent deletion.

                    var di = path;
                    // Listings of the parent decide whether it would be emptied by removing the
                    // branch below it.
                    var sa = System.IO.Path.GetDirectoryName(path);
                    files = GetFiles(sa, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    dirs = GetDirectories(sa, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    // Example: for path "C:\a\b\c", where "C:\a\b" holds only "c" and "C:\a" holds
                    // a file, the loop moves up once to "C:\a\b" and stops at "C:\a", so "C:\a\b"
                    // becomes the target.
                    while ((files.Length == 0) && (dirs.Length <= 1))
                    {
                        di = sa;
                        sa = System.IO.Path.GetDirectoryName(sa);
                        files = GetFiles(sa, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                        dirs = GetDirectories(sa, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    }
                    // From here on path is the highest ancestor found, or the original path if its
                    // parent already held other entries.
                    path = di;
                }


                // With recursive set, files in this directory block only its own deletion, and the
                // subdirectories below are still processed.
                files = GetFiles(path, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                if (files.Length != 0)
                {
                    deleteTopLevelDirOK = false;
                    // current directory is not empty of files
                    // no need to go on, unless recursive is true
                    if (!recursive)
                    {
                        // Without recursion a single file ends the check with false, and nothing
                        // is deleted.
                        return deleteTopLevelDirOK;
                    }

                }

                // Subdirectories are examined even when files were found, as long as recursive is
                // set.
                dirs = GetDirectories(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                if (dirs.Length != 0)
                {

                    if (recursive)
                    {

                        foreach (var dir in dirs)
                        {
                            // The non-short-circuit & makes every child call run even after one
                            // returns false, so every empty subtree is deleted while this
                            // directory is kept.
                            deleteTopLevelDirOK = DeleteIfEmpty(dir, recursive, false, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone) & deleteTopLevelDirOK;
                        }
                    }
                    else
                    {
                        // Without recursion any subdirectory, empty or not, blocks deletion.
                        deleteTopLevelDirOK = false;
                    }

                }

                if (deleteTopLevelDirOK)
                {
                    // Deletes only after every check passed. Children that were emptied and
                    // deleted above are already gone by now.
                    Delete(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                }

                // True means a delete of path was requested; the result of Delete itself is not
                // checked.
                return deleteTopLevelDirOK;

            }


            /// <summary>
            /// Directory Merge use default disambiguate algorithm
            /// </summary>
            /// <param name="sourcePath"></param>
            /// <param name="destinationPath"></param>
            public static void Merge(string sourcePath, string destinationPath, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Defaults to disambiguation, so existing destination files are not overwritten by
                // name.
                var disambiguateNotOverwrite = true;
                // Passes the caller's retry settings and mode on unchanged.
                Merge(sourcePath, destinationPath, disambiguateNotOverwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Directory Merge
            /// </summary>
            /// <param name="sourcePath"></param>
            /// <param name="destinationPath"></param>
            /// <param name="disambiguateNotOverwrite">calls disambiguate to ensure target is different from source rather than overwriting.  Use if there is risk of the source being the same as its destination, e.g. copying settings file to a settings backup folder</param>
            public static void Merge(string sourcePath, string destinationPath, bool disambiguateNotOverwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // strip terminating "/" or "\"s
                try
                {
                    // Only one trailing separator is removed and, unlike the other methods, there
                    // is no volume check, so a drive root such as "C:\" becomes "C:".
                    if (sourcePath[sourcePath.Length - 1] == System.IO.Path.DirectorySeparatorChar)
                    {
                        sourcePath = sourcePath.Substring(0, sourcePath.Length - 1);
                    }
                }
                catch
                { }
                try
                {
                    if (destinationPath[destinationPath.Length - 1] == System.IO.Path.DirectorySeparatorChar)
                    {
                        destinationPath = destinationPath.Substring(0, destinationPath.Length - 1);
                    }
                }
                catch
                { }
                // When the destination does not exist yet, the whole source tree is moved in one
                // step instead of being copied file by file.
                if (!Exists(destinationPath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    try
                    {
                        // Directory.Move renames the source to the destination, so the source path
                        // no longer exists afterwards. It is tried once, without the retry loop.
                        System.IO.Directory.Move(sourcePath, destinationPath);
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {

                        // The drive check uses the source path, since the failed move is what is
                        // being reported.
                        Drives.isOnline(sourcePath, 0d);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Exception:
                                throw;
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 26651\r\n" + sourcePath, e, false, false, false, false, 0);
                                break;
                        }
                        // After a traced or swallowed failure the merge stops; no file-by-file
                        // copy is tried instead.
                        return;
                    }
                    return;
                }
                //  Below merges unless disallowed because directory non existent
                var fromFiles = GetFiles(sourcePath, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                // Lists destination files for the name array below; the copy loop itself does not
                // consult this listing.
                var toFiles = GetFiles(destinationPath, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);

                var toFilesName = new string[toFiles.Length];
                for (var i = 0; i < toFiles.Length; i++)
                {
                    toFilesName[i] = System.IO.Path.GetFileName(toFiles[i]);
                }
                // Only top-level source subdirectories are listed, and deeper levels are reached
                // through the recursive Merge calls.
                var fromDirs = GetDirectories(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);

                for (var i = 0; i < fromFiles.Length; i++)
                {
                    var tn = System.IO.Path.GetFileName(fromFiles[i]);
                    // Default target keeps the source file name directly inside the destination,
                    // where a same-named file would be overwritten by the copy below.
                    var target = destinationPath + System.IO.Path.DirectorySeparatorChar.ToString() + tn;
                    if (disambiguateNotOverwrite)
                    {
                        // With disambiguation, disambiguate chooses the target from the source
                        // file and the destination directory, which replaces the plain name built
                        // above.
                        target = disambiguate(fromFiles[i], destinationPath);
                    }

                    // The copy uses overwrite set to true and the same retry settings and mode.
                    LongPathWithRetries.File.Copy(fromFiles[i], target, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone, true);
                }
                for (var i = 0; i < fromDirs.Length; i++)
                {
                    // Maps each source subdirectory into the destination, so "D:\a\x" merged from
                    // "D:\a" into "E:\b" becomes "E:\b\x".
                    var target = fromDirs[i].Replace(sourcePath, destinationPath);
                    // The recursion moves the subdirectory whole if it is absent in the
                    // destination, or merges it file by file if it exists.
                    Merge(fromDirs[i], target, disambiguateNotOverwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                }

            }


            /// <summary>
            /// Gets all the full paths of the files in the specified directory and its subdirectories.
            /// </summary>
            /// <param name="dir">The directory to search.</param>
            /// <param name="reporting">A reportingStyle specifying the level of reporting.</param>
            /// <param name="cancelToken">A token that cancels the search.</param>
            /// <param name="progress">A progress reporter.</param>
            /// <returns>An array of the files found, the returned filenames will include the directory</returns>
            public static string[] GetFilesRecursively(string dir, reportingStyle reporting, System.Threading.CancellationToken cancelToken, IProgress<CopyReport> progress)
            {
                // Settings for the recursive walk, assigned field by field. C# only allows this
                // for a struct once every field is set before it is passed by ref.
                recursiveGetFilesSettings E;
                E.cancelToken = cancelToken;
                E.reporting = reporting;
                E.progress = progress;
                // turn on the wait cursor
                var cvs = Cursor.Current;
                // The previous cursor is saved so it can be restored after the search.
                Cursor.Current = Cursors.WaitCursor;

                var fileNames = new string[0];

                // The helper receives the array by ref and can replace it, so fileNames holds
                // whatever the walk collected.
                recursiveSubGetFilesNoRegex(dir, ref fileNames, ref E);

                // Restores the cursor that was current before the search began.
                Cursor.Current = cvs;


                // Full paths, including directories, as collected by the walk, or the initial
                // empty array if nothing was added.
                return fileNames;
            }


        }


    }

}
