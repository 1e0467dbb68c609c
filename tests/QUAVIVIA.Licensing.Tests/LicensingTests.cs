/*
 * Tests the license lifecycle against the local FTP server and the mail server's maildir. Covered
 * are the startup check without a license, trial requests for a public program, Verify's refusals,
 * wrong-key registration, the round trip of license files, the public and downloadable flags with
 * their cookie, command-line file associations, and the viewer and selector form. The constructor
 * resets the site through Servers.FreshSite and empties the maildir's new folder, so each test
 * sees only the licenses and mails it makes itself. NewLicense builds paid licenses whose serial
 * comes from the current UTC time, bound either to this PC's MAC or to another one.
 */
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class LicensingTests
    {
        /// <summary>
        /// Read once for the whole class; only licenses bound to this MAC string are the kind
        /// Verify can accept on this machine.
        /// </summary>
        static readonly string thisPC = MacAddresses.PrimaryMacAddressString();

        public LicensingTests()
        {
            Servers.FreshSite();
            foreach (string f in Directory.GetFiles(Servers.Maildir + "/new")) File.Delete(f);
        }

        /// <summary>
        /// The serial is DateTime.UtcNow formatted with licenseSerialNumberDateFormat, so two
        /// licenses made within that format's resolution get the same serial. That is why the
        /// viewer test moves the second one on by a second. The notice date is 10 days before
        /// validity, the next online check is 20 days ahead, and the check frequency is 10 days.
        /// </summary>
        static License NewLicense(string program, string mac, DateTime validity, bool keyEntered) =>
            new License(string.Format(License.ControlInfo.licenseSerialNumberDateFormat, DateTime.UtcNow), program, new DottedNumberString(ExecutingProgram.ProgramVersion, 0),
                false, true, false, mac, "Tester", "tester@example.com", validity, validity.AddDays(-10), DateTime.UtcNow.AddDays(20), 10, keyEntered);

        [Fact]
        public void WithoutALicenseAndNotPublicTheCheckRefuses()
        {
            bool started;
            using (Ui ui = new Ui(Ui.Ok, Ui.Ok))
            {
                // FreshSite left an empty public list, so a forced public check finds the program
                // not public and no trial is possible. Both refusal messages follow and the check
                // returns false.
                started = CommonInitializations.licenseInitializationAlwaysReturn(true, forcePublicCheck: true);
                // Each recorded text is cut at its first '|' and trimmed, so only the part before
                // it is compared.
                Assert.Equal(new[] { Ui.Flat(License.LanguageDependentStrings.noTrialLicensePossible), Ui.Flat(CommonLanguageDependentStrings.commonInitializationStartingLicensingFailed) },
                    ui.texts.Select(t => t.Split('|')[0].Trim()));
            }
            Assert.False(started);
            Assert.Null(CommonFilenamesAndControlInfo.licenseForThis);
        }

        [Fact]
        public void APublicProgramRequestsATrialLicenseThatIsUploadedAndMailed()
        {
            // Listing the program as public makes a trial request possible.
            Servers.Put(License.FileNames.publicSoftwareList, ExecutingProgram.ProgramName);
            CommonInitializations.setProgramIsPublicDownloadable(true);
            // The first handler fills in name and email and requests a license; the second cancels
            // key entry. findLicenseForThisApplication therefore returns null even though a trial
            // was uploaded and mailed.
            using (new Ui(request =>
                {
                    Assert.True(Ui.Find<Button>(request, "bRequestLicense").Visible);
                    Ui.Find<TextBox>(request, "tbUserName").Text = "Trial User";
                    Ui.Find<TextBox>(request, "tbUserEmail").Text = "trial@example.com";
                    Ui.Click("bRequestLicense")(request);
                },
                keyEntry => { Assert.True(Ui.Find<TextBox>(keyEntry, "tbLicenseKey").Visible); Ui.Click("bCancel")(keyEntry); }))
                Assert.Null(License.findLicenseForThisApplication());

            // Exactly one license file must be on the server: the trial.
            string file = Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)).Single();
            License trial = new License(License.FileNames.licensesDirFtp + "/" + Path.GetFileName(file), new WebAccessFTP());
            Assert.Equal((ExecutingProgram.ProgramName, thisPC, "trial@example.com", false), (trial.licenseProgramName, trial.MACAddress, trial.userEmail, trial.serialNrEnteredByUser));
            // A window of 29 to 31 days around now allows for timing around a validity of about
            // thirty days.
            Assert.InRange(trial.licenseValidityDateUTC, DateTime.UtcNow.AddDays(29), DateTime.UtcNow.AddDays(31));
            // The maildir was emptied in the constructor, so the single file is the trial's mail.
            // It carries the serial and is addressed to the user.
            MimeMessage mail = MimeMessage.Load(Directory.GetFiles(Servers.Maildir + "/new").Single());
            Assert.Contains(trial.licenseSerialNr!, mail.TextBody);
            Assert.Equal("trial@example.com", mail.To.Mailboxes.Single().Address);
        }

        [Fact]
        public void VerifyRefusesAnotherProgramAnotherPCAnExpiredLicenseAndAKeyNeverEntered()
        {
            // Each license differs from an acceptable one in one field: the program name (loaded
            // back from a saved file), the MAC address, a validity 11 days in the past, or
            // serialNrEnteredByUser false. Verify must refuse every one of them.
            NewLicense("QUAVIVIA.Other", thisPC, DateTime.UtcNow.AddDays(30), true).saveLicense("other.dvecslic");
            Assert.False(new License("other.dvecslic").Verify(silent: true));
            Assert.False(NewLicense(ExecutingProgram.ProgramName, "01-02-03-04-05-06", DateTime.UtcNow.AddDays(30), true).Verify(silent: true));
            Assert.False(NewLicense(ExecutingProgram.ProgramName, thisPC, DateTime.UtcNow.AddDays(-11), true).Verify(silent: true));
            Assert.False(NewLicense(ExecutingProgram.ProgramName, thisPC, DateTime.UtcNow.AddDays(30), false).Verify(silent: true));
        }

        [Fact]
        public void RegisteringAWrongKeyIsRefused()
        {
            using Ui ui = new Ui(keyEntry =>
            {
                Assert.False(Ui.Find<TextBox>(keyEntry, "tbUserEmail").Visible);
                // FreshSite left the server's license folder empty, so this serial-shaped key
                // matches no license. The last recorded text must be the invalid-key message.
                Ui.Find<TextBox>(keyEntry, "tbLicenseKey").Text = "QUAVIVIA_20240101000000123";
                Ui.Click("bVerifyLicenseKey")(keyEntry);
            }, Ui.Ok, Ui.Ok, Ui.Ok);
            License.registerPaidForLicense();

            Assert.Contains(Ui.Flat(License.LanguageDependentStrings.enteredLicKeyNotValid), ui.texts.Last());
        }

        [Fact]
        public void ALicenseFileIsSavedLocallyAndOnTheServerReadBackAndDeleted()
        {
            // A fixed UTC validity date, so the read-back values can be compared exactly.
            License lic = NewLicense("QUAVIVIA.Theta", "0A-1B-2C-3D-4E-5F", new DateTime(2031, 4, 5, 6, 7, 8, DateTimeKind.Utc), true);
            lic.runAtStartUp = true;
            // The local file and the FTP file get the same name, built by constructLicenseFilename
            // with both flags true.
            string local = License.FileNames.userLicensesDir + "/" + lic.constructLicenseFilename(true, true);
            string ftp = License.FileNames.licensesDirFtp + "/" + lic.constructLicenseFilename(true, true);

            lic.saveLicense("", updateFtpFile: true);

            // The license is read back twice, from the local file and through FTP, and each copy
            // must match in every field.
            foreach (License back in new[] { new License(local), new License(ftp, new WebAccessFTP()) })
            {
                Assert.Equal((lic.licenseSerialNr, lic.licenseProgramName, lic.licenseProgramVersion.ToString(), true, true, false),
                    (back.licenseSerialNr, back.licenseProgramName, back.licenseProgramVersion.ToString(), back.runAtStartUp, back.paidLicense, back.temporarilyFree));
                Assert.Equal((lic.MACAddress, lic.userName, lic.userEmail, lic.onlineCheckFreqDays, true), (back.MACAddress, back.userName, back.userEmail, back.onlineCheckFreqDays, back.serialNrEnteredByUser));
                Assert.Equal((lic.licenseValidityDateUTC, lic.nextValidityNoticeDateUTC), (back.licenseValidityDateUTC, back.nextValidityNoticeDateUTC));
                // Compared as text to the second, so parts below a second are ignored.
                Assert.Equal(lic.nextOnLineCheckDateUTC.ToString("yyyy-MM-dd HH:mm:ss"), back.nextOnLineCheckDateUTC.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            // The user's email must not appear as plain text in the local file.
            Assert.DoesNotContain("tester@example.com", File.ReadAllText(local));

            // Deleting with tryDeleteOnFtp removes both the local file and the server copy.
            lic.deleteLicense("", tryDeleteOnFtp: true);
            Assert.False(File.Exists(local));
            Assert.False(File.Exists(Servers.Local(ftp)));
        }

        [Fact]
        public void PublicAndDownloadableAreReadFromTheServerOnceAndThenFromTheCookie()
        {
            // The program is listed along with another one, and the zip is put only for its
            // presence; its content is not an archive.
            Servers.Put(License.FileNames.publicSoftwareList, "QUAVIVIA.Other", ExecutingProgram.ProgramName);
            Servers.Put(License.FileNames.downloadableSwDirFtp + "/" + ExecutingProgram.ProgramName + ".zip", "zip");

            CommonInitializations.setProgramIsPublicDownloadable(true);
            Assert.True(CommonFilenamesAndControlInfo.softwareIsPublic && CommonFilenamesAndControlInfo.softwareIsDownloadable);

            // The server is cleared, yet without forceCheck the flags stay true, read from the
            // cookie. With forceCheck the server is read again and both become false.
            Servers.FreshSite();
            CommonInitializations.setProgramIsPublicDownloadable();
            Assert.True(CommonFilenamesAndControlInfo.softwareIsPublic && CommonFilenamesAndControlInfo.softwareIsDownloadable);
            CommonInitializations.setProgramIsPublicDownloadable(forceCheck: true);
            Assert.False(CommonFilenamesAndControlInfo.softwareIsPublic || CommonFilenamesAndControlInfo.softwareIsDownloadable);
        }

        [Fact]
        public void AFileFromTheCommandLineIsOpenedOnlyWithAnAssociatedExtension()
        {
            // The status file lists qvl as this program's associated extension.
            Servers.Put("/quavivia_software/protected/sw_status_file_32.txt", "Version: 3.2", "Program Name: " + ExecutingProgram.ProgramName,
                "File Associations: qvl", "Latest Program Version: 1.0", "Latest Version Temporarily Free: charged", "Run At StartUp: N");
            File.WriteAllText("data.qvl", "");
            File.WriteAllText("data.txt", "");

            // A .qvl argument is accepted and returned as the file to open. A .txt argument is
            // refused: opened becomes "" and the message names the extension.
            Assert.True(CommonInitializations.getDoubleClickedOpeningFile(new[] { "data.qvl" }, out string opened));
            Assert.Equal("data.qvl", opened);
            using Ui ui = new Ui(Ui.Ok);
            Assert.False(CommonInitializations.getDoubleClickedOpeningFile(new[] { "data.txt" }, out opened));
            Assert.Equal("", opened);
            Assert.Contains("txt", ui.texts.Single());
        }

        [Fact]
        public void TheViewerShowsSeveralLicensesSelectsAndSavesOnlyWhenChangesAreAllowed()
        {
            License[] licenses = { NewLicense("QUAVIVIA.Iota", "0A-0A-0A-0A-0A-0A", DateTime.UtcNow.AddDays(30), true),
                                   NewLicense("QUAVIVIA.Kappa", "0B-0B-0B-0B-0B-0B", DateTime.UtcNow.AddDays(30), true) };
            // Moves the second serial on by a second, so the two licenses cannot share a serial.
            // The saved file is later matched by the first one's serial.
            licenses[1].licenseSerialNr = string.Format(License.ControlInfo.licenseSerialNumberDateFormat, DateTime.UtcNow.AddSeconds(1));
            using License.LicenseViewerEditorSelectorForm viewer = new License.LicenseViewerEditorSelectorForm(licenses, true, false, true);
            viewer.Show();
            Assert.Equal(new[] { "QUAVIVIA.Iota", "QUAVIVIA.Kappa" }, viewer.tbProgramName.Select(t => t.Text));

            // Checking index 1 and then index 0 leaves only index 0 checked, so the radio buttons
            // exclude each other.
            viewer.rbSelection[1].Checked = true;
            viewer.rbSelection[0].Checked = true;
            Assert.Equal(new[] { true, false }, viewer.rbSelection.Select(r => r.Checked));

            viewer.tbUserName[0].Text = "Changed Name";
            using (Ui ui = new Ui(Ui.Ok))
            {
                // Saving while changes are not allowed shows the changes-not-allowed message and
                // writes nothing to the server.
                viewer.bSaveUpdates.PerformClick();
                Assert.Contains(Ui.Flat(License.LanguageDependentStrings.changesNotAllowed), ui.texts.Single());
            }
            Assert.Empty(Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)));

            // Once changes are allowed, the edited first license is saved to the server under a
            // file name that holds its serial.
            viewer.cbAllowChanges.Checked = true;
            viewer.bSaveUpdates.PerformClick();
            string saved = Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)).Single();
            Assert.Equal("Changed Name", new License(License.FileNames.licensesDirFtp + "/" + Path.GetFileName(saved), new WebAccessFTP()).userName);
            Assert.Contains(licenses[0].licenseSerialNr!, saved);

            using License.LicenseViewerEditorSelectorForm selector = new License.LicenseViewerEditorSelectorForm(licenses, true);
            // The handler checks the second radio button, clicks bSelectLicense and expects the
            // dialog to close with OK. The selection stays on the second license afterwards.
            using (new Ui(f => { selector.rbSelection[1].Checked = true; Ui.Click("bSelectLicense")(f); Assert.Equal(DialogResult.OK, f.DialogResult); }))
                Assert.Equal(DialogResult.OK, selector.ShowDialog());
            Assert.True(selector.rbSelection[1].Checked);
        }
    }
}
