/*
 * Tests for the shared utility classes: CSV writing and reading, modular checksums, dotted version
 * numbers, a key-based string cipher with filename-safe output, Base64 conversion, a byte buffer
 * with a position, and array helpers. xUnit builds a new instance of the class for each test
 * method, so the constructor runs Servers.FreshSite before every test. The tests write and read
 * their files by relative name in the working directory.
 */
using System.Text;
using Xunit;

namespace QUAVIVIA.Tests
{
    public class UtilityTests
    {
        public UtilityTests() => Servers.FreshSite();

        [Fact]
        public void CsvRowsWrittenAreReadBackWithTheirDelimiterEnclosureAndLineFeeds()
        {
            // These rows hold the delimiter, the enclosure character, an empty value and a CRLF
            // break inside a value, each a case that a plain split on the delimiter would get
            // wrong.
            string[][] rows = { new[] { "plain", "semi;colon", "it's", "" }, new[] { "two\r\nlines;here", "x" } };
            using (CsvWriter w = new CsvWriter("rows.csv", ';', '\'')) w.WriteAllRows(rows);

            using CsvReader r = new CsvReader("rows.csv", ';', '\'');
            Assert.Equal(rows[0], r.ReadRow());
            // A line break inside a value comes back as the marker -#$$#- instead of CRLF, so a
            // row that is read holds no newline, while the delimiter inside the enclosed value is
            // kept.
            Assert.Equal(new[] { "two-#$$#-lines;here", "x" }, r.ReadRow());
            // The end of the file is signalled by null, not by an empty row.
            Assert.Null(r.ReadRow());

            File.WriteAllText("short.csv", "a,b\n");
            using CsvReader s = new CsvReader("short.csv");
            // ReadRow(3) asks for three columns and the line has two, so the missing one is filled
            // with null. The reader's default delimiter is a comma.
            Assert.Equal(new[] { "a", "b", null }, s.ReadRow(3));

            using (CsvWriter w = new CsvWriter("break.csv")) w.WriteRow(new[] { "two\nlines", "x" });   // a line break is enclosed
            using CsvReader b = new CsvReader("break.csv");
            // A bare LF is turned into the same marker as the CRLF above.
            Assert.Equal(new[] { "two-#$$#-lines", "x" }, b.ReadRow());
            File.WriteAllText("unclosed.csv", "a,\"open\nrest");   // the end of the file ends a value that is never closed
            using CsvReader u = new CsvReader("unclosed.csv");
            // The open quote takes in the newline, so both pieces join into one value with the
            // marker, and no further row follows.
            Assert.Equal(new[] { "a", "open-#$$#-rest" }, u.ReadRow());
            Assert.Null(u.ReadRow());
        }

        [Fact]
        public void ChecksumsOfStringsAndNumbers()
        {
            // With no second argument, the checksum of a number is the number mod 97: 1000 gives
            // 30.
            Assert.Equal(1000 % 97, Checksum.QUAVIVIAChecksum(1000));
            // Variant 1 scales by 1.625, adds 3 and truncates to an int: 1628, and 1628 mod 97 =
            // 76.
            Assert.Equal((int)(1000 * 1.625 + 3) % 97, Checksum.QUAVIVIAChecksum(1000, 1));
            // A string's checksum sums its character codes: 65 + 66 = 131, and 131 mod 97 = 34.
            Assert.Equal(('A' + 'B') % 97, Checksum.QUAVIVIAChecksum("AB"));
        }

        [Fact]
        public void DottedNumberStringsCompareExpandReduceAndFormat()
        {
            // Parts compare as numbers, not as text, so 10 is above 9.
            Assert.True(new DottedNumberString("5.2.10") > new DottedNumberString("5.2.9"));
            // Missing trailing parts count as zero for equality.
            Assert.True(new DottedNumberString("5.2") == new DottedNumberString("5.2.0.0"));
            // The second constructor argument trims trailing zero parts down to that many parts.
            Assert.Equal("5.2", new DottedNumberString("5.2.0.0", 2).ToString());
            Assert.Equal("5.2.0", new DottedNumberString("5.2.0.0", 3).ToString());
            // Expand pads with zero parts up to the count, Reduce drops all trailing zero parts,
            // and ToString(n) pads to n parts.
            Assert.Equal("3.1.0.0", new DottedNumberString("3.1").Expand(4).ToString());
            Assert.Equal("3.1", new DottedNumberString("3.1.0.0").Reduce().ToString());
            Assert.Equal("7.0.0", new DottedNumberString("7").ToString(3));
            // Sorting uses CompareTo: 2.5.1 sorts after 2.5 because its 1 outweighs an implied 0,
            // and 2.10 sorts after 2.5 because the parts are numeric.
            DottedNumberString[] sorted = { new("10.1"), new("2.5"), new("2.10"), new("2.5.1") };
            Array.Sort(sorted);
            Assert.Equal(new[] { "2.5", "2.5.1", "2.10", "10.1" }, sorted.Select(d => d.ToString()));
            DottedNumberString shorter = new DottedNumberString("2.0");
            // 2.0 is compared as 2.0.0, so the longer value wins and the result is 1.
            Assert.Equal(1, new DottedNumberString("2.0.1").CompareTo(shorter));
            Assert.Equal("2.0", shorter.ToString());   // the compared one is left as it was

            DottedNumberString missing = new DottedNumberString(""), none = null!;
            // An empty string prints as empty, but padding it to three parts still gives zeros.
            Assert.Equal(("", "0.0.0"), (missing.ToString(), missing.ToString(3)));
            // A null reference compares equal to the empty value under both == and !=.
            Assert.True(none == missing && !(none != missing));

            object[] numbers = { 3, 1, 3, 2, 1 }, words = { "b", "A", "a", "B" };
            // The array is replaced through ref. With the ignore-case comparer, "A" and "a"
            // collapse into one entry, as do "B" and "b", which leaves two.
            ExtensionMethods.sortAndRemoveDuplicates(ref numbers);
            ExtensionMethods.sortAndRemoveDuplicates(ref words, StringComparer.OrdinalIgnoreCase);
            Assert.Equal(new object[] { 1, 2, 3 }, numbers);
            Assert.Equal(2, words.Length);
        }

