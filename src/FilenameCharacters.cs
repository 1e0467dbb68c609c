/*
 * Holds the characters not allowed in file names and in path names, each kept both as strings and
 * as chars. It offers a presence test for either set, plus replacement or removal of the file-name
 * set. The path set omits ':' and '\' so that drive letters and directory separators pass the
 * test.
 */
using System;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public static class FilenameCharacters
    {
        public static string[] illegalFilenameCharactersS    = new string[] { "<", ">", ":", "\"", "/", "\\", "|", "?", "*" };
        public static char[]   illegalFilenameCharactersC    = new char[]   { '<', '>', ':', '\"', '/', '\\', '|', '?', '*' };

        public static string[] illegalPathnameCharactersS    = new string[] { "<", ">",        "\"", "/",      "|", "?", "*" };
        public static char[]   illegalPathnameCharactersC    = new char[]   { '<', '>',        '\"', '/',      '|', '?', '*' };


        /// <summary>
        /// pos starts at -1, and each character adds IndexOf+1. That is 0 when the character is
        /// absent and at least 1 when it is present, so pos stays -1 only if none is found.
        /// Example: "a:b" finds ':' at index 1 and adds 2, giving pos 1 and true.
        /// </summary>
        public static bool containsIllegalFilenameCharacters(string fn)
        {
            int pos = -1;
            for (int ic = 0; ic < illegalFilenameCharactersC.Length; ic++)
            {
                pos = pos + fn.IndexOf(illegalFilenameCharactersC[ic]) + 1;
            }

            return (pos >= 0);
        }

        /// <summary>
        /// Uses the same accumulation scheme as the file-name test, but over the smaller path set.
        /// </summary>
        public static bool containsIllegalPathnameCharacters(string fn)
        {
            int pos = -1;
            for (int ic = 0; ic < illegalPathnameCharactersC.Length; ic++)
            {
                pos = pos + fn.IndexOf(illegalPathnameCharactersC[ic]) + 1;
            }

            return (pos >= 0);
        }

        /// <summary>
        /// Each illegal character is swapped one for one, so the result has the same length as fn.
        /// </summary>
        public static string replaceIllegalFilenameCharactersBy(string fn, char c)
        {
            string res = fn;
            for (int ic = 0; ic < illegalFilenameCharactersC.Length; ic++)
            {
                res = res.Replace(illegalFilenameCharactersC[ic], c);
            }

            return res;
        }

        /// <summary>
        /// Deletes every file-name-illegal character, so the result can be shorter or empty. This
        /// uses the string forms because String.Replace with an empty replacement needs strings.
        /// </summary>
        public static string removeIllegalCharacters(string fn)
        {
            string res = fn;
            for (int ic = 0; ic < illegalFilenameCharactersS.Length; ic++)
            {
                res = res.Replace(illegalFilenameCharactersS[ic], "");
            }

            return res;
        }



        static public class DevelopmentHistoryAndDependencies
        {
            static public string name = "QUAVIVIA FilenameCharacters";


            static public string[] historyLines = new string[]
            {
              "Version: 1 -- 2022-10-18",
              "  * initial version",
              ""
            };
        }
    }
}
