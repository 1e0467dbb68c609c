/*
 * Tests outgoing mail as it lands in the test mail server's maildir. One test sends a plain text
 * message through WebAccessSMTP. The others drive the management form's create-license flow, which
 * uploads the license over FTP and mails its key, or creates nothing when the editor is closed
 * unsaved. The constructor resets the site and empties the maildir's new folder, so Received
 * returns only the mails of the current test.
 */
using System.Windows.Forms;
using MimeKit;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class MailTests
    {
        public MailTests()
        {
            Servers.FreshSite();
            foreach (string f in Directory.GetFiles(Servers.Maildir + "/new")) File.Delete(f);
        }

        /// <summary>
        /// Loads every file in the maildir's new folder as a MimeMessage; the tests take Single, so
        /// a second mail fails them.
        /// </summary>
        static MimeMessage[] Received() => Directory.GetFiles(Servers.Maildir + "/new").Select(f => MimeMessage.Load(f)).ToArray();

        [Fact]
        public void ATextMessageArrivesWithItsHeadersTheBccHiddenAndTheBodyInItsCharset()
        {
            // The cc argument is empty and the fourth address is the blind copy; it must not
            // appear as a header, only in X-RcptTo.
            using (WebAccessSMTP smtp = new WebAccessSMTP(false))
                smtp.sendTextMessage("no-reply@licensing.example", "ann@example.com", "", "licenses@licensing.example",
                    "Key", "ライセンスキー: QUAVIVIA_1", "iso-2022-jp");

            MimeMessage m = Received().Single();
            Assert.Equal("no-reply@licensing.example", m.From.Mailboxes.Single().Address);
            Assert.Equal("ann@example.com", m.To.Mailboxes.Single().Address);
            Assert.Empty(m.Cc);
            Assert.Empty(m.Bcc);
            Assert.Contains("licenses@licensing.example", m.Headers["X-RcptTo"]);
            Assert.Equal("Key", m.Subject);
            TextPart body = (TextPart)m.Body;
            // The charset passed in is kept on the body, and decoding with it gives back the
            // original Japanese text.
            Assert.Equal("iso-2022-jp", body.ContentType.Charset);
            Assert.Equal("ライセンスキー: QUAVIVIA_1", body.Text.Trim());
        }

        [Fact]
        public void CreatingALicenseUploadsItAndMailsItsKey()
        {
            using License.LicenseManagementForm form = new License.LicenseManagementForm();
            form.Show();
            using Ui ui = new Ui(editor =>
            {
                // The editor handler fills the first row's fields and saves, which uploads the
                // license and sends its key.
                Ui.Find<TextBox>(editor, "tbProgramName|0").Text = "QUAVIVIA.Zeta";
                Ui.Find<TextBox>(editor, "tbProgramVersion|0").Text = "2.3";
                Ui.Find<TextBox>(editor, "tbMACAddress|0").Text = "AA-BB-CC-DD-EE-FF";
                Ui.Find<TextBox>(editor, "tbUserName|0").Text = "Zoe";
                Ui.Find<TextBox>(editor, "tbUserEmail|0").Text = "zoe@example.com";
                Ui.Click("bSaveUpdates")(editor);
            }, Ui.Ok);
            Ui.Find<Button>(form, "bEditCreateLicense").PerformClick();

            string file = Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)).Single();
            License lic = new License(License.FileNames.licensesDirFtp + "/" + Path.GetFileName(file), new WebAccessFTP());
            Assert.Equal(("QUAVIVIA.Zeta", "2.3", "AA-BB-CC-DD-EE-FF", "Zoe", "zoe@example.com"),
                (lic.licenseProgramName, lic.licenseProgramVersion.ToString(), lic.MACAddress, lic.userName, lic.userEmail));
            MimeMessage m = Received().Single();
            // The subject joins a fixed caption, the program name and the user's email with " - ".
            Assert.Equal("QUAVIVIA Software License Key - QUAVIVIA.Zeta - zoe@example.com", m.Subject);
            Assert.Contains(lic.licenseSerialNr!, m.TextBody);
            // The last recorded text must name the address the key was sent to.
            Assert.Contains("zoe@example.com", ui.texts.Last());
        }

        [Fact]
        public void ClosingTheEditorWithoutSavingCreatesNoLicense()
        {
            using License.LicenseManagementForm form = new License.LicenseManagementForm();
            form.Show();
            using Ui ui = new Ui(Ui.Click("bCloseForm"), Ui.Ok);
            Ui.Find<Button>(form, "bEditCreateLicense").PerformClick();

            // Closing without saving must produce this exact English message, with no license on
            // the server and no mail.
            Assert.Equal("As the updates were not saved, no license was created.", ui.texts.Last());
            Assert.Empty(Directory.GetFiles(Servers.Local(License.FileNames.licensesDirFtp)));
            Assert.Empty(Received());
        }
    }
}
