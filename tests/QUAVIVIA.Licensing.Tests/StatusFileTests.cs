/*
 * Tests how SwStatusFile reads status files of format versions 2.0 to 3.2 and writes an edited one
 * back. Download puts a file's lines in the protected server folder, runs
 * downloadSwStatusFile(true) and returns the one program parsed. The parsed data sits in static
 * members of SwStatusFile (programs, thisProgram, SwStatusFileDownloaded), so all tests share it.
 * xUnit builds a new instance for each test, so the constructor's Servers.FreshSite call runs
 * before every test. The last test also resets programs and the downloaded flag itself before it
 * reads its saved file back.
 */
using Xunit;
using SSF = QUAVIVIA.License.SwStatusFile;

namespace QUAVIVIA.Tests
{
    public class StatusFileTests
    {
        /// <summary>
        /// Server folder of the status files; every file name below is appended to it, so it must
        /// end with a slash.
        /// </summary>
        const string dir = "/quavivia_software/protected/";

        public StatusFileTests() => Servers.FreshSite();

        /// <summary>
        /// SSF.programs.Single() throws unless exactly one program was parsed, so each file given
        /// here must describe a single program.
        /// </summary>
        static SSF.program Download(string file, params string[] lines)
        {
            Servers.Put(dir + file, lines);
            SSF.downloadSwStatusFile(true);
            return SSF.programs.Single();
        }

        [Fact]
        public void Version20ReadsTheFreeFlagAndTheOldFormOfOlderVersions()
        {
            // The blank second line must be accepted. Older versions are listed as 1.0 then 1.1,
            // and the suffix after the colon carries both the update requirement and the free
            // status in one word.
            SSF.program p = Download("sw_status_file.txt", "Version: 2.0", "", "Program Name: QUAVIVIA.A", "Latest Program Version: 1.2",
                "Program Temporarily Free: Y", "Older Version: 1.0:freeUpdateRequired", "Older Version: 1.1:updateAvailable");

            Assert.Equal("1.2", p.latestProgramVersion.ToString());
            Assert.Equal(SSF.free.temporarilyFree, p.latestVersionTemporarilyFree);
            // Older versions come back newest first, not in file order.
            Assert.Equal(new[] { "1.1", "1.0" }, p.olderVersion.Select(v => v.ToString()));
            // Update requirements and free statuses pair up by index with olderVersion:
            // 1.1:updateAvailable gives (updateAvailable, freeForLicensee), and
            // 1.0:freeUpdateRequired gives (updateRequired, temporarilyFree).
            Assert.Equal(new[] { SSF.updateRequirement.updateAvailable, SSF.updateRequirement.updateRequired }, p.updateRequirement);
            Assert.Equal(new[] { SSF.free.freeForLicensee, SSF.free.temporarilyFree }, p.freeStatus);
        }

        [Fact]
        public void Version21RequiresTheRunAtStartUpLine()
        {
            // In 2.1 the Run At StartUp line is read, and Y gives true.
            Assert.True(Download("sw_status_file.txt", "Version: 2.1", "Program Name: QUAVIVIA.A", "Latest Program Version: 1.2",
                "Program Temporarily Free: N", "Run At StartUp: Y").runAtStartUp);

            // The second case starts from a fresh site again, as the constructor does, before a
            // file without the Run At StartUp line is put.
            Servers.FreshSite();
            Servers.Put(dir + "sw_status_file.txt", "Version: 2.1", "Program Name: QUAVIVIA.A", "Latest Program Version: 1.2", "Program Temporarily Free: N");
            // Leaving out Run At StartUp in a 2.1 file makes the download throw FormatException
            // rather than use a default.
            Assert.Throws<FormatException>(() => SSF.downloadSwStatusFile(true));
        }

        [Fact]
        public void Version30ReadsTheLatestVersionFreeStatus()
        {
            // From 3.0 on, the latest version's free status is written by enum name instead of Y
            // or N.
            SSF.program p = Download("sw_status_file.txt", "Version: 3.0", "Program Name: QUAVIVIA.A", "Latest Program Version: 2.0",
                "Latest Version Temporarily Free: freeForLicensee", "Run At StartUp: N", "Older Version: 1.0:freeUpdateAvailable");

            Assert.Equal(SSF.free.freeForLicensee, p.latestVersionTemporarilyFree);
            // The combined word freeUpdateAvailable still splits into updateAvailable plus
            // temporarilyFree.
            Assert.Equal(SSF.updateRequirement.updateAvailable, p.updateRequirement.Single());
            Assert.Equal(SSF.free.temporarilyFree, p.freeStatus.Single());
        }

        [Fact]
        public void Version31ReadsOlderVersionsWithTheirFreeStatusAndTheHighestEquivalentProgram()
        {
            // The equivalents file pairs QUAVIVIA.A with QUAVIVIA.B, and the 3.1 status file is
            // named with a _31 suffix.
            Servers.Put(dir + "equivalent_program_names.txt", "QUAVIVIA.A,QUAVIVIA.B");
            // A's own lines name itself at 2.0 as the higher equivalent, but B, listed in the same
            // file, has latest version 3.0.
            Servers.Put(dir + "sw_status_file_31.txt", "Version: 3.1",
                "Program Name: QUAVIVIA.A", "Latest Program Version: 2.0", "Equivalent Program With Higher Version: QUAVIVIA.A",
                "Highest Equivalent Program Version: 2.0", "Latest Version Temporarily Free: charged", "Run At StartUp: N",
                "Older Version: 1.0:updateRequired,freeForLicensee",
                "Program Name: QUAVIVIA.B", "Latest Program Version: 3.0", "Latest Version Temporarily Free: charged", "Run At StartUp: N");
            SSF.downloadSwStatusFile(true);

            SSF.program a = SSF.programs[0];
            // In 3.1 an older version gives its requirement and free status separately,
            // comma-separated after the colon.
            Assert.Equal((SSF.updateRequirement.updateRequired, SSF.free.freeForLicensee), (a.updateRequirement.Single(), a.freeStatus.Single()));
            // The expected equivalent is QUAVIVIA.B at 3.0, not the QUAVIVIA.A and 2.0 written in
            // A's lines, so the pairing from the equivalents file and B's latest version decide
            // the result.
            Assert.Equal(("QUAVIVIA.B", "3.0"), (a.equivalentProgramNameOfHigherVersion, a.highestEquivalentProgramVersion.ToString()));
        }

