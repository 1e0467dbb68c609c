using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Security.AccessControl;

namespace QUAVIVIA
{
    public static partial class LongPathWithRetries
    {
        public static partial class File
        {
            /// <summary>
            /// Writes bytes to path, replacing any existing file. Retries happen only when Exists
            /// reports that the file is already there. A new file gets exactly one attempt, the
            /// unprotected one further down. With Trace or None, a final failure returns normally
            /// with nothing written, so the caller cannot tell it apart from success. Any other
            /// mode rethrows.
            /// </summary>
            public static void WriteAllBytes(string path, byte[] bytes, bool createDirectory,
                int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                // The directory check itself is not retried. Only the creation goes through the
                // retrying wrapper, and it receives the same exceptionTraceNone, so a failed
                // creation is thrown or swallowed under the same rule.
                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                // Exists is given the write count and delay here, not the exists-specific
                // defaults. For a missing file Exists waits one delay before answering false. So
                // creating a new file always costs that wait and then skips the retry loop.
                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    // With N tries the loop makes at most N attempts, and N of zero or less skips
                    // it. Each attempt rewrites the whole file because WriteAllBytes overwrites,
                    // so a partial file from a failed attempt is replaced rather than appended to.
                    // Example: N = 3 gives attempts 0, 1 and 2, then the final attempt below, for
                    // up to four writes in all.
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        // The OperationCanceledException clause must stay ahead of catch
                        // (Exception). In the other order the compiler rejects the specific clause
                        // as unreachable, and cancellation would be retried like any other
                        // failure.
                        try
                        {
                            System.IO.File.WriteAllBytes(path, bytes);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {
                            //OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS,
                                numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    // Reached when the file did not exist beforehand or every attempt in the loop
                    // threw. This is the only attempt whose failure is reported to the caller.
                    try
                    {
                        System.IO.File.WriteAllBytes(path, bytes);
                    }
                    catch (OperationCanceledException)
                    {
                        //OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        // This runs for every failure, whatever exceptionTraceNone says, and
                        // before the switch; its result is not used here.
                        Drives.isOnline(path);
                        // Trace and None swallow the exception and the method returns as if the
                        // write succeeded. Exception, the default on the short overloads, and any
                        // other value fall to default. There a bare throw keeps the original stack
                        // trace.
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                // Below verbose level 1, Trace behaves exactly like None: nothing
                                // is recorded and nothing is thrown.
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    // The literal prefix marks this call site in the trace output;
                                    // each method carries a different one.
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23465\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }
            /// <summary>
            /// Short overload: uses the class-wide write count and delay, creates the directory by
            /// default, and throws on final failure by default.
            /// </summary>
            public static void WriteAllLines(string path, IEnumerable<string> contents, Encoding encoding,
                            bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                WriteAllLines(path, contents, encoding, createDirectory, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone);
            }
            /// <summary>
            /// contents is enumerated again on every attempt, so it must yield the same lines on
            /// each pass. A single-pass sequence would leave later attempts writing only what is
            /// left, or nothing.
            /// </summary>
            public static void WriteAllLines(string path, IEnumerable<string> contents, Encoding encoding,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    // Same attempt rule as WriteAllBytes: up to N full rewrites, and only for a
                    // file that already existed.
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllLines(path, contents, encoding);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllLines(path, contents, encoding);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    // Distinct prefix so this overload's failures can be told
                                    // apart in the trace.
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23515\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }
            public static void WriteAllLines(string path, string[] contents, Encoding encoding,
                     bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                WriteAllLines(path, contents, encoding, createDirectory, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone);
            }
            /// <summary>
            /// Array overload with the same flow as the enumerable one. The array is read afresh on
            /// each attempt, so changes made to it between attempts end up in the file.
            /// </summary>
            public static void WriteAllLines(string path, string[] contents, Encoding encoding,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllLines(path, contents, encoding);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllLines(path, contents, encoding);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23565\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Without an encoding argument the framework's default text encoding is used on every
            /// attempt.
            /// </summary>
            public static void WriteAllLines(string path, IEnumerable<string> contents,
                bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                WriteAllLines(path, contents, createDirectory, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone);
            }
            /// <summary>
            /// The same re-enumeration rule applies: contents is walked once per attempt, including
            /// the final one.
            /// </summary>
            public static void WriteAllLines(string path, IEnumerable<string> contents,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllLines(path, contents);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllLines(path, contents);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23614\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }
            public static void WriteAllLines(string path, string[] contents,
                     bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                WriteAllLines(path, contents, createDirectory, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone);
            }
            public static void WriteAllLines(string path, string[] contents,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllLines(path, contents);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllLines(path, contents);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23663\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }

            public static void WriteAllText(string path, string contents,
                bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                WriteAllText(path, contents, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, 
                    exceptionTraceNone);
            }
            /// <summary>
            /// Same flow as the other write methods. Here the directory name is computed once and
            /// reused for the check and the creation.
            /// </summary>
            public static void WriteAllText(string path, string contents,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;
                string pathTemp;

                pathTemp = System.IO.Path.GetDirectoryName(path);

                if (createDirectory && !System.IO.Directory.Exists(pathTemp))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(pathTemp, exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllText(path, contents);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllText(path, contents);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23713\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }
            public static void WriteAllText(string path, string contents, Encoding encoding,
                    bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                // Encoding overload: forwards with the class-wide write count and delay.
                WriteAllText(path, contents, encoding, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS,
                    exceptionTraceNone);
            }
            public static void WriteAllText(string path, string contents, Encoding encoding,
                bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                ExceptionTraceNone exceptionTraceNone)
            {
                bool hasWrittenFile = false;
                int numOp;

                if (createDirectory && !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    QUAVIVIA.LongPathWithRetries.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path), exceptionTraceNone);
                }

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; ((!hasWrittenFile && (numOp < numberLongPathWriteTries))); numOp++)
                    {
                        try
                        {
                            System.IO.File.WriteAllText(path, contents, encoding);
                            hasWrittenFile = true;
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasWrittenFile)
                {
                    try
                    {
                        System.IO.File.WriteAllText(path, contents, encoding);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23763\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }
            /// <summary>
            /// Short overload: uses the exists-specific count and delay. The write methods call the
            /// full overload with their own write values instead.
            /// </summary>
            public static bool Exists(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (Exists(path, QUAVIVIA.LongPathWithRetries._numberLongPathExistsWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathExistsInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Only the count is taken; the delay still comes from the exists-specific default.
            /// </summary>
            public static bool Exists(string path, int numberLongPathWriteTries,
                    ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (Exists(path, numberLongPathWriteTries, QUAVIVIA.LongPathWithRetries._longPathExistsInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Returns true as soon as the file is seen. A false result is only given after waiting
            /// one delay and looking again, to allow for a path that appears late. Under Trace or
            /// None, false also covers "could not be checked".
            /// </summary>
            public static bool Exists(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                bool hasReadFile = false;
                bool returnValue = false;
                int numOp;

                // numOp starts at 1, so N tries give N - 1 passes. Example: N = 3 gives passes 1
                // and 2. N of 1 or less skips the loop and goes straight to the single check
                // below, with no wait.
                for (numOp = 1; numOp < numberLongPathWriteTries; numOp++)
                {
                    try
                    {
                        // A positive answer is returned at once without any wait.
                        if (System.IO.File.Exists(path))
                        {
                            return (true);
                        }
                        // The delay must be zero or more. -1 would block forever on a missing
                        // file, and other negatives throw inside the try and count as a failed
                        // pass.
                        System.Threading.Thread.Sleep(longPathInitialRetryDelaysMS);
                        // The second answer is final whichever way it comes out. The break stops
                        // the loop so that a clean false is not retried with further sleeps.
                        returnValue = System.IO.File.Exists(path);
                        hasReadFile = true;
                        break;
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception)
                    {
                        // We can just sleep for a short while and the problem will go away.
                        System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                    }
                }

                //if the previous method fails, try it one last time with exception handling
                if (!hasReadFile)
                {
                    // Only reached when every pass threw or the loop never ran.
                    try
                    {
                        returnValue = System.IO.File.Exists(path);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23816\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }

                // Stays false when the last check failed under Trace or None.
                return (returnValue);
            }
            public static DateTime GetCreationTime(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetCreationTime(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries, 
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Checks Exists first. When it reports the file missing, the retry loop is skipped and
            /// the framework getter is called once. The framework getter returns its own
            /// placeholder time for a missing file instead of throwing. So defaultValue is only
            /// returned when that final call throws under Trace or None.
            /// </summary>
            public static DateTime GetCreationTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                // Zero ticks equals DateTime.MinValue, which lets a caller detect a swallowed
                // failure.
                DateTime defaultValue = new DateTime(0);
                int numOp;

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    // The loop returns on the first success. The final call below runs only after
                    // N failed attempts or when Exists reported false.
                    for (numOp = 0; numOp < numberLongPathWriteTries; numOp++)
                    {
                        try
                        {
                            return (System.IO.File.GetCreationTime(path));
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                try
                {
                    // Last attempt; its failure follows the exceptionTraceNone rule.
                    return (System.IO.File.GetCreationTime(path));
                }
                catch (OperationCanceledException)
                {//OperationCanceledException class is derived from SystemException
                    throw;//but thrown when the user (or someone else) cancels the file transfer
                }
                catch (Exception e)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23860\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                        default:
                            throw;
                    }
                }

                return (defaultValue);
            }
            public static DateTime GetCreationTimeUtc(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetCreationTimeUtc(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Same flow as GetCreationTime, returning UTC.
            /// </summary>
            public static DateTime GetCreationTimeUtc(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                DateTime defaultValue = new DateTime(0);
                int numOp;

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; numOp < numberLongPathWriteTries; numOp++)
                    {
                        try
                        {
                            return (System.IO.File.GetCreationTimeUtc(path));
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                try
                {
                    return (System.IO.File.GetCreationTimeUtc(path));
                }
                catch (OperationCanceledException)
                {//OperationCanceledException class is derived from SystemException
                    throw;//but thrown when the user (or someone else) cancels the file transfer
                }
                catch (Exception e)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23904\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                        default:
                            throw;
                    }
                }

                return (defaultValue);
            }
            public static DateTime GetLastAccessTime(string path,
                ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetLastAccessTime(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries, 
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Same flow as GetCreationTime for the last access time, in local time.
            /// </summary>
            public static DateTime GetLastAccessTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                DateTime defaultValue = new DateTime(0);
                int numOp;

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; numOp < numberLongPathWriteTries; numOp++)
                    {
                        try
                        {
                            return (System.IO.File.GetLastAccessTime(path));
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                try
                {
                    return (System.IO.File.GetLastAccessTime(path));
                }
                catch (OperationCanceledException)
                {//OperationCanceledException class is derived from SystemException
                    throw;//but thrown when the user (or someone else) cancels the file transfer
                }
                catch (Exception e)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23948\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                        default:
                            throw;
                    }
                }

                return (defaultValue);
            }
            public static DateTime GetLastAccessTimeUtc(string path, 
                ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetLastAccessTimeUtc(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Same flow as GetCreationTime for the last access time, in UTC.
            /// </summary>
            public static DateTime GetLastAccessTimeUtc(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                DateTime defaultValue = new DateTime(0);
                int numOp;

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; numOp < numberLongPathWriteTries; numOp++)
                    {
                        try
                        {
                            return (System.IO.File.GetLastAccessTimeUtc(path));
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                try
                {
                    return (System.IO.File.GetLastAccessTimeUtc(path));
                }
                catch (OperationCanceledException)
                {//OperationCanceledException class is derived from SystemException
                    throw;//but thrown when the user (or someone else) cancels the file transfer
                }
                catch (Exception e)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23992\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                        default:
                            throw;
                    }
                }

                return (defaultValue);
            }
            public static DateTime GetLastWriteTime(string path,
                ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetLastWriteTime(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Unlike the other getters, no Exists check comes first. Retries therefore run whether
            /// or not the file was there, and no Exists wait is paid.
            /// </summary>
            public static DateTime GetLastWriteTime(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS,
                    ExceptionTraceNone exceptionTraceNone)
            {
                // Keeps zero ticks, DateTime.MinValue, when the final call fails under Trace or
                // None.
                DateTime returnValue = new DateTime(0);
                bool hasReadFile = false;
                int numOp;

                // Attempt indexes 0 to N - 1 are passed to sleepDelay. The break on success leaves
                // hasReadFile true so the final call is skipped.
                for (numOp = 0; (numOp < numberLongPathWriteTries); numOp++)
                {
                    try
                    {
                        returnValue = System.IO.File.GetLastWriteTime(path);
                        hasReadFile = true;
                        break;
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception)
                    {
                        // We can just sleep for a short while and the problem will go away.
                        System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                    }
                }//endfor

                //if the previous method fails, try it one last time with exception handling
                if (!hasReadFile)
                {
                    try
                    {
                        returnValue = System.IO.File.GetLastWriteTime(path);
                    }
                    catch (OperationCanceledException)
                    {//OperationCanceledException class is derived from SystemException
                        throw;//but thrown when the user (or someone else) cancels the file transfer
                    }
                    catch (Exception e)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24034\r\n" + path, e);
                                }
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }

                return (returnValue);
            }
            public static DateTime GetLastWriteTimeUtc(string path,
                ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (GetLastWriteTimeUtc(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
            /// <summary>
            /// Same flow as GetCreationTime for the last write time, in UTC, including the Exists
            /// check that GetLastWriteTime does not make.
            /// </summary>
            public static DateTime GetLastWriteTimeUtc(string path, int numberLongPathWriteTries,
                int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                DateTime defaultValue = new DateTime(0);
                int numOp;

                if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
                {
                    for (numOp = 0; numOp < numberLongPathWriteTries; numOp++)
                    {
                        try
                        {
                            return (System.IO.File.GetLastWriteTimeUtc(path));
                        }
                        catch (OperationCanceledException)
                        {//OperationCanceledException class is derived from SystemException
                            throw;//but thrown when the user (or someone else) cancels the file transfer
                        }
                        catch (Exception)
                        {
                            // We can just sleep for a short while and the problem will go away.
                            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, numOp));
                        }
                    }//endfor
                }

                //if the previous method fails, try it one last time with exception handling
                try
                {
                    return (System.IO.File.GetLastWriteTimeUtc(path));
                }
                catch (OperationCanceledException)
                {//OperationCanceledException class is derived from SystemException
                    throw;//but thrown when the user (or someone else) cancels the file transfer
                }
                catch (Exception e)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24078\r\n" + path, e);
                            }
                            break;
                        case ExceptionTraceNone.None:
                            break;
                        default:
                            throw;
                    }
                }

                return (defaultValue);
            }
            /// <summary>
            /// Forwards with the class-wide write count and delay, although this method reads.
            /// </summary>
            public static byte[] ReadAllBytes(string path,
                ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                return (ReadAllBytes(path, QUAVIVIA.LongPathWithRetries._numberLongPathWriteTries,
                    QUAVIVIA.LongPathWithRetries._longPathInitialRetryDelaysMS, exceptionTraceNone));
            }
        }
    }
}
