/*
 * Runs recursive directory listing and copying on top of the LongPathWithRetries file and
 * directory helpers, and reads the physical addresses of this machine's network adapters. Listing
 * walks depth-first, skips any directory that cannot be read, and can filter full paths with a
 * case-insensitive regular expression. The copy routines either copy one directory level and
 * recurse, or, when progress is wanted, list every file first and then copy in one flat loop,
 * filling a single shared CopyReport that is passed to the IProgress callback after each step.
 * Most MacAddresses helpers build on AllMacAddressesBytes, which keeps only adapters with a
 * non-empty physical address, and format or compare those bytes as dash-separated hex.
 */
using System.Diagnostics;

using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace QUAVIVIA
{
    public static partial class LongPathWithRetries
    {
        public static partial class Directory
        {
            /// <summary>
            /// One report shared by every reporting call in this class. The reporting CopyAsync
            /// replaces it at its start, and the listing walk adds to it, so two reporting
            /// operations running at once would write into the same object.
            /// </summary>
            private static CopyReport report = new CopyReport();

            /// <summary>
            /// Progress snapshot for a copy. The same instance is passed to IProgress.Report on
            /// every call, so a receiver that keeps the reference sees later updates rather than a
            /// frozen copy.
            /// </summary>
            public class CopyReport
            {
                public string sourceDir;
                public string targetDir;
                /// <summary>
                /// Counts up per listed directory during listing. The reporting copy then
                /// overwrites it with the final list length.
                /// </summary>
                public int totalNrFiles = 0;
                public int nrFilesCopied = 0;
                public Int64 totalNrBytes = 0;
                public Int64 bytesCopied = 0;
                public string lastFileCopied;
                public string lastFileListed;
            }

            public enum reportingStyle { NoReporting, ReportFileNumbers, ReportFileAndByteNumbers};

            /// <summary>
            /// Appends addon to master by resizing master and then copying addon behind the old
            /// end. For example, a master of 3 and an addon of 2 give 5 entries, with the addon at
            /// indices 3 and 4. An empty addon leaves the contents unchanged.
            /// </summary>
            static internal void AddToArray(ref string[] master, string[] addon)
            {
                int Lmaster = master.Length;

                Array.Resize<string>(ref master, master.Length + addon.Length);
                for (int index = 0; index < addon.Length; index++) master[Lmaster + index] = addon[index];
            }

            /// <summary>
            /// Bundles the per-walk options so the recursion passes one value. It is passed by ref,
            /// so the struct is not copied at each level.
            /// </summary>
            internal struct recursiveGetFilesSettings
            {
                public CancellationToken cancelToken;
                public reportingStyle reporting;
                public IProgress<CopyReport> progress;

            }
            /// <summary>
            /// Depth-first walk: the files of dirP are appended before any of its subdirectories
            /// are visited, so parents come before children in filesOut. A failure to list files or
            /// subdirectories is swallowed and treated as an empty list, which skips that branch.
            /// Cancellation is let through so the whole walk stops.
            /// </summary>
            internal static void recursiveSubGetFilesNoRegex(string dirP, ref string[] filesOut, ref recursiveGetFilesSettings a)
            {
                // Checked once per directory, so cancelling stops the walk at the next directory
                // entered.
                a.cancelToken.ThrowIfCancellationRequested();

                string[] filesInDir = new string[0];
                try { filesInDir = GetFiles(dirP, false, ExceptionTraceNone.Exception); }
                catch (OperationCanceledException) { throw; }
                catch { }
                report.totalNrFiles += filesInDir.Length;
                if (filesInDir.Length > 0)
                {
                    // Reports only for directories that hold files, naming the last file of that
                    // directory. a.progress is used only when reporting is on.
                    report.lastFileListed = filesInDir[filesInDir.Length - 1];
                    if (a.reporting != reportingStyle.NoReporting) a.progress.Report(report);
                }
                AddToArray(ref filesOut, filesInDir);
                string[] subDirS = new string[0];
                try { subDirS = GetDirectories(dirP, ExceptionTraceNone.Exception); }
                catch (OperationCanceledException) { throw; }
                catch { };
                for (int index = 0; index < subDirS.Length; index++)
                    recursiveSubGetFilesNoRegex(subDirS[index], ref filesOut, ref a);
            }

            /// <summary>
            /// Lists every file below dir, then keeps those whose full path matches regExPattern.
            /// Unlike the overload below, a null pattern is not handled here and reaches the Regex
            /// constructor, which throws ArgumentNullException.
            /// </summary>
            public static string[] GetFilesRecursively(string dir, string regExPattern,
                reportingStyle reporting, CancellationToken cancelToken, IProgress<CopyReport> progress)
            {
                recursiveGetFilesSettings a;
                a.cancelToken = cancelToken;
                a.reporting = reporting;
                a.progress = progress;

                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                string[] filesFound = new string[0];

                recursiveSubGetFilesNoRegex(dir, ref filesFound, ref a);

                // IgnoreCase makes a pattern such as \.txt$ also match A.TXT. The match is tested
                // against the whole path, so folder names can match too.
                RegexOptions rop = RegexOptions.IgnoreCase | RegexOptions.Compiled;
                Regex rx = new Regex(regExPattern, rop);

                // Sized for the worst case of every file matching, filled from the front, then
                // trimmed to nrMatching.
                string[] filesMatching = new string[filesFound.Length];
                int nrMatching = 0;
                for (int index = 0; index < filesFound.Length; index++)
                {
                    if (rx.IsMatch(filesFound[index]))
                    {
                        filesMatching[nrMatching] = filesFound[index];
                        nrMatching++;
                    }
                }
                Array.Resize(ref filesMatching, nrMatching);
                Cursor.Current = savedCursor;
                return filesMatching;
            }

            /// <summary>
            /// Same depth-first walk as the overload above, but with no cancellation check and no
            /// progress reporting.
            /// </summary>
            internal static void recursiveSubGetFilesNoRegex(string dirP, ref string[] filesOut)
            {
                string[] filesInDir = new string[0];
                try { filesInDir = GetFiles(dirP, false, ExceptionTraceNone.Exception); } catch (OperationCanceledException) { throw; } catch { ; }
                AddToArray(ref filesOut, filesInDir);
                string[] subDirS = new string[0];
                try { subDirS = GetDirectories(dirP, ExceptionTraceNone.Exception); } catch (OperationCanceledException) { throw; } catch { ; };
                for (int index = 0; index < subDirS.Length; index++)
                    recursiveSubGetFilesNoRegex(subDirS[index], ref filesOut);
            }

            /// <summary>
            /// Wait cursor while walking. A null pattern returns the full unfiltered list, and any
            /// other pattern filters case-insensitively on the full path.
            /// </summary>
            public static string[] GetFilesRecursively(string dir, string regExPattern = null)
            {
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                string[] filesFound = new string[0];

                recursiveSubGetFilesNoRegex(dir, ref filesFound);

                if (regExPattern == null)
                {
                    Cursor.Current = savedCursor;
                    return filesFound;
                }

                RegexOptions rop = RegexOptions.IgnoreCase | RegexOptions.Compiled;
                Regex rx = new Regex(regExPattern, rop);

                string[] filesMatching = new string[filesFound.Length];
                int nrMatching = 0;
                for (int index = 0; index < filesFound.Length; index++)
                {
                    if (rx.IsMatch(filesFound[index]))
                    {
                        filesMatching[nrMatching] = filesFound[index];
                        nrMatching++;
                    }
                }
                Array.Resize(ref filesMatching, nrMatching);
                Cursor.Current = savedCursor;
                return filesMatching;
            }


            /// <summary>
            /// Delete and create each get one retry after a 500 ms pause. A second failure
            /// propagates to the caller, so a target that is briefly locked gets one extra chance.
            /// </summary>
            public static void DeleteCreateDirectory(string directoryPath)
            {
                { try { Delete(directoryPath, true, ExceptionTraceNone.Exception); } catch (OperationCanceledException) { throw; } catch { Thread.Sleep(500); Delete(directoryPath, true, ExceptionTraceNone.Exception); } }
                { try { CreateDirectory(directoryPath, ExceptionTraceNone.Exception); } catch (OperationCanceledException) { throw; } catch { Thread.Sleep(500); CreateDirectory(directoryPath, ExceptionTraceNone.Exception); } }
            }


            /// <summary>
            /// Copies one directory level and then recurses into each subdirectory. Unless
            /// addNoErase is set, every target directory, including each nested one, is deleted and
            /// recreated before its files are copied. Existing target files are overwritten.
            /// </summary>
            public static async System.Threading.Tasks.Task CopyAsync(string source, string target, bool addNoErase = false)
            {
                // Nested calls save a cursor that is already WaitCursor, so only the outermost
                // call puts back the original cursor.
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                if (!addNoErase)
                {
                    // Failures are rethrown as ArgumentException naming the step and path,
                    // carrying the caught exception's inner exception. Cancellation passes through
                    // unchanged.
                    try { DeleteCreateDirectory(target); }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception ex) { throw new ArgumentException("DeleteCreateDirectoy <" + target + ">", ex.InnerException); };
                }
                else
                {
                    {
                        try { LongPathWithRetries.Directory.CreateDirectory(target, ExceptionTraceNone.Exception); }
                        catch (OperationCanceledException) { throw; }
                        catch (Exception ex) { throw new ArgumentException("CreateDirectoy <" + target + ">", ex.InnerException); };
                    }
                }

                string[] filesToCopy = new string[0];
                try { filesToCopy = GetFiles(source, false, ExceptionTraceNone.Exception); }
                catch (OperationCanceledException) { throw; }
                catch (Exception ex) { throw new ArgumentException("GetFiles <" + source + ">", ex.InnerException); };
                foreach (var fileToCopy in filesToCopy)
                {
                    // Maps a source path to the target by string replacement. For example, with
                    // source C:\a and target D:\b, the path C:\a\x.txt becomes D:\b\x.txt. Replace
                    // acts on every occurrence of source in the path.
                    string targetFile = fileToCopy.Replace(source, target);
                    LongPathWithRetries.File.GetLastWriteTimeUtc(fileToCopy, 1, 50, ExceptionTraceNone.None);
                    LongPathWithRetries.File.GetLastWriteTimeUtc(targetFile, 1, 50, ExceptionTraceNone.None);
                    {
                        try { LongPathWithRetries.File.Copy(fileToCopy, targetFile, true, ExceptionTraceNone.Exception, true); }
                        catch (OperationCanceledException) { throw; }
                        catch (Exception ex) { throw new ArgumentException("File.Copy <" + fileToCopy + "> -> <" + targetFile + ">", ex.InnerException); };
                    }
                }
                string[] dirsToCopy = new string[0];
                try { dirsToCopy = GetDirectories(source, ExceptionTraceNone.Exception); }
                catch (OperationCanceledException) { throw; }
                catch (Exception ex) { throw new ArgumentException("GetDirectories <" + source + ">", ex.InnerException); };
                // Subdirectories are copied after the files of this level, each by a full
                // recursive call with the same addNoErase setting.
                foreach (var dirToCopy in dirsToCopy)
                {
                    string targetDir = dirToCopy.Replace(source, target);
                    await CopyAsync(dirToCopy, targetDir, addNoErase);
                }

                Cursor.Current = savedCursor;

            }

            /// <summary>
            /// Reporting variant. NoReporting hands off to the plain recursive copy. Otherwise the
            /// target root is created but not cleared, so addNoErase is not consulted on this path.
            /// The whole tree is then listed, sizes are optionally summed, and files are copied one
            /// by one with a report after each.
            /// </summary>
            public static async System.Threading.Tasks.Task CopyAsync(string source, string target, bool addNoErase,
                reportingStyle reporting, CancellationToken cancelToken, IProgress<CopyReport> progress)
            {
                // Fresh report for each call, so counts from an earlier copy do not leak into this
                // one.
                report = new CopyReport();
                if (reporting == reportingStyle.NoReporting)
                {
                    await CopyAsync(source, target, addNoErase);
                    return;
                }

                try
                {
                    report.sourceDir = source;
                    report.targetDir = target;

                    Cursor savedCursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    try { CreateDirectory(target, ExceptionTraceNone.Exception); }
                    catch (OperationCanceledException) { throw; }
                    catch { throw; };

                    string[] files = GetFilesRecursively(source, reporting, cancelToken, progress);

                    // Replaces the running count built up during listing with the exact list
                    // length.
                    report.totalNrFiles = files.Length;

                    long[] fileSizes = new long[files.Length];

                    // The extra pass over file sizes runs only when byte counts are wanted, so
                    // that totalNrBytes is known before any copying starts.
                    if (reporting == reportingStyle.ReportFileAndByteNumbers)
                    {
                        for (int index = 0; index < files.Length; index++)
                        {
                            // A size that cannot be read stays 0, so that file adds nothing to
                            // totalNrBytes or bytesCopied.
                            try { fileSizes[index] = new System.IO.FileInfo(files[index]).Length; }
                            catch (OperationCanceledException) { throw; }
                            catch { };
                            report.totalNrBytes += fileSizes[index];
                            if (reporting != reportingStyle.NoReporting)
                            {
                                progress.Report(report);
                                // Awaiting a short task returns control to the caller between
                                // files, so the reported progress can be handled before the loop
                                // continues.
                                await System.Threading.Tasks.Task.Run(() => { Thread.Sleep(1); });
                            }
                            // Cancellation is checked after each file, so a cancel takes effect
                            // only once the current file is done.
                            cancelToken.ThrowIfCancellationRequested();
                        }
                    }

                    // Single flat pass over the full list, so files are copied parent directories
                    // first, in listing order.
                    for (int index = 0; index < files.Length; index++)
                    {
                        try
                        {
                            CreateDirectory(System.IO.Path.GetDirectoryName(files[index]), ExceptionTraceNone.Exception);
                            string targetFile = files[index].Replace(source, target);
                            LongPathWithRetries.File.GetLastWriteTimeUtc(files[index], 1, 50, ExceptionTraceNone.None);
                            LongPathWithRetries.File.GetLastWriteTimeUtc(targetFile, 1, 50, ExceptionTraceNone.None);
                            {
                                try { LongPathWithRetries.File.Copy(files[index], targetFile, true, ExceptionTraceNone.Exception, true); }
                                catch (OperationCanceledException) { throw; }
                                catch (Exception ex) { throw new ArgumentException("File.Copy <" + files[index] + "> -> <" + targetFile + ">", ex.InnerException); };
                            }
                        }
                        catch (OperationCanceledException) { throw; }
                        catch { throw; };
                        report.bytesCopied += fileSizes[index];
                        // Count of files done so far, for example 3 after the third file.
                        report.nrFilesCopied = index + 1;
                        report.lastFileCopied = files[index];
                        if (reporting != reportingStyle.NoReporting)
                        {
                            progress.Report(report);
                            await System.Threading.Tasks.Task.Run(() => { Thread.Sleep(1); });
                        }
                        // A cancel arriving mid-copy leaves earlier files in place at the target.
                        cancelToken.ThrowIfCancellationRequested();
                    }
                    Cursor.Current = savedCursor;
                }
                catch (OperationCanceledException) { throw; }
                catch (Exception ex)
                {
                    // Trace only when verbose tracing is enabled. The exception is then rethrown
                    // unchanged.
                    if (DebugTrace.verboseLevel >= 1) DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 27004", ex, false, false, false, false, 0);
                    // Resets to the default cursor rather than the saved one, because the saved
                    // cursor is out of scope here.
                    Cursor.Current = Cursors.Default;
                    throw;
                }
            }
            /// <summary>
            /// Creates in target a directory for each subdirectory of source, mapping names by
            /// string replacement as CopyAsync does. No files are copied. Without recursive, only
            /// the first level below source is mirrored.
            /// </summary>
            public static void CreateSimilarButEmptyDirectoryStructure(string source, string target, bool recursive = false)
            {
                string[] dirsNow = GetDirectories(source, ExceptionTraceNone.Exception);
                foreach (string dirNow in dirsNow)
                {
                    string dirNowDest = dirNow.Replace(source, target);
                    CreateDirectory(dirNowDest, ExceptionTraceNone.Exception);
                    if (recursive) { CreateSimilarButEmptyDirectoryStructure(dirNow, dirNowDest, recursive); };
                }
            }
        }

        #region shared copying classes

        /// <summary>
        /// Copy options
        /// </summary>
        public enum overwriteKind
        {
            /// <summary>
            /// Zero is the default value of an uninitialised field of this enum type, so NotSet is
            /// what such a field holds.
            /// </summary>
            NotSet = 0,
            FilesAndDirectories = 1,
            FilesAndDirectoriesAsk = 2,
            OverwriteFilesMergeDirectories = 3,
            UseNewestFilesMergeDirectories = 4,
            DisambiguateFiles = 5,
            DoNotOverwriteNotAskNotDisambiguate = 6,
        }

        /// <summary>
        /// In this file every call passes Exception, except the GetLastWriteTimeUtc calls, which
        /// pass None and whose results are not used.
        /// </summary>
        public enum ExceptionTraceNone { Exception = 0, Trace = 1, None = 2 };

        public static class ControlInfo
        {
            /// <summary>
            /// 20,000 milliseconds, that is 20 seconds.
            /// </summary>
            public const int copyWaitMessageDelayMsec = 20_000;
        }

        #endregion shared copying classes
    }

    /// <summary>
    /// Formats and compares the physical addresses of this machine's network adapters. The
    /// list-based helpers enumerate the adapters again on each call.
    /// </summary>
    public static class MacAddresses
    {
        /// <summary>
        /// Builds a text report into a fixed 500-slot buffer and trims it at the end. Two header
        /// lines plus five lines per adapter means up to 99 adapters fit.
        /// </summary>
        public static string[] ShowNetworkInterfaces()
        {
            string[] result = new string[500];
            int Lresult = 0;

            var AllAdapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            var properties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            // First line: host and domain name from the global IP properties.
            result[Lresult] = string.Format("Interface information for {0}.{1}     ",
                    properties.HostName, properties.DomainName); Lresult++;
            if (AllAdapters == null || AllAdapters.Length < 1)
            {
                result[Lresult] = "  No network interfaces found."; Lresult++;
                Array.Resize<string>(ref result, Lresult);
                return result;
            }

            result[Lresult] = string.Format("  Number of interfaces .................... : {0}", AllAdapters.Length); Lresult++;

            foreach (System.Net.NetworkInformation.NetworkInterface adapter in AllAdapters)
            {
                var properties_adapter = adapter.GetIPProperties();

                result[Lresult] = ""; Lresult++;
                result[Lresult] = adapter.Description; Lresult++;
                // Underlines the description with as many equals signs as it has characters.
                result[Lresult] = string.Empty.PadLeft(adapter.Description.Length, '='); Lresult++;
                result[Lresult] = string.Format("  Interface type .......................... : {0}", adapter.NetworkInterfaceType); Lresult++;

                // The label is stored first and the hex bytes are appended to the same entry. For
                // example, bytes 0A, 1B, 2C give 0A-1B-2C.
                result[Lresult] = string.Format("  Physical address ........................ : "); var MacAddressBytes = adapter.GetPhysicalAddress().GetAddressBytes();
                for (int bix = 0; bix < MacAddressBytes.Length; bix++)
                {
                    result[Lresult] += string.Format("{0}", MacAddressBytes[bix].ToString("X2"));
                    if (bix != MacAddressBytes.Length - 1) result[Lresult] += "-";
                };
                Lresult++;
            }
            Array.Resize<string>(ref result, Lresult);
            return result;
        }

        /// <summary>
        /// Lists the name and description of each adapter with a non-empty physical address, in the
        /// same order and with the same filter as AllMacAddressesBytes. It returns null when no
        /// adapters are found.
        /// </summary>
        public static string[] AllNetworkAdapterNameDescr()
        {
            var properties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            var AllAdapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            if (AllAdapters == null || AllAdapters.Length < 1)
            {
                return null;
            }
            string[] result = new string[AllAdapters.Length];
            int readyNr = 0;
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in AllAdapters)
            {
                // Written before the check so that a skipped adapter's slot is overwritten by the
                // next one. A trailing skipped entry is cut off by the final resize.
                result[readyNr] = adapter.Name + "  --  " + adapter.Description;
                if (adapter.GetPhysicalAddress().GetAddressBytes().Length > 0) readyNr++;   // as AllMacAddressesBytes: adapters with a physical address only
            }
            Array.Resize<string>(ref result, readyNr);
            return result;
        }

        /// <summary>
        /// Collects the address bytes of each adapter, overwriting the slot of any adapter with an
        /// empty address. The array is then trimmed to the kept count, with enumeration order
        /// preserved. It returns null when there are no adapters at all.
        /// </summary>
        public static byte[][] AllMacAddressesBytes()
        {
            var properties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            var AllAdapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();

            if (AllAdapters == null || AllAdapters.Length < 1)
            {
                return null;
            }
            byte[][] result = new byte[AllAdapters.Length][];
            int readyNr = 0;
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in AllAdapters)
            {
                var properties_adapter = adapter.GetIPProperties();
                var address = adapter.GetPhysicalAddress();
                result[readyNr] = address.GetAddressBytes();
                if (result[readyNr].Length > 0) readyNr++;
            }
            Array.Resize<byte[]>(ref result, readyNr);
            return result;
        }

        /// <summary>
        /// The primary address is the first kept adapter in enumeration order.
        /// </summary>
        public static byte[] PrimaryMacAddressBytes()
        {
            byte[][] allMacs = AllMacAddressesBytes();
            if (allMacs == null) return null;
            return allMacs[0];
        }

        /// <summary>
        /// Upper-case two-digit hex joined by dashes, for example 0A-1B-2C. An empty array gives an
        /// empty string.
        /// </summary>
        public static string MacAddressBytesToString(byte[] M)
        {
            string result = "";
            for (int bix = 0; bix < M.Length; bix++)
            {
                result += M[bix].ToString("X2");
                if (bix != M.Length - 1) result += "-";
            };
            return result;
        }

        /// <summary>
        /// Splits on commas, colons or dashes and parses each part as hex. For example, 0a:1B,ff
        /// gives 0A, 1B and FF. A part that does not parse, including an empty part, becomes FF.
        /// Null or empty input gives a single zero byte.
        /// </summary>
        public static byte[] MacAddressStringToBytes(string MAstring)
        {
            byte[] result;
            if (MAstring == null) { result = new byte[1]; result[0] = 0x00; return result; }
            if (MAstring == "") { result = new byte[1]; result[0] = (byte)0x00; return result; }
            string[] MAparts = MAstring.Split(new char[] { ',', ':', '-' });
            result = new byte[MAparts.Length];
            for (int pix = 0; pix < MAparts.Length; pix++)
            {
                try
                { result[pix] = Convert.ToByte(MAparts[pix], 16); }
                catch
                {
                    result[pix] = 0xff;
                };
            };
            return result;
        }
        /// <summary>
        /// String form of each kept address, in the same order as AllMacAddressesBytes. It returns
        /// null when there are no adapters.
        /// </summary>
        public static string[] AllMacAddressesString()
        {
            byte[][] allMacs = AllMacAddressesBytes();
            if (allMacs == null) return null;
            var result = new string[allMacs.Length];
            for (int ix = 0; ix < allMacs.Length; ix++)
            { result[ix] = MacAddressBytesToString(allMacs[ix]); };
            return result;
        }

        public static string PrimaryMacAddressString()
        {
            byte[][] allMacs = AllMacAddressesBytes();
            if (allMacs == null) return null;
            var result = MacAddressBytesToString(allMacs[0]);
            return result;
        }

        /// <summary>
        /// Pairs each address with the adapter name and description at the same index. This relies
        /// on both lists being filtered and ordered alike.
        /// </summary>
        public static string[] AllNetworkAdapterAddressNameDescr()
        {
            var allAdapterNameDescrs = AllNetworkAdapterNameDescr();
            var allMacAddresses = AllMacAddressesString();

            if (allMacAddresses == null)
            {
                return allMacAddresses;
            }
            string[] result = new string[allMacAddresses.Length];
            for (int readyNr = 0; readyNr < allMacAddresses.Length; readyNr++)
            {
                if (allMacAddresses[readyNr] == "")
                    result[readyNr] = "  -  -  -  -  -    :  " + allAdapterNameDescrs[readyNr];
                else
                    result[readyNr] = allMacAddresses[readyNr] + "  :  " + allAdapterNameDescrs[readyNr];
            }
            return result;
        }

        /// <summary>
        /// Plain string equality, so the input must use upper-case hex and dashes to match.
        /// </summary>
        public static bool VerifyPrimaryMacAddressThis(string MA)
        { return PrimaryMacAddressString() == MA; }
        /// <summary>
        /// Byte-by-byte comparison with the first kept address. A null on either side or a length
        /// difference gives false.
        /// </summary>
        public static bool VerifyPrimaryMacAddressThis(byte[] MA)
        {
            byte[] pMA = PrimaryMacAddressBytes();
            if (MA == null || pMA == null) return false;
            if (MA.Length != pMA.Length) return false;
            for (int ix = 0; ix < MA.Length; ix++) { if (MA[ix] != pMA[ix]) return false; };
            return true;
        }

        /// <summary>
        /// Exact string match against any kept address, with the same format rules as the primary
        /// check.
        /// </summary>
        public static bool VerifyMacAddressThis(string MA)
        {
            string[] allMacAddresses = AllMacAddressesString();
            if (allMacAddresses == null) return false;
            return Array.IndexOf(allMacAddresses, MA) >= 0;
        }
        /// <summary>
        /// Tests each kept address in turn and stops at the first one equal in length and in every
        /// byte. foundIT is recomputed for each adapter, so a partial match does not carry over.
        /// </summary>
        public static bool VerifyMacAddressThis(byte[] MA)
        {
            byte[][] MAs = AllMacAddressesBytes();
            if (MA == null || MAs == null) return false;
            bool foundIT = false;
            for (int M = 0; !foundIT && M < MAs.Length; M++)
            {
                foundIT = (MAs[M] != null);
                if (foundIT) foundIT = (MA.Length == MAs[M].Length);
                for (int ix = 0; foundIT && ix < MAs[M].Length; ix++) foundIT = (MA[ix] == MAs[M][ix]);
            }
            return foundIT;
        }
        /// <summary>
        /// Null or empty strings parse to a single zero byte and so count as all-zero.
        /// </summary>
        public static bool AllZeroMacAddress(string MA)
        {
            return AllZeroMacAddress(MacAddressStringToBytes(MA));
        }
        /// <summary>
        /// True only if every byte is zero. An empty array also gives true.
        /// </summary>
        public static bool AllZeroMacAddress(byte[] MA)
        {
            bool result = true;
            for (int mix = 0; mix < MA.Length; mix++) result = result && MA[mix] == 0;
            return result;
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA MacAddresses";

            public static string[] historyLines =
            {
                "Version: 1.1 -- 2022-02-16",
                "  * made compatible with .NET 6",
                "  * made compatible with new QUAVIVIA naming conventions",
                "  * removed dependencies",
                "Version: 1 -- 2020-06-06",
                "  * ported to QUAVIVIA",
                "  * added licensing for the stand-alone usage",
                "QUAVIVIA version",
                "  * 2016-06-25: start tracking",
                ""
            };
        }

    }
}