        [Fact]
        public void SimpleCodingDecryptsWhatItEncryptsOnlyWithTheSameKey()
        {
            // Registering the code pages provider makes Shift JIS available, which the ShiftJIS
            // variants below need.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            string text = "QUAVIVIA 2024 ライセンス";
            Assert.Equal(text, SimpleCoding.simple_decrypt_string(SimpleCoding.simple_encrypt(text, 123), 123));
            // An extra string argument must match on both sides, just as the numeric key must.
            Assert.Equal(text, SimpleCoding.simple_decrypt_string(SimpleCoding.simple_encrypt(text, 45, "extra"), 45, "extra"));
            Assert.Equal(text, SimpleCoding.simple_decrypt_string_ShiftJIS(SimpleCoding.simple_encrypt_ShiftJIS(text, 7), 7));
            // Passing true asks for output free of characters that are illegal in filenames.
            // Decryption needs the same encoding and key.
            string safe = SimpleCoding.simple_encrypt(text, Encoding.UTF8, true, 9);
            Assert.DoesNotContain(safe, c => FilenameCharacters.illegalFilenameCharactersC.Contains(c));
            Assert.Equal(text, SimpleCoding.simple_decrypt_string(safe, Encoding.UTF8, 9));
            // A wrong key, 124 instead of 123, makes decryption throw.
            Assert.ThrowsAny<Exception>(() => SimpleCoding.simple_decrypt_string(SimpleCoding.simple_encrypt(text, 123), 124));

            // The hash is the same for the same input, differs for different input and can be used
            // in a filename.
            string hash = SimpleCoding.GetEncodedHash("some file name");
            Assert.Equal(hash, SimpleCoding.GetEncodedHash("some file name"));
            Assert.NotEqual(hash, SimpleCoding.GetEncodedHash("other file name"));
            Assert.DoesNotContain(hash, c => FilenameCharacters.illegalFilenameCharactersC.Contains(c));
        }

        [Fact]
        public void Base64BufferAndArrayTools()
        {
            Assert.Equal("aGVsbG8=", Base64Codec.toBase64("hello"));
            // The flag starts true, so the next assertion shows that a successful decode clears
            // it. Invalid input sets it back to true.
            bool fail = true;
            Assert.Equal("héllo", Base64Codec.FromBase64ToString(Base64Codec.toBase64("héllo"), ref fail));
            Assert.False(fail);
            Base64Codec.fromBase64ToByte("not base64!", ref fail);
            Assert.True(fail);

            // Put and Get calls share one position, so SetPos(0) is needed between writing and
            // reading.
            Buffer buf = new Buffer(4);
            // Little endian writes the low byte first: 0x01020304 is stored as 4, 3, 2, 1.
            buf.PutUint(0x01020304, 4, littleEndian: true);
            buf.SetPos(0);
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, buf.GetBytes(4));
            buf.SetPos(0);
            Assert.Equal(0x01020304u, buf.GetUint(4, littleEndian: true));
            Assert.False(buf.readOverflow);
            buf.SetPos(0);
            // Without a size argument, a negative int makes a round trip.
            buf.PutInt(-2);
            buf.SetPos(0);
            Assert.Equal(-2, buf.GetInt());
            Buffer text = new Buffer(16);
            text.PutStringWith0("日本", Encoding.UTF8);
            // The position is 7: two 3-byte UTF-8 characters plus the terminating zero.
            Assert.Equal(7, text.GetPos());
            text.SetPos(0);
            Assert.Equal("日本", text.GetStringTill0(Encoding.UTF8));
            Assert.Equal("abc", new Buffer("abc").GetStringNumbByte(3, Encoding.UTF8));   // up to the very end
            Buffer digits = new Buffer("-12 345");
            // Reading three bytes, "-12", gives the signed value and leaves the position at 3.
            // AdvancePos(1) then skips the space.
            Assert.Equal((-12, 3), (digits.GetDecimalToInt(3), digits.GetPos()));
            digits.AdvancePos(1);
            // Without a length, the rest of the digits, 345, are read.
            Assert.Equal(345, digits.GetDecimalToInt());

            // combine joins the arrays in order. With keepEmpty false, both the empty string and
            // the null are dropped.
            Assert.Equal(new[] { "a", "b", "c" }, ArrayTools.combine(new[] { "a", "" }, new[] { "b" }, new[] { (string)null!, "c" }, keepEmpty: false));
            int[] keys = { 3, 1, 2 }, values = { 30, 10, 20 };
            // syncSort sorts the keys and applies the same reordering to values, so each pair
            // stays together.
            ArrayTools.syncSort(keys, values);
            Assert.Equal(new[] { 1, 2, 3 }, keys);
            Assert.Equal(new[] { 10, 20, 30 }, values);
        }
    }
}
