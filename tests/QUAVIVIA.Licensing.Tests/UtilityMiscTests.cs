/*
 * Tests assorted helpers: date parsing in several field orders with time-zone conversion, string,
 * number and colour extensions, filename character checks, an interruptible sleep, icons made from
 * bitmaps and fetched from the server, and handing a file to the desktop's opener. Each test
 * starts from Servers.FreshSite.
 */
using System.Drawing;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class UtilityMiscTests
    {
        public UtilityMiscTests() => Servers.FreshSite();

        [Fact]
        public void DatesAreParsedInEachOrderAndConvertedBothWays()
        {
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), "2024-03-04 05:06:07".ToDateTime());
            Assert.Equal(new DateTime(2024, 3, 4), "03-04-2024".ToDateTime("MDY"));
            Assert.Equal(new DateTime(2024, 4, 3, 10, 11, 12), "03-04-2024 10:11:12".ToDateTime("DMY"));
            // Unparseable text gives DateTime(0) by default; with false as the third argument it
            // throws ArgumentException instead.
            Assert.Equal(new DateTime(0), "not a date".ToDateTime());
            Assert.Throws<ArgumentException>(() => "not a date".ToDateTime("YMD", DateTimeKind.Utc, false));
            // With ignorePoint the fraction after the seconds is dropped.
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), "2024-03-04 05:06:07.890".ToDateTime(ignorePoint: true));
            // As DMY, 04-30-2024 would mean month 30, so allowing equivalent orders reads it as
            // April 30.
            Assert.Equal(new DateTime(2024, 4, 30), "04-30-2024".ToDateTime("DMY", allowMultipleEquivalentTypes: true));

            DateTime utc = new DateTime(2024, 7, 1, 12, 0, 0, DateTimeKind.Utc);
            Assert.Equal(utc, utc.UtcToLocal().localToUTC());
            Assert.Equal(utc.ToLocalTime(), utc.UtcToLocal());
            Assert.Equal("01-07-2024 12:00:00", utc.ToDVECSstring("DMY"));
            // The text is taken as UTC: 03:00 in January gives 12 in Japan (+9) and 4 in central
            // Europe (+1).
            Assert.Equal((12, 4), ("2024-01-15 03:00:00".ToDateTimeJST().Hour, "2024-01-15 03:00:00".ToDateTimeCET().Hour));
        }

        [Fact]
        public void StringsNumbersAndColours()
        {
            // The leading zeros are kept: "0040" plus 2 gives "0042".
            Assert.Equal("0042", "0040".AddInteger(2));
            Assert.Equal("100", "99".AddInteger(1, 3));
            Assert.ThrowsAny<Exception>(() => "x1".AddInteger(1));
            string[] names = { "b", "C", "a", "b", "C" };
            // The sort ignores case, since an ordinal sort would put "C" before "a", and each
            // duplicate is kept once.
            ExtensionMethods.sortAndRemoveDuplicates(ref names);
            Assert.Equal(new[] { "a", "b", "C" }, names);
            Assert.Equal("999 " + CommonLanguageDependentStrings.bytes, ExtensionMethods.bytesToFormattedKBMBGB(999));
            Assert.Equal("1.0 Kb", ExtensionMethods.bytesToFormattedKBMBGB(1024, true));
            // 1_500_000 gives 1.5 Mb, which fits division by 1,000,000; divided by 1,048,576 it
            // would be 1.43.
            Assert.Equal("1.5 Mb", ExtensionMethods.bytesToFormattedKBMBGB(1_500_000));
            // Black on a near-black background is changed to white, while red on white is left as
            // it is.
            Assert.Equal(Color.White, Color.Black.fixForeColorContrast(Color.FromArgb(20, 20, 20)));
            Assert.Equal(Color.Red, Color.Red.fixForeColorContrast(Color.White));
            Assert.True("abc".IsSmallerThan("abd") && "B".IsEqualOrdinalIgnoreCase("b"));

            Assert.True(FilenameCharacters.containsIllegalFilenameCharacters("a:b"));
            Assert.False(FilenameCharacters.containsIllegalFilenameCharacters("ab.txt"));
            Assert.Equal("a_b_c", FilenameCharacters.replaceIllegalFilenameCharactersBy("a?b*c", '_'));
        }

        [Fact]
        public async Task InterruptableSleepEndsEarlyWhenCanceled()
        {
            using CancellationTokenSource cancel = new CancellationTokenSource(200);
            DateTime start = DateTime.Now;
            // The token cancels after 200 ms, long before the 10,000 given. The range from 150 to
            // 3000 ms allows for timer slack.
            await InterruptableSleep.sleep(cancel.Token, 10_000, 50);
            Assert.InRange((DateTime.Now - start).TotalMilliseconds, 150, 3000);
        }

        [Fact]
        public void IconsAreMadeFromBitmapsAndFetchedFromTheServer()
        {
            using (Bitmap bmp = new Bitmap(32, 32)) { bmp.SetPixel(5, 5, Color.Blue); bmp.Save("icon.png"); }
            using (Icon icon = Icons.BitmapToIcon("icon.png"))
                Assert.Equal(new Size(32, 32), icon.Size);

            Servers.Put(CommonFilenamesAndControlInfo.iconDVECSftpDirectorySep + "tool.png", "png bytes");
            // The server holds tool.png, and asking for Tool.png still stores it as tool.png
            // locally. A missing icon leaves no file.
            Icons.downloadIconPngAsNeededAndAvailable(new[] { "Tool.png", "missing.png" });
            Assert.Equal("png bytes", File.ReadAllText(CommonFilenamesAndControlInfo.iconDirectorySep + "tool.png").Trim());
            Assert.False(File.Exists(CommonFilenamesAndControlInfo.iconDirectorySep + "missing.png"));
        }

        [Fact]
        public void AFileIsHandedToTheDesktopsOpener()
        {
            // The recording opener writes the path it is handed to the returned file, and
            // PumpUntil waits for that file to appear.
            string handed = Servers.RecordingOpener("opener2");
            File.WriteAllText("document.txt", "");

            OpenFileWithDefaultProgram.openFileWithDefaultProgram(Path.GetFullPath("document.txt"));
            Servers.PumpUntil(() => File.Exists(handed), 10);
            Assert.Equal(Path.GetFullPath("document.txt"), File.ReadAllText(handed).Trim());
        }
    }
}
