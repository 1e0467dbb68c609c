using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace QUAVIVIA
{
    /// <summary>
    /// Every encrypt overload yields Base64 text, so the ASCII conversions in the _to_byte
    /// overloads and the ASCII decoding in the byte[] decrypt overloads keep every character.
    /// </summary>
    public static class SimpleCoding
    {
        // very simple encryption, as good as no encryption, but no readable text in the database

        // all characters not allowed in filenames (or for safety even a full pathname)
        private static char[] QUAVIVIAFilenameRestrictedChars = new char[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*', '%' };
        /// <summary>
        /// Returns false at the first restricted character. An empty string counts as safe, and a
        /// null string throws on s.Length.
        /// </summary>
        private static bool isFilenameSafe(string s)
        // check in the output of Hashencoding if it is indeed filename safe
        {
            bool b = true;

            for (int i = 0; b && (i < s.Length); i++)
            {
                b = b && (Array.IndexOf(QUAVIVIAFilenameRestrictedChars, s[i]) < 0);
            }

            return b;
        }

        /// <summary>
        /// An MD5 digest is 16 bytes, which Base64 writes as 24 characters ending in "==", so
        /// cutting two leaves 22 characters. '/' can still occur among them, which is why the input
        /// is rehashed with a counter until no restricted character remains.
        /// </summary>
        public static string GetEncodedHash(string stringIn, bool filenameSafe = true)
        // hash with a simple converter so it is not readable as well
        // we also remove two characters so as to ensure that if we start using string encrypted (in filenames) 
        // the filenames will always be unique
        // since order in a hash is not significant, removing the last two characters is no issue
        // the function tries at most 125 times to create a filenamesafe answer
        // may throw an ApplicationException if it cannot create one in at most 125 tries
        {
            // Empty input yields an empty prefix instead of a hash. A null input is not caught
            // here; the concatenation below treats it as empty text followed by the counter.
            if (stringIn == "")
            {
                return "";
            }

            MD5 encoder = MD5.Create();

            string s;

            int i = 0;

            do
            {
                // The counter is appended so each attempt hashes different input. The sequence
                // starts at 0 on every call, so one input always gives the same result.
                // simple_decrypt relies on this to rebuild and compare the password prefix.
                byte[] dataOut = encoder.ComputeHash(Encoding.UTF8.GetBytes(stringIn + i.ToString()));

                s = Convert.ToBase64String(dataOut, 0, dataOut.Length);

                // the final character, + potentially the one before are the ones that are not filename safe
                // we can safely remove 2 characters as unique is still unique

                // remove the last two characters
                s = s.Substring(0, s.Length - 2);
                i++;
            }
            while (!isFilenameSafe(s) && (i < 125));

            if (i > 124)
            {
                throw new ApplicationException(LanguageDependentStrings.illegalFilenameCharactersNotResolved);
            }

            return s;
        }

        /// <summary>
        /// Layout: Base64 of the data, optionally preceded by the password hash, with each
        /// character shifted by key + append modulo 256. This sits behind two unshifted ASCII
        /// digits holding append, and the whole is Base64-encoded once more. Null input returns
        /// null; an empty array still gives a non-empty result holding the two digits.
        /// </summary>
        public static string simple_encrypt(byte[] s, bool filenameSafe = false, int key = 0, string extraPassword = "")
        // also output can be 'filenameSafe' (in which case there can be a maximum delay of 20 cycles
        {
            if (s == null)
            {
                return null;
            }

            Random r = new Random();

            int append = 0;
            string output = "";
            bool done = false;
            int count = 0;

            string preFix = "";
            if (extraPassword != "")
            {
                preFix = GetEncodedHash(extraPassword);
            }

            while (!done)
            {
                // Next's upper bound is exclusive, so append is 11 to 28: always two digits, which
                // simple_decrypt reads as exactly two bytes. Because it is random, the same input
                // encrypts differently on each call, and a retry can produce a filename-safe
                // result.
                append = r.Next(11, 29);

                int cshift = key + append;

                string sa = Convert.ToBase64String(s);
                if (extraPassword != "")
                {
                    sa = preFix + sa;
                }

                string appendstring = string.Format("{0:D2}", append);

                byte[] ba = new byte[sa.Length + 2];
                // The digits stay unshifted so the decoder can read append before it knows the
                // shift.
                ba[0] = Convert.ToByte(appendstring[0]);
                ba[1] = Convert.ToByte(appendstring[1]);
                for (int i = 0; i < sa.Length; i++)
                {
                    // The modulo keeps the value in byte range and matches the decoder's (key +
                    // append) % 256. For example, 'z' (122) with cshift 20 becomes 142.
                    ba[2 + i] = Convert.ToByte((sa[i] + cshift) % 256);
                }

                // The second Base64 pass makes the output printable ASCII whatever the shifted
                // bytes are.
                output = Convert.ToBase64String(ba);

                count++;

                if (!filenameSafe)
                {
                    done = true;
                }
                else
                {
                    done = isFilenameSafe(output);

                    // count is incremented before this check, so the exception comes after the
                    // 21st unsafe result.
                    if (!done && (count > 20))
                    {
                        throw new ApplicationException(LanguageDependentStrings.illegalFilenameCharactersNotResolved);
                    }
                }
            }

            return output;
        }

        public static string simple_encrypt(byte[] s, int key = 0, string extraPassword = "")
        {
            return simple_encrypt(s, false, key, extraPassword);
        }

        public static byte[] simple_encrypt_to_byte(byte[] s, bool filenameSafe, int key = 0, string extraPassword = "")
        {
            // A null result from a null input makes ASCII.GetBytes throw ArgumentNullException.
            return ASCIIEncoding.ASCII.GetBytes(simple_encrypt(s, filenameSafe, key, extraPassword));
        }

        public static byte[] simple_encrypt_to_byte(byte[] s, int key = 0, string extraPassword = "")
        {
            return ASCIIEncoding.ASCII.GetBytes(simple_encrypt(s, false, key, extraPassword));
        }

        public static string simple_encrypt(string s, Encoding enc, bool filenameSafe = false, int key = 0, string extraPassword = "")
        // also output can be 'filenameSafe' (in which case there can be a maximum delay of 20 cycles
        {
            if (enc == null)
            {
                enc = Encoding.UTF8;
            }

            // An empty string bypasses encryption and returns empty, matching
            // simple_decrypt_string, which returns empty for empty input.
            if (s == "")
            {
                return "";
            }

            if (s == null)
            {
                return null;
            }

            return simple_encrypt(enc.GetBytes(s), filenameSafe, key, extraPassword);
        }

        public static string simple_encrypt(string s, Encoding enc, int key = 0, string extraPassword = "")
        // not nullable
        {
            return simple_encrypt(s, enc, false, key, extraPassword);
        }

        public static byte[] simple_encrypt_to_byte(string s, Encoding enc, bool filenameSafe, int key = 0, string extraPassword = "")
        // not nullable
        {
            return ASCIIEncoding.ASCII.GetBytes(
                simple_encrypt(s, enc, filenameSafe, key, extraPassword));
        }

        public static byte[] simple_encrypt_to_byte(string s, Encoding enc, int key = 0, string extraPassword = "")
        // not nullable
        {
            return ASCIIEncoding.ASCII.GetBytes(
                simple_encrypt(s, enc, false, key, extraPassword));
        }

        public static string simple_encrypt(string s, int key = 0, string extraPassword = "")
        {
            return simple_encrypt(s, Encoding.UTF8, key, extraPassword);
        }

        public static byte[] simple_encrypt_to_byte(string s, int key = 0, string extraPassword = "")
        // not nullable
        {
            return ASCIIEncoding.ASCII.GetBytes(
                simple_encrypt(s, key, extraPassword));
        }

        // this one is maintained temporarily for the purpose of backwards compatibility for files of version 1
        public static string simple_encrypt_ShiftJIS(string s, int key = 0, string extraPassword = "")
        {
            // On .NET Core-based runtimes this encoding name resolves only after
            // CodePagesEncodingProvider.Instance has been registered; otherwise GetEncoding
            // throws.
            return simple_encrypt(s, Encoding.GetEncoding("Shift-JIS"), key, extraPassword);
        }
        public static string simple_encrypt_ShiftJIS(string s, bool filenameSafe, int key = 0, string extraPassword = "")
        {
            return simple_encrypt(s, Encoding.GetEncoding("Shift-JIS"), filenameSafe, key, extraPassword);
        }
        public static byte[] simple_encrypt_ShiftJIS_to_byte(string s, int key = 0, string extraPassword = "")
        // not nullable
        {
            return ASCIIEncoding.ASCII.GetBytes(simple_encrypt_ShiftJIS(s, key, extraPassword));

        }
        public static byte[] simple_encrypt_ShiftJIS_to_byte(string s, bool filenameSafe, int key = 0, string extraPassword = "")
        // not nullable
        {
            return ASCIIEncoding.ASCII.GetBytes(simple_encrypt_ShiftJIS(s, filenameSafe, key, extraPassword));
        }

        /// <summary>
        /// Reverses simple_encrypt: outer Base64, two append digits, unshift, optional prefix
        /// check, inner Base64. Invalid Base64 at either level and a non-matching prefix return
        /// null.
        /// </summary>
        public static byte[] simple_decrypt(string s_in, int key = 0, string extraPassword = "")
        // returns null if either fails or incorrect key is used
        {

            if (s_in == null)
            {
                return null;
            }

            if (s_in == "")
            {
                return null;
            }

            string s = s_in;

            string preFix = "";

            if (extraPassword != "")
            {
                preFix = GetEncodedHash(extraPassword);
            }

            byte[] b1 = new byte[s.Length];

            // extra protection
            try
            {
                b1 = Convert.FromBase64String(s);
            }
            catch
            {
                return null;
            }

            // get the rest
            // first field is the number of digits hashed and the rest of the field are digits

            int append = ((int)b1[0] - 48) * 10 + ((int)b1[1] - 48);

            // Reducing modulo 256 gives the same shift as the encoder's (sa[i] + cshift) % 256,
            // also for keys of 256 and above.
            key = (key + append) % 256;

            int rest = 2;

            byte[] b = new byte[b1.Length - rest];

            for (int i = 0; i < b1.Length - rest; i++)
            {
                // Adding 256 keeps the dividend non-negative, since C# % keeps the sign. Byte 5
                // with key 20 gives (5 - 20 + 256) % 256 = 241.
                b[i] = Convert.ToByte(((int)b1[i + rest] - key + 256) % 256);
            }

            StringBuilder sb = new StringBuilder("", b.Length + 10);

            for (int i = 0; i < b.Length; i++)
            {
                // Convert.ToChar maps each byte to the character with that code, undoing the
                // char-to-byte step of the encoder.
                sb = sb.Append(Convert.ToChar(b[i]));
            }

            string s2 = sb.ToString();

            if (extraPassword != "")
            {
                // A wrong extraPassword shows up here: GetEncodedHash is deterministic, so only
                // the same password rebuilds the same prefix.
                if (s2.Length < preFix.Length)
                {
                    return null;
                }

                if (s2.Substring(0, preFix.Length) != preFix)
                {
                    return null;
                }

                s2 = s2.Substring(preFix.Length);
            }

            byte[] barr;

            try
            {
                // Text unshifted with a wrong key is usually not valid Base64 and ends up here as
                // null.
                barr = Convert.FromBase64String(s2);
            }
            catch
            {
                return null;
            }

            return barr;
        }

        public static byte[] simple_decrypt(byte[] s_in, int key = 0, string extraPassword = "")
        // returns null if either fails or incorrect key is used
        {
            // A null array makes ASCII.GetString throw ArgumentNullException before the string
            // overload's null check is reached.
            return simple_decrypt(ASCIIEncoding.ASCII.GetString(s_in), key, extraPassword);
        }

        public static string simple_decrypt_string(string s, Encoding enc, int key = 0, string extraPassword = "")
        // returns null if either fails or incorrect key is used
        {
            if (enc == null)
            {
                enc = Encoding.UTF8;
            }

            if (s == "")
            {
                return "";
            }

            if (s == null)
            {
                return null;
            }

            byte[] db = simple_decrypt(s, key, extraPassword);

            if (db == null)
            {
                return null;
            }

            return enc.GetString(db);
        }

        public static string simple_decrypt_string(byte[] s, Encoding enc, int key = 0, string extraPassword = "")
        // returns null if either fails or incorrect key is used
        {
            return simple_decrypt_string(ASCIIEncoding.ASCII.GetString(s), enc, key, extraPassword);
        }

        public static string simple_decrypt_string(string s, int key = 0, string extraPassword = "",
            bool throwExceptionOnDecryptionError = false)
        // throws an exception in case of error (not-nullable)
        {
            string answer = simple_decrypt_string(s, Encoding.UTF8, key, extraPassword);

            // Null means failure. An empty answer counts as failure only when the input was not
            // empty, because empty input deliberately returns empty. A null s also ends up
            // throwing here.
            if ((answer == null) || ((answer == "") && (s != "")))
            {
                throw new Exception(LanguageDependentStrings.decryptionError);
            }

            return answer;
        }

        public static string simple_decrypt_string(byte[] s, int key = 0, string extraPassword = "")
        // throws an exception in case of error
        {
            return simple_decrypt_string(ASCIIEncoding.ASCII.GetString(s), key, extraPassword, false);
        }


        // the same with shift-JIS conversions - temporary bridge encoding that is also backwards-compatible with version1 files
        public static string simple_decrypt_string_ShiftJIS(string s, int key = 0, string extraPassword = "")
        // returns null in case of error
        {
            return simple_decrypt_string(s, Encoding.GetEncoding("Shift-JIS"), key, extraPassword);
        }

        public static string simple_decrypt_string_ShiftJIS(byte[] s, int key = 0, string extraPassword = "")
        // returns null in case of error
        {
            return simple_decrypt_string(ASCIIEncoding.ASCII.GetString(s), Encoding.GetEncoding("Shift-JIS"), key, extraPassword);
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA SimpleCoding";

            public static string[] historyLines =
            {
                "Version: 1.2 -- 2023-09-03",
                "  * changed use of partially obsolete 'System.Security.Cryptography.MD5'",
                "Version: 1.1 -- 2022-02-16",
                "  * made compatible with .NET 6",
                "  * made compatible with new QUAVIVIA naming conventions",
                "  * removed dependencies",
                "Version: 1 -- 2020-05-27",
                "  * ported from QUAVIVIA_SimpleCoding",
                "  * changed MessageBox calls to Exceptions",
                "QUAVIVIA_SimpleCoding History",
                "  2017-02-16: added a filename-safe version by changing the random-code",
                "  2016-12-27: added encryption to/decryption from byte arrays",
                "  2016-06-25: start tracking",
                ""
            };
        }

        /// <summary>
        /// Any language code other than en, nl and ja falls back to the English text.
        /// </summary>
        public static class LanguageDependentStrings
        // functions to supply language-dependent strings
        {
            public static string illegalFilenameCharactersNotResolved
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                            {
                                return LanguageDependentStringsEN.illegalFilenameCharactersNotResolved;
                            }
                        case Language.Code.nl:
                            {
                                return LanguageDependentStringsNL.illegalFilenameCharactersNotResolved;
                            }
                        case Language.Code.ja:
                            {
                                return LanguageDependentStringsJA.illegalFilenameCharactersNotResolved;
                            }
                        default:
                            {
                                return LanguageDependentStringsEN.illegalFilenameCharactersNotResolved;
                            }
                    }
                }
            }

            public static string decryptionError
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                            {
                                return LanguageDependentStringsEN.decryptionError;
                            }
                        case Language.Code.nl:
                            {
                                return LanguageDependentStringsNL.decryptionError;
                            }
                        case Language.Code.ja:
                            {
                                return LanguageDependentStringsJA.decryptionError;
                            }
                        default:
                            {
                                return LanguageDependentStringsEN.decryptionError;
                            }
                    }
                }
            }
        }

        public static class LanguageDependentStringsEN
        {
            public static string illegalFilenameCharactersNotResolved =
                "The presence of illegal filenamecharacters in the encrypted string could not be resolved (during encryption).";
            public static string decryptionError =
                "The information could not be decryted. Possibly the password is wrong.";
        }

        public static class LanguageDependentStringsNL
        {
            public static string illegalFilenameCharactersNotResolved =
                "Er kon (tijdens het versleutelen) geen oplossing gevonden worden voor de aanwezigheid van " +
                "niet-toegelaten letters in de versleutelde bestandsnaam";
            public static string decryptionError =
                "De informatie kon niet ontsleuteld worden. Mogelijk is het wachtwoord vderkeerd.";
        }

        public static class LanguageDependentStringsJA
        {
            public static string illegalFilenameCharactersNotResolved =
                "The presence of illegal filenamecharacters in the encrypted string could not be resolved (during encryption).";
            public static string decryptionError =
                "The information could not be decryted. Possibly the password is wrong.";
        }
    }
}
