/*
 * Runs the license management form and the FTP access class against the test site. FtpJobsTests
 * builds and shows a fresh form per test and finds its controls by name through C. It drives jobs
 * by filling fields and clicking buttons: downloading the whole site, filtering licenses,
 * publishing software, loading saved field data and editing a license. Results are checked on the
 * files at the paths Servers.Local gives and by reading licenses back from the server.
 * WebAccessFtpTests exercises WebAccessFTP's file operations directly.
 */
using System.IO.Compression;
using System.Windows.Forms;
using FluentFTP.Exceptions;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class FtpJobsTests : IDisposable
    {
        readonly License.LicenseManagementForm form;

        /// <summary>
        /// The form is shown, not just built, because Focus in the cookie test only works on a
        /// visible form. xUnit disposes the form after each test through IDisposable.
        /// </summary>
        public FtpJobsTests()
        {
            Servers.FreshSite();
            form = new License.LicenseManagementForm();
            form.Show();
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Looks up a control of type T by name on this test's form.
        /// </summary>
        T C<T>(string name) where T : Control => Ui.Find<T>(form, name);

        /// <summary>
        /// Builds a license with version 2.1 and three dates set 60, 50 and 20 days ahead. Its
        /// serial number is the given date written in the license serial number format.
        /// </summary>
        static License NewLicense(DateTime serialDate, string program, string mac, string email) =>
            new License(string.Format(License.ControlInfo.licenseSerialNumberDateFormat, serialDate), program, new DottedNumberString("2.1"),
                false, true, false, mac, "User " + email, email, DateTime.UtcNow.AddDays(60), DateTime.UtcNow.AddDays(50), DateTime.UtcNow.AddDays(20), 10);

        [Fact]
        public void DownloadFtpSiteCopiesEveryFileKeepingTheTree()
        {
            Servers.Put("/quavivia_software/protected/licenses/a.dvecslic", "license a");
            Servers.Put("/quavivia_software/user_manuals/EN/QUAVIVIA_X_UserManual.pdf", "manual");
            // A full path, so that the folder choice and the later reads refer to the same place.
            string target = Path.GetFullPath("downloaded site");

            using (new Ui(Ui.ChooseFolder(target)))
                C<Button>("bDownloadFTPsite").PerformClick();

            // The site's folder tree below its root is expected under the target. Trim ignores
            // surrounding whitespace such as a trailing newline.
            Assert.Equal("license a", File.ReadAllText(target + "/protected/licenses/a.dvecslic").Trim());
            Assert.Equal("manual", File.ReadAllText(target + "/user_manuals/EN/QUAVIVIA_X_UserManual.pdf").Trim());
            Assert.True(File.Exists(target + "/protected/public_software.txt"));

            System.Text.Encoding bytes = System.Text.Encoding.GetEncoding("ISO-8859-1");   // the account's password comes from the setting, not the program
            // The variable's UTF-16 bytes are read back as ISO-8859-1, one char per byte, and the
            // assembly file is read the same way. The search therefore finds the password wherever
            // the binary holds it as a UTF-16 string.
            string password = bytes.GetString(System.Text.Encoding.Unicode.GetBytes(Environment.GetEnvironmentVariable("QUAVIVIA_FTP_PASSWORD_JP")!));
            Assert.DoesNotContain(password, bytes.GetString(File.ReadAllBytes(typeof(WebAccessFTP).Assembly.Location)));
        }

        [Fact]
        public void FilteredLicenseListShowsExactlyTheMatchingLicenses()
        {
            // The three serial dates differ only in their milliseconds, so the serial numbers are
            // expected to keep the licenses apart. a and b share a MAC and an email, while a and c
            // share a program.
            License a = NewLicense(new DateTime(2024, 1, 2, 3, 4, 5, 101), "QUAVIVIA.Alpha", "00-11-22-33-44-55", "ann@example.com");
            License b = NewLicense(new DateTime(2024, 1, 2, 3, 4, 5, 202), "QUAVIVIA.Beta", "00-11-22-33-44-55", "ann@example.com");
            License c = NewLicense(new DateTime(2024, 1, 2, 3, 4, 5, 303), "QUAVIVIA.Alpha", "66-77-88-99-AA-BB", "bob@example.com");
            Assert.All(new[] { a, b, c }, l => Assert.True(License.uploadLicenseWithoutSavingOnPC(l)));
            // Sets the three filters, builds the list and reports which of a, b and c appear in it
            // by serial number, always in that order.
            string[] List(string email, string mac, string program)
            {
                C<TextBox>("tbUserEmail").Text = email;
                C<TextBox>("tbUserMacAddress").Text = mac;
                C<TextBox>("tbProgramNameLic").Text = program;
                C<Button>("bCreateFilteredLicenseList").PerformClick();
                return new[] { a, b, c }.Where(l => C<TextBox>("tbLicenseList").Text.Contains(l.licenseSerialNr!)).Select(l => l.licenseSerialNr!).ToArray();
            }

            // An upper-case email still matches, so the email filter is expected to ignore case.
            Assert.Equal(new[] { a.licenseSerialNr, b.licenseSerialNr }, List("ANN@example.com", "", ""));
            Assert.Equal(new[] { c.licenseSerialNr }, List("", "66-77-88-99-AA-BB", ""));
            Assert.Equal(new[] { a.licenseSerialNr, c.licenseSerialNr }, List("", "", "QUAVIVIA.Alpha"));
            // A window from yesterday to tomorrow is expected to keep all three licenses, even
            // though their serial dates lie in the past.
            C<DateTimePicker>("dtpStart").Value = DateTime.Now.AddDays(-1);
            C<DateTimePicker>("dtpEnd").Value = DateTime.Now.AddDays(1);
            Assert.Equal(3, List("", "", "").Length);
            // End is moved before start, giving a window wholly in the past. It matches nothing
            // and shows the no-match text in place of a list.
            C<DateTimePicker>("dtpEnd").Value = DateTime.Now.AddDays(-1);
            C<DateTimePicker>("dtpStart").Value = DateTime.Now.AddDays(-3);
            Assert.Empty(List("", "", ""));
            Assert.Equal(License.LanguageDependentStrings.noLicensesWithMatchingCharacteristicsFound, C<TextBox>("tbLicenseList").Text);
        }

        /// <summary>
        /// Fills the publishing fields, presses bPublishSW and pumps messages until the wait cursor
        /// is gone and the error label holds some text. When untilLabel is given, it waits for
        /// exactly that text; 120 bounds the wait.
        /// </summary>
        void Publish(string program, string version, bool includeAsPublic, string? untilLabel = null)
        {
            C<TextBox>("tbProgNameSW").Text = program;
            C<TextBox>("tbProgVersionSW").Text = version;
            C<ComboBox>("cmbUpgrade").Text = "updateRequired";
            C<ComboBox>("cmbLatestVersionFreeStatus").Text = "freeForLicensee";
            C<CheckBox>("cbRunAtStartUp").Checked = true;
            C<CheckBox>("cbUploadSw").Checked = true;
            C<CheckBox>("cbUpdateSwStatusFile").Checked = true;
            using (new Ui(Ui.Ok, Ui.Ok))   // a question's Yes, a message's OK
            {
                C<CheckBox>("cbIncludeAsPublicSW").Checked = includeAsPublic;
                // PerformClick does nothing on a disabled button, so the button is enabled first.
                C<Button>("bPublishSW").Enabled = true;
                C<Button>("bPublishSW").PerformClick();
                Servers.PumpUntil(() => Cursor.Current != Cursors.WaitCursor && C<Label>("lErrorSwPublishing").Text != "" && (untilLabel == null || C<Label>("lErrorSwPublishing").Text == untilLabel), 120);
            }
        }

        [Fact]
        public void PublishSoftwareUploadsTheZipAndUpdatesTheStatusFileAndPublicList()
        {
            // Creates a folder in the first publish directory with an Application Files subfolder
            // and an .application manifest.
            string published = License.FileNames.softwarePublishDirectory[0] + "/QUAVIVIA.Gamma";
            Directory.CreateDirectory(published + "/Application Files/v1");
            File.WriteAllText(published + "/QUAVIVIA.Gamma.application", "manifest");
            using (var f = new License.LicenseManagementForm()) { }   // the publish folder now exists: a new form takes it
            // The dongle list holds this MAC and a license for it exists, so publishing can
            // replace that dongle license.
            Servers.Put(License.FileNames.quaviviaDongles, "0D-0D-0D-0D-0D-0D");
            License.uploadLicenseWithoutSavingOnPC(NewLicense(new DateTime(2024, 1, 2), "QUAVIVIA.Gamma", "0D-0D-0D-0D-0D-0D", "dongle@example.com"));

            Publish("QUAVIVIA.Gamma", "3.1", true);
            // Waits for the status file as well before reading it.
            Servers.PumpUntil(() => File.Exists(Servers.Local("/quavivia_software/protected/sw_status_file_32.txt")));

            // The zip holds the manifest at its root, under its bare name.
            using (ZipArchive zip = ZipFile.OpenRead(Servers.Local(License.FileNames.downloadableSwDirFtp + "/QUAVIVIA.Gamma.zip")))
                Assert.Contains(zip.Entries, e => e.FullName == "QUAVIVIA.Gamma.application");
            string[] status = File.ReadAllLines(Servers.Local("/quavivia_software/protected/sw_status_file_32.txt"));
            // Each publishing setting is written as a 'Name: value' line, and a checked Run At
            // StartUp becomes Y.
            Assert.Contains("Program Name: QUAVIVIA.Gamma", status);
            Assert.Contains("Latest Program Version: 3.1", status);
            Assert.Contains("Latest Version Temporarily Free: freeForLicensee", status);
            Assert.Contains("Run At StartUp: Y", status);
            // Including the program as public adds its name to the public list, and the form's
            // field values are saved locally per program.
            Assert.Contains("QUAVIVIA.Gamma", File.ReadAllLines(Servers.Local(License.FileNames.publicSoftwareList)));
            Assert.True(File.Exists(License.FileNames.licenseManagementFormDataCookie("QUAVIVIA.Gamma")));
            string dongleLicense = Path.GetFileName(Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)).Single());   // the old one deleted
            // The replacement dongle license carries the Run At StartUp setting.
            Assert.True(new License(License.FileNames.licensesDirFtp + "/" + dongleLicense, new WebAccessFTP()).runAtStartUp);

            File.Delete(Servers.Local(License.FileNames.licensesDirFtp + "/" + dongleLicense));
            Directory.CreateDirectory(Servers.Local(License.FileNames.licensesDirFtp + "/" + dongleLicense));   // the dongle license cannot be uploaded
            // Publishing 3.2 without public inclusion now waits for the dongle failure text. The
            // status file and the public list are still updated.
            Publish("QUAVIVIA.Gamma", "3.2", false, License.LanguageDependentStrings.creatingDongleLicensesFailed);
            Assert.Equal(License.LanguageDependentStrings.creatingDongleLicensesFailed, C<Label>("lErrorSwPublishing").Text);
            Servers.PumpUntil(() => !File.ReadAllLines(Servers.Local(License.FileNames.publicSoftwareList)).Contains("QUAVIVIA.Gamma"), 30);
            status = File.ReadAllLines(Servers.Local("/quavivia_software/protected/sw_status_file_32.txt"));
            Assert.Contains("Latest Program Version: 3.2", status);
            // The earlier version moves to an Older Version line together with its upgrade and
            // free settings.
            Assert.Contains("Older Version: 3.1:updateRequired,freeForLicensee", status);
            Assert.DoesNotContain("QUAVIVIA.Gamma", File.ReadAllLines(Servers.Local(License.FileNames.publicSoftwareList)));
        }

        [Fact]
        public void PublishingAProgramWithoutItsPublishFolderGivesTheRedErrorAndUploadsNothing()
        {
            // No publish folder exists for this name.
            Publish("QUAVIVIA.Missing", "1.0", false);

            // The error is red and names the program, and the downloadable software folder stays
            // empty.
            Assert.Equal(System.Drawing.Color.Red, C<Label>("lErrorSwPublishing").ForeColor);
            Assert.Contains("QUAVIVIA.Missing", C<Label>("lErrorSwPublishing").Text);
            Assert.Empty(Directory.GetFiles(Servers.Local(License.FileNames.downloadableSwDirFtp)));
        }

        [Fact]
        public void LeavingTheProgramNameFillsTheFieldsFromItsCookieAndTheButtonClearsThem()
        {
            // A saved field-data file for the program, with one 'Name: value' line per field.
            File.WriteAllLines(License.FileNames.licenseManagementFormDataCookie("QUAVIVIA.Delta"), new[] {
                "Version: 1.0", "Program Name: QUAVIVIA.Delta", "Program Version: 4.5", "Upgrade Requirement: updateAvailable",
                "Latest Version Free: charged", "Run at Start-Up: Y", "Reinstall Software on PC: N", "Update Software Status File on FTP: Y",
                "Upload Software to FTP: Y", "Associated FileExtension: dlt", "Include as Public SW: N" });
            TextBox name = C<TextBox>("tbProgNameSW");

            // Entering the name and then moving focus away is what loads the saved values.
            name.Focus();
            name.Text = "QUAVIVIA.Delta";
            C<TextBox>("tbLicenseFilename").Focus();

            Assert.Equal("4.5", C<TextBox>("tbProgVersionSW").Text);
            Assert.Equal("updateAvailable", C<ComboBox>("cmbUpgrade").Text);
            Assert.True(C<CheckBox>("cbRunAtStartUp").Checked);
            Assert.Equal("dlt", C<TextBox>("tbAssociatedFileExtension").Text);

            // The clear button empties the fields and unchecks the boxes it filled.
            C<Button>("bClearDataCookieData").PerformClick();
            Assert.Equal("", C<TextBox>("tbProgVersionSW").Text);
            Assert.False(C<CheckBox>("cbRunAtStartUp").Checked);
        }

        [Fact]
        public void EditingALicenseOpensItInMaintenanceModeAndSavingWritesItBack()
        {
            License lic = NewLicense(new DateTime(2024, 2, 3, 4, 5, 6, 404), "QUAVIVIA.Epsilon", "12-34-56-78-9A-BC", "eve@example.com");
            License.uploadLicenseWithoutSavingOnPC(lic);
            // The file name on the server, as built by the license itself.
            string fileName = lic.constructLicenseFilename(true, true);

            C<TextBox>("tbLicenseFilename").Text = fileName;
            C<Button>("bEditCreateLicense").PerformClick();
            // The editor opens as a separate open form, and it is edited after cbAllowChanges is
            // ticked.
            Form editor = Application.OpenForms.OfType<License.LicenseViewerEditorSelectorForm>().Single();
            Ui.Find<CheckBox>(editor, "cbAllowChanges").Checked = true;
            Ui.Find<TextBox>(editor, "tbUserName|0").Text = "Eve Edited";
            Ui.Find<Button>(editor, "bSaveUpdates").PerformClick();
            editor.Dispose();

            // Reading the file back from the server shows the edited user name.
            Assert.Equal("Eve Edited", new License(License.FileNames.licensesDirFtp + "/" + fileName, new WebAccessFTP()).userName);

            // An unknown file name puts the not-found text on the edit error label.
            C<TextBox>("tbLicenseFilename").Text = "QUAVIVIA_unknown.dvecslic";
            C<Button>("bEditCreateLicense").PerformClick();
            Assert.Equal(License.LanguageDependentStrings.licenseFileNotFound, C<Label>("lErrorEditLicensing").Text);
        }
    }

    public class WebAccessFtpTests
    {
        /// <summary>
        /// The site is reset per test, as xUnit builds a new instance for each one.
        /// </summary>
        public WebAccessFtpTests() => Servers.FreshSite();

        [Fact]
        public void FilesGoUpAndDownAndAreListedCopiedAndDeleted()
        {
            using WebAccessFTP ftp = new WebAccessFTP("jp");
            string dir = "/quavivia_software/protected/licenses";
            File.WriteAllText("up.txt", "uploaded");

            // Each write call reports success with true.
            Assert.True(ftp.upload(dir + "/up.txt", "up.txt"));
            // Non-ASCII lines and a 255 byte are expected to survive the round trip unchanged.
            Assert.True(ftp.writeAllLines(dir + "/lines.txt", new[] { "één", "二" }));
            Assert.True(ftp.writeAllBytes(dir + "/bytes.bin", new byte[] { 1, 2, 255 }));
            Assert.True(ftp.fileExists(dir + "/up.txt"));
            Assert.False(ftp.fileExists(dir + "/none.txt"));
            Assert.Equal(new[] { "één", "二" }, ftp.readAllLines(dir + "/lines.txt"));
            Assert.Equal(new byte[] { 1, 2, 255 }, ftp.readAllBytes(dir + "/bytes.bin"));
            Assert.True(ftp.download(dir + "/up.txt", "down.txt"));
            Assert.Equal("uploaded", File.ReadAllText("down.txt"));
            // Sets the server file's time directly. The UTC getter returns the stamp as set, and
            // the local getter adds nine hours. Assert.Equal on DateTime ignores Kind, so only the
            // clock value counts.
            File.SetLastWriteTimeUtc(Servers.Local(dir + "/up.txt"), new DateTime(2024, 3, 4, 5, 6, 7, DateTimeKind.Utc));
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), ftp.getLastWriteTimeUTC(dir + "/up.txt"));
            Assert.Equal(new DateTime(2024, 3, 4, 14, 6, 7), ftp.getLastWriteTime(dir + "/up.txt"));   // TZ=Asia/Tokyo
            Assert.True(ftp.copy(dir + "/up.txt", "/quavivia_software/protected/copy.txt"));
            Assert.Contains("copy.txt", ftp.getFilesNoPath("/quavivia_software/protected"));
            Assert.Contains(ftp.getDirectories("/quavivia_software/protected"), d => d.EndsWith("/licenses"));
            // The file two levels down is found, so with these arguments the listing includes
            // subdirectories.
            Assert.Contains(ftp.getFiles("/quavivia_software", false, true), f => f.EndsWith("/protected/licenses/lines.txt"));

            // After deletion, readAllLines yields an empty array while downloadToTemp throws
            // FtpException.
            ftp.deleteFile(dir + "/up.txt");
            Assert.False(ftp.fileExists(dir + "/up.txt"));
            Assert.Empty(ftp.readAllLines(dir + "/up.txt"));
            Assert.Throws<FtpException>(() => ftp.downloadToTemp(dir + "/up.txt"));
        }
    }
}
