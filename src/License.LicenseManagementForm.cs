/*
 * Runs the license management form's work of publishing software builds and managing license files
 * kept on an FTP server. bPublishSW_Click saves the publishing fields as a per-program text file
 * of prefixed lines and a generic copy, and clearForm reads that same line order back, so the two
 * must change together. Publishing saves settings, moves old files, can upload the software and
 * update the status file, then deletes licenses tied to dongle MAC addresses before uploading new
 * ones. License listing, lookup and deletion share the licenseFileNames array, which is fetched
 * from the FTP licenses directory only when it is null or empty. The name text box events set the
 * progNameSWChanging flags that clearForm reads, and keep the publish button disabled until focus
 * leaves the box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {

        public partial class LicenseManagementForm : System.Windows.Forms.Form
        {

            /// <summary>
            /// Resets the publishing section: error labels, the date filter and the combo item
            /// lists are always reset. Then the fields are either loaded from a saved settings file
            /// or blanked. With usePreviousData true, the file for cookieProgName is tried; a null
            /// name selects the generic file that every publish writes.
            /// </summary>
            private void clearForm(bool usePreviousData = true, string cookieProgName = null)
            {
                // Blanks the text fields and unchecks the four publish checkboxes. The button
                // caption becomes useCookieData, so the next bClearDataCookieData click reloads
                // saved data instead of clearing.
                void makeBlank()
                {
                    // bClearDataCookieData_Click reads this caption to choose its mode, so the
                    // caption is part of the form's state, not just its label.
                    bClearDataCookieData.Text = LanguageDependentStrings.useCookieData;

                    tbProgNameSW.Text = "";
                    tbProgVersionSW.Text = "";
                    cmbUpgrade.Text = "";
                    cmbLatestVersionFreeStatus.Text = "";
                    cbRunAtStartUp.Checked = false;
                    cbInstallOnThisPC.Checked = false;
                    cbUpdateSwStatusFile.Checked = false;
                    cbUploadSw.Checked = false;
                    tbAssociatedFileExtension.Text = "";
                }

                lErrorSwPublishing.Text = "";
                lErrorEditLicensing.Text = "";
                cbFilterDates.Checked = false;

                // The items are rebuilt on each call, so repeated calls do not duplicate entries.
                // They are enum names so that Enum.TryParse in bPublishSW_Click can turn the
                // selected text back into the enum.
                cmbUpgrade.Items.Clear();
                cmbUpgrade.Items.Add(SwStatusFile.updateRequirement.updateAvailable.ToString());
                cmbUpgrade.Items.Add(SwStatusFile.updateRequirement.updateRequired.ToString());

                cmbLatestVersionFreeStatus.Items.Clear();
                cmbLatestVersionFreeStatus.Items.Add(SwStatusFile.free.charged.ToString());
                cmbLatestVersionFreeStatus.Items.Add(SwStatusFile.free.freeForLicensee.ToString());
                cmbLatestVersionFreeStatus.Items.Add(SwStatusFile.free.temporarilyFree.ToString());

                if (usePreviousData)
                {

                    // A program with no settings file of its own falls back to the generic file,
                    // which holds the settings of the last program published.
                    if (!File.Exists(FileNames.licenseManagementFormDataCookie(cookieProgName)))
                    {
                        cookieProgName = null;
                    }

                    // Runs when focus has just left the name box and the typed program has no file
                    // of its own. The typed name survives and everything else is blanked, instead
                    // of the generic data overwriting it. Called from the clear button instead,
                    // the generic file is loaded.
                    if ((progNameSWChangingEntered) && (cookieProgName == null))
                    {
                        // program name not found: make all fields and data blank unless original tbProgNameSW caption exists 
                        string oldProgName = tbProgNameSW.Text;
                        makeBlank();
                        tbProgNameSW.Text = oldProgName;
                        return;
                    }

                    // Fails only when even the generic file is missing, which treats the name as a
                    // new program and blanks the form.
                    if (File.Exists(FileNames.licenseManagementFormDataCookie(cookieProgName)))
                    {

                        // With saved data shown, the caption switches to clearData, so the next
                        // button click calls clearForm(false) and blanks the form.
                        bClearDataCookieData.Text = LanguageDependentStrings.clearData;
                        tbAssociatedFileExtension.Text = "";
                        cbIncludeAsPublicSW.Checked = false;

                        // If reading throws, the empty array fails the Length > 8 test. The fields
                        // other than the two reset above then keep whatever they showed before.
                        string[] lines = new string[0];
                        try
                        {
                            lines = File.ReadAllLines(FileNames.licenseManagementFormDataCookie(cookieProgName));
                        }
                        catch
                        {
                        }
                        if ((lines.Length > 8) && (ControlInfo.getVersion(lines[0]) == DottedNumberString.dns_01_00) && lines[1].StartsWith(ControlInfo.lmfProgNameSW))
                        {
                            tbProgNameSW.Text = lines[1].Substring(ControlInfo.lmfProgNameSW.Length);

                            if ((lines[2]).StartsWith(ControlInfo.lmfProgVersionSW))
                            {
                                tbProgVersionSW.Text = lines[2].Substring(ControlInfo.lmfProgVersionSW.Length);

                                if ((lines[3]).StartsWith(ControlInfo.lmfUpgrade))
                                {
                                    cmbUpgrade.Text = lines[3].Substring(ControlInfo.lmfUpgrade.Length);

                                    if ((lines[4]).StartsWith(ControlInfo.lmfLatestVersionFreeStatus))
                                    {
                                        cmbLatestVersionFreeStatus.Text = lines[4].Substring(ControlInfo.lmfLatestVersionFreeStatus.Length);

                                        if ((lines[5]).StartsWith(ControlInfo.lmfRunAtStartUp))
                                        {
                                            // Only the exact text "Y" checks the box; "N", "y" or
                                            // an empty value leave it unchecked. The same rule
                                            // holds for the other checkbox lines.
                                            cbRunAtStartUp.Checked = (lines[5].Substring(ControlInfo.lmfRunAtStartUp.Length) == "Y");

                                            if ((lines[6]).StartsWith(ControlInfo.lmfInstallOnThisPC))
                                            {
                                                cbInstallOnThisPC.Checked = (lines[6].Substring(ControlInfo.lmfInstallOnThisPC.Length) == "Y");

                                                if ((lines[7]).StartsWith(ControlInfo.lmfUpdateSwStatusFile))
                                                {
                                                    cbUpdateSwStatusFile.Checked = (lines[7].Substring(ControlInfo.lmfUpdateSwStatusFile.Length) == "Y");

                                                    if ((lines[8]).StartsWith(ControlInfo.lmfUploadSw))
                                                    {
                                                        cbUploadSw.Checked = (lines[8].Substring(ControlInfo.lmfUploadSw.Length) == "Y");
                                                        // Cleared again so that a nine-line file, which has
                                                        // no extension line, shows no extension left over
                                                        // from another program.
                                                        tbAssociatedFileExtension.Text = "";


                                                        if (lines.Length > 9)
                                                        {
                                                            if ((lines[9]).StartsWith(ControlInfo.lmfAssociatedFileExtension))
                                                            {
                                                                tbAssociatedFileExtension.Text = lines[9].Substring(ControlInfo.lmfAssociatedFileExtension.Length);
                                                            }

                                                            if (lines.Length > 10)
                                                            {
                                                                if ((lines[10]).StartsWith(ControlInfo.lmfIncludeAsPublicSW))
                                                                {
                                                                    cbIncludeAsPublicSW.Checked = (lines[10].Substring(ControlInfo.lmfIncludeAsPublicSW.Length) == "Y");
                                                                }
                                                            }
                                                        }


                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // new program
                        makeBlank();
                    }
                }
                else
                {
                    makeBlank();
                }
            }

            /// <summary>
            /// Returns every file name the server lists in the licenses directory. Any exception
            /// yields an empty array, so callers cannot tell a failed listing from a directory with
            /// no licenses.
            /// </summary>
            private string[] getAllLicenseFileNames()
            {
                string[] fns = new string[0];
                try
                {
                    // The using block disposes the FTP connection even when getFiles throws.
                    using (WebAccessFTP wa = new WebAccessFTP("jp"))
                    {
                        string licDir = FileNames.licensesDirFtp;
                        fns = wa.getFiles(licDir, false, false);
                    }
                }
                catch
                {
                }
                return fns;
            }


            /// <summary>
            /// licenses are distinguished by programName and user email --> MACaddress
            /// </summary>
            private void getProgNameMACaddressOfLicenseFtp(string ftpFn, out string progName, out string MACAddress)
            {
                // Reads both values from fixed positions counted from the end of the name, without
                // opening the file. For a 70-character name, progName is the first 16 characters,
                // cut after the last '/', and MACAddress is the 17 characters starting at index
                // 44. Names shorter than 54 characters give two empty strings, which match no
                // non-empty program name.
                progName = ""; MACAddress = "";
                if (ftpFn.Length >= 54)
                {
                    progName = ftpFn.Substring(0, ftpFn.Length - 54);

                    // Drops any directory part, so the result can be compared with a bare program
                    // name.
                    int ix = progName.LastIndexOf('/');
                    if (ix >= 0)
                    {
                        progName = progName.Substring(ix + 1);
                    }
                    MACAddress = ftpFn.Substring(ftpFn.Length - 26);
                    MACAddress = MACAddress.Substring(0, 17);
                }
            }


            /// <summary>
            /// Downloads and parses each license file and keeps those whose program name equals
            /// progName and whose MAC address is one of the dongle MAC addresses. Hits are appended
            /// to whatever the two arrays already hold; the file name and its MAC address share the
            /// same index in both.
            /// </summary>
            private void createListOfDongleLicenseFilenames(string progName)
            {
                // Called before the loop, which reads allDonglesMACaddresses.
                createListOfDongleMACaddresses(false);
                // The cached list is reused when present; only a null or empty cache triggers a
                // new server listing.
                if ((licenseFileNames == null) || (licenseFileNames.Length == 0))
                {
                    licenseFileNames = getAllLicenseFileNames();
                }
                if (licenseFileNames.Length != 0)
                {
                    using (WebAccessFTP wa = new WebAccessFTP("jp"))
                    {
                        for (int i = 0; i < licenseFileNames.Length; i++)
                        {
                            bool isDongLic = false;
                            // If the constructor below throws, isDongLic stays false and that file
                            // is skipped, so one unreadable license does not stop the scan.
                            License lf = new License();
                            try
                            {
                                lf = new License(licenseFileNames[i], wa);

                                for (int d = 0; d < allDonglesMACaddresses.Length; d++)
                                {
                                    // ORs over all dongle addresses, so a match on any one of them
                                    // is enough.
                                    isDongLic = isDongLic || (allDonglesMACaddresses[d] == lf.MACAddress);
                                }
                                // The program name is compared exactly, with case mattering.
                                isDongLic = isDongLic && (progName == lf.licenseProgramName);
                            }
                            catch
                            {
                            }
                            if (isDongLic)
                            {
                                // Both arrays grow by one together, keeping file name and MAC
                                // address paired by index.
                                Array.Resize(ref allDongleLicenseFilenamesFTP, allDongleLicenseFilenamesFTP.Length + 1);
                                allDongleLicenseFilenamesFTP[allDongleLicenseFilenamesFTP.Length - 1] = licenseFileNames[i];
                                Array.Resize(ref allDongleLicenseMACforEach, allDongleLicenseMACforEach.Length + 1);
                                allDongleLicenseMACforEach[allDongleLicenseMACforEach.Length - 1] = lf.MACAddress;
                            }
                        }
                    }
                }
            }


            /// <summary>
            /// Unlike createListOfDongleLicenseFilenames, this judges each file by its name alone
            /// through getProgNameMACaddressOfLicenseFtp. It deletes those whose parsed program
            /// equals progName and whose parsed MAC address is a dongle address.
            /// </summary>
            private void deleteDongleLicenses(string progName)
            {
                createListOfDongleMACaddresses(false);
                if ((licenseFileNames == null) || (licenseFileNames.Length == 0))
                {
                    licenseFileNames = getAllLicenseFileNames();
                }
                if (licenseFileNames.Length != 0)
                {
                    using (WebAccessFTP waftp = new WebAccessFTP("jp"))
                    {
                        for (int i = 0; i < licenseFileNames.Length; i++)
                        {
                            string lfProgName, lfMACaddress;
                            getProgNameMACaddressOfLicenseFtp(licenseFileNames[i], out lfProgName, out lfMACaddress);
                            // The program name is checked first; the MAC address is tested only
                            // for files of the requested program.
                            bool isDongLic = (progName == lfProgName);
                            if (isDongLic)
                            {
                                bool isDongleMAC = false;
                                for (int d = 0; d < allDonglesMACaddresses.Length; d++)
                                {
                                    isDongleMAC = (isDongleMAC || (allDonglesMACaddresses[d] == lfMACaddress));
                                }
                                isDongLic = isDongleMAC;
                            }
                            if (isDongLic)
                            {
                                // Each delete failure is ignored on its own, so one failed delete
                                // does not stop the rest.
                                try
                                {
                                    waftp.deleteFile(licenseFileNames[i], false);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }

            }


            /// <summary>
            /// Publishes in a fixed order: save settings, check the source folder, move old files,
            /// optionally upload, optionally update the status file, update the public list,
            /// replace dongle licenses, then optionally copy and install. A missing folder, a
            /// second upload failure, a status file exception or a copy failure returns early and
            /// skips every later step.
            /// </summary>
            private async void bPublishSW_Click(object sender, EventArgs e)
            {
                // progNameSW is set by the name box events; with no name there is nothing to
                // publish.
                if (progNameSW == "")
                {
                    return;
                }
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                string[] lines = new string[11];
                lines[0] = ControlInfo.version + "1";
                lines[1] = ControlInfo.lmfProgNameSW + tbProgNameSW.Text;
                lines[2] = ControlInfo.lmfProgVersionSW + tbProgVersionSW.Text;
                lines[3] = ControlInfo.lmfUpgrade + cmbUpgrade.Text;
                lines[4] = ControlInfo.lmfLatestVersionFreeStatus + cmbLatestVersionFreeStatus.Text;
                lines[5] = ControlInfo.lmfRunAtStartUp + "N";
                if (cbRunAtStartUp.Checked)
                {
                    lines[5] = ControlInfo.lmfRunAtStartUp + "Y";
                }
                lines[6] = ControlInfo.lmfInstallOnThisPC + "N";
                if (cbInstallOnThisPC.Checked)
                {
                    lines[6] = ControlInfo.lmfInstallOnThisPC + "Y";
                }
                lines[7] = ControlInfo.lmfUpdateSwStatusFile + "N";
                if (cbUpdateSwStatusFile.Checked)
                {
                    lines[7] = ControlInfo.lmfUpdateSwStatusFile + "Y";
                }
                lines[8] = ControlInfo.lmfUploadSw + "N";
                if (cbUploadSw.Checked)
                {
                    lines[8] = ControlInfo.lmfUploadSw + "Y";
                }
                lines[9] = ControlInfo.lmfAssociatedFileExtension + tbAssociatedFileExtension.Text;
                lines[10] = ControlInfo.lmfIncludeAsPublicSW + "N";
                if (cbIncludeAsPublicSW.Checked)
                {
                    lines[10] = ControlInfo.lmfIncludeAsPublicSW + "Y";
                }

                // The settings are written twice: once under the program's name, and once as the
                // generic file that clearForm falls back to for programs without their own file.
                // Write failures are ignored and publishing goes on.
                try
                {
                    // save publish data for the specific program
                    LongPathWithRetries.File.WriteAllLines(FileNames.licenseManagementFormDataCookie(tbProgNameSW.Text), lines);
                }
                catch { }
                try
                {
                    // save publish data for the generic program (used after each program from the same version)
                    LongPathWithRetries.File.WriteAllLines(FileNames.licenseManagementFormDataCookie(null), lines);
                }
                catch { }

                // The build is taken from a subfolder of softwarePublishDirectory named after the
                // program. If it is missing, the handler stops before any file is moved or
                // uploaded.
                string swDir = softwarePublishDirectory + Path.DirectorySeparatorChar + progNameSW;
                if (!Directory.Exists(swDir))
                {
                    lErrorSwPublishing.Text = string.Format(LanguageDependentStrings.swPublishDirectoryNonExistingFormat, swDir);
                    Cursor.Current = savedCursor;
                    lErrorSwPublishing.ForeColor = Color.Red;
                    return;
                }

                // Old application files are moved before the upload starts.
                await moveOldApplicationFilesToCopyAsync(progNameSW);

                if (cbUploadSw.Checked)
                {
                    string upgrType = cmbUpgrade.Text;
                    SwStatusFile.updateRequirement swStatUpgrType = SwStatusFile.updateRequirement.updateRequired;
                    if (upgrType != "")
                    {
                        bool ok = Enum.TryParse(cmbUpgrade.Text, out swStatUpgrType);
                    }

                    // The upload is tried twice. A second failure logs, shows swPublishingFailed
                    // and ends the handler, so no status file, license or install step runs.
                    try
                    {
                        releaseSoftwareToFtp(progNameSW);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            releaseSoftwareToFtp(progNameSW);
                        }
                        catch (Exception ex2)
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 16818\r\n" + ex2.ToString());
                            lErrorSwPublishing.Text = LanguageDependentStrings.swPublishingFailed;
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                }

                // An empty cmbUpgrade text keeps updateRequired. Non-empty text that Enum.TryParse
                // cannot read sets the enum's default value. lastFree follows the same rule for
                // unreadable text.
                if (cbUpdateSwStatusFile.Checked)
                {
                    string upgrType = cmbUpgrade.Text;
                    SwStatusFile.updateRequirement swStatUpgrType = SwStatusFile.updateRequirement.updateRequired;
                    if (upgrType != "")
                    {
                        bool ok = Enum.TryParse(cmbUpgrade.Text, out swStatUpgrType);
                    }
                    try
                    {
                        SwStatusFile.free lastFree;
                        bool ok = Enum.TryParse(cmbLatestVersionFreeStatus.Text, out lastFree);
                        updateSwStatusFile(progNameSW, progVersionSW, lastFree, cbRunAtStartUp.Checked, swStatUpgrType);
                        // The SwStatusFileUnavailable flag decides which message is shown after
                        // updateSwStatusFile returns.
                        if (SwStatusFile.SwStatusFileUnavailable)
                        {
                            lErrorSwPublishing.ForeColor = Color.Red;
                            lErrorSwPublishing.Text = LanguageDependentStrings.updatingSwStatusFileFailed;
                            MessageBox mb = new MessageBox();
                            mb.Show(LanguageDependentStrings.updatingSwStatusFileFailed);
                        }
                        else
                        {
                            lErrorSwPublishing.ForeColor = Color.Blue;
                            lErrorSwPublishing.Text = LanguageDependentStrings.updatingSwStatusFileSucceeded;
                            MessageBox mb = new MessageBox();
                            mb.Show(LanguageDependentStrings.updatingSwStatusFileSucceeded, 3000);
                        }
                    }
                    catch (Exception ex1)
                    {
                        // An exception here ends the handler, skipping the public list, the dongle
                        // licenses and the install.
                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 16854\r\n" + ex1.ToString());
                        lErrorSwPublishing.Text = LanguageDependentStrings.updatingSwStatusFileFailed;
                        Cursor.Current = Cursors.Default;
                        return;
                    }
                }

                // check public program
                updatePublicSWList(progNameSW, cbIncludeAsPublicSW.Checked);

                {
                    // Old dongle licenses for this program are deleted before new ones are
                    // uploaded, one per dongle MAC address.
                    deleteDongleLicenses(tbProgNameSW.Text);
                    try
                    {
                        {
                            using (WebAccessFTP waftp = new WebAccessFTP("jp"))
                            {
                                for (int i = 0; i < allDonglesMACaddresses.Length; i++)
                                {
                                    // The serial is formatted from a zero-tick DateTime, the
                                    // version comes from the text box, and the run-at-startup
                                    // value is looked up on the FTP server. The three date
                                    // arguments are 750 days ahead, 365 days ahead and one minute
                                    // back, all in UTC.
                                    License lf = new License(string.Format(ControlInfo.licenseSerialNumberDateFormat, new DateTime(0L)), tbProgNameSW.Text,
                                        new DottedNumberString(tbProgVersionSW.Text, 0), runAtStartUpAccordingToFtp(tbProgNameSW.Text, out bool isPublicSW),
                                        true, true, allDonglesMACaddresses[i], "QUAVIVIA dongle license", "licenses@licensing.example",
                                        DateTime.UtcNow.AddDays(750), DateTime.UtcNow.AddDays(365), DateTime.UtcNow.AddMinutes(-1), 10, true);
                                    if (DebugTrace.verboseLevel >= 10)
                                    {
                                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 16905\r\n" + "Trying to upload the dongle license");
                                    }
                                    // Up to three tries with pauses of 5 s and then 10 s. If the
                                    // third try fails, the throw leaves the loop, so dongles after
                                    // this one get no license and the catch below reports failure.
                                    bool uploaded = uploadLicenseWithoutSavingOnPC(lf);
                                    if (!uploaded)
                                    {
                                        Thread.Sleep(5000);
                                        uploaded = uploadLicenseWithoutSavingOnPC(lf);
                                        if (!uploaded)
                                        {
                                            Thread.Sleep(10000);
                                            uploaded = uploadLicenseWithoutSavingOnPC(lf);
                                        }
                                    }
                                    if (!uploaded) throw new Exception(LanguageDependentStrings.creatingDongleLicensesFailed);
                                }
                                // Success is reported only after every dongle license uploaded.
                                // With no dongle addresses the loop is skipped and success is
                                // still shown.
                                lErrorSwPublishing.ForeColor = Color.Blue;
                                lErrorSwPublishing.Text = LanguageDependentStrings.creatingDongleLicensesSucceeded;
                                Refresh();
                                MessageBox mb = new MessageBox();
                                mb.Show(LanguageDependentStrings.creatingDongleLicensesSucceeded, 3000);
                            }
                        }
                    }
                    catch
                    {
                        lErrorSwPublishing.ForeColor = Color.Red;
                        lErrorSwPublishing.Text = LanguageDependentStrings.creatingDongleLicensesFailed;
                        MessageBox mb = new MessageBox();
                        mb.Show(LanguageDependentStrings.creatingDongleLicensesFailed);
                    }

                    // The install step runs whether or not the dongle licenses succeeded.
                    if (cbInstallOnThisPC.Checked)
                    {
                        try
                        {
                            // A copy failure returns here, so installDownloadedVersionSoftware
                            // never runs on a partial copy.
                            await copySoftwareToQUAVIVIAProgramFilesAsync(progNameSW);
                        }
                        catch (Exception ex1)
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 16940\r\n" + ex1.ToString());
                            lErrorSwPublishing.Text = LanguageDependentStrings.copySWOnPCFailed;
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        lErrorSwPublishing.ForeColor = Color.Blue;
                        lErrorSwPublishing.Text = LanguageDependentStrings.copySWOnPCSucceeded;
                        Refresh();
                        MessageBox mb = new MessageBox();
                        mb.Show(LanguageDependentStrings.copySWOnPCSucceeded, 3000);
                        lErrorSwPublishing.Text = LanguageDependentStrings.swPublished;
                        // A five-second pause before the downloaded version is installed.
                        Thread.Sleep(5000);
                        try
                        {
                            installDownloadedVersionSoftware(progNameSW);
                            lErrorSwPublishing.ForeColor = Color.Blue;
                            lErrorSwPublishing.Text = LanguageDependentStrings.installOnPCSucceeded;
                            mb = new MessageBox();
                            mb.Show(LanguageDependentStrings.installOnPCSucceeded, 3000);
                        }
                        catch
                        {
                            lErrorSwPublishing.ForeColor = Color.Red;
                            lErrorSwPublishing.Text = LanguageDependentStrings.installOnPCFailed;
                            mb = new MessageBox();
                            mb.Show(LanguageDependentStrings.installOnPCFailed, 3000);
                        }
                    }
                }
                // The colour goes back to red because several failure paths set only the label
                // text and rely on red being the current colour.
                Cursor.Current = savedCursor;
                lErrorSwPublishing.ForeColor = Color.Red;
            }


            /// <summary>
            /// The caption selects the mode: the useCookieData caption reloads saved data for the
            /// current name, while the clearData caption blanks the form. clearForm flips the
            /// caption each way.
            /// </summary>
            private void bClearDataCookieData_Click(object sender, EventArgs e)
            {
                bool doCookieData = LanguageDependentStringsIsAny.useCookieData(bClearDataCookieData.Text);
                clearForm(doCookieData, tbProgNameSW.Text);
            }


            /// <summary>
            /// Lists licenses that match every non-empty filter. The email is compared without
            /// regard to case, and the MAC address and program name exactly. With the date filter
            /// on, the file's UTC last-write time must lie strictly between the two pickers.
            /// </summary>
            private void bCreateFilteredLicenseList_Click(object sender, EventArgs e)
            {
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                if ((licenseFileNames == null) || (licenseFileNames.Length == 0))
                {
                    licenseFileNames = getAllLicenseFileNames();
                }
                if (licenseFileNames.Length != 0)
                {
                    tbLicenseList.Text = "";
                    using (WebAccessFTP wa = new WebAccessFTP("jp"))
                    {
                        for (int i = 0; i < licenseFileNames.Length; i++)
                        {
                            try
                            {
                                bool show = false;
                                // The License constructor downloads and parses the file; if it or
                                // a filter step throws, that file is silently left out of the
                                // list.
                                License lf = new License(licenseFileNames[i], wa);
                                {
                                    show = true;
                                    if (tbUserEmail.Text != "")
                                    {
                                        show = show && (tbUserEmail.Text.ToLower() == lf.userEmail.ToLower());
                                    }
                                    if (tbUserMacAddress.Text != "")
                                    {
                                        show = show && (tbUserMacAddress.Text == lf.MACAddress);
                                    }
                                    if (tbProgramNameLic.Text != "")
                                    {
                                        show = show && (tbProgramNameLic.Text == lf.licenseProgramName);
                                    }
                                    if (cbFilterDates.Checked)
                                    {
                                        DateTime ftpLastChange = wa.getLastWriteTimeUTC(licenseFileNames[i], false);
                                        show = show && ((ftpLastChange > dtpStart.Value) && (ftpLastChange < dtpEnd.Value));
                                    }
                                    if (show)
                                    {
                                        // Each match adds two lines: the server path, then MAC
                                        // address, email and serial number joined by " --- ".
                                        tbLicenseList.Text += licenseFileNames[i] + "\r\n" + lf.MACAddress + " --- " + lf.userEmail + " --- " + lf.licenseSerialNr + "\r\n";
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    // Shown when no file matched the filters, as well as when the server listing
                    // is empty.
                    if (tbLicenseList.Text == "") tbLicenseList.Text = LanguageDependentStrings.noLicensesWithMatchingCharacteristicsFound;
                }
                else
                {
                    tbLicenseList.Text = LanguageDependentStrings.noLicensesWithMatchingCharacteristicsFound;
                }
                Cursor.Current = savedCursor;
            }


            /// <summary>
            /// Has two modes, chosen by the filename box. When it is empty, a new license is edited
            /// in a modal dialog, uploaded on OK and its key emailed to the user. Otherwise the
            /// named server file is found and opened in a non-modal viewer.
            /// </summary>
            private void bEditCreateLicense_Click(object sender, EventArgs e)
            {
                Cursor savedCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                lErrorEditLicensing.Text = "";

                if (tbLicenseFilename.Text == "")
                {
                    // create License
                    License[] lf = new License[1];
                    // The new license's serial is formatted from the current UTC time. Its three
                    // dates are six months ahead, five months ahead and one minute back.
                    lf[0] = new License(string.Format(ControlInfo.licenseSerialNumberDateFormat, DateTime.UtcNow), "", DottedNumberString.dns_00_00, false, false, true,
                        "", "", "", DateTime.UtcNow.AddMonths(6), DateTime.UtcNow.AddMonths(5), DateTime.UtcNow.AddMinutes(-1), 30, false);

                    LicenseViewerEditorSelectorForm lvesf = new LicenseViewerEditorSelectorForm(lf, false, false, false, true);
                    if (lvesf.ShowDialog() == DialogResult.OK)
                    {
                        // The same three-try upload with 5 s and 10 s pauses as for dongle
                        // licenses.
                        bool uploaded = uploadLicenseWithoutSavingOnPC(lf[0]);
                        if (!uploaded)
                        {
                            Thread.Sleep(5000);
                            uploaded = uploadLicenseWithoutSavingOnPC(lf[0]);
                            if (!uploaded)
                            {
                                Thread.Sleep(10000);
                                uploaded = uploadLicenseWithoutSavingOnPC(lf[0]);
                            }
                        }
                        if (uploaded)
                        {
                            using (WebAccessSMTP smtp = new WebAccessSMTP((DebugTrace.verboseLevel >= 90)))
                            {
                                if (DebugTrace.verboseLevel >= 90)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 17060\r\n" + "WebAccessTools - ready for sending smtp message");
                                }
                                // Mail errors are swallowed. The license is already on the server,
                                // and no confirmation box appears in that case.
                                try
                                {
                                    smtp.sendTextMessage("no-reply@licensing.example", lf[0].userEmail, "",
                                            "licenses@licensing.example",
                                            "QUAVIVIA Software License Key - " + lf[0].licenseProgramName + " - " + lf[0].userEmail,
                                            string.Format(LanguageDependentStrings.licenseKeyMessageBodyFormat, lf[0].userName, lf[0].licenseProgramName, lf[0].licenseSerialNr),
                                            "utf-8");
                                    if (DebugTrace.verboseLevel >= 10)
                                    {
                                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 17074\r\n" + "License key email sent to <" + lf[0].userEmail + ">");
                                    }
                                    MessageBox mb = new MessageBox();
                                    mb.Show("The license with serial/key " + lf[0].licenseSerialNr + " was emailed to " + lf[0].userEmail);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            // the license was not saved to the QUAVIVIA ftp. There is no use in still sending the license to the client.
                            MessageBox mb = new MessageBox();
                            mb.Show("TopLevelClasses.cs - 2023-11-29 11:46 - line 17085\r\nLicense could not be generated (= could not be saved on QUAVIVIA ftp)");
                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 17087\r\n" + "License could not be generated (= could not be saved on QUAVIVIA ftp)");
                            }
                        }
                    }
                    else
                    {
                        MessageBox mb = new MessageBox();
                        mb.Show("As the updates were not saved, no license was created.");
                    }
                    Cursor.Current = savedCursor;
                    return;
                }

                // The typed name takes one of three forms. A full path that starts with
                // licensesDirFtp is used as is. Text that starts with the literal prefix checked
                // below is matched against the directory listing. Anything else gets
                // licensesDirFtp plus "/" in front.
                string licFn = tbLicenseFilename.Text.Trim();
                using (WebAccessFTP waftp = new WebAccessFTP("jp"))
                {
                    if (!licFn.StartsWith(FileNames.licensesDirFtp))
                    {
                        if (licFn.StartsWith("QUAVIVIA"))
                        {
                            string[] fileNames = waftp.getFiles(FileNames.licensesDirFtp, false, false);
                            bool found = false;
                            int i = 0;
                            while ((i < fileNames.Length) && !found)
                            {
                                // Takes the first listed path that contains the typed text
                                // anywhere. If none does, licFn stays as typed, fileExists fails
                                // and licenseFileNotFound is shown.
                                found = (fileNames[i].IndexOf(licFn) >= 0);
                                i++;
                            }
                            if (found)
                            {
                                // i has already moved past the match, hence i - 1.
                                licFn = fileNames[i - 1];
                            }
                        }
                        else
                        {
                            licFn = FileNames.licensesDirFtp + "/" + tbLicenseFilename.Text.Trim();
                        }
                    }
                    if (waftp.fileExists(licFn, false))
                    {
                        try
                        {
                            License lfSelectedOld = new License(licFn, waftp);
                            License[] lfSelected = new License[] { lfSelectedOld };
                            LicenseViewerEditorSelectorForm lvesf = new LicenseViewerEditorSelectorForm(lfSelected, false, false, true, false);
                            // Show returns at once, so the handler goes on to restore the cursor
                            // while the viewer stays open.
                            lvesf.Show();
                        }
                        catch (Exception ex)
                        {
                            // A load failure puts the full exception text into the label.
                            lErrorEditLicensing.Text = ex.ToString();
                        }
                    }
                    else
                    {
                        lErrorEditLicensing.Text = LanguageDependentStrings.licenseFileNotFound;
                        Cursor.Current = savedCursor;
                    }
                }
                Cursor.Current = savedCursor;
            }


            #region Form event handlers

            private void tbProgVersionSW_TextChanged(object sender, EventArgs e)
            {
                // Parsed on every keystroke; publishing passes progVersionSW to
                // updateSwStatusFile.
                progVersionSWT = tbProgVersionSW.Text;
                progVersionSW = new DottedNumberString(progVersionSWT, 0);
            }

            private void tbProgNameSW_TextChanged(object sender, EventArgs e)
            {
                progNameSW = tbProgNameSW.Text;
                lErrorSwPublishing.Text = "";
                // Publishing stays disabled while the name is being typed, until the Leave handler
                // runs clearForm for the final name.
                progNameSWChanging = true;
                bPublishSW.Enabled = false;
            }

            private void tbProgNameSW_Enter(object sender, EventArgs e)
            {
                // This flag tells clearForm to keep a typed name that has no saved settings file.
                progNameSWChangingEntered = true;
            }

            private void tbProgNameSW_Leave(object sender, EventArgs e)
            {
                progNameSW = tbProgNameSW.Text;
                progNameSWChanging = false;
                // clearForm must run before progNameSWChangingEntered is reset, because it reads
                // that flag to decide whether to keep the typed name.
                clearForm(true, progNameSW);
                progNameSWChangingEntered = false;
                bPublishSW.Enabled = true;
            }


            /// <summary>
            /// Public software needs both the upload and the status file update, so the user is
            /// asked to turn both on. Answering No unchecks the public box instead. That raises
            /// this handler again with Checked false, which does nothing.
            /// </summary>
            private void cbIncludeAsPublicSW_CheckedChanged(object sender, EventArgs e)
            {
                if (cbIncludeAsPublicSW.Checked)
                {
                    if ((!cbUploadSw.Checked) || (!cbUpdateSwStatusFile.Checked))
                    {
                        MessageBox mb = new MessageBox();
                        DialogResult dr = mb.Show("Public SW needs to be uploaded to the FTP. OK?", "Public SW needs to be uploaded", System.Windows.Forms.MessageBoxButtons.YesNo, 1);
                        if (dr == DialogResult.Yes)
                        {
                            cbUploadSw.Checked = true;
                            cbUpdateSwStatusFile.Checked = true;
                        }
                        else
                        {
                            cbIncludeAsPublicSW.Checked = false;
                        }
                    }
                }
            }

            private void dtpStart_ValueChanged(object sender, EventArgs e)
            {
                // Changing either picker turns the date filter on by itself, so a chosen range is
                // never ignored.
                cbFilterDates.Checked = true;
            }

            private void dtpEnd_ValueChanged(object sender, EventArgs e)
            {
                cbFilterDates.Checked = true;
            }

            #endregion



            /// <summary>
            /// Mirrors every server file under FileNames.standardPrefix into a chosen local folder.
            /// The button is disabled meanwhile, and a cancelled dialog downloads nothing.
            /// </summary>
            private void bDownloadFTPsite_Click(object sender, EventArgs e)
            {
                bDownloadFTPsite.Enabled = false;
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                fbd.Description = LanguageDependentStrings.selectFolderCompleteFTPdownload;
                DialogResult dr = fbd.ShowDialog();
                string localTopDir = fbd.SelectedPath;
                if (dr == DialogResult.OK)
                {
                    string removePrefix = FileNames.standardPrefix;
                    using (WebAccessFTP wa = new WebAccessFTP("jp"))
                    {
                        Cursor savedCursor = Cursor.Current;
                        Cursor.Current = Cursors.WaitCursor;
                        string[] allFtpFiles = wa.getFiles(removePrefix, false, true);
                        foreach (string fn in allFtpFiles)
                        {
                            // The local path keeps only the text after the first occurrence of the
                            // prefix, so anything before the prefix in the server path is dropped
                            // as well.
                            string newFn = localTopDir + Path.DirectorySeparatorChar + fn.Substring(fn.IndexOf(removePrefix) + removePrefix.Length);
                            // Each file's target folder is created before its download, so nested
                            // server folders are rebuilt locally.
                            LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(newFn));
                            wa.download(fn, newFn, false);
                        }
                        Cursor.Current = savedCursor;
                    }
                }
                bDownloadFTPsite.Enabled = true;
            }

        }
    }
}
