/*
 * Tests LongPathWithRetries' directory copy, move, listing and delete, its file copy and move
 * under each overwrite kind, and its handling of missing sources. It also tests temp files and
 * folders, named semaphores, drives, the system user, MAC addresses, the executing program, and
 * JPEG EXIF handling. Each test starts from Servers.FreshSite and mostly uses relative paths, so
 * files land in the current folder. Tree builds a small fixed folder tree, SyncProgress collects
 * copy reports synchronously, and JpegWithExif builds a JPEG that carries a DateTime tag for the
 * image test.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using Xunit;
using LPR = QUAVIVIA.LongPathWithRetries;

namespace QUAVIVIA.Tests
{
    /// <summary>
    /// The tests share files in the current folder and static state such as DebugTrace.verboseLevel
    /// and TempFile's cleanup time, and they rely on the assembly running tests one at a time.
    /// </summary>
    public class UtilityFileTests
    {
        public UtilityFileTests() => Servers.FreshSite();

        /// <summary>
        /// Deletes any earlier tree first so every run starts with the same three files. Their
        /// sizes of 1, 2 and 3 bytes give the 3 files and 6 bytes checked after the copy.
        /// </summary>
        static string Tree(string root)
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(root + "/sub/deeper");
            File.WriteAllText(root + "/a.txt", "a");
            File.WriteAllText(root + "/sub/b.txt", "bb");
            File.WriteAllText(root + "/sub/deeper/c.txt", "ccc");
            return root;
        }

        [Fact]
        public async Task DirectoriesAreCopiedWithProgressMovedListedAndDeleted()
        {
            // Full paths are used for the tree, while "tree plain" below checks that a relative
            // target works too.
            string src = Tree(Path.GetFullPath("tree"));
            List<LPR.Directory.CopyReport> reports = new List<LPR.Directory.CopyReport>();
            string copy = Path.GetFullPath("tree copy");

            // Each report's counts are copied into a new CopyReport as it arrives, so the list
            // keeps the values of that moment.
            await LPR.Directory.CopyAsync(src, copy, false, LPR.Directory.reportingStyle.ReportFileAndByteNumbers, CancellationToken.None,
                new SyncProgress(r => reports.Add(new LPR.Directory.CopyReport { totalNrFiles = r.totalNrFiles, totalNrBytes = r.totalNrBytes, nrFilesCopied = r.nrFilesCopied })));
            Assert.Equal("ccc", File.ReadAllText(copy + "/sub/deeper/c.txt"));
            // The last report's totals cover the whole tree: a.txt, b.txt and c.txt, with 1 + 2 +
            // 3 = 6 bytes.
            Assert.Equal((3, 6L), (reports.Last().totalNrFiles, reports.Last().totalNrBytes));

            await LPR.Directory.CopyAsync(src, "tree plain");
            Assert.Equal(3, LPR.Directory.GetFilesRecursively(Path.GetFullPath("tree plain")).Length);
            // The second argument is a regular expression on the path, so only c.txt matches here.
            Assert.Single(LPR.Directory.GetFilesRecursively(copy, @"c\.txt$"));

            // A plain move to a new name leaves no source folder behind.
            LPR.Directory.Move(copy, Path.GetFullPath("tree moved"), false);
            Assert.False(Directory.Exists(copy));
            Assert.True(File.Exists("tree moved/sub/b.txt"));
            // A file that only the source has shows below that the overwriting move brought the
            // source's content.
            File.WriteAllText("tree plain/only here.txt", "");
            LPR.Directory.Move(Path.GetFullPath("tree plain"), Path.GetFullPath("tree moved"), true);   // overwrites the whole non-empty folder
            Assert.True(!Directory.Exists("tree plain") && File.Exists("tree moved/only here.txt"));

            string blocked = Path.GetFullPath("tree blocked");
            Directory.CreateDirectory(blocked);
            File.WriteAllText(blocked + "/sub", "");   // a file that cannot be copied (no folder for it) is an error, not a copied file
            // With a file named sub blocking the folder, the copy must throw rather than finish.
            await Assert.ThrowsAnyAsync<Exception>(() => LPR.Directory.CopyAsync(src, blocked, false, LPR.Directory.reportingStyle.ReportFileAndByteNumbers, CancellationToken.None, new SyncProgress(r => { })));
            // The recursive delete removes the moved folder together with its contents.
            LPR.Directory.Delete(Path.GetFullPath("tree moved"), true);
            Assert.False(Directory.Exists("tree moved"));
        }

        /// <summary>
        /// Calls the action directly on the reporting thread. Progress&lt;T&gt; would post to a
        /// captured synchronization context, so reports could still be pending when CopyAsync's
        /// await finishes.
        /// </summary>
        sealed class SyncProgress : IProgress<LPR.Directory.CopyReport>
        {
            readonly Action<LPR.Directory.CopyReport> report;
            public SyncProgress(Action<LPR.Directory.CopyReport> report) => this.report = report;
            public void Report(LPR.Directory.CopyReport value) => report(value);
        }

        [Fact]
        public void EachOverwriteKindTreatsAnExistingTargetItsOwnWay()
        {
            File.WriteAllText("new.txt", "new");
            // Each call clears the kinds folder and writes t.txt dated one day ahead, so the
            // existing target is newer than new.txt. It then copies with the given kind and
            // returns the folder's files as sorted name=content pairs.
            string Target(LPR.overwriteKind kind)
            {
                Directory.CreateDirectory("kinds");
                foreach (string f in Directory.GetFiles("kinds")) File.Delete(f);
                File.WriteAllText("kinds/t.txt", "old");
                File.SetLastWriteTimeUtc("kinds/t.txt", DateTime.UtcNow.AddDays(1));
                LPR.File.Copy("new.txt", "kinds/t.txt", kind);
                return string.Join(",", Directory.GetFiles("kinds").OrderBy(f => f).Select(f => Path.GetFileName(f) + "=" + File.ReadAllText(f)));
            }
            // FilesAndDirectories replaces the target even though it is newer.
            Assert.Equal("t.txt=new", Target(LPR.overwriteKind.FilesAndDirectories));
            // UseNewestFilesMergeDirectories keeps the newer existing file.
            Assert.Equal("t.txt=old", Target(LPR.overwriteKind.UseNewestFilesMergeDirectories));
            File.WriteAllText("newer.txt", "newer");
            File.WriteAllText("kinds/t.txt", "old");
            // The target is made a day older, so here the moved source is the newer file.
            File.SetLastWriteTimeUtc("kinds/t.txt", DateTime.UtcNow.AddDays(-1));
            LPR.File.Move("newer.txt", "kinds/t.txt", false, LPR.overwriteKind.UseNewestFilesMergeDirectories);   // the newer source wins
            Assert.Equal("newer", File.ReadAllText("kinds/t.txt"));
            Assert.False(File.Exists("newer.txt"));
            // DisambiguateFiles leaves t.txt alone and writes the copy under another name, here t
            // (3).txt.
            Assert.Equal("t (3).txt=new,t.txt=old", Target(LPR.overwriteKind.DisambiguateFiles));
            // DoNotOverwriteNotAskNotDisambiguate fails with an IOException when the target
            // exists.
            Assert.ThrowsAny<IOException>(() => Target(LPR.overwriteKind.DoNotOverwriteNotAskNotDisambiguate));
        }

        [Fact]
        public async Task FilesAreCopiedOverAnOlderCopyAndNotOverOneWithTheSameTime()
        {
            File.WriteAllText("new.txt", "new");
            // Writes an old file with a chosen last-write time, to make a target older than
            // new.txt or exactly as old.
            void Existing(string file, DateTime time) { File.WriteAllText(file, "old"); File.SetLastWriteTime(file, time); }
            Existing("older.txt", DateTime.Now.AddDays(-1));
            // A target one day older is replaced by the default copy.
            LPR.File.Copy("new.txt", "older.txt");
            Assert.Equal("new", File.ReadAllText("older.txt"));
            Existing("same.txt", File.GetLastWriteTime("new.txt"));
            // A target with the same last-write time as the source is left as it was.
            LPR.File.Copy("new.txt", "same.txt", true);
            Assert.Equal("old", File.ReadAllText("same.txt"));

            Existing("older.txt", DateTime.Now.AddDays(-1));
            // The wait-message copy must behave as the plain copy in both cases.
            await LPR.File.CopyWithWaitMessageAsync("new.txt", "older.txt");
            Assert.Equal("new", File.ReadAllText("older.txt"));
            Existing("same.txt", File.GetLastWriteTime("new.txt"));
            await LPR.File.CopyWithWaitMessageAsync("new.txt", "same.txt", true);
            Assert.Equal("old", File.ReadAllText("same.txt"));
        }

        [Fact]
        public void AMissingSourceThrowsTracesOrIsIgnoredAsAsked()
        {
            // The ExceptionTraceNone argument decides what a missing source does: Exception
            // throws, None returns quietly, and Trace writes to the debug log.
            Assert.ThrowsAny<Exception>(() => LPR.Directory.Move("no such dir", "elsewhere", false, LPR.ExceptionTraceNone.Exception));
            LPR.Directory.Move("no such dir", "elsewhere", false, LPR.ExceptionTraceNone.None);
            Assert.Throws<FileNotFoundException>(() => LPR.File.Copy("no such file.txt", "copy.txt", LPR.ExceptionTraceNone.Exception));
            // At verbose level 1 the traced failure, with the missing folder's name, lands in
            // DebugTrace.logFile. The finally block sets the level back to 0 for the other tests.
            DebugTrace.verboseLevel = 1;
            try
            {
                LPR.Directory.Move("no such dir 2", "elsewhere", false, LPR.ExceptionTraceNone.Trace);
                Assert.Contains("no such dir 2", File.ReadAllText(DebugTrace.logFile));
            }
            finally { DebugTrace.verboseLevel = 0; }
        }

        [Fact]
        public void TempFilesAndDirectoriesAreNamedCopiedAndCleanedUpByAge()
        {
            File.WriteAllText("original.txt", "content");
            // The temp name is made from the temp folder, a prefix, a hyphen and the given name.
            string name = TempFile.getTempFileName("report.csv");
            Assert.StartsWith(TempFile.FileNames.tempDir, name);
            Assert.EndsWith("-report.csv", name);
            bool failed = false;
            // createTempFileCopy reports failure through its ref flag, not an exception; a missing
            // source sets it to true.
            string copy = TempFile.createTempFileCopy("original.txt", ref failed);
            Assert.False(failed);
            Assert.Equal("content", File.ReadAllText(copy));
            TempFile.createTempFileCopy("missing.txt", ref failed);
            Assert.True(failed);

            string dir = TempDirectory.createTempDirectory("work", dirSurvivalHours: 1);
            Assert.True(Directory.Exists(dir) && dir.StartsWith(TempDirectory.FileNames.tempDirectories));
            string oldFile = Path.GetFullPath("old-temp/x.tmp"), youngFile = Path.GetFullPath("old-temp/y.tmp");
            Directory.CreateDirectory("old-temp");
            File.WriteAllText(oldFile, "");
            File.WriteAllText(youngFile, "");
            // Both creation and write times of x.tmp are set three hours back, while y.tmp stays
            // new.
            File.SetCreationTimeUtc(oldFile, DateTime.UtcNow.AddHours(-3));
            File.SetLastWriteTimeUtc(oldFile, DateTime.UtcNow.AddHours(-3));
            // Sets TempFile's private static lastCleanupUTC to the earliest DateTime through
            // reflection before cleanup is called.
            typeof(TempFile).GetField("lastCleanupUTC", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.SetValue(null, new DateTime(0));
            // With a limit of 60 * 60 and the folder given, the three-hour-old file is removed and
            // the new one stays.
            TempFile.cleanup(60 * 60, tempDir: Path.GetFullPath("old-temp") + "/");
            Assert.False(File.Exists(oldFile));
            Assert.True(File.Exists(youngFile));
        }

        [Fact]
        public async Task ASemaphoreLockIsSeenByAnotherWaitedForAndReleased()
        {
            // Two objects with the same name share one lock, so a lock by first is seen by second.
            Semaphore first = new Semaphore("shared-lock"), second = new Semaphore("shared-lock");
            first.lockSemaphore("first place");
            // Creating one more with alreadyLockedMessage: false while the name is locked throws.
            Assert.Throws<InvalidOperationException>(() => new Semaphore("shared-lock", alreadyLockedMessage: false));
            Assert.True(second.isLocked());
            Assert.Contains("first place", second.getSemaphoreLockInfo("second place"));

            // The waiting call must still be pending after 300 ms and complete with true once
            // first unlocks.
            Task<bool> waiting = second.waitAndLockSemaphoreAsync("second place");
            await Task.Delay(300);
            Assert.False(waiting.IsCompleted);
            first.unlockSemaphore();
            Assert.True(await waiting);
            // After the hand-over, first's full lock info names second's holder.
            Assert.Contains("second place", first.getFullSemaphoreLockInfo());
            Assert.False(first.waitForSemaphore(0));   // no time left to wait: the lock is forced open
            Assert.False(second.isLocked());
            second.lockSemaphore("again");
            // forceReleaseSemaphore on one object frees a lock held through the other.
            first.forceReleaseSemaphore();
            Assert.False(second.isLocked());

            first.lockSemaphore("first place");
            using (new Ui(box => box.Close(), Ui.Click("No")))   // a forced unlock declined: the lock stays the first one's
            {
                // The two Ui steps answer, in turn, a first dialog by closing it and a second one
                // by clicking No. With no time to wait, the lock is not taken.
                Assert.False(second.waitAndLockSemaphore("second place", 0, true));
                CancellationTokenSource cancelled = new CancellationTokenSource();
                cancelled.Cancel();
                // An already cancelled token gives false at once.
                Assert.False(second.waitAndLockSemaphoreAsync(cancelled.Token, "second place").Result);
            }
            Assert.DoesNotContain("second place", first.getFullSemaphoreLockInfo());
            first.unlockSemaphore();
        }

        [Fact]
        public void DrivesAndLogicalDrivesTranslateLettersAndLabels()
        {
            // Assumes a ready drive named "/", so this test needs a Unix-like root.
            DriveInfo root = DriveInfo.GetDrives().First(d => d.IsReady && d.Name == "/");
            Assert.Equal(root.VolumeLabel, Drives.driveLetterToVolumeLabel(root.Name));
            // QZ is no drive: it reports offline and maps to itself, and the true argument turns
            // the lookup into an exception.
            Assert.False(Drives.isOnline("QZ", 0));
            Assert.Equal("QZ", Drives.driveLetterToVolumeLabel("QZ"));
            Assert.ThrowsAny<Exception>(() => Drives.driveLetterToVolumeLabel("QZ", true));
            // An unknown label gives "?", or an exception when asked with true.
            Assert.Equal("?", LogicalDrives.volumeLabelToDriveLetter("no such label"));
            Assert.ThrowsAny<Exception>(() => LogicalDrives.volumeLabelToDriveLetter("no such label", true));
            Assert.True(LogicalDrives.isVolumeLabel(root.VolumeLabel));
        }

        [Fact]
        public void SystemUserMacAddressesAndExecutingProgram()
        {
            // Builds a path of cUsersSep, alice and Documents with the platform's separator; the
            // user name is the part right after cUsersSep.
            Assert.Equal("alice", SystemUser.extractSystemUserFromPath(SystemUser.ControlInfo.cUsersSep + "alice\\Documents".Replace('\\', Path.DirectorySeparatorChar)));
            // A path not under cUsersSep gives an empty name.
            Assert.Equal("", SystemUser.extractSystemUserFromPath("/home/alice"));
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), SystemUser.getPCSystemUserInfo().MyDocuments);

            string[] macs = MacAddresses.AllMacAddressesString();
            // Builds the expected list as the code under test should: every interface with a
            // non-empty physical address, its bytes as two uppercase hex digits joined by hyphens,
            // for example bytes 0A and 1B give "0A-1B".
            string[] expected = NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().GetAddressBytes())
                .Where(b => b.Length > 0).Select(b => string.Join("-", b.Select(x => x.ToString("X2")))).ToArray();
            Assert.Equal(expected, macs);
            Assert.Contains(MacAddresses.PrimaryMacAddressString(), macs);
            Assert.True(MacAddresses.VerifyMacAddressThis(macs[0]));
            // The primary address bytes equal the first listed address converted back from its
            // string.
            Assert.Equal(MacAddresses.PrimaryMacAddressBytes(), MacAddresses.MacAddressStringToBytes(macs[0]));
            NetworkInterface[] withAddress = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.GetPhysicalAddress().GetAddressBytes().Length > 0).ToArray();
            // Each adapter line is the address, two spaces, a colon, two spaces, the name, then
            // two spaces, two hyphens, two spaces and the description.
            Assert.Equal(withAddress.Select((n, i) => expected[i] + "  :  " + n.Name + "  --  " + n.Description), MacAddresses.AllNetworkAdapterAddressNameDescr());

            Assert.Equal("QUAVIVIA.Licensing", ExecutingProgram.ProgramName);
            // The program version equals the assembly's version string.
            Assert.Equal(typeof(License).Assembly.GetName().Version!.ToString(), ExecutingProgram.ProgramVersion);
            Assert.Equal("1", new DottedNumberString(ExecutingProgram.ProgramVersionNoTrailingZeros).ToString(1).Split('.')[0]);
            // The shortened version ends in no ".0" component, and its first component is 1.
            Assert.DoesNotMatch(@"\.0$", ExecutingProgram.ProgramVersionNoTrailingZeros);
        }

        /// <summary>a JPEG made with System.Drawing, with an EXIF segment holding its DateTime (the JPEG encoder here writes no EXIF)</summary>
        static void JpegWithExif(string file, string dateTime)
        {
            using MemoryStream jpeg = new MemoryStream();
            // A 40 x 20 image, wider than high, so a rotation can be seen by its swapped size.
            using (Bitmap bmp = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.FillRectangle(Brushes.Red, 0, 0, 10, 20); }
                bmp.Save(jpeg, ImageFormat.Jpeg);
            }
            List<byte> tiff = new List<byte> { 0x49, 0x49, 0x2A, 0, 8, 0, 0, 0, 1, 0, 0x32, 0x01, 2, 0, 20, 0, 0, 0, 26, 0, 0, 0, 0, 0, 0, 0 };
            tiff.AddRange(System.Text.Encoding.ASCII.GetBytes(dateTime + "\0"));
            // The EXIF segment holds "Exif" with two zero bytes, followed by the TIFF bytes and
            // the date string ending in a zero byte.
            byte[] app1 = System.Text.Encoding.ASCII.GetBytes("Exif\0\0").Concat(tiff).ToArray();
            byte[] bytes = jpeg.ToArray();
            // Writes two marker bytes, the new segment's two marker bytes and its length as a high
            // then low byte, the segment, and the encoded image without its first two bytes. With
            // a 19-character date the TIFF part is 26 + 20 = 46 bytes, the segment 6 + 46 = 52,
            // and the length written is 54.
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, (byte)((app1.Length + 2) >> 8), (byte)(app1.Length + 2) }.Concat(app1).Concat(bytes.Skip(2)).ToArray());
        }

        [Fact]
        public void JpegExifDatesOrientationQualityAndMetadata()
        {
            JpegWithExif("photo.jpg", "2020:01:02 03:04:05");
            using (Bitmap png = new Bitmap(4, 4)) png.Save("photo.png", ImageFormat.Png);
            File.WriteAllText("photo.txt", "not an image");
            // The extension is returned through out; a text file with an image-like name test is
            // not taken for an image.
            Assert.True(ExtensionMethods.isImage("photo.jpg", out string ext) && ext == "jpg");
            Assert.True(ExtensionMethods.isImage("photo.png", out ext) && ext == "png");
            Assert.False(ExtensionMethods.isImage("photo.txt", out _));

            using (Image img = Image.FromFile("photo.jpg"))
            {
                // The modified date comes from the DateTime tag written by JpegWithExif.
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), img.getDateTimeModified());
                // Dates are set with hyphens but read back in EXIF form with colons, as the
                // digitized string shows.
                img.setDateTimeOriginal("2023-04-05 06:07:08");
                img.setDateTimeDigitized("2023-04-05 06:07:09");
                Assert.Equal(new DateTime(2023, 4, 5, 6, 7, 8), img.getDateTimeOriginal());
                Assert.Equal("2023:04:05 06:07:09", img.getDateTimeDigitizedS());
                // imageDateFromExif gives the DateTime tag's value, not the DateTimeOriginal set
                // just above.
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), ImageAndFileDate.imageDateFromExif(img));
                Assert.True(img.setOrientationDirective(6));
                Assert.Equal("90 degrees counterclockwise (6)", img.orientationDirective());
                Assert.True(img.implementExifRotationInBitmap());
                // Applying orientation 6 rotates the pixels, so 40 x 20 becomes 20 x 40, and the
                // orientation is reset to 1.
                Assert.Equal((20, 40, (byte)1), (img.Width, img.Height, img.orientationDirectiveByte()));
            }
            using (Bitmap bmp = new Bitmap(4, 4)) bmp.Save("plain.jpg", ImageFormat.Jpeg);
            using (Image plain = Image.FromFile("plain.jpg"))   // no metadata yet
            {
                // Setting a date works even on a JPEG that had no metadata before.
                plain.setDateTimeOriginal("2023-04-05 06:07:08");
                Assert.Equal(new DateTime(2023, 4, 5, 6, 7, 8), plain.getDateTimeOriginal());
            }
            using (Bitmap noisy = new Bitmap(200, 200))
            {
                // A fixed seed gives the same noise every run; noise compresses badly, so the
                // quality setting clearly changes the file size.
                Random random = new Random(1);
                for (int x = 0; x < 200; x++) for (int y = 0; y < 200; y++) noisy.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                noisy.saveJpegQuality("fine.jpg", 95);
                noisy.saveJpegQuality("coarse.jpg", 10);
            }
            // Quality 10 must give under half the bytes of quality 95.
            Assert.True(new FileInfo("coarse.jpg").Length * 2 < new FileInfo("fine.jpg").Length);
            ImageAndFileDate.GetTimestamps(new[] { "photo.jpg" }, out string[] piped, out _, out DateTime[] written, out _);
            Assert.Equal(File.GetLastWriteTimeUtc("photo.jpg"), written[0]);
            // The piped entry for the first file is at index 1, starting with its name and a bar.
            Assert.StartsWith("photo.jpg|", piped[1]);

            // Detail levels 0, the default and 2 must give increasingly long texts, and the
            // default one includes the DateTime tag and the size.
            string min = ExtensionMethods.getAllJpegExifMetadata("photo.jpg", 0), medium = ExtensionMethods.getAllJpegExifMetadata("photo.jpg"), all = ExtensionMethods.getAllJpegExifMetadata("photo.jpg", 2);
            Assert.Contains("DateTime: 2020:01:02 03:04:05", medium);
            Assert.True(min.Length < medium.Length && medium.Length < all.Length);
            Assert.Contains("40 x 20", medium);
        }
    }
}
