/*
 * Builds the filter string a file dialog expects from a list of extensions. Each extension becomes
 * a "Description (*.ext)|*.ext" pair taken from a small table, or a bare "(*.ext)|*.ext" pair if
 * the table lacks it. The pairs are joined with "|", and an "All Files" pair is appended when
 * starDotStar is true.
 */
using System;
using System.Windows.Forms;

namespace QUAVIVIA
{
    static public class FileExtensionExpansionForDialogs
    {
        /// <summary>
        /// A null list counts as empty, so with starDotStar false the result is "". Example:
        /// {"csv","abc"} gives "CSV (*.csv)|*.csv|(*.abc)|*.abc|All Files (*.*)|*.*".
        /// </summary>
        static public string expand(string[] requestedExtensions, bool starDotStar = true)
        {
            if (requestedExtensions == null)
            { requestedExtensions = new string[0]; }

            // The two arrays are parallel: the description for knownExtensions[i] is
            // expansions[i], so entries must be added or removed at the same index in both.
            string[] knownExtensions = new string[]
                    { "txt",   "csv",  "doc",  "docx", "xls",  "xlsx", "dvecssls", "*"},
                   expansions = new string[]
                    { "Text (*.txt)|*.txt", "CSV (*.csv)|*.csv", "Word doc (*.doc)|*.doc",  "Word docx (*.docx)|*.docx", "Excel xls (*.xls)|*.xls", "Excel xlsx (*.xlsx)|*.xlsx", "QUAVIVIA Slideshow (*.dvecssls)|*.dvecssls", "All Files (*.*)|*.*"}
                    ;

            // The lookup compares whole strings with case, so "TXT" or ".txt" falls through to the
            // bare pattern.
            string matchExtension(string ext)
            {
                int e = Array.IndexOf(knownExtensions, ext);
                if (e < 0)
                {
                    return $"(*.{ext})|*.{ext}";
                }
                else
                {
                    return expansions[e];
                }
            }



            string fullExpansion = "";

            if (requestedExtensions.Length > 0)
            { fullExpansion = matchExtension(requestedExtensions[0]); }



            for (int i = 1; i < requestedExtensions.Length; i++)
            {
                fullExpansion += $"|{matchExtension(requestedExtensions[i])}";
                
            }

            if (requestedExtensions.Length == 0)
            {
                if (starDotStar)
                {
                    fullExpansion = matchExtension("*");
                }
            }
            else
            {
                if (starDotStar)
                {
                    fullExpansion += $"|{matchExtension("*")}";
                }
            }

            


            return fullExpansion;
        }


        static public class DevelopmentHistoryAndDependencies
        {
            static public string name = "QUAVIVIA FileExtensionExpansionFOrDialogs";

            static public string[] historyLines = new string[]
            {
              "Version: 1.0 -- 2022-02-18",
              "  * initial version",
              ""
            };
        }
    }
}
