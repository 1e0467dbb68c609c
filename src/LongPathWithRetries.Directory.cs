using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Threading.Tasks;

namespace QUAVIVIA
{
    public static partial class LongPathWithRetries
    {
        public static partial class Directory
        {
            /// <summary>
            /// Create a directory, retrying on failure.  Returns the DirectoryInfo of the directory, or null if it could not be created
            /// and the exception was not rethrown.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static System.IO.DirectoryInfo CreateDirectory(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return CreateDirectory(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            public static System.IO.DirectoryInfo CreateDirectory(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                try
                {
                    // A trailing separator is dropped so "C:\data\" becomes "C:\data", but a root
                    // such as "C:\" is left whole because the character before its separator is
                    // the volume separator. For a null, empty or one-character path the index read
                    // throws and the catch below leaves the path unchanged.
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                if (DebugTrace.verboseLevel >= 20) DebugTrace.Trace("CreateDirectory-00 - path: " + path);
                // This check runs after trimming. An empty path never reaches the file system and
                // creates nothing; "." is resolved against the current directory.
                if (path == "") return new System.IO.DirectoryInfo(".");   // the folder of a bare file name is the current one
                System.IO.DirectoryInfo returnValue = null;
                int count;
                // count is declared outside the loop so the trace before the final attempt can
                // report how many tries failed. After the loop it equals numberLongPathWriteTries
                // when that is positive, and 0 otherwise. With zero or fewer tries, only the final
                // attempt below runs.
                for (count = 0; count < numberLongPathWriteTries; count++)
                {
                    try
                    {
                        if (DebugTrace.verboseLevel >= 20) DebugTrace.Trace("CreateDirectory-10 - count: " + count);
                        // An existing directory is not an error here, so success returns its
                        // DirectoryInfo on the first try.
                        return System.IO.Directory.CreateDirectory(path);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation passes straight through, with no sleep and no further
                        // tries, whatever exceptionTraceNone says.
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                    }
                }

                // This is the last attempt, made after every try in the loop has thrown. In total
                // there are numberLongPathWriteTries + 1 attempts. For example, 3 gives four calls
                // with three sleeps between them.
                try
                {
                    if (DebugTrace.verboseLevel >= 20) DebugTrace.Trace("CreateDirectory-20 - count: " + count);
                    return System.IO.Directory.CreateDirectory(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    // This is called whatever the mode is, before the mode decides what happens,
                    // and its result is not used.
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            // throw; keeps the original exception and its stack trace.
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                if (DebugTrace.verboseLevel >= 20) DebugTrace.Trace("CreateDirectory-30 - return empty");
                // Reached only in Trace or None mode after the final attempt failed, so callers in
                // those modes must handle a null result.
                return returnValue;
            }

            /// <summary>
            /// Returns a bool that tells whether the directory exists.  Exceptions are handled as exceptionTraceNone says; otherwise false is returned.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static bool Exists(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // Existence checks use their own default try count and delay, separate from the
                // write defaults used by the other members.
                return Exists(path, _numberLongPathExistsWriteTries, _longPathExistsInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns a bool that tells whether the directory exists.  Exceptions are handled as exceptionTraceNone says; otherwise false is returned.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static bool Exists(string path, int numberLongPathWriteTries, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return Exists(path, numberLongPathWriteTries, _longPathExistsInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns a bool that tells whether the directory exists.  Exceptions are handled as exceptionTraceNone says; otherwise false is returned.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static bool Exists(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // A null path or a one-character path such as "\" or "." gives false without
                // touching the disk, even in Exception mode. A length of at least 2 also keeps the
                // index below in range.
                if (path == null || path.Length < 2)
                {
                    return false;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                bool returnValue = false;

                // With zero or fewer tries the loop is skipped, and only the final check below
                // decides the result.
                for (int count = 0; count < numberLongPathWriteTries; count++)
                {
                    try
                    {
                        // A true result returns at once. Only an exception moves the loop on to
                        // its next try.
                        if (System.IO.Directory.Exists(path))
                        {
                            return true;
                        }
                        else
                        {
                            // A missing directory gets one more look after a pause, and that
                            // second answer is returned as it is. A false result therefore ends
                            // the call without using the remaining tries.
                            Thread.Sleep(_longPathExistsInitialRetryDelaysMS);
                            return System.IO.Directory.Exists(path);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // Only exceptions lead to this sleep and a further try. A plain false
                        // result has already returned above.
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                    }
                }

                // Reached only when every try in the loop threw.
                try
                {
                    return System.IO.Directory.Exists(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Reached only in Trace or None mode after the final check threw, and it reports
                // false in that case.
                return returnValue;
            }

            /// <summary>
            /// Returns a bool that tells whether the directory exists.  Exceptions are handled as exceptionTraceNone says; otherwise false is returned.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static async Task<bool> ExistsAsync(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // The async form takes the general write defaults for its try count and delay.
                return await ExistsAsync(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns a bool that tells whether the directory exists.  Exceptions are handled as exceptionTraceNone says; otherwise false is returned.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static async Task<bool> ExistsAsync(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // Null and one-character paths give false at once, the same as in the synchronous
                // form.
                if (path == null || path.Length < 2)
                {
                    return false;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                bool returnValue = false;

                // waitMS sets the pause before the second look at a missing directory. It is
                // separate from longPathInitialRetryDelaysMS, which only spaces out tries after
                // exceptions.
                for (int count = 0, waitMS = 500; count < numberLongPathWriteTries; count++)
                {
                    try
                    {
                        if (System.IO.Directory.Exists(path))
                        {
                            return true;
                        }
                        else
                        {
                            // The pause is 500 × (count + 1) ms. That is 500 ms when the first
                            // check answers false, or 1000 ms if the first check threw and the
                            // second answered false. The sleep runs on a pool thread and is
                            // awaited, so the calling thread is not held. count is read before the
                            // loop advances because the task is awaited first.
                            await Task.Run(() => { Thread.Sleep(waitMS * (count + 1)); });
                            // As in Exists, this second answer is final, and a false result does
                            // not use the remaining tries.
                            return System.IO.Directory.Exists(path);
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // This sleep is not awaited and runs on the current thread.
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                    }
                }

                try
                {
                    // Reached only when every try in the loop threw.
                    return System.IO.Directory.Exists(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// Return the creation time.  If an exception is thrown, returns default DateTime.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static System.DateTime GetCreationTime(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetCreationTime(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Return the creation time.  If an exception is thrown, returns default DateTime.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static System.DateTime GetCreationTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // Tick 0, equal to DateTime.MinValue. It is returned only in Trace or None mode
                // when the final read throws.
                DateTime returnValue = new DateTime(0); // default

                // Exists gets the same mode, so in Exception mode a failure while checking
                // existence throws from here. When the directory is missing, the retry loop is
                // skipped but the final read below still runs. Its result is the framework's value
                // for a missing directory rather than the tick-0 default.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            return System.IO.Directory.GetCreationTime(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                // This runs after the loop has failed every time, or straight away when Exists
                // returned false.
                try
                {
                    return System.IO.Directory.GetCreationTime(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Reached only in Trace or None mode after the final read threw.
                return returnValue;
            }

            /// <summary>
            /// Return the creation time.  If an exception is thrown, returns default DateTime.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static System.DateTime GetCreationTimeUtc(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This has the same retry defaults as GetCreationTime; only the time zone of the
                // result differs.
                return GetCreationTimeUtc(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Return the creation time.  If an exception is thrown, returns default DateTime.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static System.DateTime GetCreationTimeUtc(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                DateTime returnValue = new DateTime(0); // default

                // The order is the same as in GetCreationTime: the existence check first, then the
                // reads. A missing directory skips the loop and goes straight to the final read.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            // The value comes back in UTC, so it does not shift with the local
                            // zone or daylight saving.
                            return System.IO.Directory.GetCreationTimeUtc(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    return System.IO.Directory.GetCreationTimeUtc(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // Tick 0 is returned only in Trace or None mode when the final read threw.
                return returnValue;
            }

            /// <summary>
            /// Returns the current directory.  If an exception is thrown returns empty string.
            /// </summary>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string GetCurrentDirectory(ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // The current directory belongs to the whole process, so another thread can change
                // it between calls.
                return GetCurrentDirectory(_numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns the current directory.  If an exception is thrown returns empty string.
            /// </summary>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string GetCurrentDirectory(int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                // An empty string is returned only in Trace or None mode when every read,
                // including the final one, threw.
                string returnValue = "";
                for (int count = 0; count < numberLongPathWriteTries; count++)
                {
                    try
                    {
                        return System.IO.Directory.GetCurrentDirectory();
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // There is no path here, so an empty string goes to sleepDelay.
                        Thread.Sleep(sleepDelay("", "", longPathInitialRetryDelaysMS, count));
                    }
                }

                try
                {
                    return System.IO.Directory.GetCurrentDirectory();
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    // There is no drive to check here, so the mode is applied directly.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            // The trace is written with an empty string where the other members
                            // pass the path.
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace("", exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                return returnValue;
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="searchOption"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetDirectories(path, searchPattern, searchOption, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="searchOption"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];
                // A null or empty path gives an empty array at once in every mode, without
                // touching the disk.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                try
                {
                    // A one-character path such as "\" makes the index read throw, and the catch
                    // leaves it as it is.
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // Exists gets the caller's mode, so in Exception mode a failed existence check
                // throws here. For a missing directory the loop is skipped and the final call
                // below runs. It then throws DirectoryNotFoundException in Exception mode, or
                // returns an empty array in the other modes.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            // With SearchOption.AllDirectories, one unreadable subdirectory makes
                            // the whole call throw. The full enumeration is then repeated on each
                            // try, so a lasting access error uses up every try.
                            return System.IO.Directory.GetDirectories(path, searchPattern, searchOption);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    // Reached after every try failed, or straight away when Exists returned false.
                    return System.IO.Directory.GetDirectories(path, searchPattern, searchOption);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // An empty array is returned only in Trace or None mode after the final call
                // threw.
                return returnValue;
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetDirectories(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];
                // A null or empty path gives an empty array at once in every mode.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // Unlike the other GetDirectories overloads, the final attempt sits inside this
                // block. A missing directory therefore gives an empty array even in Exception
                // mode, and only a directory that exists but cannot be read can throw.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            return System.IO.Directory.GetDirectories(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }

                    // This is the last attempt, made only after every try in the loop threw for a
                    // directory that Exists reported.
                    try
                    {
                        return System.IO.Directory.GetDirectories(path);
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception exception)
                    {
                        Drives.isOnline(path, 0);

                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Exception:
                                throw;

                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                                break;

                            case ExceptionTraceNone.None:
                                break;
                        }
                    }
                }
                // An empty array is returned when the directory is missing, in any mode, or when
                // the final attempt threw in Trace or None mode.
                return returnValue;
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, string searchPattern, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetDirectories(path, searchPattern, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns subdirectories of the directory in the path.
            /// If an exception is thrown, returns an empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetDirectories(string path, string searchPattern, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];
                // A null or empty path gives an empty array at once in every mode.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // A missing directory skips the loop and goes to the final call below. That call
                // throws in Exception mode and gives an empty array in the other modes.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            // The pattern only filters direct subdirectories; nested levels are
                            // not searched.
                            return System.IO.Directory.GetDirectories(path, searchPattern);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    return System.IO.Directory.GetDirectories(path, searchPattern);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // An empty array is returned only in Trace or None mode after the final call
                // threw.
                return returnValue;
            }

            /// <summary>
            /// Returns the root directory for the path.
            /// If an exception is thrown, returns an empty string.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string GetDirectoryRoot(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetDirectoryRoot(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns the root directory for the path.
            /// If an exception is thrown, returns an empty string.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string GetDirectoryRoot(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string returnValue = "";
                // A null or empty path gives an empty string at once in every mode.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // The root is only requested after the existence check. For a path like
                // "C:\data\", trimmed to "C:\data", the root is "C:\". A missing directory skips
                // the loop, and the final call below decides the result.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            return System.IO.Directory.GetDirectoryRoot(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    return System.IO.Directory.GetDirectoryRoot(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // An empty string is returned only in Trace or None mode after the final call
                // threw.
                return returnValue;
            }

            /// <summary>
            /// Returns a list of files in a subdirectory specified in searchPattern.
            /// If an exception is thrown, returns empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetFiles(string path, string searchPattern, SearchOption options, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // This uses the write defaults for the number of tries and the initial delay.
                return GetFiles(path, searchPattern, options, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns a list of files in a subdirectory specified in searchPattern.
            /// If an exception is thrown, returns empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetFiles(string path, string searchPattern, SearchOption options, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];
                // A null or empty path gives an empty array at once in every mode.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                // This overload does no trimming of its own, so the path reaches the framework as
                // given; only Exists works on a trimmed copy. A missing directory skips the loop
                // and goes to the final call below.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            // With SearchOption.AllDirectories, one unreadable subdirectory makes
                            // the whole call throw, and the whole search is repeated on each try.
                            return System.IO.Directory.GetFiles(path, searchPattern, options);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    return System.IO.Directory.GetFiles(path, searchPattern, options);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // An empty array is returned only in Trace or None mode after the final call
                // threw.
                return returnValue;
            }

            /// <summary>
            /// Returns a list of files in a subdirectory.
            /// If an exception is thrown, returns empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetFiles(string path, bool allowNonExistingDirectory = false, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // allowNonExistingDirectory defaults to false, so a missing directory is treated
                // as an error in Exception mode unless the caller opts in.
                return GetFiles(path, allowNonExistingDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Returns a list of files in a subdirectory.
            /// If an exception is thrown, returns empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="numberLongPathWriteTries"></param>
            /// <param name="longPathInitialRetryDelaysMS"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetFiles(string path, bool allowNonExistingDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                string[] returnValue = new string[0];
                // A null or empty path gives an empty array at once in every mode.
                if (path == null || path.Length == 0)
                {
                    return returnValue;
                }

                try
                {
                    if (path[path.Length - 1] == Path.DirectorySeparatorChar && path[path.Length - 2] != Path.VolumeSeparatorChar)
                    {
                        path = path.Substring(0, path.Length - 1);
                    }
                }
                catch
                {
                    // ignore exceptions when removing trailing directory separator characters, since we don't know if the path ends with a separator
                }

                // This check runs only when allowNonExistingDirectory is true, and a missing
                // directory then gives an empty array. It always uses the default tries and
                // Exception mode, so a failure while checking throws here even when the caller
                // asked for Trace or None.
                if (allowNonExistingDirectory && !Exists(path, ExceptionTraceNone.Exception))
                {
                    return returnValue;
                }

                // When allowNonExistingDirectory is true, this is a second existence check on a
                // directory just found. When it is false, a missing directory skips the loop, and
                // the final call below throws in Exception mode.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (int count = 0; count < numberLongPathWriteTries; count++)
                    {
                        try
                        {
                            // Only files directly inside the directory are listed, with full
                            // paths.
                            return System.IO.Directory.GetFiles(path);
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, count));
                        }
                    }
                }

                try
                {
                    return System.IO.Directory.GetFiles(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception exception)
                {
                    Drives.isOnline(path, 0);

                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;

                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace(path, exception);
                            break;

                        case ExceptionTraceNone.None:
                            break;
                    }
                }

                // An empty array is returned only in Trace or None mode after the final call
                // threw.
                return returnValue;
            }

            /// <summary>
            /// Returns a list of files in a subdirectory specified in searchPattern.
            /// If an exception is thrown, returns empty array.
            /// </summary>
            /// <param name="path"></param>
            /// <param name="searchPattern"></param>
            /// <param name="exceptionTraceNone"></param>
            /// <returns></returns>
            public static string[] GetFiles(string path, string searchPattern, bool caseSensitive = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, bool allowNonExistingDirectory = false)
            {
                // When caseSensitive is true, the pattern is passed on unchanged with the default
                // retry settings, and nothing is filtered here.
                if (caseSensitive)
                    return GetFiles(path, searchPattern, allowNonExistingDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
                // the search pattern's * and ? matched ignoring the case of the file names
                var rx = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(searchPattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // The regex above is built by escaping the pattern and then turning the escaped *
                // into .* and ? into . so that every other character is literal. For example,
                // "*.TXT" becomes ^.*\.TXT$ and matches "notes.txt", and "a?.log" matches "A1.LOG"
                // but not "A12.log". Every file is listed with "*" and only its file name is
                // tested, so the directory part never affects a match. An empty pattern becomes ^$
                // and matches no file, and a null pattern makes Regex.Escape throw before any
                // listing.
                return Array.FindAll(GetFiles(path, "*", allowNonExistingDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone), f => rx.IsMatch(System.IO.Path.GetFileName(f)));
            }

        } // class Directory
    } // class LongPathWithRetries

} // namespace QUAVIVIA
