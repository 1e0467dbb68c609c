/*
 * Prepends text or lines to files, and wraps directory delete, move, timestamp and
 * working-directory calls in a bounded retry. Each short overload takes its try count and initial
 * delay from the shared _numberLongPathWriteTries and _longPathInitialRetryDelaysMS fields and
 * forwards to a full overload. The full overloads trim one trailing backslash from the path and
 * retry the System.IO.Directory operation, pausing for sleepDelay between failures. They then make
 * one last attempt, whose exception is rethrown, traced or dropped according to
 * exceptionTraceNone. OperationCanceledException is never retried and always propagates.
 * Directory.Move either renames in one step or, when the destination already exists, merges by
 * moving files through File.Move and recursing into subdirectories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace QUAVIVIA;

public static partial class LongPathWithRetries
{
    public static partial class File
    {
        /// <summary>
        /// Prepends lines in three steps. It reads the whole current file into memory, overwrites
        /// the file with the new lines, then appends the saved lines. Each step runs its own
        /// retries, so if the append fails after the write succeeded, the file holds only the new
        /// lines.
        /// </summary>
        public static void InsertInFrontAllLines(string path, IEnumerable<string> contents, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            // The read must come first, because the write below replaces the file's content. After
            // that, the old lines exist only in this array.
            string[] pathContent = ReadAllLines(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            WriteAllLines(path, contents, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            // The same createDirectory and retry values are reused for the append. For example, a
            // file holding "b" and "c" with contents ["a"] ends up as the lines "a", "b", "c".
            AppendAllLines(path, pathContent, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Text counterpart that uses the shared default retry settings. The parent directory is
        /// created by default, and failures throw unless the caller picks another mode.
        /// </summary>
        public static void InsertInFrontAllText(string path, string contents, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            InsertInFrontAllText(path, contents, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Runs the same read, write, append sequence on raw text, and no separator is inserted
        /// between the parts. Contents "ab" placed before existing "cd" yield "abcd", so contents
        /// must end with a line break if the old text should start on its own line.
        /// </summary>
        public static void InsertInFrontAllText(string path, string contents, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            string pathContent = ReadAllText(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            WriteAllText(path, contents, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            AppendAllText(path, pathContent, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Encoding-aware counterpart using the shared default retry count and delay.
        /// </summary>
        public static void InsertInFrontAllText(string path, string contents, Encoding encoding, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            InsertInFrontAllText(path, contents, encoding, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        public static void InsertInFrontAllText(string path, string contents, Encoding encoding, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            // The same encoding is used to read, write and append. The old text is therefore
            // decoded and re-encoded with one consistent encoding.
            string pathContent = ReadAllText(path, encoding, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            WriteAllText(path, contents, encoding, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
            AppendAllText(path, pathContent, encoding, createDirectory, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
        }
    }

    public static partial class Directory
    {
        /// <summary>
        /// Convenience overload whose retry count and delay come from the shared fields.
        /// </summary>
        public static void Delete(string path, bool recursive, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            Delete(path, recursive, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Deletes a directory, optionally with its contents, and treats a directory that is
        /// already missing as success.
        /// </summary>
        public static void Delete(string path, bool recursive, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                // Drops one trailing backslash unless it follows a drive colon, so "D:\data\"
                // becomes "D:\data" while "C:\" stays a root. An empty path or the single
                // character "\" pushes the index out of range, and the empty catch then leaves the
                // path as given.
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            // Makes up to numberLongPathWriteTries attempts. Existence is rechecked on every
            // attempt, so a directory that vanishes between attempts ends the loop as success.
            // Zero or negative tries skip straight to the final attempt.
            for (int i = 0; !completed && i < numberLongPathWriteTries; i++)
            {
                try
                {
                    if (System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.Delete(path, recursive);
                    }

                    completed = true;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception)
                {
                    // On any other failure the thread waits before the next attempt. The call
                    // passes an empty second path and the zero-based attempt index i. The sleep
                    // also runs after the last failed loop attempt.
                    Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, i));
                }
            }

            // After the loop gives up, one more attempt decides the outcome. With 3 tries that
            // means at most 4 delete calls and 3 sleeps.
            if (!completed)
            {
                try
                {
                    if (System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.Delete(path, recursive);
                    }
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Drives.isOnline is called with the path before the failure is reported. Its
                    // result is not used here.
                    Drives.isOnline(path);
                    // Exception rethrows with the original stack. Trace logs the path and
                    // exception only when DebugTrace.verboseLevel is at least 1. Any other value
                    // drops the failure, and the method returns normally.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24360\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Non-recursive delete using the shared retry settings.
        /// </summary>
        public static void Delete(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            Delete(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Deletes an empty directory; System.IO.Directory.Delete without the recursive flag fails
        /// on a directory that has contents. Unlike the recursive overload, existence is checked
        /// once, up front, through the Exists wrapper with the same retry settings.
        /// </summary>
        public static void Delete(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            // If Exists reports no directory, completed is set and nothing is deleted, so a
            // missing directory counts as success. Existence is checked only here, not before each
            // attempt.
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.Delete(path);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // The sleep comes before tries is incremented, so the first delay is
                        // computed with index 0.
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }
            else
            {
                completed = true;
            }

            // This final attempt runs without an existence check. Its exception goes through the
            // same three-way exceptionTraceNone handling as the recursive overload.
            if (!completed)
            {
                try
                {
                    System.IO.Directory.Delete(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24418\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The boolean maps to an overwrite policy. True becomes FilesAndDirectories, which removes
        /// the destination before moving. False becomes FilesAndDirectoriesAsk, which asks the user
        /// before replacing an existing destination. The full boolean overload below maps false to
        /// DisambiguateFiles instead, so the two boolean overloads behave differently when
        /// overwrite is false.
        /// </summary>
        public static void Move(string sourcePath, string destinationPath, bool overwrite = false, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            overwriteKind overwriteAsKind = overwriteKind.FilesAndDirectoriesAsk;
            if (overwrite)
            {
                overwriteAsKind = overwriteKind.FilesAndDirectories;
            }

            Move(sourcePath, destinationPath, overwriteAsKind, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Policy-based overload that uses the shared retry count and delay.
        /// </summary>
        public static void Move(string sourcePath, string destinationPath, overwriteKind overwrite, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            Move(sourcePath, destinationPath, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Here false maps to DisambiguateFiles. During a merge, that value is handed unchanged to
        /// File.Move for each file.
        /// </summary>
        public static void Move(string sourcePath, string destinationPath, bool overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            overwriteKind overwriteAsKind = overwriteKind.DisambiguateFiles;
            if (overwrite)
            {
                overwriteAsKind = overwriteKind.FilesAndDirectories;
            }

            Move(sourcePath, destinationPath, overwriteAsKind, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Moves a directory tree to destinationPath. A plain rename is used when the destination
        /// is absent; otherwise the source contents are merged into the existing destination under
        /// the chosen overwrite policy.
        /// </summary>
        public static void Move(string sourcePath, string destinationPath, overwriteKind overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                // Unlike the other methods, this trims a trailing backslash even after a colon, so
                // "C:\" becomes "C:". An empty path makes the indexer throw, and the catch leaves
                // it as given.
                if (sourcePath[sourcePath.Length - 1] == '\\')
                {
                    sourcePath = sourcePath.Substring(0, sourcePath.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (destinationPath[destinationPath.Length - 1] == '\\')
                {
                    destinationPath = destinationPath.Substring(0, destinationPath.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            // The destination's parent is created first, always in Exception mode, so a failure
            // here throws whatever mode the caller asked for. For example, destination "E:\b\c"
            // creates "E:\b".
            CreateDirectory(Path.GetDirectoryName(destinationPath), ExceptionTraceNone.Exception);
            // When Exists reports no source directory, a single System.IO.Directory.Move is
            // attempted. It runs without retries or overwrite handling, and the method returns
            // after the error handling.
            if (!Exists(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                try
                {
                    System.IO.Directory.Move(sourcePath, destinationPath);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(sourcePath);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24469\r\n" + sourcePath, ex);
                            }

                            break;
                    }
                }

                return;
            }

            // completed is used only by the plain-rename retry loop further down.
            bool completed = false;
            // The overwrite policy is applied before choosing between rename and merge.
            // FilesAndDirectories deletes the destination recursively, so the existence check
            // below normally fails and the rename path runs. Other kinds leave the destination in
            // place.
            switch (overwrite)
            {
                case overwriteKind.FilesAndDirectories:
                    Delete(destinationPath, true, exceptionTraceNone);
                    break;
                case overwriteKind.FilesAndDirectoriesAsk:
                    // Ask mode prompts only when the destination exists, with a Yes/No dialog
                    // whose message is formatted from the source and destination paths. On Yes,
                    // the destination is deleted and overwrite becomes FilesAndDirectories. On No,
                    // the destination stays and the merge below runs with the Ask kind passed
                    // through.
                    if (Exists(destinationPath, exceptionTraceNone) && (new MessageBox().Show(string.Format(LanguageDependentStrings.overwriteDirectoryFormat, sourcePath, destinationPath), "", MessageBoxButtons.YesNo, 2, -1, -1) == DialogResult.Yes))
                    {
                        Delete(destinationPath, true, exceptionTraceNone);
                        overwrite = overwriteKind.FilesAndDirectories;
                    }

                    break;
            }

            int tries = 0;
            // An existing destination triggers a merge instead of a rename. Each file returned by
            // GetFiles for the source is moved to destinationPath plus a separator plus its file
            // name. Then each subdirectory is moved by a recursive call, so the same rules apply
            // at every level.
            if (Exists(destinationPath, exceptionTraceNone))
            {
                try
                {
                    string[] files = GetFiles(sourcePath, true, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    foreach (string path in files)
                    {
                        string fileName = Path.GetFileName(path);
                        // On Windows the separator is a backslash. For example, "D:\a\f.txt" moved
                        // into "E:\b" gives "E:\b\f.txt".
                        string destinationFile = destinationPath + Path.DirectorySeparatorChar + fileName;
                        File.Move(path, destinationFile, true, overwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    }

                    string[] directories = GetDirectories(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    foreach (string directory in directories)
                    {
                        // Replace swaps every ordinal, case-sensitive occurrence of the source
                        // text. With source "D:\a" and destination "E:\b", the subdirectory
                        // "D:\a\x" maps to "E:\b\x".
                        string destinationDirectory = directory.Replace(sourcePath, destinationPath);
                        // The recursive call re-enters the full method. Trimming, parent creation,
                        // overwrite handling and the rename-or-merge choice all repeat for each
                        // subdirectory.
                        Move(directory, destinationDirectory, overwrite, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
                    }
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(sourcePath);
                    // One failure stops the remaining files and subdirectories. Items already
                    // moved stay at the destination, and the error is then rethrown, traced or
                    // dropped per exceptionTraceNone.
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24548\r\n" + sourcePath, ex);
                            }

                            break;
                    }
                }

                // The merge branch returns here, so the rename loop below runs only when no
                // destination exists.
                return;
            }

            // Plain rename with the same bounded retry. sleepDelay receives both paths and the
            // zero-based try index.
            while (!completed && tries < numberLongPathWriteTries)
            {
                try
                {
                    System.IO.Directory.Move(sourcePath, destinationPath);
                    completed = true;
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception)
                {
                    Thread.Sleep(sleepDelay(sourcePath, destinationPath, longPathInitialRetryDelaysMS, tries));
                }

                tries++;
            }

            // The final rename attempt after the retries. Its failure follows the caller's
            // exceptionTraceNone mode.
            if (!completed)
            {
                try
                {
                    System.IO.Directory.Move(sourcePath, destinationPath);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(sourcePath);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24587\r\n" + sourcePath, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the creation time in local time, using the shared retry settings.
        /// </summary>
        public static void SetCreationTime(string path, DateTime creationTime, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetCreationTime(path, creationTime, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Sets the creation timestamp of an existing directory.
        /// System.IO.Directory.SetCreationTime reads the DateTime as local time.
        /// </summary>
        public static void SetCreationTime(string path, DateTime creationTime, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            // Existence is checked once. If Exists reports false, completed stays false and the
            // loop is skipped, so only the final attempt below runs. Unlike Delete, a missing
            // directory is not treated as success.
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetCreationTime(path, creationTime);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // Waits after each failure, with the delay indexed by the zero-based tries
                        // count.
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            // Reached after the loop runs out of tries, or directly when the directory was not
            // found. The single attempt here raises, logs or drops its error per
            // exceptionTraceNone.
            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetCreationTime(path, creationTime);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24643\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// UTC variant of the creation-time setter, using the shared retry settings.
        /// </summary>
        public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetCreationTimeUtc(path, creationTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Follows the same flow as SetCreationTime, but the value goes to SetCreationTimeUtc and
        /// is taken as UTC without any local-time conversion.
        /// </summary>
        public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            // A directory that Exists does not find skips the retries and leaves only the final
            // attempt.
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetCreationTimeUtc(path, creationTimeUtc);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetCreationTimeUtc(path, creationTimeUtc);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24697\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the working directory using the shared retry settings.
        /// </summary>
        public static void SetCurrentDirectory(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetCurrentDirectory(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Changes the process-wide working directory, which affects every relative path resolved
        /// afterwards on any thread. The trimming keeps "C:\" intact, so a drive root can still be
        /// set.
        /// </summary>
        public static void SetCurrentDirectory(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            // A path that Exists does not report skips the loop. The final attempt below then
            // raises or logs the failure according to the mode.
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetCurrentDirectory(path);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetCurrentDirectory(path);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24751\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the last-access time in local time, using the shared retry settings.
        /// </summary>
        public static void SetLastAccessTime(string path, DateTime lastAccessTime, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetLastAccessTime(path, lastAccessTime, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Sets the last-access timestamp through System.IO.Directory.SetLastAccessTime, which
        /// reads the DateTime as local time. The retry and final-attempt flow matches the other
        /// setters.
        /// </summary>
        public static void SetLastAccessTime(string path, DateTime lastAccessTime, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            // The existence check runs once, before the loop. A directory removed mid-loop keeps
            // failing until tries run out.
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetLastAccessTime(path, lastAccessTime);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetLastAccessTime(path, lastAccessTime);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24805\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// UTC last-access setter using the shared retry settings. The DateTime is forwarded
        /// unchanged.
        /// </summary>
        public static void SetLastAccessTimeUtc(string path, DateTime lastWriteTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetLastAccessTimeUtc(path, lastWriteTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Passes the given DateTime to SetLastAccessTimeUtc as a UTC value. Only the access
        /// timestamp is changed, and the retry flow matches the local-time variant.
        /// </summary>
        public static void SetLastAccessTimeUtc(string path, DateTime lastWriteTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetLastAccessTimeUtc(path, lastWriteTimeUtc);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetLastAccessTimeUtc(path, lastWriteTimeUtc);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24859\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Local-time last-write setter using the shared retry settings.
        /// </summary>
        public static void SetLastWriteTime(string path, DateTime lastWriteTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetLastWriteTime(path, lastWriteTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Forwards the given DateTime to System.IO.Directory.SetLastWriteTime, which reads it as
        /// local time. The existence check, retry loop and final attempt match the other setters.
        /// </summary>
        public static void SetLastWriteTime(string path, DateTime lastWriteTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        // completed is set only after the call returns without an exception, so a
                        // failure leaves the loop running until tries are used up.
                        System.IO.Directory.SetLastWriteTime(path, lastWriteTimeUtc);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetLastWriteTime(path, lastWriteTimeUtc);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24913\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// UTC last-write setter using the shared retry settings.
        /// </summary>
        public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
        {
            SetLastWriteTimeUtc(path, lastWriteTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
        }

        /// <summary>
        /// Sets the last-write timestamp as UTC through SetLastWriteTimeUtc. Like the other
        /// setters, a directory that Exists does not report goes straight to the single final
        /// attempt.
        /// </summary>
        public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
        {
            try
            {
                if (path[path.Length - 1] == '\\' && path[path.Length - 2] != ':')
                {
                    path = path.Substring(0, path.Length - 1);
                }
            }
            catch (Exception)
            {
            }

            bool completed = false;
            int tries = 0;
            if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
            {
                while (!completed && tries < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.Directory.SetLastWriteTimeUtc(path, lastWriteTimeUtc);
                        completed = true;
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        // The pause between attempts uses an empty second path, since only one
                        // path takes part in this operation.
                        Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
                    }

                    tries++;
                }
            }

            if (!completed)
            {
                try
                {
                    System.IO.Directory.SetLastWriteTimeUtc(path, lastWriteTimeUtc);
                }
                catch (OperationCanceledException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Drives.isOnline runs on the path before the mode decides whether the final
                    // error is rethrown, traced at verbose level 1 or above, or dropped.
                    Drives.isOnline(path);
                    switch (exceptionTraceNone)
                    {
                        case ExceptionTraceNone.Exception:
                            throw;
                        case ExceptionTraceNone.Trace:
                            if (DebugTrace.verboseLevel >= 1)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 24967\r\n" + path, ex);
                            }

                            break;
                    }
                }
            }
        }
    }
}
