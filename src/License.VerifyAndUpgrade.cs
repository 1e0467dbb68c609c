/*
 * Checks the license held by this object and, when a refresh is due and internet is reachable,
 * updates it from a downloaded software-status table; it also manages Windows start-up entries and
 * fetches software packages. Verify runs a fixed chain: machine and program check, user serial
 * check, an expiry notice, then an optional online refresh that may raise the licensed version,
 * push out the next check date and extend validity before saving locally and to FTP. After that
 * the grace period and the upgrade-required or upgrade-available rules decide the result, with
 * message boxes unless silent. The date, version and serial fields are shared state that
 * saveLicense persists. checkForUpgradesAtNextRun forces the next Verify to go online.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO.Compression;
using System.Net.Sockets;
using System.ComponentModel;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        // ##############################################################################################################
        public bool VerifySerialNrEnteredByUser(string licenseKeyInputByUser, 
                                                ref int instanceNr)
        {
            // An empty input compares nothing: it only reports whether an earlier call on this
            // instance recorded a match in serialNrEnteredByUser.
            if (licenseKeyInputByUser == "")
            {
                if (!serialNrEnteredByUser)
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nSerialNr never entered by User"); }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else // user is verifying against an input
            {
                // The caller's counter goes up for every non-empty attempt, before the comparison,
                // so it counts failed tries as well as the matching one.
                instanceNr++;

                // remove possible useless chars at beginning and end of line:
                if (licenseKeyInputByUser.Length > 1)
                {
                    // One '<' and one '>' are stripped so a key pasted with angle brackets still
                    // compares, e.g. "<AB12>" becomes "AB12" and "<>" becomes "". A
                    // single-character input is left as it is.
                    if (licenseKeyInputByUser[0] == '<') { licenseKeyInputByUser = licenseKeyInputByUser.Substring(1); }
                    if (licenseKeyInputByUser[licenseKeyInputByUser.Length - 1] == '>') { licenseKeyInputByUser = licenseKeyInputByUser.Substring(0, licenseKeyInputByUser.Length - 1); }
                }
                if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nlicenseSerialNr length: " + licenseSerialNr?.Length + " - licenseKeyInputByUser length: " + licenseKeyInputByUser.Length); }

                // Plain string equality: case and inner or surrounding spaces must match the
                // stored serial exactly.
                if (licenseSerialNr != licenseKeyInputByUser)
                {
                    if (DebugTrace.verboseLevel >= 30) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nSerialNr entered by User does not match"); }
                    return false;
                }
                else
                {
                    if (DebugTrace.verboseLevel >= 30) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nSerialNr entered by User  matches"); }
                    // The flag is only ever set here, never cleared on a later mismatch; the
                    // empty-input branch above reads it.
                    serialNrEnteredByUser = true;
                    return true;
                }
            }
        }

        // ##############################################################################################################
        public bool Verify(bool silent = false, bool createLicenseIfItDoesntExist = false)
        {
            // With silent set, no message box is shown and no upgrade prompt is answered Yes. With
            // createLicenseIfItDoesntExist set, a license file is written at the end if none
            // exists. Any exception inside the body ends in the catch and returns false.
            if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nEntering 'Verify'"); }
            try
            {
                bool licOk;
                // The first two checks fail fast and return false before any notice, network
                // access or save happens.
                licOk = VerifyProgramMAC();
                if (!licOk)
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nLicense Verification failed (MAC & Program name)"); }
                    return false;
                }
                else if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nMAC Address and ProgramName check PASSED"); }


                // licOk is known true here, so the result is just that of the serial check.
                licOk = licOk && VerifySerialNrEnteredByUser();
                if (!licOk)
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nLicense Verification failed (Serial nr not entered by the user)"); }
                    return false;
                }
                else if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nLicense serial nr entered by user"); }



                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nLicense version allowed"); }
                licOk = licOk && ExecutingProgram.ProgramVersionDns <= licenseProgramVersion;
                if ((!licOk) && (DebugTrace.verboseLevel >= 10)) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nLicense Verification failed (version '" + ExecutingProgram.ProgramVersion + "' higher than license '" + licenseProgramVersion.ToString() +  "')"); }


                // licence extension possible
                if (DateTime.UtcNow > nextValidityNoticeDateUTC && DateTime.UtcNow > licenseValidityDateUTC && !temporarilyFree && !silent)
                {
                    // The expiry notice needs all four conditions: now past the notice date and
                    // past the validity date, license not temporarily free, and not silent.
                    new MessageBox().Show(String.Format(LanguageDependentStrings.licWillExpireFormat, licenseValidityDateUTC));
                    // The notice date moves two days ahead only while that stays before the
                    // validity date. With notice day 1 and validity day 10 it becomes day 3; with
                    // notice day 9 it stays, since day 11 is past day 10.
                    if (nextValidityNoticeDateUTC.AddDays(2) < licenseValidityDateUTC) { nextValidityNoticeDateUTC = nextValidityNoticeDateUTC.AddDays(2); }
                    // Persists the changed notice date locally; unlike the later saves, no FTP
                    // update is requested here.
                    saveLicense();
                }

                // Check with server
                bool SwUpgradeRequired = false;
                // Both flags collect results during the online refresh and drive the upgrade
                // prompts after the validity check; without a refresh they stay false.
                bool SwUpgradeAvailableChecked = false;
                // download license again if time is due or if dates and versions are not consistent
                if (DebugTrace.verboseLevel >= 10) // trace only
                {
                    // This block only writes trace lines, but it still probes the internet once
                    // more when verboseLevel is 10 or higher.
                    if (WebAccessFTP.internetAvailable()) { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n001 - FTP/internet available"); } }
                    else                                  { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n001 - FTP/internet not available"); } }
                    if( nextOnLineCheckDateUTC < DateTime.UtcNow )                { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n002 - past next online check date"); } }
                    else                                                          { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n002 - next online check date not yet passed"); } }
                    if (licenseValidityDateUTC < DateTime.UtcNow)                 { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n003 - past license valid date"); } }
                    else                                                          { if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n003 - license valid date not yet passed"); } }
                    if (DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n004 - allowed version according to License: " + licenseProgramVersion?.ToString() + "  --  thisVersion: " + ExecutingProgram.ProgramVersion); }
                }



                // if the license has to be checked on line again, or extended to another period -> need to download SW-status
                bool needAndCanAccessDetails = false;

                // If any comparison below throws, for instance on an unloaded status table, the
                // empty catch keeps whatever value needAndCanAccessDetails was last given, and the
                // internet probe may be skipped.
                try
                {
                    if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n" + string.Format("now UTC: {0:yyyy-MM-dd HH:mm:ss}\r\nnextOnLineCheckDateUTC: {1:yyyy-MM-dd HH:mm:ss}\r\nlicenseValidityDateUTC: {2:yyyy-MM-dd HH:mm:ss}\r\nexecuting progam version: {3}\r\nSwStatusFile.thisProgram.latestProgramVersion: {4}", DateTime.UtcNow, nextOnLineCheckDateUTC, licenseValidityDateUTC, ExecutingProgram.ProgramVersion, SwStatusFile.thisProgram.latestProgramVersion.ToString())); }
                    // Four triggers are ORed: check date passed, validity date passed, running
                    // version older than the latest, licensed version older than the latest.
                    needAndCanAccessDetails = nextOnLineCheckDateUTC < DateTime.UtcNow;
                    needAndCanAccessDetails = needAndCanAccessDetails || licenseValidityDateUTC < DateTime.UtcNow;
                    needAndCanAccessDetails = needAndCanAccessDetails || (ExecutingProgram.ProgramVersionDns < SwStatusFile.thisProgram.latestProgramVersion);
                    needAndCanAccessDetails = needAndCanAccessDetails || licenseProgramVersion < SwStatusFile.thisProgram.latestProgramVersion;
                    // The internet is probed only when a trigger holds, so an up-to-date license
                    // causes no network traffic.
                    if (needAndCanAccessDetails) { needAndCanAccessDetails = WebAccessFTP.internetAvailable(); }
                    if (DebugTrace.verboseLevel >= 90) { if (needAndCanAccessDetails) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nneedAndCanAccessDetails: T"); } else { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nneedAndCanAccessDetails: F"); } }
                }
                catch { }



                if (needAndCanAccessDetails)  // on line access to check license or to upgrade/extend if available
                {
                    // downloaded starts true and is cleared when the status download throws or
                    // when both license lookups fail. It alone gates the adaptation and the FTP
                    // save.
                    bool downloaded = true;
                    try
                    {
                        SwStatusFile.downloadSwStatusFile(false);  // first step, know the current status of the program
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n005 - SwStatusFile downloaded\r\nExecutingProgVersion = " + ExecutingProgram.ProgramVersion + "\r\nIsLicProgVersion = " + licenseProgramVersion?.ToString() + "\r\nLatestAvailableVersion = " + SwStatusFile.thisProgram.latestProgramVersion.ToString()); }
                    }
                    catch
                    {
                        // A failed status download does not stop the license lookup below; it only
                        // prevents the adaptation and save.
                        downloaded = false;
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n005 - SwStatusFile downloaded failed"); }
                    }

                    // online license check requires new downloage of a potentially extended/upgraded license
                    if (!findAndDownloadLicense(licenseProgramName, licenseSerialNr, MACAddress, out bool ignored) && !findAndDownloadLicense(licenseProgramName, licenseSerialNr, "", out ignored)) // online check for a potentially upgraded license
                    {
                        // The lookup first uses the stored MAC address and, only if that fails, an
                        // empty MAC (&& short-circuits). downloaded is cleared only when both
                        // fail; the out value is not used.
                        downloaded = false;
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n005b - license not found"); }
                    }

                    if (downloaded)
                    {
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n006a - adapting license"); }
                        // Kept so the upgrade message at the end of this block is shown only when
                        // the licensed version actually changed.
                        DottedNumberString versionFormerLicense = licenseProgramVersion;
                        // Start values come from the latest version's status. Temporarily free
                        // also counts as free for licensee, so the second flag is true whenever
                        // the first is.
                        bool licenseUpgradeTemporarilyFree = (SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.temporarilyFree);
                        bool licenseUpgradeFreeForLicensee = (SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.freeForLicensee || SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.temporarilyFree);
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\nlicenseProgramVersion: {0} <? SwStatusFile.thisProgram.latestProgramVersion: {1} ", licenseProgramVersion.ToString(), SwStatusFile.thisProgram.latestProgramVersion.ToString()), null, false, false); }

                        // Upgrade analysis runs only when the licensed version is below the latest
                        // one listed in the status table.
                        if (licenseProgramVersion < SwStatusFile.thisProgram.latestProgramVersion)
                        {   // not the the latest version -> analyse if latest version is free to upgrade
                            // previousIdx ends as the position of the licensed version in
                            // olderVersion, or -1 when it is not listed. It only matters for the
                            // required-upgrade override further down.
                            int previousIdx  = -1;
                            for (int i = 0; i < SwStatusFile.thisProgram.olderVersion.Length - 1; i++)
                            {
                                if (SwStatusFile.thisProgram.olderVersion[i] == licenseProgramVersion) { previousIdx = i; }
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\nSwStatusFile.thisProgram.olderVersion[{2}]: {0} >? licenseProgramVersion: {1} ", SwStatusFile.thisProgram.olderVersion[i].ToString(), licenseProgramVersion.ToString(), i), null, false, false); }

                                // Qualifying entries AND into the two free flags and OR into the
                                // two upgrade flags. One qualifying entry that is neither free
                                // value makes licenseUpgradeFreeForLicensee false, and no later
                                // entry can make it true again.
                                if (SwStatusFile.thisProgram.olderVersion[i] >= licenseProgramVersion) // provided that we lack a full apposite algo for versioning number (e.g.: 5.2.3 vs 5.2.2c2 vs 5.2.5d3)
                                {
                                    licenseUpgradeTemporarilyFree = licenseUpgradeTemporarilyFree && (SwStatusFile.thisProgram.freeStatus[i] == SwStatusFile.free.temporarilyFree);
                                    licenseUpgradeFreeForLicensee = licenseUpgradeFreeForLicensee && (SwStatusFile.thisProgram.freeStatus[i] == SwStatusFile.free.freeForLicensee || SwStatusFile.thisProgram.freeStatus[i] == SwStatusFile.free.temporarilyFree);
                                    SwUpgradeRequired = SwUpgradeRequired || (SwStatusFile.thisProgram.updateRequirement[i] == SwStatusFile.updateRequirement.updateRequired);
                                    // Available is also set whenever required is set, so the
                                    // required branch further down is checked before the available
                                    // one.
                                    SwUpgradeAvailableChecked = SwUpgradeRequired || SwUpgradeAvailableChecked || (SwStatusFile.thisProgram.updateRequirement[i] == SwStatusFile.updateRequirement.updateAvailable);
                                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\nOlder version: {0} - cumm SwUpgradeRequired = {1} - cumm SwUpgradeAvailableChecked = {2}\r\n                     cumm temp free = {3} - cumm free for lic = {4}", SwStatusFile.thisProgram.olderVersion[i].ToString(), SwUpgradeRequired.ToString(), SwUpgradeAvailableChecked.ToString(), licenseUpgradeTemporarilyFree.ToString(), licenseUpgradeFreeForLicensee.ToString()), null, false, false); }
                                    i++;
                                }
                            }


                            if (DebugTrace.verboseLevel >= 10) // trace only
                            {
                                if (licenseUpgradeTemporarilyFree ) { if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n007 - licenseUpgradeTemporarilyFree: Y"); } }
                                else                                { if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n007 - licenseUpgradeTemporarilyFree: N"); } }
                                if (licenseUpgradeFreeForLicensee ) { if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n007 - licenseUpgradeFreeForLicensee: Y");  } }
                                else                                { if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n007 - licenseUpgradeFreeForLicensee: N");  } }
                            }


                            // When the licensed version is not listed, the required flag from the
                            // loop is replaced by a single test: false if the running version is
                            // already at or above the latest, otherwise true.
                            if (previousIdx < 0)
                            {
                                if (SwStatusFile.thisProgram.latestProgramVersion <= ExecutingProgram.ProgramVersionDns)  // the current program version is the latest available
                                {
                                    SwUpgradeRequired = false;
                                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nSwUpgradeRequired = false;", null, false, false); }
                                }
                                else // the latest version is not accounted in the table of the software status
                                {
                                    SwUpgradeRequired = true;
                                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nSwUpgradeRequired = true;", null, false, false); }
                                }
                            }


                            // A paid license on a chain free for licensees, or any license on a
                            // temporarily free chain, is raised to the latest version and its next
                            // online check is moved onlineCheckFreqDays ahead. Otherwise version
                            // and check date stay as they were, so the trigger at the top fires
                            // again on the next Verify.
                            if (paidLicense && licenseUpgradeFreeForLicensee)  // when the license is still valid in time it can be upgraded or extended
                            {
                                licenseProgramVersion = SwStatusFile.thisProgram.latestProgramVersion;
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\n006b - new on-line check date: {0:yyy-MM-dd HH:mm:ss}", nextOnLineCheckDateUTC)); }
                                nextOnLineCheckDateUTC = DateTime.UtcNow.AddDays(onlineCheckFreqDays);
                            }
                            else if (licenseUpgradeTemporarilyFree) // when the license is still valid in time it can be upgraded or extended
                            {
                                licenseProgramVersion = SwStatusFile.thisProgram.latestProgramVersion;
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\n006b - new on-line check date: {0:yyy-MM-dd HH:mm:ss}", nextOnLineCheckDateUTC)); }
                                nextOnLineCheckDateUTC = DateTime.UtcNow.AddDays(onlineCheckFreqDays);
                            }

                        }
                        else // license not in need of upgrade SwStatusFile version is lower than the license one -> normal situation
                        {
                            if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n007 - license covers latest SW version"); }
                            if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + String.Format("\r\n006b - new on-line check date: {0:yyy-MM-dd HH:mm:ss}", nextOnLineCheckDateUTC)); }
                            // The license already covers the latest version, so only the next
                            // online check date moves, e.g. 30 days ahead when onlineCheckFreqDays
                            // is 30.
                            nextOnLineCheckDateUTC = DateTime.UtcNow.AddDays(onlineCheckFreqDays);
                        }

                        // update other license parameters
                        runAtStartUp = SwStatusFile.thisProgram.runAtStartUp;
                        // Runs after the version branches, so it also applies when the license
                        // already covers the latest version.
                        if (licenseUpgradeTemporarilyFree)
                        {
                            temporarilyFree = true;
                            // Validity is extended to at least now plus onlineCheckFreqDays and
                            // never shortened. With 30 days, a validity 10 days away becomes 30
                            // days away; one 60 days away is unchanged.
                            if (licenseValidityDateUTC < DateTime.UtcNow.AddDays(onlineCheckFreqDays)) { licenseValidityDateUTC = DateTime.UtcNow.AddDays(onlineCheckFreqDays); }
                        }
                        // Compares against the version saved before adaptation, so the message
                        // appears only when one of the upgrade branches raised it.
                        if (versionFormerLicense != licenseProgramVersion && !silent) { new MessageBox().Show(String.Format(LanguageDependentStrings.licHasBeenUpgradedFormat, licenseProgramVersion.ToString())); }
                    }

                    if (downloaded)
                    {
                        // Saves locally and to FTP only after a successful download. On a failed
                        // refresh no field in this block was changed, so nothing is written.
                        saveLicense(updateFtpFile:true);
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nlicense updated and saved to ftp", null, false, false); }
                    }
                }


                if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nThe license is now in the upgraded/extended/saved if this was possible free-of-charge" + "\r\n\r\nlicenseProgramName: " + licenseProgramName + "\r\nlicenseProgramVersion: " + licenseProgramVersion.ToString() + "\r\nlicenseValidityDateUTC: " + licenseValidityDateUTC.ToString() + "\r\ntemporarilyFree: " + temporarilyFree.ToString(), null, false, false); }


                // The grace window lies strictly after the validity date and strictly before
                // validity plus validityGracePeriodDays. This only shows a notice; the result is
                // decided below.
                if (DateTime.UtcNow < licenseValidityDateUTC.AddDays(validityGracePeriodDays) && DateTime.UtcNow > licenseValidityDateUTC)
                {
                    if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nlicense not valid anymore, but in grace period"); }
                    if (!silent) { new MessageBox().Show(String.Format(LanguageDependentStrings.licExpiredGraceNotFormat, licenseValidityDateUTC, licenseValidityDateUTC.AddDays(validityGracePeriodDays))); }
                }


                // Validity here includes the grace period: it passes while now is before validity
                // plus validityGracePeriodDays, otherwise the else branch returns false.
                if (licenseValidityDateUTC.AddDays(validityGracePeriodDays) > DateTime.UtcNow)
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n010 - license timewise valid"); }
                    if (SwUpgradeRequired)
                    {
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n011 - the SW needs to be upgraded"); }
                        // The download prompt appears only when the license already covers the
                        // latest version and that version is free: temporarily free for anyone,
                        // free for licensee only with a paid license. Declining or silent mode
                        // falls through to the final version check.
                        if (licenseProgramVersion == SwStatusFile.thisProgram.latestProgramVersion)
                        {
                            if (SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.temporarilyFree || (paidLicense && SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.freeForLicensee))
                            {
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n012 - the SW upgrade is free"); }
                                DialogResult focAnswer = DialogResult.No;
                                if (!silent) { focAnswer = new MessageBox().Show(LanguageDependentStrings.licValidButUpgradeableFreeDownloadNow, LanguageDependentStrings.licValidButUpgradeableShort, MessageBoxButtons.YesNo); }
                                if (focAnswer == DialogResult.Yes) { downloadLatestVersionSoftwareAndInstall(); }
                            }
                            else
                            {
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n013 - paid SW upgrade is needed"); }
                                if (!silent) { new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable); }
                                // Returns false only while the validity date is still ahead.
                                // Inside the grace period execution falls through to the final
                                // check below.
                                if (licenseValidityDateUTC > DateTime.UtcNow) { return false; } // program will stop using the en route software version, grace period countdown has started for sure
                            }
                        }
                        else
                        {
                            if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n014 - latest SW version is not licensed -> no automatic upgrade possible"); }
                            if (!silent) { new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable); }
                            if (licenseValidityDateUTC > DateTime.UtcNow) { return false; } // program will stop using the en route software version, grace period countdown has started for sure
                        }
                    }
                    else if (SwStatusFile.SwStatusFileAvailable && SwUpgradeAvailableChecked)
                    {
                        if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n015 - the SW can be upgraded"); }
                        if (licenseProgramVersion == SwStatusFile.thisProgram.latestProgramVersion)
                        {
                            if (SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.temporarilyFree || (paidLicense && SwStatusFile.thisProgram.latestVersionTemporarilyFree == SwStatusFile.free.freeForLicensee))
                            {
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n016 - the optional SW upgrade is free"); }
                                DialogResult focAnswer = DialogResult.No;
                                if (!silent) { focAnswer = new MessageBox().Show(LanguageDependentStrings.licValidButUpgradeableFreeDownloadNow, LanguageDependentStrings.licValidButUpgradeableShort, MessageBoxButtons.YesNo); }
                                if (focAnswer == DialogResult.Yes) { downloadLatestVersionSoftwareAndInstall(); }
                            }
                            else
                            {
                                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n017 - optional SW upgrade is not free"); }
                                if (!silent) { new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable); }
                                // Same rule as the required branch: false only before the validity
                                // date, fall-through during grace.
                                if (licenseValidityDateUTC > DateTime.UtcNow) { return false; } // program will stop using the en route software version, grace period countdown has started for sure
                            }
                        }
                        else
                        {
                            if ( DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n018 - latest SW version is not licensed -> no automatic upgrade possible"); }
                            if (!silent) { new MessageBox().Show(LanguageDependentStrings.licValidButNotFreeOrNotEasilyUpgradeable); }
                            // Reached when the licensed version is not the latest, so no free
                            // automatic upgrade can be offered.
                            if (licenseValidityDateUTC > DateTime.UtcNow) { return false; } // program will stop using the en route software version, grace period countdown has started for sure
                        }
                    }
                }
                else
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n020 - license timewise invalid"); }
                    if (!silent) { new MessageBox().Show(String.Format(LanguageDependentStrings.licAndGraceExpiredFormat, licenseValidityDateUTC)); }
                    return false; // program will stop using the en route software version, grace period countdown has expired
                }

                // Final gate: with a status file loaded, a licensed version still below the latest
                // fails here whatever happened earlier. Licensed 5.1 with latest 5.2 and no free
                // path returns false, even during grace.
                if (SwStatusFile.SwStatusFileAvailable && licenseProgramVersion < SwStatusFile.thisProgram.latestProgramVersion)
                {
                    if (DebugTrace.verboseLevel >= 10 && DebugTrace.verboseLevel >= 1) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n021 - License Verification failed - program version"); }
                    return false;
                }
                // The file is written only when requested and no file named by
                // constructLicenseFilename(true, true) exists in userLicensesDir.
                if (createLicenseIfItDoesntExist && !LongPathWithRetries.File.Exists(FileNames.userLicensesDir + Path.DirectorySeparatorChar + constructLicenseFilename(true, true), LongPathWithRetries.ExceptionTraceNone.None)) { saveLicense(); }
                return true;
            }
            catch (Exception e)
            {
                // Every unexpected failure ends as a plain false; the trace appears only at
                // verboseLevel 10 or higher.
                if ( DebugTrace.verboseLevel >= 10 ) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nxxx - unexpected License 'Verify' failure", e, false, false); }
                return false;
            }
        }

        public void checkForUpgradesAtNextRun()
        {
            // Setting the check date to now makes the "check date passed" trigger true on the next
            // Verify. Saving with the FTP update keeps that across restarts.
            nextOnLineCheckDateUTC = DateTime.UtcNow;
            saveLicense(updateFtpFile:true);
        }

        // ##############################################################################################################
        private void RegisterInStartup(string progName, bool isChecked)
        {
            // The current user's Run key is opened writable. isChecked writes progName with this
            // executable's path as its value; otherwise that value is deleted.
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
            if ( isChecked )
            {
                registryKey.SetValue(progName, Application.ExecutablePath);
            }else
            {
            	registryKey.DeleteValue(progName);
            }
        }

        // ##############################################################################################################
        public void arrangeToRunAtStartUp(bool removeFromStartUp = false, bool verbose = false)
        {
            // This trace is written whenever verbose is true, whatever DebugTrace.verboseLevel is.
            if (verbose) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\narrange to run at start-up: " + licenseProgramName + (removeFromStartUp ? " (remove)" : "")); }
            String startMenuPath = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + Path.DirectorySeparatorChar + "Programs";
            String startupPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

            // ..\\ApplicationData\\Microsoft\\Windows\\Start Menu\\Programs\\StartUp
            // ..\\ApplicationData\\Microsoft\\Windows\\Start Menu\\Programs\\ProgramName
            // ..\\ApplicationData\\Microsoft\\Windows\\Start Menu\\Programs\\ProgramName\\ProgramName.appref-ms
            if (LongPathWithRetries.File.Exists(startupPath + Path.DirectorySeparatorChar + licenseProgramName, LongPathWithRetries.ExceptionTraceNone.Exception) == false)
            {
                // The whole block runs only when no file named exactly licenseProgramName, without
                // extension, is in the Startup folder. The source is Start
                // Menu\Programs\<name>\<name>.appref-ms; the target is Startup\<name>.appref-ms.
                string sourceLinkFile = startMenuPath + Path.DirectorySeparatorChar + licenseProgramName + Path.DirectorySeparatorChar + licenseProgramName + ".appref-ms";
                string destLink       = startupPath   + Path.DirectorySeparatorChar + licenseProgramName + ".appref-ms";
                if (removeFromStartUp)
                {
                    // Removal deletes the Startup shortcut only if it exists; otherwise a trace
                    // notes that nothing was removed.
                    if (LongPathWithRetries.File.Exists(destLink, LongPathWithRetries.ExceptionTraceNone.Exception))
                    {
                        LongPathWithRetries.File.Delete(destLink, LongPathWithRetries.ExceptionTraceNone.Exception); 
                        if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nremoved from WIN startup: " + destLink); }
                    }
                    else
                    {
                        if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\n" + destLink + "not removed from WIN startup because not existing"); }
                    }
                }
                else if (LongPathWithRetries.File.Exists(sourceLinkFile, LongPathWithRetries.ExceptionTraceNone.Exception))
                {
                    // Adding copies the Start Menu shortcut only when it exists; if it is absent,
                    // nothing is created and nothing is traced.
                    LongPathWithRetries.File.Copy(sourceLinkFile, destLink, true, LongPathWithRetries.ExceptionTraceNone.Exception, true);
                    if (DebugTrace.verboseLevel >= 90) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\ncopied to WIN startup: " + sourceLinkFile + "\r\n -> " + destLink); }
                }
            }
        }

        // ##############################################################################################################
        public static string getFtpSideSoftwareZipFilename(string progName = "")
        {
            // An empty name defaults to the running program's name. "Tool" gives
            // downloadableSwDirFtp + "/Tool.zip".
            if (progName == "")
            {
                progName = ExecutingProgram.ProgramName;
            }
            return FileNames.downloadableSwDirFtp + "/" + progName + ".zip";
        }

        // ##############################################################################################################
        public static void downloadLatestVersionSoftware(string progName = "")
        {
            if (progName == "")
            {
                // The default here is the status table's equivalentProgramNameOfHigherVersion, not
                // the running program, so the status file must be loaded before calling with no
                // name.
                progName = License.SwStatusFile.thisProgram.equivalentProgramNameOfHigherVersion;
            }
            string SwZipFtpFilename = getFtpSideSoftwareZipFilename(progName);
            {
                if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nA - downloading software <" + progName + "> from <" + SwZipFtpFilename + ">"); }
                // The FTP object is disposed only after download and extraction are both done.
                using (WebAccessFTP ftp = new WebAccessFTP("jp"))
                {
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nB - download started"); }
                    // The zip goes to a temporary path, and that path is then used as the
                    // extraction source.
                    string swFileFullPathName = ftp.downloadToTemp(SwZipFtpFilename, false);  

                    string localParentPath = FileNames.userSoftwareDownloadSubDirectoryCreateIfNeeded(progName);

                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nC - download ended decompression started"); }
                    // The target folder is recreated before extraction because
                    // ZipFile.ExtractToDirectory throws if a file it writes already exists. This
                    // also clears files left by an earlier download.
                    LongPathWithRetries.Directory.DeleteCreateDirectory(directoryPath: localParentPath);
                    // The archive's folder layout is reproduced under the program's download
                    // folder.
                    ZipFile.ExtractToDirectory(swFileFullPathName, localParentPath);
                    if (DebugTrace.verboseLevel >= 10) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\nD - software decompression ended"); }
                }
           }
        }
    }   // License partial class

}
