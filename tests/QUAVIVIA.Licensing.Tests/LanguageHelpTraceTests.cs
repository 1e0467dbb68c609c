/*
 * Tests language switching on a WinForms menu, the help menu's items (the version and dependency
 * listing, the user manual, the software update, and license items that depend on the licensing
 * flag) and the debug trace log. xUnit builds a new instance for every test, so the constructor's
 * Servers.FreshSite call runs before each one. That call recreates the FTP site folders and resets
 * the licensing statics, so server files put by one test never reach the next. Tests that change
 * process-wide values (the chosen language, the licensing flag, the verbose level) set them back
 * before they end, because later tests read the same statics.
 */
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class LanguageHelpTraceTests
    {
        public LanguageHelpTraceTests() => Servers.FreshSite();

        /// <summary>
        /// Searches only the top-level items and their direct drop-down children, so an item in a
        /// deeper submenu would not be found. Single throws when no item or more than one item has
        /// the name, so a wrong name constant fails the test instead of picking some other item.
        /// </summary>
        static ToolStripMenuItem Item(ToolStrip menu, string name) =>
            menu.Items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())).Single(i => i.Name == name);

        [Fact]
        public void ChoosingALanguageRelabelsEverythingAndIsRestoredFromTheCookie()
        {
            // Counts calls of the relabel callback handed to addLanguageSelector; after one click
            // on the Dutch item exactly one call is expected.
            int relabelled = 0;
            MenuStrip menu = new MenuStrip();
            // The help items sit on the same strip, so the language change can be checked on their
            // texts as well as on the selector's own items.
            menu.addHelp();
            menu.addLanguageSelector(() => relabelled++);
            try
            {
                Item(menu, CommonFilenamesAndControlInfo.nlNederlandsDutchToolStripMenuItem).PerformClick();

                Assert.Equal(Language.Code.nl, Language.language);
                Assert.Equal(1, relabelled);
                Assert.True(Item(menu, CommonFilenamesAndControlInfo.nlNederlandsDutchToolStripMenuItem).Checked);
                Assert.False(Item(menu, CommonFilenamesAndControlInfo.enEnglishToolStripMenuItem).Checked);
                Assert.Equal(CommonLanguageDependentStringsNL.WinUIhelp, Item(menu, CommonFilenamesAndControlInfo.quaviviaHelpToolStripMenuItem).Text);
                Assert.Equal((CommonLanguageDependentStringsNL.helpUIRegisterPaidLicense, CommonLanguageDependentStringsNL.helpUIupdateSW),
                    (Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemRegisterPaidLicense).Text, Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemUpdateSW).Text));
                // The unsuffixed string classes must hold the Dutch values after the switch, for
                // the common, License and ExecutingProgram sets alike. Code that reads the plain
                // names therefore gets Dutch text without knowing which language is active.
                Assert.Equal((CommonLanguageDependentStringsNL.WinUIcancel, License.LanguageDependentStringsNL.lProgramName, ExecutingProgram.LanguageDependentStringsNL.programWillStopFormat),
                    (CommonLanguageDependentStrings.WinUIcancel, License.LanguageDependentStrings.lProgramName, ExecutingProgram.LanguageDependentStrings.programWillStopFormat));
                // Forms built after the switch must take their Dutch captions when they are
                // constructed.
                using (License.LicenseCreationForm creation = new License.LicenseCreationForm())
                    Assert.Equal(License.LanguageDependentStringsNL.bCancel, creation.bCancel.Text);
                // The viewer only needs one license to show; the assertion looks at the
                // lProgramName caption, not at any of the license's values.
                using (License.LicenseViewerEditorSelectorForm viewer = new License.LicenseViewerEditorSelectorForm(new[] { new License("QUAVIVIA_20240101000000123",
                    "QUAVIVIA.X", new DottedNumberString("1.0"), false, false, false, "", "", "", DateTime.UtcNow, DateTime.UtcNow, DateTime.UtcNow, 10) }))
                    Assert.Equal(License.LanguageDependentStringsNL.lProgramName, viewer.lProgramName.Text);

                // A new strip built without a callback must come up with Dutch already checked, so
                // the choice outlives the strip on which it was made.
                MenuStrip next = new MenuStrip();
                next.addLanguageSelector();
                Assert.True(Item(next, CommonFilenamesAndControlInfo.nlNederlandsDutchToolStripMenuItem).Checked);

                // Switching back through the OS-language item, not the English item, also shows
                // that this item takes the check mark itself.
                Item(menu, CommonFilenamesAndControlInfo.osLanguageToolStripMenuItem).PerformClick();
                Assert.True(Item(menu, CommonFilenamesAndControlInfo.osLanguageToolStripMenuItem).Checked);
                Assert.Equal(Language.Code.en, Language.language);   // the test runs with an English (invariant) user interface culture
                Assert.Equal(CommonLanguageDependentStringsEN.helpUIupdateSW, Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemUpdateSW).Text);
            }
            finally { Language.setLanguageAndCookie(Language.Code.en); }
        }

        [Fact]
        public void HelpShowsVersionAndDependencies()
        {
            using License.LicenseManagementForm form = new License.LicenseManagementForm();
            // The management form holds exactly one MenuStrip among all its controls. Clicking the
            // version item must open a DisplayTextFile, which is then found through
            // Application.OpenForms and disposed by the using.
            Item(Ui.All<MenuStrip>(form).Single(), CommonFilenamesAndControlInfo.helpToolStripMenuItemVersionAndDependencies).PerformClick();

            using DisplayTextFile shown = Application.OpenForms.OfType<DisplayTextFile>().Single();
            // The shown text must name this program with its version, then the licensing library's
            // entry and the DottedNumberString dependency.
            string text = Ui.Text(shown);
            Assert.Contains(ExecutingProgram.ProgramName + " -- " + ExecutingProgram.ProgramVersion, text);
            Assert.Contains("QUAVIVIA Licensing -- Version: 6.2 -- 2023-12-21", text);
            Assert.Contains("QUAVIVIA DottedNumberString", text);
        }

        [Fact]
        public void HelpOpensTheUserManualFromTheServerOrSaysItIsNotAvailable()
        {
            // RecordingOpener puts first on PATH a folder holding an xdg-open script that writes
            // its first argument into the returned file. The handed path can then be checked
            // without a real desktop viewer.
            string handed = Servers.RecordingOpener("opener");
            MenuStrip menu = new MenuStrip();
            menu.addHelp();
            ToolStripMenuItem manual = Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemOpenUserManual);

            using (Ui ui = new Ui(Ui.Ok))
            {
                // The manual is not yet on the server at this click, so the not-available message
                // must be the single recorded text.
                manual.PerformClick();
                Assert.Contains(Ui.Flat(CommonLanguageDependentStrings.helpUIuserManualNotAvailable), ui.texts.Single());
            }

            // Places the English manual under the server root; Servers.Local maps it to FtpRoot +
            // "/public_html" + this path.
            Servers.Put("/quavivia_software/user_manuals/EN/QUAVIVIA_" + ExecutingProgram.ProgramName + "_UserManual.pdf", "%PDF manual");
            manual.PerformClick();
            // Opening happens outside this call, so the message loop is pumped for up to 10
            // seconds until the record file exists. PumpUntil also returns on timeout, so a
            // missing file makes the read below fail instead of hanging.
            Servers.PumpUntil(() => File.Exists(handed), 10);
            // Reads the handed path from the record, then reads the file at that path. Its content
            // must equal what was put on the server, so the manual was downloaded to a local file
            // before it was handed over.
            Assert.Equal("%PDF manual", File.ReadAllText(File.ReadAllText(handed).Trim()).Trim());
        }

        [Fact]
        public void HelpUpdatesTheSoftwareFromTheServerAndLicenseItemsNeedLicensing()
        {
            // A status file that names this program with a latest version of 9.0 and a charged
            // status; the update item reads it from this server path.
            Servers.Put("/quavivia_software/protected/sw_status_file_32.txt", "Version: 3.2", "Program Name: " + ExecutingProgram.ProgramName,
                "Latest Program Version: 9.0", "Equivalent Program With Higher Version: " + ExecutingProgram.ProgramName, "Highest Equivalent Program Version: 9.0",
                "Latest Version Temporarily Free: charged", "Run At StartUp: N");
            // The zip is built straight in the server's local folder for downloadable software.
            // Its only entry is Application Files/new.txt.
            string zip = Servers.Local(License.FileNames.downloadableSwDirFtp + "/" + ExecutingProgram.ProgramName + ".zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                using (StreamWriter w = new StreamWriter(archive.CreateEntry("Application Files/new.txt").Open())) w.Write("version 9");
            // Marks the program public and downloadable so the update is offered; the licensing
            // flag is turned off for the first strip.
            CommonInitializations.setProgramIsPublicDownloadable(true);
            CommonFilenamesAndControlInfo.DVECSlicensingInUse = false;
            MenuStrip menu = new MenuStrip();
            menu.addHelp();
            // With DVECSlicensingInUse false, addHelp builds both license items disabled. The flag
            // is read when the strip is built, so a second strip is built after the flag is set to
            // true.
            Assert.False(Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemShowLicenseInfo).Enabled);
            Assert.False(Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemRegisterPaidLicense).Enabled);

            using (Ui ui = new Ui(Ui.Ok))   // no installer (setup.exe) in this zip: the installation itself fails with its message
            {
                Item(menu, CommonFilenamesAndControlInfo.helpToolStripMenuItemUpdateSW).PerformClick();
                Assert.Contains(Ui.Flat(License.LanguageDependentStrings.installOnPCFailed), ui.texts.Single());
            }
            // Even though the installation fails, the archive must already be extracted into the
            // user's download folder for this program.
            Assert.Equal("version 9", File.ReadAllText(License.FileNames.userSoftwareDownloadSubDirectoryCreateIfNeeded(ExecutingProgram.ProgramName) + "/Application Files/new.txt"));

            CommonFilenamesAndControlInfo.DVECSlicensingInUse = true;
            MenuStrip licensed = new MenuStrip();
            licensed.addHelp();
            Assert.True(Item(licensed, CommonFilenamesAndControlInfo.helpToolStripMenuItemShowLicenseInfo).Enabled);
            Assert.True(Item(licensed, CommonFilenamesAndControlInfo.helpToolStripMenuItemRegisterPaidLicense).Enabled);
            // Set back so later tests see the licensing flag off.
            CommonFilenamesAndControlInfo.DVECSlicensingInUse = false;
        }

        [Fact]
        public void TheTraceLogIsWrittenOnlyWhenTheFlagFileRaisesTheVerboseLevel()
        {
            // The desktop flag file: its text is the verbose level that
            // useXDVECSonDesktopAsVerboseFlag reads.
            string flag = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "/XDVECS.txt";
            // The old log is removed first, so the assertions read only what this test writes.
            if (File.Exists(DebugTrace.logFile)) File.Delete(DebugTrace.logFile);
            try
            {
                File.WriteAllText(flag, "20");
                DebugTrace.useXDVECSonDesktopAsVerboseFlag(true);
                Assert.Equal(20, DebugTrace.verboseLevel);
                // thisLocation appends the source file name and line, which shows in the log as "
                // - LanguageHelpTraceTests.cs - line ". The exception is logged with its type and
                // message.
                DebugTrace.Trace("first message" + DebugTrace.thisLocation(), new InvalidOperationException("the exception"));
                string log = File.ReadAllText(DebugTrace.logFile);
                Assert.Contains("first message - LanguageHelpTraceTests.cs - line ", log);
                Assert.Contains("System.InvalidOperationException: the exception", log);

                // With the lines "30" and "50" in the control file,
                // debugTraceControlFileStackReadTop must take 50, so the last line counts as the
                // top of the stack.
                File.WriteAllLines(DebugTrace.controlFile, new[] { "30", "50" });
                DebugTrace.debugTraceControlFileStackReadTop();
                Assert.Equal(50, DebugTrace.verboseLevel);

                File.Delete(flag);
                File.Delete(DebugTrace.controlFile);
                // With the flag file and the control file both gone, reading the flag again drops
                // the level to 0, and at level 0 Trace writes nothing to the log.
                DebugTrace.useXDVECSonDesktopAsVerboseFlag(true);
                DebugTrace.Trace("second message");
                Assert.Equal(0, DebugTrace.verboseLevel);
                Assert.DoesNotContain("second message", File.ReadAllText(DebugTrace.logFile));
            }
            finally { File.Delete(flag); DebugTrace.verboseLevel = 0; }
        }
    }
}
