/*
 * Keeps an in-memory list of program records loaded from a software status file read over FTP, and
 * lets callers look up, edit and write it back; it also holds the button and date-picker handlers
 * of a license viewer form. downloadSwStatusFile gets the file's lines from readSwStatusFile, has
 * parseSwStatusFile turn them into the shared programs array, and marks the data as downloaded so
 * later calls return at once. The availability flag remembers its answer for two minutes, and its
 * getter forces a download when the answer is unknown. Edits go through addReplaceProgram,
 * removeProgram and addReplaceOlderVersion, which keep thisProgramIndex and the newest-first
 * older-version arrays in step. saveSwStatusFile writes the list back in three format versions.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO.Compression;

namespace QUAVIVIA
{
    public partial class License: IDisposable 
    {
        public partial class LicenseViewerEditorSelectorForm : Form
        {
            /// <summary>
            /// Shared handler for the per-license date pickers. The license index is encoded in the
            /// control's Name after the first "|": a picker named "x|3" updates licenses[3]. The
            /// edit is also flagged in changesMade so that closing the form can warn about it.
            /// </summary>
            void dtpNextValidityNoticeDate_ValueChanged(object sender, EventArgs e)
            {
                DateTimePicker t = (DateTimePicker)sender;
                // A Name without "|" gives IndexOf -1, so Substring(0) takes the whole name, and
                // Convert.ToInt32 throws unless that name is a number.
                int i = Convert.ToInt32(t.Name.Substring(t.Name.IndexOf("|") + 1));
                licenses[i].nextValidityNoticeDateUTC = t.Value;
                changesMade[i] = true;
            }
            /// <summary>
            /// Closes straight away when no license was edited. Otherwise it closes only if the
            /// user answers Yes to the ignore-changes question; answering No leaves the form open.
            /// </summary>
            void bCloseForm_Click(object sender, EventArgs e)
            {
                bool changeMade = false;
                // ORs every per-license change flag, so a single edited license is enough to
                // trigger the question.
                for (int i = 0; i < changesMade.Length; i++)
                {
                    changeMade = changeMade || changesMade[i];
                }
                if (changeMade)
                {
                    if (new MessageBox().Show("", LanguageDependentStrings.ignoreChanges, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    { 
                        Close(); 
                        return; 
                    }
                }
                else { Close(); }
            }
            /// <summary>
            /// Saves every selected license, but only while the allow-changes checkbox is ticked;
            /// otherwise it shows a message and returns without saving anything.
            /// </summary>
            void bSaveUpdates_Click(object sender, EventArgs e)
            {
                if (!cbAllowChanges.Checked) 
                {
                    new MessageBox().Show(LanguageDependentStrings.changesNotAllowed);
                    return;
                }
                // With exactly one license shown there is nothing to choose from, so that license
                // is selected automatically.
                if (licenses.Length == 1)
                {
                    selectedLicenses[0] = true;              
                }
                for (int i = 0; i < selectedLicenses.Length; i++) 
                {
                    if (selectedLicenses[i])
                    {
                        // Each selected license saves itself; the argument values are passed
                        // through unchanged to saveLicense.
                        licenses[i].saveLicense("", false, true, true);
                    }                
                }
            }
            /// <summary>
            /// Setting DialogResult on a form shown modally closes it and reports OK to the caller
            /// of ShowDialog.
            /// </summary>
            void bSelectLicense_Click(object sender, EventArgs e) { DialogResult = DialogResult.OK; }
        }
        public static partial class SwStatusFile
        {
            /// <summary>
            /// Parsed program records, shared by every member below. It is replaced as a whole by
            /// downloadSwStatusFile and edited in place by the add, replace and remove methods.
            /// </summary>
            public static program[] programs = new program[] { };
            /// <summary>
            /// Cached position of the executing program in programs, or -1 when not yet found. It
            /// has to be adjusted whenever entries are added, replaced or removed.
            /// </summary>
            static int thisProgramIndex = -1;
            /// <summary>
            /// parseSwStatusFile declares its own local progCt, so parsing does not change this
            /// field.
            /// </summary>
            public static int progCt = 0;
            /// <summary>
            /// Once true, downloadSwStatusFile returns immediately and the availability getter
            /// reports true without checking again.
            /// </summary>
            public static bool SwStatusFileDownloaded = false;
            /// <summary>
            /// Three-state answer stored as an int: unknown (tri.dunno) forces a download attempt
            /// on the next availability read, while yes and no are reused until they are two
            /// minutes old.
            /// </summary>
            static int availabilityStatus = (int)tri.dunno;                                                                        
            /// <summary>
            /// Starts at DateTime(0), so the very first availability read always counts as stale.
            /// </summary>
            static DateTime SwStatusFileAvailabilityCheckTimestamp = new DateTime(0);  
            /// <summary>
            /// Builds a record with empty arrays, version 00_00 fields, free.charged and false
            /// flags, so parsing and lookups never meet null arrays. The name defaults to empty.
            /// </summary>
            public static program programInit(string programNameP = "")
            {
                return new program() { programName = programNameP, fileAssociations = new string[] { }, latestProgramVersion = DottedNumberString.dns_00_00, temporarilyFreeNotUsedAnymore = false, equivalentProgramNameOfHigherVersion="", highestEquivalentProgramVersion= DottedNumberString.dns_00_00 , latestVersionTemporarilyFree = free.charged, runAtStartUp = false, olderVersion = new DottedNumberString[] { }, updateRequirement = new updateRequirement[] { }, freeStatus = new free[] { } };
            }
            /// <summary>
            /// Reading this property can trigger a network download. Writing it stores yes or no
            /// and stamps the time, which starts the two-minute window.
            /// </summary>
            public static bool SwStatusFileAvailable
            {
                get
                {
                    if (SwStatusFileDownloaded) { return true; }
                    else
                    {
                        // Once the stored answer is more than two minutes old it goes back to
                        // unknown, so a failed check is retried at most about every two minutes.
                        if (SwStatusFileAvailabilityCheckTimestamp < DateTime.UtcNow.AddMinutes(-2)) { availabilityStatus = (int)tri.dunno; }   // check max once every two minutes. Setting might have been affected by some other execution thread.
                        // The forced call matters: downloadSwStatusFile evaluates this property
                        // only when forcedDownload is false, so forcing it avoids re-entering this
                        // getter. The download then sets the property through the setter.
                        if (availabilityStatus == (int)tri.dunno) { downloadSwStatusFile(true); }
                        return (availabilityStatus == (int)tri.yes);
                    }
                }
                set
                {
                    SwStatusFileAvailabilityCheckTimestamp = DateTime.UtcNow;
                    if (value) { availabilityStatus = (int)tri.yes; } else { availabilityStatus = (int)tri.no; }
                }
            }
            /// <summary>
            /// Negated view of SwStatusFileAvailable; reading it can therefore also trigger a
            /// download.
            /// </summary>
            public static bool SwStatusFileUnavailable { get { return !(SwStatusFileAvailable); } set { SwStatusFileAvailable = !(value); } }
            /// <summary>
            /// Returns the executing program's record, downloading the file first if needed. An
            /// exact name match is preferred over an equivalent name. The index is cached only when
            /// a record is found; otherwise a fresh placeholder record is returned, and it is not
            /// stored in programs.
            /// </summary>
            public static program thisProgram
            {
                get
                {
                    downloadSwStatusFile();

                    if (thisProgramIndex < 0)
                    {
                        // The loop does not break, so if several records share the name, the last
                        // one wins.
                        for (int i = 0; i < programs.Length; i++)   // first check for program with exact same name.
                        {
                            if (programs[i].programName == ExecutingProgram.ProgramName)
                            {
                                thisProgramIndex = i;
                            }
                        }
                        if (thisProgramIndex < 0)      // then check for equivalent programs.
                        {
                            // Falls back to the names treated as equivalent to the executing
                            // program. Here too the last matching record in programs wins.
                            string[] eqPrNames = License.getEquivalentProgramNames(ExecutingProgram.ProgramName);
                            for (int i = 0; i < programs.Length; i++)
                            {
                                for (int j = 0; j < eqPrNames.Length; j++)
                                {
                                    if (programs[i].programName == eqPrNames[j])
                                    {
                                        thisProgramIndex = i;
                                    }
                                }
                            }
                        }                        
                        if (thisProgramIndex < 0) 
                        {
                            // The placeholder's programName holds the formatted not-found message,
                            // and thisProgramIndex stays -1, so the next read searches again.
                            return programInit(string.Format(LanguageDependentStrings.programNotFoundInSwStatusFormat, ExecutingProgram.ProgramName)); 
                        }
                        else 
                        { 
                            return programs[thisProgramIndex]; 
                        }
                    }
                    else
                    {
                        return programs[thisProgramIndex];
                    }
                }

            }
            /// <summary>
            /// Reorders the three parallel arrays so that olderVersion is newest first and
            /// updateRequirement and freeStatus stay aligned with it. Clones serve as sort keys so
            /// that olderVersion keeps its order until it is sorted itself. Example with
            /// v1&lt;v2&lt;v3: olderVersion [v2,v3,v1] with requirements [a,b,c] becomes
            /// [v1,v2,v3]/[c,a,b] and then [v3,v2,v1]/[b,a,c]. Any exception is swallowed, which
            /// leaves the arrays as the completed steps left them.
            /// </summary>
            static void sortOlderVersion(program p)
            {
                try
                {
                    Array.Sort((DottedNumberString[])p.olderVersion.Clone(), p.updateRequirement);
                    Array.Sort((DottedNumberString[])p.olderVersion.Clone(), p.freeStatus);
                    Array.Sort(p.olderVersion);
                    Array.Reverse(p.updateRequirement);
                    Array.Reverse(p.freeStatus);
                    Array.Reverse(p.olderVersion);
                }
                catch (Exception ex) { }
            }
            /// <summary>
            /// Looks up whether a line type is required for the given file format: format 2.0 and
            /// format 2.1 each have their own table, and every other version uses the 3.x table.
            /// </summary>
            static bool elementsrequired(DottedNumberString v, int ind, ref bool[] elementsrequired20, ref bool[] elementsrequired21, ref bool[] elementsrequired303132)
            {
                if (v == DottedNumberString.dns_02_00) { return elementsrequired20[ind]; }
                if (v == DottedNumberString.dns_02_01) { return elementsrequired21[ind]; }
                return elementsrequired303132[ind];
            }
            static program[] parseSwStatusFile(string[] swsfl)
            {
                program[] prl = new program[] { };
                int swsflCt = 1;
                int progCt = 0;
                int elementsInd;
                bool[] elementsrequired20;
                bool[] elementsrequired21;
                bool[] elementsrequired303132;
                DottedNumberString dns;
                if (swsfl.Length < 4) { return prl; }

                dns = ControlInfo.getVersion(swsfl[0]);

                // After each filling loop elementsInd ends equal to the number of ssflLineTypes
                // names, so all the tables and elementsRead get that same length.
                elementsInd = Enum.GetNames(typeof(ssflLineTypes)).Length;
                elementsrequired20 = new bool[elementsInd];
                for (elementsInd = 0; elementsInd < Enum.GetNames(typeof(ssflLineTypes)).Length; elementsInd++)
                {
                    elementsrequired20[elementsInd] = false;
                }
                // Format 2.0 requires the name, the latest version and the programTemporarilyFree
                // flag.
                elementsrequired20[(int)ssflLineTypes.programName] = true;
                elementsrequired20[(int)ssflLineTypes.latestProgramVersion] = true;
                elementsrequired20[(int)ssflLineTypes.programTemporarilyFree] = true;
                elementsrequired21 = new bool[elementsInd];
                for (elementsInd = 0; elementsInd < Enum.GetNames(typeof(ssflLineTypes)).Length; elementsInd++)
                {
                    elementsrequired21[elementsInd] = false;
                }
                // Format 2.1 requires the same lines as 2.0 plus runAtStartUp.
                elementsrequired21[(int)ssflLineTypes.programName] = true;
                elementsrequired21[(int)ssflLineTypes.latestProgramVersion] = true;
                elementsrequired21[(int)ssflLineTypes.programTemporarilyFree] = true;
                elementsrequired21[(int)ssflLineTypes.runAtStartUp] = true;
                elementsrequired303132 = new bool[elementsInd];
                for (elementsInd = 0; elementsInd < Enum.GetNames(typeof(ssflLineTypes)).Length; elementsInd++)
                {
                    elementsrequired303132[elementsInd] = false;
                }
                // Formats 3.x require latestVersionTemporarilyFree in place of
                // programTemporarilyFree, together with the name, the latest version and
                // runAtStartUp.
                elementsrequired303132[(int)ssflLineTypes.programName] = true;
                elementsrequired303132[(int)ssflLineTypes.latestProgramVersion] = true;
                elementsrequired303132[(int)ssflLineTypes.latestVersionTemporarilyFree] = true;
                elementsrequired303132[(int)ssflLineTypes.runAtStartUp] = true;

                while (swsflCt < swsfl.Length && swsfl[swsflCt] == "") { swsflCt++; }

                // Prefixes are matched case-insensitively. If the first non-blank line after the
                // header is not a program-name line, no block is read and the result is empty.
                while (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith(License.ControlInfo.programName, StringComparison.OrdinalIgnoreCase))
                {
                    bool[] elementsRead = new bool[elementsInd];
                    while (swsflCt < swsfl.Length && swsfl[swsflCt] == "") { swsflCt++; }
                    progCt++;
                    Array.Resize(ref prl, progCt);
                    prl[progCt-1] = License.SwStatusFile.programInit();
                    // The program name is whatever follows the prefix, trimmed.
                    prl[progCt-1].programName = swsfl[swsflCt].Substring(License.ControlInfo.programName.Length).Trim();
                    elementsRead[(int)ssflLineTypes.programName] = true;

                    swsflCt++;
                    // Reads the block's attribute lines up to the next program-name line or the
                    // end of the file. The prefixes are tried in this order, so a prefix that is
                    // itself the start of another prefix must come after it.
                    while (swsflCt < swsfl.Length && !swsfl[swsflCt].StartsWith(License.ControlInfo.programName, StringComparison.OrdinalIgnoreCase))
                    {
                        if (swsfl[swsflCt] == "") { while (swsflCt < swsfl.Length && swsfl[swsflCt] == "") { swsflCt++; } }
                        else
                        {
                            bool lineRecognized = false;
                            if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith( License.ControlInfo.latestProgramVersion, StringComparison.OrdinalIgnoreCase))
                            {
                                prl[progCt-1].latestProgramVersion = new DottedNumberString(swsfl[swsflCt].Substring(License.ControlInfo.latestProgramVersion.Length).Trim(), 0);
                                elementsRead[(int)ssflLineTypes.latestProgramVersion] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith( License.ControlInfo.programTemporarilyFree, StringComparison.OrdinalIgnoreCase))
                            {
                                // Only an exact "Y" after trimming counts as true. Whatever the
                                // value, this branch also sets latestVersionTemporarilyFree to
                                // temporarilyFree.
                                prl[progCt-1].temporarilyFreeNotUsedAnymore = ("Y" == swsfl[swsflCt].Substring(License.ControlInfo.programTemporarilyFree.Length).Trim());
                                elementsRead[(int)ssflLineTypes.programTemporarilyFree] = true;
                                prl[progCt-1].latestVersionTemporarilyFree = License.SwStatusFile.free.temporarilyFree;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith( License.ControlInfo.runAtStartUp, StringComparison.OrdinalIgnoreCase))
                            {
                                prl[progCt-1].runAtStartUp = ("Y" == swsfl[swsflCt].Substring(License.ControlInfo.runAtStartUp.Length).Trim());
                                elementsRead[(int)ssflLineTypes.runAtStartUp] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith( License.ControlInfo.latestVersionTemporarilyFree, StringComparison.OrdinalIgnoreCase))
                            {
                                // If parsing fails, TryParse yields the enum's default value 0.
                                // Numeric text is accepted as well as member names.
                                Enum.TryParse(swsfl[swsflCt].Substring(License.ControlInfo.latestVersionTemporarilyFree.Length).Trim(), out License.SwStatusFile.free latestVersionFree);
                                prl[progCt-1].latestVersionTemporarilyFree = latestVersionFree;
                                elementsRead[(int)ssflLineTypes.latestVersionTemporarilyFree] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith(License.ControlInfo.equivalentProgramHighestVersion, StringComparison.OrdinalIgnoreCase))
                            {
                                prl[progCt - 1].equivalentProgramNameOfHigherVersion = swsfl[swsflCt].Substring(License.ControlInfo.equivalentProgramHighestVersion.Length).Trim();
                                elementsRead[(int)ssflLineTypes.equivalentProgramHighestVersion] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith(License.ControlInfo.highestEquivalentVersion, StringComparison.OrdinalIgnoreCase))
                            {
                                prl[progCt - 1].highestEquivalentProgramVersion = new DottedNumberString(swsfl[swsflCt].Substring(License.ControlInfo.highestEquivalentVersion.Length).Trim(), 0);
                                elementsRead[(int)ssflLineTypes.highestEquivalentVersion] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }
                            else if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith(License.ControlInfo.fileAssociations, StringComparison.OrdinalIgnoreCase))
                            {                                
                                string fileAssociationsList = swsfl[swsflCt].Substring(License.ControlInfo.fileAssociations.Length).Trim();
                                // Splits on commas and trims each entry, so "a, b ,c" becomes
                                // ["a","b","c"]. An empty value gives a single empty entry.
                                prl[progCt - 1].fileAssociations = fileAssociationsList.Split(',');
                                for (int i = 0; i < prl[progCt - 1].fileAssociations.Length; i++) { prl[progCt - 1].fileAssociations[i] = prl[progCt - 1].fileAssociations[i].Trim(); }
                                elementsRead[(int)ssflLineTypes.fileAssociations] = true;
                                swsflCt++;
                                lineRecognized = true;
                            }

                            // This check sits outside the else-if chain, so an olderVersion line
                            // that follows a line just handled is read in the same pass. The
                            // reader continues from the current line and hands back its new
                            // position through ps.
                            if (swsflCt < swsfl.Length && swsfl[swsflCt].StartsWith(License.ControlInfo.olderVersion, StringComparison.OrdinalIgnoreCase))
                            {
                                parseState ps = new parseState { prl = prl, swsfl = swsfl, swsflCt = swsflCt, progCt = progCt };
                                // Files of format 3.0 or lower use the old older-version line
                                // layout. Either way the entries are then sorted newest first.
                                if (dns <= DottedNumberString.dns_03_00)
                                {
                                    // v3.0 and older
                                    readOlderVersionLinesOldFormat(ref ps);
                                    sortOlderVersion(prl[progCt - 1]);
                                }
                                else
                                {
                                    // v3.1 and newer
                                    readOlderVersionLines(ref ps);
                                    sortOlderVersion(prl[progCt - 1]);
                                }
                                swsflCt = ps.swsflCt;
                                lineRecognized = true;
                            }

                            if (!(lineRecognized))
                            {
                                // An unknown line is reported to the user and skipped; parsing
                                // then continues.
                                new MessageBox().Show(string.Format(LanguageDependentStrings.SwStatusFileGrammarUnrecognizedFormat, swsfl[swsflCt]));
                                swsflCt++;
                            }
                        }
                        while (swsflCt < swsfl.Length && swsfl[swsflCt] == "") { swsflCt++; }
                    }
                    bool allRequiredElementsRead = true;
                    for (int j = 0; j < elementsInd; j++)
                    {
                        // A line type counts as missing only if it was not read and is required by
                        // the table for this file's format.
                        bool requiredElementMissing = !(elementsRead[j]) && elementsrequired(dns, j, ref elementsrequired20, ref elementsrequired21, ref elementsrequired303132);
                        allRequiredElementsRead = allRequiredElementsRead && (!(requiredElementMissing));
                    }
                    if(dns>=DottedNumberString.dns_03_01)
                    {
                        // From format 3.1 on, the equivalent-name line must come together with the
                        // equivalent-version line.
                        if (elementsRead[(int)ssflLineTypes.equivalentProgramHighestVersion]) { allRequiredElementsRead = allRequiredElementsRead && elementsRead[(int)ssflLineTypes.highestEquivalentVersion]; }
                    }
                    // This exception leaves downloadSwStatusFile, whose try block covers only the
                    // read, not the parse.
                    if (!(allRequiredElementsRead)) { throw new FormatException(string.Format(LanguageDependentStrings.SwStatusFileGrammarUnrecognizedFormat, prl[progCt-1].programName )); }
                }

                // For each group of equivalent names, finds the member in the list with the
                // highest latestProgramVersion and writes that version and name into every member,
                // overriding values read from the file. Example: A at 2.1 and B at 3.0 both get
                // 3.0 and "B". If equal, the first one found stays. If no member is above 00_00,
                // the fields become 00_00 and "".
                string[][] allEquivalentProgramNames = License.getAllEquivalentProgramNames();
                for(int i=0;i<allEquivalentProgramNames.Length;i++)
                {
                    string highestVersionName = "";
                    DottedNumberString highestVersion = DottedNumberString.dns_00_00;
                    for (int j = 0; j < prl.Length; j++)
                    {
                        if (Array.IndexOf(allEquivalentProgramNames[i], prl[j].programName) >= 0)
                        {
                            if (prl[j].latestProgramVersion > highestVersion)
                            {
                                highestVersion = prl[j].latestProgramVersion;
                                highestVersionName = prl[j].programName;
                            }
                        }
                    }
                    for (int j = 0; j < prl.Length; j++)
                    {
                        if (Array.IndexOf(allEquivalentProgramNames[i], prl[j].programName) >= 0)
                        {
                            prl[j].highestEquivalentProgramVersion = highestVersion;
                            prl[j].equivalentProgramNameOfHigherVersion = highestVersionName;
                        }
                    }
                }


                return prl;
            }
            /// <summary>
            /// Tries the 3.2 file, then the 3.1 file, then the base file. A file is read only after
            /// it has been copied to its backup path. If no copy succeeds the result is empty, and
            /// FTP exceptions are passed on to the caller.
            /// </summary>
            static string[] readSwStatusFile()
            {
                string[] swsfl = new string[] { };
                using (WebAccessFTP wa = new WebAccessFTP("jp"))
                {
                    if (wa.copy(FileNames.SwStatusFileFtp32, FileNames.SwStatusFileBUPFtp32))
                    {
                        swsfl = wa.readAllLines(FileNames.SwStatusFileFtp32,false, false);
                    }
                    else
                    {
                        if (wa.copy(FileNames.SwStatusFileFtp31, FileNames.SwStatusFileBUPFtp31))
                        {
                            swsfl = wa.readAllLines(FileNames.SwStatusFileFtp31, false, false);
                        }
                        else
                        {
                            if (wa.copy(FileNames.SwStatusFileFtp, FileNames.SwStatusFileBUPFtp))
                            {
                                swsfl = wa.readAllLines(FileNames.SwStatusFileFtp, false, false);
                            }
                        }                    
                    }                    
                }
                return swsfl;
            }
            /// <summary>
            /// Downloads and parses at most once per process: after success every call returns
            /// straight away. Without forcedDownload it first reads SwStatusFileAvailable, which
            /// may itself force a download. verbose only controls whether a failure is traced.
            /// </summary>
            public static void downloadSwStatusFile(bool forcedDownload=false, bool verbose = false)
            {
                if(SwStatusFileDownloaded) { return;}
                if (forcedDownload || SwStatusFileAvailable)
                {
                    string[] swsfl = new string[] {};
                    try
                    {
                            swsfl = readSwStatusFile();
                            // An empty read marks the file as unavailable for the next two
                            // minutes.
                            SwStatusFileAvailable = (swsfl.Length != 0);
                    }
                    catch (Exception ex)
                    {
                        // On a read failure programs is left as it was and the flag is not set, so
                        // a later call can try again.
                        if (verbose) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nsoftware status file not downloaded", ex); }
                        SwStatusFileAvailable = false;
                        return;
                    }
                    programs = parseSwStatusFile(swsfl);
                    SwStatusFileDownloaded = true;
                }
            }
            /// <summary>
            /// Writes the same records three times, in formats 3.0, 3.1 and 3.2, so that readers of
            /// any of the three files see them.
            /// </summary>
            public static void saveSwStatusFile()
            {
                saveSwStatusFile(DottedNumberString.dns_03_00);
                saveSwStatusFile(DottedNumberString.dns_03_01);
                saveSwStatusFile(DottedNumberString.dns_03_02);
            }
            /// <summary>
            /// Renders programs in the layout of format v and uploads it to that format's file. One
            /// program uses at most 33 lines (8 attribute lines plus 25 older versions), so 50
            /// lines per program leaves room; the array is trimmed before writing.
            /// </summary>
            public static void saveSwStatusFile(DottedNumberString v)
            {
                string[] swsfl = new string[programs.Length * 50];
                int swsflCt = 0;
                swsfl[swsflCt] = ControlInfo.version + v.ToString();
                swsflCt++;
                for (int i = 0; i < programs.Length; i++)
                {
                    // From format 3.2 on, every block is preceded by a blank line, and file
                    // associations are written only when there are any.
                    if(v>= DottedNumberString.dns_03_02)
                    {
                        swsfl[swsflCt] = "";
                        swsflCt++;
                    }
                    swsfl[swsflCt] = ControlInfo.programName + programs[i].programName;
                    swsflCt++;
                    if (v >= DottedNumberString.dns_03_02 && programs[i].fileAssociations != null && programs[i].fileAssociations.Length > 0)
                    {
                        swsfl[swsflCt] = ControlInfo.fileAssociations + string.Join(",", programs[i].fileAssociations);
                        swsflCt++;
                    }
                    swsfl[swsflCt] = ControlInfo.latestProgramVersion + programs[i].latestProgramVersion.ToString();
                    swsflCt++;
                    if (v >= DottedNumberString.dns_03_01)
                    {
                        swsfl[swsflCt] = ControlInfo.equivalentProgramHighestVersion + programs[i].programName;
                        swsflCt++;
                        swsfl[swsflCt] = ControlInfo.highestEquivalentVersion + programs[i].highestEquivalentProgramVersion.ToString();
                        swsflCt++;
                    }
                    // Formats below 3.0 store the old Y/N programTemporarilyFree flag; newer
                    // formats store the name of the enum value.
                    if (v < DottedNumberString.dns_03_00)
                    {
                        if (programs[i].temporarilyFreeNotUsedAnymore) { swsfl[swsflCt] = ControlInfo.programTemporarilyFree + "Y"; } else { swsfl[swsflCt] = ControlInfo.programTemporarilyFree + "N"; }
                        swsflCt++;
                    }
                    else
                    {
                        swsfl[swsflCt] = ControlInfo.latestVersionTemporarilyFree + programs[i].latestVersionTemporarilyFree.ToString();
                        swsflCt++;
                    }
                    // runAtStartUp exists only in formats newer than 2.0, matching the parser's
                    // 2.1 and 3.x required tables.
                    if (v > DottedNumberString.dns_02_00)
                    {
                        if (programs[i].runAtStartUp) { swsfl[swsflCt] = ControlInfo.runAtStartUp + "Y"; } else { swsfl[swsflCt] = ControlInfo.runAtStartUp + "N"; }
                        swsflCt++;
                    }

                    // Each parallel array is sorted against its own fresh clone of olderVersion so
                    // that both stay aligned with the ascending keys. The loop below reads from
                    // the end, so lines come out newest first and at most the 25 newest are
                    // written.
                    DottedNumberString[] olderVersions = (DottedNumberString[])programs[i].olderVersion.Clone();
                    updateRequirement[] updateRequirements = (updateRequirement[])programs[i].updateRequirement.Clone();
                    Array.Sort(olderVersions, updateRequirements);
                    olderVersions = (DottedNumberString[])programs[i].olderVersion.Clone();
                    free[] freeStatuses = (free[])programs[i].freeStatus.Clone();
                    Array.Sort(olderVersions, freeStatuses);
                    for (int j = 0; j < Math.Min(25, olderVersions.Length); j++)
                    {
                        // A line has the form prefix + version + ":" + update requirement, with
                        // "," + free status added from 3.1 on. A null version writes nothing
                        // before the colon.
                        swsfl[swsflCt] = ControlInfo.olderVersion + olderVersions[olderVersions.Length - 1 - j]?.ToString() + ":" + updateRequirements[updateRequirements.Length - 1 - j].ToString();
                        if (v >= DottedNumberString.dns_03_01)
                        {
                            swsfl[swsflCt] += "," + freeStatuses[olderVersions.Length - 1 - j].ToString();
                        }
                        swsflCt++;
                    }
                }
                Array.Resize(ref swsfl, swsflCt);

                try
                {
                    using (WebAccessFTP wa = new WebAccessFTP("jp"))
                    {

                        // Versions up to 3.0 go to the base file. 3.1 and 3.2 have their own
                        // files, and any other version uploads nothing but still marks the file as
                        // available.
                        if (v <= DottedNumberString.dns_03_00)
                        { wa.writeAllLines(FileNames.SwStatusFileFtp, swsfl, false); }
                        else
                        {
                            if (v == DottedNumberString.dns_03_01)
                            { wa.writeAllLines(FileNames.SwStatusFileFtp31, swsfl, false); }
                            else
                            {
                                if (v == DottedNumberString.dns_03_02)
                                { wa.writeAllLines(FileNames.SwStatusFileFtp32, swsfl, false); }
                            }
                        }
                    }
                    SwStatusFileUnavailable = false;
                }
                catch (Exception e)
                {
                    // A failed upload marks the file as unavailable, which also restarts the
                    // two-minute window.
                    SwStatusFileUnavailable = true;
                }
            }
            /// <summary>
            /// Returns the index of the first record with exactly this name, or otherwise of the
            /// first record matching one of its equivalent names, checked in the order those names
            /// are returned. Returns -1 when nothing matches.
            /// </summary>
            public static int getProgramIndex(string progName)
            {
                int retInt = 0;
                while (retInt < programs.Length && programs[retInt].programName != progName) { retInt++; }
                if (retInt > programs.Length - 1) { retInt = -1; }
                if (retInt == -1)       // not found
                {
                    string[] eqPrNames = License.getEquivalentProgramNames(progName);
                    for(int i = 0;i< eqPrNames.Length;i++)
                    {
                        retInt = 0;
                        while (retInt < programs.Length && programs[retInt].programName != eqPrNames[i]) { retInt++; }
                        if (retInt > programs.Length - 1) { retInt = -1; }
                        if (retInt >= 0) { break; }
                    }
                }
                return retInt;
            }
            /// <summary>
            /// Replaces the record found by name, which may be a record with an equivalent name, or
            /// appends p. thisProgramIndex is kept valid: it is set when the appended record is the
            /// executing program, and cleared when the cached entry is replaced by a record with
            /// another name.
            /// </summary>
            public static void addReplaceProgram(program p)
            {
                int progInd = getProgramIndex(p.programName);
                if (progInd < 0)
                {
                    Array.Resize(ref programs, programs.Length + 1);
                    programs[programs.Length - 1] = p;
                    if (p.programName == ExecutingProgram.ProgramName) { thisProgramIndex = programs.Length - 1; }
                }
                else
                {
                    if (progInd == thisProgramIndex && p.programName != ExecutingProgram.ProgramName) { thisProgramIndex = -1; }
                    programs[progInd] = p;
                }
            }
            /// <summary>
            /// Removes the first match found by getProgramIndex by shifting later entries down. The
            /// cached index is cleared if that entry was removed, or moved down by one if it was
            /// after it.
            /// </summary>
            public static void removeProgram(string progName)
            {
                int progInd = getProgramIndex(progName);
                if (progInd >= 0)
                {
                    for (int i = progInd;i < programs.Length-1; i++)
                    { 
                        programs[i] = programs[i+1];
                    }
                    Array.Resize(ref programs, programs.Length - 1);                    
                    if (progInd == thisProgramIndex) { thisProgramIndex = -1; }
                    else if (progInd < thisProgramIndex) { thisProgramIndex--; }
                }
            }
            /// <summary>
            /// Adds or overwrites the entry for one older version, with Array.IndexOf (Equals)
            /// deciding whether the version already exists. The three parallel arrays are always
            /// grown together. They must be sorted newest first before the ripple, because
            /// getVersionIndexThisOrOlderVersion scans in that order.
            /// </summary>
            public static void addReplaceOlderVersion(int progInd, DottedNumberString version, updateRequirement updateRequirementP, free freeStatusP)
            {
                int olderVersionIndex= Array.IndexOf(programs[progInd].olderVersion, version);
                if(olderVersionIndex < 0)
                {
                    Array.Resize(ref programs[progInd].olderVersion, programs[progInd].olderVersion.Length + 1);
                    Array.Resize(ref programs[progInd].updateRequirement, programs[progInd].updateRequirement.Length + 1);
                    Array.Resize(ref programs[progInd].freeStatus, programs[progInd].freeStatus.Length + 1);
                    olderVersionIndex = programs[progInd].olderVersion.Length - 1;
                    programs[progInd].olderVersion[olderVersionIndex]=version;
                    programs[progInd].updateRequirement[olderVersionIndex]= updateRequirementP;
                    programs[progInd].freeStatus[olderVersionIndex] = freeStatusP;
                    sortOlderVersion(programs[progInd]);
                    rippleDownUpgradeRequirements(progInd, version, updateRequirementP);
                }
                else
                {
                    programs[progInd].olderVersion[olderVersionIndex] = version;
                    programs[progInd].updateRequirement[olderVersionIndex] = updateRequirementP;
                    programs[progInd].freeStatus[olderVersionIndex] = freeStatusP;
                    sortOlderVersion(programs[progInd]);
                    rippleDownUpgradeRequirements(progInd, version, updateRequirementP);
                }
            }
            public static void addReplaceOlderVersion(string progName, DottedNumberString version, updateRequirement updateRequirementP, free freeStatusP)
            {
                int progInd = getProgramIndex(progName);
                if (progInd < 0) { throw new FieldAccessException(string.Format(LanguageDependentStrings.programNotFoundInSwStatusFormat, progName)); }
                addReplaceOlderVersion(progInd, version, updateRequirementP, freeStatusP);
            }
            /// <summary>
            /// Expects olderVersion sorted newest first and returns the first index whose version
            /// is not above the given one. Example: with 3.0, 2.1, 1.2, a query for 2.5 gives 1; a
            /// query for 1.0 gives -1.
            /// </summary>
            public static int getVersionIndexThisOrOlderVersion(int progInd, DottedNumberString version)
            {
                int verInd = 0;
                while (verInd < programs[progInd].olderVersion.Length && programs[progInd].olderVersion[verInd] > version) { verInd++; }
                if (verInd >= programs[progInd].olderVersion.Length) { verInd = -1; }
                return verInd;
            }
            public static int getVersionIndexThisOrOlderVersion(string progName, DottedNumberString version)
            {
                int progInd = getProgramIndex(progName);
                if (progInd < 0) { throw new FieldAccessException(string.Format(LanguageDependentStrings.programNotFoundInSwStatusFormat, progName)); }
                return getVersionIndexThisOrOlderVersion(progInd, version);
            }
            /// <summary>
            /// Applies a requirement from the given version down through all older ones.
            /// updateRequired marks every older entry as required. updateAvailable overwrites
            /// entries until it meets one already required, then keeps required for the rest:
            /// [avail, required, avail] becomes [avail, required, required]. Other values change
            /// nothing, and exceptions are swallowed.
            /// </summary>
            public static void rippleDownUpgradeRequirements(int progInd, DottedNumberString version, updateRequirement updateRequirementP)
            {
                try
                {
                    int verInd = getVersionIndexThisOrOlderVersion(progInd, version);
                    if (verInd < 0) { return; }
                    if (updateRequirementP == updateRequirement.updateRequired)
                    {
                        for (int i = verInd; i < programs[progInd].olderVersion.Length; i++)
                        {
                            programs[progInd].updateRequirement[i] = updateRequirement.updateRequired;
                        }
                    }
                    else
                    {
                        if (updateRequirementP == updateRequirement.updateAvailable)
                        {
                            updateRequirement prevUpDateReq = updateRequirement.updateAvailable;
                            for (int i = verInd; i < programs[progInd].olderVersion.Length; i++)
                            {
                                if (programs[progInd].updateRequirement[i] == updateRequirement.updateRequired) { prevUpDateReq = updateRequirement.updateRequired; }
                                programs[progInd].updateRequirement[i] = prevUpDateReq;
                            }
                        }
                    }
                }
                catch(Exception e)
                {}
            }
            public static void rippleDownUpgradeRequirements(string progName, DottedNumberString version, updateRequirement updateRequirementP)
            {
                // upToDate and notUpgradableFreeUse are never rippled; an unknown name throws.
                if(updateRequirementP == updateRequirement.upToDate || updateRequirementP == updateRequirement.notUpgradableFreeUse) { return; }
                int progInd = getProgramIndex(progName);
                if (progInd < 0) { throw new FieldAccessException(string.Format(LanguageDependentStrings.programNotFoundInSwStatusFormat, progName)); }
                rippleDownUpgradeRequirements(progInd, version, updateRequirementP);
            }
            /// <summary>
            /// Index 0 holds the newest older version, so the ripple covers the whole list; an
            /// empty list does nothing.
            /// </summary>
            public static void rippleDownUpgradeRequirements(int progInd, updateRequirement upgradeRequirementP)
            {
                if(programs[progInd].olderVersion.Length == 0) { return; }
                rippleDownUpgradeRequirements(progInd,programs[progInd].olderVersion[0], upgradeRequirementP);
            }
            /// <summary>
            /// Name-based form of the whole-list ripple. Unlike the index form, it also returns
            /// early for upToDate and notUpgradableFreeUse, because it goes through the name-based
            /// overload.
            /// </summary>
            public static void rippleDownUpgradeRequirements(string progName, updateRequirement upgradeRequirementP)
            {
                int progInd = getProgramIndex(progName);
                if (progInd < 0) { throw new FieldAccessException(string.Format(LanguageDependentStrings.programNotFoundInSwStatusFormat, progName)); }
                if (programs[progInd].olderVersion.Length==0) { return; }
                rippleDownUpgradeRequirements(progName, programs[progInd].olderVersion[0], upgradeRequirementP);
            }
        }
    }
}
