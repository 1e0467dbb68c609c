/*
 * Finds, fetches or requests the license under which the running program may start, and answers
 * small startup and version questions from the downloaded software status file.
 * findLicenseForThisApplication first tries license files already in the user licenses directory.
 * It then downloads this PC's licenses over FTP, keeps those whose filename holds a MAC address of
 * this PC and whose key matches, lets judgeMergeMultipleLicensesAndUpdate combine them, and asks
 * the user to pick when several remain. With nothing usable it can scan every drive, build a
 * dongle license in memory, or request a trial whose emailed key is typed back in, which calls the
 * same method again. registerPaidForLicense runs that key-entry path on demand, and the nested
 * classes pick localized strings and collect version lines across the assembly.
 */
#region Additional usings

#endregion //Additional usings

using QUAVIVIA;
using FluentFTP;
using static QUAVIVIA.LongPathWithRetries;
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Directory = QUAVIVIA.LongPathWithRetries.Directory;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        /// <summary>
        /// run at start-up directory = "...\Windows\Roaming\etc"
        /// </summary>
        public static bool runAtStartUpAccordingToFtp(string programName, out bool properlyChecked)
        {
            // properlyChecked becomes true only after the status file download returns without
            // throwing. A caller can then tell a real "no" apart from a check that could not be
            // made, although both cases return false.
            properlyChecked = false;

            try
            {
                // Any exception from the download, for example when there is no network, is caught
                // by the empty catch and becomes a false result with properlyChecked still false.
                License.SwStatusFile.downloadSwStatusFile(verbose: false);
                }
            catch { return false; }
            properlyChecked = true;
            // A negative index means the program name is not listed in the status file. The &&
            // short-circuit keeps that index from ever being used to read programs.
            int programIndex = License.SwStatusFile.getProgramIndex(programName);
            return programIndex >= 0 && License.SwStatusFile.programs[programIndex].runAtStartUp;
        }

        /// <summary>
        /// Read once, during type initialization, from the first entry of
        /// License.FileNames.softwarePublishDirectory.
        /// </summary>
        private static string softwarePublishDirectory = License.FileNames.softwarePublishDirectory[0]; // exception for now

        /// <summary>
        /// Starts with the running program's name as its single entry.
        /// </summary>
        private static string[] equivalentProgramNames = new string[] { ExecutingProgram.ProgramName };
        private static string[] equivalentProgramNamesFtp = new string[0];

        /// <summary>
        /// not of interest = latest version specified in running license
        /// </summary>
        public static DottedNumberString getLatestVersionNumber(string programName, out bool properlyChecked)
        {
            // Same pattern as runAtStartUpAccordingToFtp: properlyChecked is set only after a
            // successful download, and the value returned is
            // SwStatusFile.thisProgram.latestProgramVersion.
            properlyChecked = false;

            try
            {
                License.SwStatusFile.downloadSwStatusFile(verbose: false);
            }
            catch
            {
                // On a failed download the caller gets DottedNumberString.dns_00_00 with
                // properlyChecked false. That value should only be treated as a real version when
                // properlyChecked is true.
                return DottedNumberString.dns_00_00;
            }
            properlyChecked = true;
            return License.SwStatusFile.thisProgram.latestProgramVersion;
        }

        private static bool equivalentProgramNamesDownloaded = false;
        private static bool equivalentProgramNamesUnavailable = false;

        /// <summary>
        /// Evaluated once when the type is initialized. The download pass below keeps only license
        /// files whose paths contain one of these strings, so an adapter added while the program
        /// runs is not seen until the type is loaded again.
        /// </summary>
        public static string[] MACadressesThisPC = MacAddresses.AllMacAddressesString();

        /// <summary>
        /// Fixed list of dongle MAC strings. findLicenseForThisApplication calls
        /// createListOfDongleMACaddresses before scanning this array, then tests each entry against
        /// this PC with MacAddresses.VerifyMacAddressThis.
        /// </summary>
        public static string[] allDonglesMACaddresses =
            new string[]
            {
                // QUAVIVIA hardware dongles
                "BC-5C-4C-5C-43-D4",
                "BE-5C-4C-5C-43-D4",
            };

        public static bool allDonglesMACaddressesReadFromFtp = false;

        public static bool SwStatusFileDownloaded = false;

        public static bool licenseDownloaded = false;

        /// <summary>
        /// find license (null if none is found), input is the license key,
        /// longsearch indicates a deep search over all other (hopefully removable) drivers
        /// </summary>
        /// <param name="licenseKeyInputByUser">for entering a new license</param>
        /// <param name="longSearch">if true - search for license files on every drive</param>
        /// <returns>null if no license is found</returns>
        public static License findLicenseForThisApplication(string licenseKeyInputByUser = "", bool longSearch = false, bool skipLocal = false)
        {
            // Trace settings are prepared here, before any of the verboseLevel checks further down
            // read them.
            DebugTrace.useXDVECSonDesktopAsVerboseFlag(true);
            DebugTrace.debugTraceControlFileStackReadTop();

            // This whole block only builds a trace message and changes nothing when verboseLevel
            // is below 10.
            if (DebugTrace.verboseLevel >= 10)
            {
                int majorOS = Environment.OSVersion.Version.Major;
                int minorOS = Environment.OSVersion.Version.Minor;
                // Windows 7, 8 and 8.1 report major version 6 with minors 1, 2 and 3, so those
                // pairs are renamed for the trace. For example 6.3 becomes 8.1, while 6.0 or 10.0
                // pass through unchanged.
                if (majorOS == 6)
                {
                    switch (minorOS)
                    {
                        case 3:
                            majorOS = 8;
                            minorOS = 1;
                            break;
                        case 2:
                            majorOS = 8;
                            minorOS = 0;
                            break;
                        case 1:
                            majorOS = 7;
                            minorOS = 0;
                            break;
                        default:
                            break;
                    }
                }
                DebugTrace.Trace(
                      "TopLevelClasses.cs - 2023-11-29 11:46 - line 21339\r\n" +
                      "OS version (QUAVIVIA' naming): " + majorOS.ToString() + "." + minorOS.ToString() + "\r\n" +
                      "Language UI: " + CultureInfo.CurrentUICulture.EnglishName,
                      null, UseXDVECSonDesktopAsVerboseFlag: false);
            }

            // lic holds the candidate being tried. The local pass returns it only when its loop
            // ends on a complete license.
            License lic = null;

            string[] allLicensesThisPC = new string[0];

            #region local, at userLicensesDir
            if (!skipLocal)
            {
                allLicensesThisPC = Directory.GetFiles(License.FileNames.userLicensesDir, "*" + License.FileNames.licenseFilenameExtension, caseSensitive: false, ExceptionTraceNone.Exception, allowNonExistingDirectory: true);
                bool completeLicenseFound = false;

                int serialNrErrorToBeDiscarded = 0;

                // The loop stops at the first file that passes. With several valid local files,
                // the order returned by GetFiles decides which one is used.
                for (int i = 0; !completeLicenseFound && i < allLicensesThisPC.Length; i++)
                {
                    try
                    {
                        completeLicenseFound = false;
                        // A file that cannot be read as a license throws here. The empty catch
                        // moves on to the next file with completeLicenseFound still false.
                        lic = new License(allLicensesThisPC[i], webAccessFTP: null);

                        // A license is complete only when all three checks hold: program and MAC
                        // match this PC, the key is accepted (an empty key is passed when the
                        // caller gave none), and the next online check date is still ahead. An
                        // overdue online check sends even an otherwise good file on to the
                        // download pass.
                        completeLicenseFound = lic.VerifyProgramMAC()
                                    && lic.VerifySerialNrEnteredByUser(licenseKeyInputByUser, ref serialNrErrorToBeDiscarded)
                                    && lic.nextOnLineCheckDateUTC > DateTime.UtcNow;
                    }
                    catch { }
                }
                // Returning here skips the download, the startup arrangement and the upgrade check
                // that run later in this method.
                if (completeLicenseFound)
                    return lic; // license OK
            }
            #endregion // userLicensesDir
            #region No complete license OK yet: try to download any relevant license

            // Everything from the download to the startup arrangement sits in one try. Any
            // exception is traced, and the method falls through to the upgrade check with whatever
            // lic held at that moment.
            try
            {
                // With no connection the download is skipped, and only files already on disk are
                // matched below.
                if (WebAccessFTP.internetAvailable())
                {
                    // only if no license was found, because then it is likely that
                    // a valid license will exist on the ftp site

                    downloadAllLicensesForThisPC(verbose: true);
                }

                bool keepThisLicense;


                #region redo the list of files after the download of the licenses
                // If GetFiles throws, the empty catch keeps the earlier local list, or the empty
                // one when skipLocal was set. The resize and copy happen only after GetFiles has
                // returned.
                try
                {
                    // potentially updated list after 'downloadAllLicensesForThisPC'
                    string[] sfn1 = Directory.GetFiles(License.FileNames.userLicensesDir, "*" + License.FileNames.licenseFilenameExtension, caseSensitive: false, ExceptionTraceNone.Exception);

                    // Filtering compacts in place: k1 counts matches written to the front, and the
                    // final resize trims the rest. For example, with paths a-mac1, b-other and
                    // c-mac2, and this PC owning mac1 and mac2, k1 ends at 2 holding the a and c
                    // paths.
                    Array.Resize(ref allLicensesThisPC, sfn1.Length);
                    int k1 = 0;
                    for (int i = 0; i < sfn1.Length; i++)
                    {
                        for (int j = 0; j < MACadressesThisPC.Length; j++)
                        {
                            // A case-sensitive substring test on the full path. break stops at the
                            // first matching address, so a file is never added twice.
                            if (sfn1[i].IndexOf(MACadressesThisPC[j]) >= 0)
                            {
                                // only if the filename contains the exact MAC address
                                allLicensesThisPC[k1] = sfn1[i];
                                k1++;
                                break;
                            }
                        }
                    }
                    Array.Resize(ref allLicensesThisPC, k1);
                }
                catch { }
                // These traces report counts and, at level 90 or more, the full path list. They do
                // not change the lists.
                if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                    "TopLevelClasses.cs - 2023-11-29 11:46 - line 21407\r\n" +
                    allLicensesThisPC.Length.ToString() + " licenses found in the main dispository on this PC",
                    null, UseXDVECSonDesktopAsVerboseFlag: false);

                if (DebugTrace.verboseLevel >= 90)
                {
                    string myList = "";
                    for (int i = 0; i < allLicensesThisPC.Length; i++)
                    {
                        myList += allLicensesThisPC[i] + "\r\n";
                    }

                    if (myList != "") DebugTrace.Trace(
                        "TopLevelClasses.cs - 2023-11-29 11:46 - line 21415\r\n" +
                        myList,
                        null, UseXDVECSonDesktopAsVerboseFlag: false);
                }
                #endregion // redo the list of files after the download of the licences

                // A fresh classification of the filtered list. keptLicense and allLicensesThisPC
                // stay aligned index by index, while keptLicenseOtherMac collects licenses whose
                // program and MAC match but whose key check failed.
                keepThisLicense = false;
                int keep = 0;
                License[] keptLicense = new License[allLicensesThisPC.Length];
                License[] keptLicenseOtherMac = new License[allLicensesThisPC.Length];
                int keepOtherMac = 0;

                lic = null; // make sure we return license = null if no license was found (because local licese fails)

                int licenseReadErrorToBeDiscarded = 0;

                // some license was found, but not one that classified as complete
                for (int i = 0; i < allLicensesThisPC.Length; i++)
                {
                    // MAC address
                    try
                    {
                        // first line to make sure that keepThisLicense = false at the end of the line
                        // if the next line fails
                        keepThisLicense = false;

                        // Each candidate is written into slot keep, which advances only when the
                        // candidate passes, so a rejected file's slot is overwritten by the next
                        // one. Trace: A passes, so keep goes from 0 to 1; B fails and sits
                        // uncounted in slot 1; C passes, overwrites slot 1, and keep ends at 2.
                        keptLicense[keep] = new License(allLicensesThisPC[i], webAccessFTP: null);
                        bool programVIindicatesUploadable = keptLicense[keep].VerifyProgramMAC();

                        // The && short-circuit skips the key check when the MAC check fails. Such
                        // a license then goes to neither list.
                        keepThisLicense = programVIindicatesUploadable
                            && keptLicense[keep].VerifySerialNrEnteredByUser(licenseKeyInputByUser, ref licenseReadErrorToBeDiscarded);

                        // The path is copied into the same compacted slot, so after the resize
                        // allLicensesThisPC[n] is the file behind keptLicense[n].
                        allLicensesThisPC[keep] = allLicensesThisPC[i];

                        if (programVIindicatesUploadable && (!keepThisLicense))
                        {
                            // keep other licenses to make sure that a license will be uploaded
                            keptLicenseOtherMac[keepOtherMac] = new License(allLicensesThisPC[i], webAccessFTP: null);
                            keepOtherMac++;
                        }
                    }
                    catch { }
                    if (keepThisLicense)
                    {
                        // keep all licenses and filter later
                        keep++;
                    }
                }
                // The invalid-key message appears only when a key was actually typed, so a plain
                // startup with no key shows nothing here.
                if (keep == 0 && licenseKeyInputByUser != "")
                    new MessageBox().Show(LanguageDependentStrings.enteredLicKeyNotValid);
                
                // Resizing to keep drops the trailing, uncounted slot, which may still hold a
                // rejected candidate.
                Array.Resize(ref keptLicense, keep);
                Array.Resize(ref allLicensesThisPC, keep);

                Array.Resize(ref keptLicenseOtherMac, keepOtherMac);

                if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                    "TopLevelClasses.cs - 2023-11-29 11:46 - line 21456\r\n" +
                    allLicensesThisPC.Length.ToString() + " license kept for further checking",
                    null, UseXDVECSonDesktopAsVerboseFlag: false);

                if (DebugTrace.verboseLevel >= 90)
                {
                    string myList = "";
                    for (int i = 0; i < allLicensesThisPC.Length; i++)
                    {
                        myList += allLicensesThisPC[i] + "\r\n";
                    }

                    DebugTrace.Trace(
                        "TopLevelClasses.cs - 2023-11-29 11:46 - line 21462\r\n" +
                        myList,
                        null, UseXDVECSonDesktopAsVerboseFlag: false);
                }

                if (keep > 0)
                {
                    // judgeMergeMultipleLicensesAndUpdate receives the passing licenses plus the
                    // key-mismatched ones. It may return fewer entries than it was given, which is
                    // why keep is read again from its result.
                    keptLicense = judgeMergeMultipleLicensesAndUpdate(keptLicense, keptLicenseOtherMac, forceUpdate: false);

                    // keept licences can be less because of merger
                    keep = keptLicense.Length;
                    int selectedLicense = 0;
                    // With two or more survivors the user chooses in
                    // LicenseViewerEditorSelectorForm. The loop keeps the last checked radio
                    // button and falls back to index 0 if none is checked.
                    if (keep > 1)
                    {
                        LicenseViewerEditorSelectorForm sl =
                            new LicenseViewerEditorSelectorForm(keptLicense, true, false, false, false);
                        sl.ShowDialog();

                        for (int i = 0; i < keptLicense.Length; i++)
                        {
                            if (sl.rbSelection[i].Checked) selectedLicense = i;
                        }
                    }

                    // The chosen license is loaded again from the file path at the selected index.
                    // The full Verify, with creation disabled, decides whether it is finally
                    // accepted.
                    lic = new License(allLicensesThisPC[selectedLicense], webAccessFTP: null);

                    keepThisLicense = lic.Verify(createLicenseIfItDoesntExist: false);
                }
                else if (!keepThisLicense & longSearch)
                {
                    // search other drives for POSSIBLE LICENSES
                    try
                    {
                        // Every drive from DriveInfo.GetDrives is searched from its root. A drive
                        // whose listing throws keeps the empty array set just before the try, so
                        // the count below stays consistent.
                        DriveInfo[] drivesInfo = DriveInfo.GetDrives();

                        string[][] allLicensesThisDrive = new string[drivesInfo.Length][];
                        int countLicenseFiles = 0;

                        for (int i = 0; i < drivesInfo.Length; i++)
                        {
                            allLicensesThisDrive[i] = new string[0];
                            try
                            {
                                string currentRootDirectory = drivesInfo[i].RootDirectory.FullName;

                                // GetFilesRecursively is given a ".+" prefix, a different pattern
                                // form from the "*" wildcard passed to GetFiles above.
                                allLicensesThisDrive[i] = Directory.GetFilesRecursively(currentRootDirectory, ".+" + License.FileNames.licenseFilenameExtension);
                            }
                            catch { }
                            countLicenseFiles += allLicensesThisDrive[i].Length;
                        }
                        // The per-drive arrays are flattened in drive order into one list, and
                        // total ends equal to countLicenseFiles.
                        allLicensesThisPC = new string[countLicenseFiles];

                        int total = 0;
                        for (int i = 0; i < drivesInfo.Length; i++)
                        {
                            for (int j = 0; j < allLicensesThisDrive[i].Length; j++)
                            {
                                allLicensesThisPC[total] = allLicensesThisDrive[i][j];
                                total++;
                            }
                        }

                    }
                    catch { }
                    if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                        "TopLevelClasses.cs - 2023-11-29 11:46 - line 21515\r\n" +
                        allLicensesThisPC.Length.ToString() + " licenses found on this PC",
                        null, UseXDVECSonDesktopAsVerboseFlag: false);

                    // Same compacting classification as above, but these paths are not first
                    // filtered by MAC in the filename, and key-mismatched licenses are not
                    // collected for merging.
                    keepThisLicense = false;
                    keep = 0;
                    keptLicense = new License[allLicensesThisPC.Length];

                    licenseReadErrorToBeDiscarded = 0;
                    for (int i = 0; i < allLicensesThisPC.Length; i++)
                    {
                        // MAC address
                        try
                        {
                            keptLicense[keep] = new License(allLicensesThisPC[i], webAccessFTP: null);
                            keepThisLicense = keptLicense[keep].VerifyProgramMAC();

                            keepThisLicense = keepThisLicense
                                    && keptLicense[keep].VerifySerialNrEnteredByUser(licenseKeyInputByUser, ref licenseReadErrorToBeDiscarded);

                            allLicensesThisPC[keep] = allLicensesThisPC[i];
                        }
                        catch { }
                        // Only passing candidates advance keep, so keptLicense and the front of
                        // allLicensesThisPC stay aligned as in the first pass.
                        if (keepThisLicense)
                        {
                            keep++;
                        }
                    }

                    Array.Resize(ref keptLicense, keep);

                    if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                    "TopLevelClasses.cs - 2023-11-29 11:46 - line 21533\r\n" +
                    keptLicense.Length.ToString() + " license kept for further checking after long search",
                    null, UseXDVECSonDesktopAsVerboseFlag: false);

                    if (DebugTrace.verboseLevel >= 90)
                    {
                        string myList = "";
                        for (int i = 0; i < allLicensesThisPC.Length; i++)
                        {
                            myList += allLicensesThisPC[i] + "\r\n";
                        }

                        DebugTrace.Trace(
                            "TopLevelClasses.cs - 2023-11-29 11:46 - line 21539\r\n" +
                            myList,
                            null, UseXDVECSonDesktopAsVerboseFlag: false);
                    }

                    // No merge runs on this path. Selection and the final Verify work directly on
                    // the long-search candidates.
                    if (keep > 0)
                    {
                        int selectedLicense = 0;
                        if (keep > 1)
                        {
                            LicenseViewerEditorSelectorForm sl =
                                new LicenseViewerEditorSelectorForm(keptLicense, true, false, false, false);
                            sl.ShowDialog();

                            for (int i = 0; i < keptLicense.Length; i++)
                            {
                                if (sl.rbSelection[i].Checked) selectedLicense = i;
                            }
                        }

                        // As in the filtered pass, the selected file is read again and must pass
                        // Verify before keepThisLicense turns true.
                        lic = new License(allLicensesThisPC[selectedLicense], webAccessFTP: null);

                        keepThisLicense = lic.Verify(createLicenseIfItDoesntExist: false);
                    }
                }

                // No license was accepted. From here the method tries, in order, a dongle license,
                // then a trial request, then key entry.
                if (!keepThisLicense)
                {
                    // create license request form


                    createListOfDongleMACaddresses(verbose: false);


                    #region QUAVIVIA dongle-based license (if relevant)
                    bool dongleFound = false;
                    string dongleName = "";
                    // Every entry is tested. If several dongles are present on this PC, the last
                    // match in the array names the license.
                    for (int i = 0; i < License.allDonglesMACaddresses.Length; i++)
                    {
                        if (MacAddresses.VerifyMacAddressThis(License.allDonglesMACaddresses[i]))
                        {
                            dongleFound = true;
                            dongleName = License.allDonglesMACaddresses[i];
                        }
                    }
                    if (dongleFound)
                    {
                        if (DebugTrace.verboseLevel >= 90) DebugTrace.Trace(
                            "TopLevelClasses.cs - 2023-11-29 11:46 - line 21581\r\n" +
                            "no license, but QUAVIVIA dongle detected - create dongle license",
                            null, UseXDVECSonDesktopAsVerboseFlag: false);

                        // The dongle license is built in memory and returned at once, so it skips
                        // the startup arrangement and the upgrade check below. It uses the zero
                        // date as serial, is not set to run at startup, is tied to the dongle MAC,
                        // expires in 10 days with the next online check at 5, and starts one
                        // minute in the past, so the current moment already falls inside its
                        // validity.
                        return new License(
                            string.Format(ControlInfo.licenseSerialNumberDateFormat, new DateTime(0)), // 'dongles don't expire - set all values at 0
                            ExecutingProgram.ProgramName,
                            new DottedNumberString(ExecutingProgram.ProgramVersion, 0),
                            false,
                            true,
                            true,
                            dongleName, "QUAVIVIA dongle license", "licensing@quavivia.example",
                            DateTime.UtcNow.AddDays(10),
                            DateTime.UtcNow.AddDays(5),
                            DateTime.UtcNow.AddMinutes(-1),
                            10,
                            discreet: true
                            );
                    }
                    #endregion // QUAVIVIA dongle-based license (if relevant)


                    // remove invalid area from startup
                    if (lic != null)
                    {
                        // lic is non-null here only when a selected license was loaded but failed
                        // its final Verify. Its runAtStartUp setting is still passed on to
                        // arrangeToRunAtStartUp.
                        if (lic.runAtStartUp) lic.arrangeToRunAtStartUp(verbose: false);
                    }


                    // Trial requests are refused for software not marked public: the user sees a
                    // message and the method returns null.
                    if (!CommonFilenamesAndControlInfo.softwareIsPublic)
                    {
                        new MessageBox().Show(LanguageDependentStrings.noTrialLicensePossible);
                        return null;
                    }



                    // One form serves both steps. It is first shown in email request mode and
                    // later switched to key entry mode.
                    LicenseCreationForm licenseForm = new LicenseCreationForm();

                    string currProgName = ExecutingProgram.ProgramName;
                    DottedNumberString currProgVersion = ExecutingProgram.ProgramVersionDns;
                    // The trial license is tied only to the primary MAC address of this PC.
                    string macAdress = MacAddresses.PrimaryMacAddressString();

                    licenseForm.customizeLicenceDisplay(
                        set2EmailRequestMode: true,
                        programName: currProgName,
                        macAddress: macAdress
                        );

                    FormControl.optimizeSizeLocation(licenseForm, lockFormSize: true, lockFormLocation: true);


                    DialogResult ret = licenseForm.ShowDialog();
                    // Cancel abandons licensing and returns null. Any result other than OK or
                    // Cancel skips the request and goes straight to key entry.
                    if (ret == DialogResult.Cancel) return null;
                    if (ret == DialogResult.OK)
                    {
                        // submit license request
                        // - to QUAVIVIA FTP for the license person to download and send to the applicant

                        MessageBox mb = new MessageBox();
                        // This message stays up while the trial license is built, uploaded and
                        // emailed. The code closes it only after a successful upload.
                        mb.Show(
                            LanguageDependentStrings.preparingEntryForm,
                            showTillClosedBySW: true,
                            dummyForLength: ""
                            );


                        // The license key is the current UTC time in
                        // ControlInfo.licenseSerialNumberDateFormat, the same format the dongle
                        // license fills with the zero date.
                        string licId0 = string.Format(ControlInfo.licenseSerialNumberDateFormat, DateTime.UtcNow);

                        // runAtStartUpAccordingToFtp answers for the current program. If the
                        // status file cannot be downloaded it returns false, so the trial license
                        // is then not set to run at startup.
                        lic = new License(
                            licId0, // licCreatorSerialNumber0
                            currProgName,
                            currProgVersion,
                            runAtStartUpAccordingToFtp(currProgName, out _),
                            false, // executable license
                            true, // as particular PC-based license
                            macAdress, // first local MAC address based
                            licenseForm.tbUserName.Text, licenseForm.tbUserEmail.Text, // user name and email as entered on form
                            DateTime.UtcNow.AddDays(30), // default license with 30-days expiry date
                            DateTime.UtcNow.AddDays(20), // and a next-online-check at 20 days expiry date
                            DateTime.UtcNow.AddMinutes(-1), // license box valid from: from just before
                            10,
                            discreet: false
                            );

                        if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                            "TopLevelClasses.cs - 2023-11-29 11:46 - line 21718\r\n" +
                            "Trying to upload the trial license",
                            null, UseXDVECSonDesktopAsVerboseFlag: false);


                        // The upload is tried up to three times, waiting 5 s before the second try
                        // and 10 s before the third. A failing server therefore blocks the calling
                        // thread for 15 s of sleep on top of the upload attempts.
                        bool licenseSuccessfullyGenerated = uploadLicenseWithoutSavingOnPC(lic, verbose: false);
                        // retry
                        if (!licenseSuccessfullyGenerated)
                        {
                            Thread.Sleep(5 * 1000);
                            licenseSuccessfullyGenerated = uploadLicenseWithoutSavingOnPC(lic, verbose: false);
                            if (!licenseSuccessfullyGenerated)
                            {
                                Thread.Sleep(10 * 1000);
                                licenseSuccessfullyGenerated = uploadLicenseWithoutSavingOnPC(lic, verbose: false);
                            }
                        }

                        // send message to user
                        // using || continue with license-key entry
                        if (licenseSuccessfullyGenerated)
                        {
                            // The email carries licId0 in the localized body and goes to the
                            // address typed on the form, with a blind copy to the licensing
                            // address. Any exception from sending is swallowed, so the user still
                            // reaches key entry even if no mail went out.
                            using (WebAccessSMTP smtp = new WebAccessSMTP((DebugTrace.verboseLevel >= 90), ""))
                            {
                                if (DebugTrace.verboseLevel >= 90) DebugTrace.Trace(
                                    "TopLevelClasses.cs - 2023-11-29 11:46 - line 21738\r\n" +
                                    "WebAccessTools - ready for sending smtp message",
                                    null, UseXDVECSonDesktopAsVerboseFlag: false);

                                try
                                {
                                    smtp.sendTextMessage(
                                        senderEmailAddress: "no-reply@quavivia.example",
                                        recipientEmailAddress: licenseForm.tbUserEmail.Text,
                                        ccEmailAddress: "", // no cc for the time being
                                        bccEmailAddress: "licensing@quavivia.example",
                                        subject: "QUAVIVIA Software License Key - " + currProgName + " - " + licenseForm.tbUserEmail.Text,
                                        messageBody:
                                          string.Format(
                                              LanguageDependentStrings.licenseKeyMessageBodyFormat,
                                              licenseForm.tbUserName.Text,
                                              currProgName,
                                              licId0),
                                        encoding: "utf-8"
                                        );
                                    if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                                        "TopLevelClasses.cs - 2023-11-29 11:46 - line 21751\r\n" +
                                        "License key email sent to <" + licenseForm.tbUserEmail.Text + ">",
                                        null, UseXDVECSonDesktopAsVerboseFlag: false);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                                "TopLevelClasses.cs - 2023-11-29 11:46 - line 21761\r\n" +
                                "License could not be generated (= could not be saved on QUAVIVIA ftp)",
                                null, UseXDVECSonDesktopAsVerboseFlag: false);

                            // When all three uploads fail, no email is sent and null is returned
                            // without offering key entry.
                            return null;
                        }

                        mb.Close();
                    }

                    // lic is cleared so that anything but OK on the key entry form returns null
                    // from this branch.
                    lic = null;
                    licenseForm.customizeLicenceDisplay(
                        set2EmailRequestMode: false,
                        programName: currProgName,
                        macAddress: macAdress);
                    ret = licenseForm.ShowDialog();
                    if (ret == DialogResult.OK)
                    {
                        // The typed key is checked by calling this method again with skipLocal,
                        // which repeats the download and matching pass. If that inner call finds
                        // nothing, it goes through its own dongle, request and entry steps before
                        // returning.
                        lic = License.findLicenseForThisApplication(licenseForm.tbLicenseKey.Text, longSearch: false, skipLocal: true);
                        if (lic == null)
                            new MessageBox().Show(LanguageDependentStrings.enteredLicKeyNotValid);
                    }
                }




                // keep program in start-up directory or remove it
                if (lic != null)
                {
                    // This runs for a license from any pass that reaches it, including one
                    // returned by the key entry call. A failure to set up startup is only traced
                    // and does not reject the license.
                    if (lic.runAtStartUp)
                    {
                        try
                        {
                            lic.arrangeToRunAtStartUp(verbose: false);
                        }
                        catch (System.Exception e)
                        {
                            if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                                "TopLevelClasses.cs - 2023-11-29 11:46 - line 21785\r\n" +
                                "Problem making it a startup. ",
                                e, UseXDVECSonDesktopAsVerboseFlag: false);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                // Any exception from the download, selection or request steps ends here, and
                // execution continues with the upgrade check.
                if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                    "TopLevelClasses.cs - 2023-11-29 11:46 - line 21792\r\n" +
                    "Licensing failure: ",
                    e, UseXDVECSonDesktopAsVerboseFlag: false);
            }
            #endregion // No complete license OK yet: try to download any relevant license

            if (DebugTrace.verboseLevel >= 10) DebugTrace.Trace(
                "TopLevelClasses.cs - 2023-11-29 11:46 - line 21797\r\n" +
                "end of 'findLicenseForThisApplication'",
                null, UseXDVECSonDesktopAsVerboseFlag: false);


            #region indicate need to upgrade
            // if I get the license right before the notification time
            // I get the notification only after the notification interval has passed
            //
            // note that the same checking is repeated in the attribute "upgradeRequired"!
            if (lic != null && ExecutingProgram.ProgramVersionDns < License.SwStatusFile.thisProgram.latestProgramVersion)
            {
                // This check runs only when a license was obtained and the running version is
                // below latestProgramVersion in the status file. The message flag stays false
                // throughout, so each branch below can show its dialog.
                bool upgradeMessageGiven = false;
                int olderVersionNumber = -1;
                // Looks for the running version among olderVersion, leaving out the last element.
                // When several entries match, the last matching index wins.
                for (int i = 0; i < License.SwStatusFile.thisProgram.olderVersion.Length - 1; i++) // excluding version "99"
                {
                    if (License.SwStatusFile.thisProgram.olderVersion[i] == ExecutingProgram.ProgramVersionDns)
                        olderVersionNumber = i;
                }
                License.SwStatusFile.updateRequirement requiredLicenseVersionForProgramUpdate;
                if (olderVersionNumber >= 0)
                    requiredLicenseVersionForProgramUpdate = License.SwStatusFile.thisProgram.updateRequirement[olderVersionNumber];

                // to keep it the same in the attribute 'upgradeRequired', we don't count on minVersionRequiringNoticeOfFreeLicense
                if (lic.licenseProgramVersion == License.SwStatusFile.thisProgram.latestProgramVersion)
                {
                    // The free-download prompt appears only when the license already covers the
                    // latest version and the latest version's free setting is either
                    // default(License.SwStatusFile.free), or freeForLicensee with a paid license.
                    // Every other case gets the not-upgradeable message.
                    if ((License.SwStatusFile.thisProgram.latestVersionTemporarilyFree == default(License.SwStatusFile.free))
                        || (lic.paidLicense && License.SwStatusFile.thisProgram.latestVersionTemporarilyFree == License.SwStatusFile.free.freeForLicensee))
                    {
                        DialogResult ret = DialogResult.No;
                        if (!upgradeMessageGiven)
                            ret = new MessageBox().Show(LanguageDependentStrings.licValidButUpgradeableFreeDownloadNow,
                                            LanguageDependentStrings.licValidButUpgradeableShort,
                                            MessageBoxButtons.YesNo,
                                            1);
                        if (ret == DialogResult.Yes)
                        {
                            // Answering Yes calls downloadLatestVersionSoftwareAndInstall with an
                            // empty path. Answering No leaves the running version in place.
                            downloadLatestVersionSoftwareAndInstall(pathAndFilename: "");
                        }
                    }
                    else
                    {
                        if (!upgradeMessageGiven)
                            new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable);
                    }
                }
                else
                {
                    if (!upgradeMessageGiven)
                        new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable);
                }
            }
            #endregion // indicate need to upgrade


            // null means no usable license. The early local return and the dongle license never
            // reach this line.
            return lic;
        }


        public static void registerPaidForLicense() // "Request/Enter/Upgrade new license key || New License key for different program"
        {
            License lic = null;

            // Opens the license form directly in key entry mode for the running program and the
            // primary MAC, with no trial request step first.
            LicenseCreationForm licenseForm = new LicenseCreationForm();
            licenseForm.customizeLicenceDisplay(
                set2EmailRequestMode: false,
                programName: ExecutingProgram.ProgramName,
                macAddress: MacAddresses.PrimaryMacAddressString()
                );
            // Any result other than OK leaves the current license untouched.
            DialogResult ret = licenseForm.ShowDialog();
            if (ret == DialogResult.OK)
            {
                // The key is validated through findLicenseForThisApplication with skipLocal, so
                // the first local pass is skipped and the license must come out of the download
                // and matching pass.
                lic = License.findLicenseForThisApplication(licenseForm.tbLicenseKey.Text, longSearch: false, skipLocal: true);
                if (lic == null)
                {
                    new MessageBox().Show(LanguageDependentStrings.enteredLicKeyNotValid);
                    return;
                }
                // Only a license that findLicenseForThisApplication returned replaces
                // CommonFilenamesAndControlInfo.licenseForThis.
                CommonFilenamesAndControlInfo.licenseForThis = lic;
                new MessageBox().Show(LanguageDependentStrings.newlyRegisterdLicenseActive);
                return;
            }
        }


        public static partial class LanguageDependentStrings
        {
            public static string verifyingLicenseFormat
            {
                get
                {
                    // en shares its case with default, so any language code not listed here gets
                    // the English table; nl and ja get their own.
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.verifyingLicenseFormat;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.verifyingLicenseFormat;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.verifyingLicenseFormat;
                    }
                }
            }


            /// <summary>
            /// Same three-way selection as verifyingLicenseFormat. An unsupported Language.language
            /// quietly yields the English text.
            /// </summary>
            public static string SwStatusFileFtpEmptyNonExisting
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.SwStatusFileFtpEmptyNonExisting;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.SwStatusFileFtpEmptyNonExisting;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.SwStatusFileFtpEmptyNonExisting;
                    }
                }
            }



            public static string SwStatusFileFtpHasWrongVersionFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.SwStatusFileFtpHasWrongVersionFormat;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.SwStatusFileFtpHasWrongVersionFormat;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.SwStatusFileFtpHasWrongVersionFormat;
                    }
                }
            }



            public static string SwStatusFileFtpHasWrongSyntax
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.SwStatusFileFtpHasWrongSyntax;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.SwStatusFileFtpHasWrongSyntax;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.SwStatusFileFtpHasWrongSyntax;
                    }
                }
            }



            public static string SwStatusFileFtpNotWritten
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.SwStatusFileFtpNotWritten;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.SwStatusFileFtpNotWritten;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.SwStatusFileFtpNotWritten;
                    }
                }
            }



            /// <summary>
            /// Also follows the en/default, nl, ja pattern. A new language needs a case in every
            /// property of this class, or that property stays in English.
            /// </summary>
            public static string swPublishDirectoryNonExistingFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return License.LanguageDependentStringsEN.swPublishDirectoryNonExistingFormat;

                        case Language.Code.nl:
                            return License.LanguageDependentStringsNL.swPublishDirectoryNonExistingFormat;

                        case Language.Code.ja:
                            return License.LanguageDependentStringsJA.swPublishDirectoryNonExistingFormat;
                    }
                }
            }
        }



        /// <summary>
        /// Holds this library's display name and version history. The QUAVIVIA_dependencies
        /// property uses reflection to find every type in the assembly named
        /// DevelopmentHistoryAndDependencies and reads its public static name and historyLines
        /// fields. It builds one line per class as three spaces, the name, two spaces, two dashes,
        /// two spaces and the first history line, then sorts the lines. A missing field or an empty
        /// history array contributes empty text instead of an error; for example, name "X" with
        /// first line "Version: 1" gives "   X  --  Version: 1".
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Licensing";

            /// <summary>
            /// Newest entry first: QUAVIVIA_dependencies takes only element 0 as this library's
            /// current version line, so new entries belong at the top.
            /// </summary>
            public static string[] historyLines = new string[]
            {
                "Version: 6.2 -- 2023-12-21",
                "  * use WebAccessFTP v.3",
                "Version: 6.1 -- 2023-11-29",
                "   * finetuning of v.6 upgrades",
                "   * for info purposes, allow the selection of the license based on the license key",
                "Version: 6 -- 2023-11-22",
                "   * major changes:",
                "     + goal 1: reduce start-up time by eliminating not-necessary online activity",
                "     + goal 2: ensure that no 'normal' user can run QUAVIVIA-only applications",
                "     + update cookie to remember 'public' and 'downloadable' in CommonInitializations",
                "     + no online check until 'next online check date'",
                "     + no trial licenses for SW that is not 'public'",
                "     + easy license generation by QUAVIVIA through QUAVIVIA.Licensing",
                "     + redesign positioning in 'LicenseManagementForm'",
                "Version: 5.7.1 -- 2023-11-20",
                "   * various small cosmetic changes",
                "Version: 5.7.1 -- 2023-11-20",
                "   * various small cosmetic changes",
                "Version: 5.7 -- 2023-11-19",
                "   * use latest TopLevelClasses, several more changes were needed for complying with Galnolor ftp",
                "Version: 5.6 -- 2023-11-13",
                "   * use TopLevelClasses/ExecutingProgram 2.0 to completely close programs",
                "   * when installing a new version of the existing program, run closing preamble first",
                "Version: 5.5 -- 2023-10-22",
                "   * introduce ControlInfo item 'allowLicenseWithNewerVersionThanInSwStatusFile' ",
                "     that allows the use of a license that has a newer version than the max version in the SoftwareStatusFile",
                "Version: 5.4 -- 2023-10-13",
                "   * change 'softwarePublishDirectory' such that it can be made to run on multiple PCs",
                "Version: 5.3 -- 2023-09-16",
                "   * give more feedback during publishing of SW",
                "Version: 5.2 -- 2023-08-21",
                "   * fix text copy/paste miss with 'survivalTimeSeconds",
                "Version: 5.1 -- 2023-08-20",
                "   * Add field to set whether SW is public or not",
                "Version: 5 -- 2023-08-10",
                "   * Major error fixes",
                "   * Accept PC-based license if internet not available",
                "Version: 4.1 -- 2023-08-04",
                "   * Tried to fix some version-related problems.",
                "   * Added more debug info.",
                "Version: 4 -- 2023-07-26",
                "   * License verification didn't catch a program version higher than licensed. Fixed.",
                "   * Show option to skip using QUAVIVIA Licensing if in Visual Studio DEBUG mode",
                "Version: 3.17.1 -- 2023-07-23",
                "   * added much more debug-reacing 'I' (>10) in case of SW installation",
                "Version: 3.17 -- 2023-07-20",
                "   * added much more debug-reacing (>90)",
                "Version: 3.16 -- 2023-06-28",
                "   * moving the location of the retry for 'releaseSoftwareToFtp' to increase likelyhood of fix",
                "Version: 3.15 -- 2023-06-26",
                "   * adding a SW-based-disappearing messagebox while verifying the license",
                "   * adding a retry of the 'releaseSoftwareToFtp' if the first try fails",
                "Version: 3.14 -- 2022-11-30",
                "   * update handling dongle licenses:",
                "     + all dongle licenses have a serial with 0-date",
                "     + if no license exists, but the PC has a QUAVIVIA dongle, create/use a dongle-license",
                "Version: 3.13 -- 2022-11-28",
                "   * allow running without internet (use license already on PC)",
                "   * save equivalentProgramNames in a cookie in order to enable running without internet",
                "   * only allow licenses with MAC address in license filename",
                "Version: 3.12 -- 2022-08-17",
                "   * when publishing, automatically integerToBeAdded a license for all the quavivia_dongles (external MACadrresses such as WLAN dongles)",
                "Version: 3.11 -- 2022-08-13",
                "   * require that the user who got the email actually entered the serialNr",
                "     in the 3.10 versions, the automatic download from ftp made that a license could be used",
                "                                    without having accessed the email with the serial number.",
                "   * fixed many issues with the licensing logic (user side)",
                "Version: 3.10.6 -- 2022-08-13",
                "   * change the info messages during the publishing process to timed-messages iso OK-button-messages",
                "   * blank out the fields (except for program name) in case a not-yet existing program name is entered",
                "   * the  licenseSerialNumberDateFormat  was incorrect - fixed",
                "Version: 3.10.5 -- 2022-05-31",
                "   * fix issues with the entry of the program name",
                "Version: 3.10.4 -- 2022-04-01",
                "   * improve UI responses when publishing SW",
                "Version: 3.10.3 -- 2022-04-01",
                "   * fix issue that made that prog version was not checked for upgrade if the license was already upgraded",
                "Version: 3.10.2 -- 2022-03-30",
                "   * license file names with and without MAC address",
                "Version: 3.10.1 -- 2022-03-29",
                "   * improved license judging",
                "   * fixed some issues with equivalent prograns (including deceiding 'thisPorgram' in SwStatusFile",
                "   * introduced (and used) downloading af all relvant licenses for this PC",
                "Version 3.10 -- 2022-03-28:",
                "  * introduce automatic judging and updating of multiple licenses",
                "Version 3.9.1 -- 2022-03-27:",
                "  * registry-based file association doesn't work - just give message to user",
                "  * reinclude file associations in SW Status File 3.2",
                "Version 3.9 -- 2022-03-25:",
                "  * integerToBeAdded Associated File Extension and overwrite the Registry",
                "Version 3.8.2 -- 2022-03-23:",
                "  * allow for sandboxing of the FTP site sandboxing",
                "  * use WebAccessFTP 2.3",
                "Version 3.8.1 -- 2022-03-21:",
                "  * allow to get equivalent programs for a different program than the running one",
                "    needed when publishing a program (running progam: Licensing; equiv: published program)",
                "Version 3.8 -- 2022-03-20:",
                "  * ensure that this version is recognized as the latest version (other versions are at 3.7 as well)",
                "Version 3.7 -- 2022-03-20:",
                "  * make changes to management side to ensure that equivalent name versions are informed of newer releases",
                "Version 3.6 -- 2022-03-16:",
                "  * fix an issue with equivalentProgramNames (was overwritten with wrong info)",
                "Version 3.5 -- 2022-03-16:",
                "  * arrange for a independent program QUAVIVIA.Licensing that directly call this form",
                "Version 3.4 -- 2022-03-16:",
                "  * accommodate 'alternate program names', recognizing the license of a program with a different name",
                "  * always allow starting 'QUAVIVIA.' as alternate program name for applications with a name starting with 'QUAVIVIA_'",
                "  * using ToplevelClasses 1.1 - removing independent modules",
                "  * using WebAccess 2.2",
                "Version 3.3 -- 2022-02-20:",
                "   * made compatible with .NET 6",
                "   * made compatible with new QUAVIVIA naming conventions",
                "Version: 3.2.3 -- 2022-01-29",
                "   * fixed a bug in reading License.SwStatusFile that always made runAtStartUp false",
                "Version: 3.2.2 -- 2022-01-22",
                "   * remove the final check and change-option for the debug verboseLevel",
                "Version: 3.2.1 -- 2022-01-22",
                "   * show a message box during the time between the submission of the licenceCreation form in request-mode and in entry-mode",
                "   * remove the application form the Windows Startup directory if the license cannot get verified",
                "Version: 3.2 -- 2022-01-21",
                "   * program renamed from 'QUAVIVIA_Licensing' to 'QUAVIVIA Licensing'",
                "   * all used directories renamed from 'QUAVIVIA_xxx' to 'QUAVIVIA xxx'",
                "",
                "Version: 3.1.D3 -- 2022-01-21",
                "   * use StringComparison.OrdinalIgnoreCase",
                "Version: 3.1.D2 -- 2022-01-19",
                "   * fixed formatting of licence request form",
                "Version: 3.1.D1 -- 2022-01-19",
                "   * added 'ControlInfo.temporaryDetailedDebugging'",
                "Version: 3.1 -- 2022-01-16",
                "  * integerToBeAdded much more tracing at level 99 for debugging on PC without source code (via XDVECS.txt on desktop)",
                "Version: 3.1 -- 2022-01-16",
                "  * integerToBeAdded much more tracing at level 99 for debugging on PC without source code (via XDVECS.txt on desktop)",
                "Version: 3 -- 2021-06-29",
                "  * integerToBeAdded checks for the case the internet is available, but the License.SwStatusFile is not available (License.SwStatusFileUnavailable)",
                "Version: 2.4.7 -- 2020-09-05",
                "  * don't show 'soon to expire' warnings for temporarily free licenses",
                "Version: 2.4.6 -- 2020-08-01",
                "  * additions to VERBOSE",
                "  * acahnge the code for terminating the process after downloading a new version of the SW (allow for non-WinForm processes)",
                "Version: 2.4.5 -- 2020-07-27",
                "  * put a try/catch around the whole 'Verify' and 'findLicenseForThisApplication' methods",
                "  * additions to VERBOSE",
                "Version: 2.4.4 -- 2020-07-27",
                "  * fixed bug that asked for voluntary upgrade of SW after license upgrade if the executing version was the latest prgram version",
                "  * additions to VERBOSE",
                "Version: 2.4.3 -- 2020-07-22",
                "  * additions to VERBOSE",
                "  * update variable names to make difference clearer between license version and executing program version",
                "Version: 2.4.2 -- 2020-07-16",
                "  * use DebugTrace v.2 with centralized verbose flag",
                "Version: 2.4.1 -- 2020-07-13",
                "  * expanded on VERBOSE reporting",
                "Version: 2.4 -- 2020-06-28",
                "  * minor (necessary) debugging of QUAVIVIA_Licensing",
                "  * inintroduction of a VERBOSE key at license check (any file on the desktop with a name starting with XDVECS triggers it)",
                "Version: 2.3 -- 2020-06-21",
                "  * use new QUAVIVIA_Licensing",
                "  * include Dutch translations",
                "Version: 2.2 -- 2020-06-09",
                "  * updated and improved license management side",
                "  * for the time being 'read-only'",
                "Version: 2.1 -- 2020-06-06",
                "  * only include the latest SW version in the published pacakge",
                "  * integerToBeAdded a parameter 'runAtStartUp' to the license and implemet action to make a program run at startup",
                "  * option to automatically 'install' the software on the PC running this program",
                "  * do not upload all changes to the FTP server (upload only newly created free licenses)",
                "Version: 2 -- 2020-06-06",
                "  * originally released version",
                "",
            };

            /// <summary>
            /// Holds one icon file name followed by an empty string.
            /// </summary>
            public static string[] required_data_files = new string[] { "QUAVIVIA License.ico", "" };

            /// <summary>
            /// name and newest version line of every DevelopmentHistoryAndDependencies class of the program
            /// </summary>
            public static string[] QUAVIVIA_dependencies => typeof(License).Assembly.GetTypes()
                .Where(t => t.Name == nameof(DevelopmentHistoryAndDependencies))
                .Select(t => "   " + t.GetField("name")?.GetValue(null) + "  --  " + ((string[]?)t.GetField("historyLines")?.GetValue(null))?.FirstOrDefault())
                .OrderBy(line => line).ToArray();

        }
    }



}