        [Fact]
        public void ALineItDoesNotKnowGivesTheGrammarMessage()
        {
            using Ui ui = new Ui(Ui.Ok);
            // Colour: blue is not a known line. Ui.Ok answers exactly one dialog, and its
            // flattened text must contain the trimmed grammar message.
            SSF.program p = Download("sw_status_file_32.txt", "Version: 3.2", "Program Name: QUAVIVIA.A", "Latest Program Version: 2.0",
                "Colour: blue", "Latest Version Temporarily Free: charged", "Run At StartUp: N");

            Assert.Contains(License.LanguageDependentStrings.SwStatusFileGrammarUnrecognizedFormat.Trim(), ui.texts.Single());
            // Lines after the unknown one are still parsed.
            Assert.Equal("2.0", p.latestProgramVersion.ToString());
        }

        [Fact]
        public void AnEditedStatusFileIsSavedAndReadBackTheSame()
        {
            // A 3.2 file with file associations and Run At StartUp Y, used to check that a save
            // keeps both.
            Download("sw_status_file_32.txt", "Version: 3.2", "", "Program Name: QUAVIVIA.A", "File Associations: qva,qvb",
                "Latest Program Version: 2.0", "Latest Version Temporarily Free: charged", "Run At StartUp: Y");
            // B is new and only gets a latest version before it is added beside A.
            SSF.program b = SSF.programInit("QUAVIVIA.B");
            b.latestProgramVersion = new DottedNumberString("5.0");
            SSF.addReplaceProgram(b);
            SSF.addReplaceOlderVersion("QUAVIVIA.A", new DottedNumberString("1.5"), SSF.updateRequirement.updateAvailable, SSF.free.charged);
            SSF.addReplaceOlderVersion("QUAVIVIA.A", new DottedNumberString("1.0"), SSF.updateRequirement.updateAvailable, SSF.free.charged);
            // Raising 1.5 to updateRequired also raises the older 1.0, which was added as
            // updateAvailable, as the check on a.updateRequirement below shows.
            SSF.rippleDownUpgradeRequirements("QUAVIVIA.A", new DottedNumberString("1.5"), SSF.updateRequirement.updateRequired);
            SSF.saveSwStatusFile();

            // Both the list and the downloaded flag are reset, so the programs checked below can
            // only come from what saveSwStatusFile wrote.
            SSF.programs = new SSF.program[0];
            SSF.SwStatusFileDownloaded = false;
            SSF.downloadSwStatusFile(true);

            // The saved order is kept: A from the file, then B added later.
            Assert.Equal(new[] { "QUAVIVIA.A", "QUAVIVIA.B" }, SSF.programs.Select(p => p.programName));
            SSF.program a = SSF.programs[0];
            Assert.Equal(new[] { "qva", "qvb" }, a.fileAssociations);
            Assert.True(a.runAtStartUp);
            Assert.Equal(new[] { "1.5", "1.0" }, a.olderVersion.Select(v => v.ToString()));
            Assert.Equal(new[] { SSF.updateRequirement.updateRequired, SSF.updateRequirement.updateRequired }, a.updateRequirement);
            Assert.Equal("5.0", SSF.programs[1].latestProgramVersion.ToString());

            SSF.program self = SSF.programInit(ExecutingProgram.ProgramName);
            SSF.addReplaceProgram(self);
            Assert.Equal(ExecutingProgram.ProgramName, SSF.thisProgram.programName);
            SSF.removeProgram("QUAVIVIA.A");   // listed before this program
            // thisProgram still names this program after an entry ahead of it is removed, so it
            // does not depend on a fixed position in programs.
            Assert.Equal(ExecutingProgram.ProgramName, SSF.thisProgram.programName);
            SSF.removeProgram(ExecutingProgram.ProgramName);
            // Once this program's own entry is removed, thisProgram points to another entry.
            Assert.NotEqual(ExecutingProgram.ProgramName, SSF.thisProgram.programName);

            // With the local 3.1 and 3.2 copies deleted, a fresh download must still give A's
            // edited older versions and requirements.
            File.Delete(Servers.Local(dir + "sw_status_file_31.txt"));
            File.Delete(Servers.Local(dir + "sw_status_file_32.txt"));
            SSF.SwStatusFileDownloaded = false;
            SSF.downloadSwStatusFile(true);
            Assert.Equal(new[] { "1.5", "1.0" }, SSF.programs[0].olderVersion.Select(v => v.ToString()));
            Assert.Equal(new[] { SSF.updateRequirement.updateRequired, SSF.updateRequirement.updateRequired }, SSF.programs[0].updateRequirement);
        }
    }
}
