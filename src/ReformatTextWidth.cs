using System;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    /// <summary>
    /// this class contains one method: ReformatTextWidth, which is meant to convert 
    /// the given text into multiple so-called "strings" whose width (in pixels or 
    /// whichever units the font has) are limited to the given maximum.
    /// </summary>
    public static class ReformatTextWidth
    {
        /// <summary>
        /// the program checks if all the given 'lines' are within the maximum width.
        /// If this is the case, it returns 'textIn' without modification.
        /// The splitting is done at word level (where possible), so-called whitespaces,
        ///    or at least at specific characters. This happens in the following order:
        ///        1. at a space
        ///        2. at a hyphen
        /// </summary>
        /// <param name="textIn">input text to be formatted to meet the maximum width visual specifics</param>
        /// <param name="maxWidth">maximum width specification per 'string', which, when delimited by '\n' should show on a single LINE</param>
        /// <param name="textFont">type of font used</param>
        /// <param name="nrLines">output provides the number of lines (could be more than one for a single string)</param>
        /// <returns></returns>
        public static string reformatTextWidth(string textIn, int maxWidth, Font textFont, out int nrLines, string lineSeparator)
        {
            // A null or empty separator means CRLF, the same value the shorter overload passes.
            if (lineSeparator == null || lineSeparator == "") lineSeparator = "\r\n";
            string[] lineSeparatorAsList = { lineSeparator };
            char[] delimiters = { ' ', '-' };
            // StringSplitOptions.None keeps empty entries, so blank lines survive; "a\r\n\r\nb"
            // splits into three.
            string[] stringArray = textIn.Split(lineSeparatorAsList, StringSplitOptions.None);
            for (int j = 0; j < stringArray.Length; j++)
            {
                if (j < stringArray.Length - 1)
                {
                    // Every entry but the last gets CRLF back, whatever separator was used to
                    // split.
                    stringArray[j] += "\r\n";
                }
            }
            // Starts at the input line count; each break inserted below adds one.
            nrLines = stringArray.Length;
            string s = "";
            for (int j = 0; j < stringArray.Length; j++)
            {
                string m = stringArray[j];
                int lineIndent = 0;
                while (lineIndent < m.Length && m[lineIndent] == ' ') lineIndent++;
                for (int l = 0; l < stringArray[j].Length;)
                {
                    // NOTE: the shifts with speed are due to the fact that 
                    // measuring the width of a String is slow
                    int i = m.Length;
                    int width = TextRenderer.MeasureText(m, textFont).Width;
                    while (width > maxWidth)
                    {
                        // Shrinks the candidate in proportion to the overshoot instead of
                        // measuring per character: 100 chars measuring 500 with maxWidth 200 give
                        // i = 40, then it remeasures.
                        i = (i * maxWidth) / width;
                        width = TextRenderer.MeasureText(m.Substring(0, i), textFont).Width;
                    }
                    if (i < m.Length)
                    {
                        // Breaks at the last space or hyphen before the fit point and keeps that
                        // delimiter at the end of this piece; without one, the measured cut is
                        // kept.
                        int lastDelimiter = m.Substring(0, i).LastIndexOfAny(delimiters);
                        if (lastDelimiter >= 0)
                        {
                            i = lastDelimiter;
                        }
                        s += m.Substring(0, i + 1) + "\r\n";
                        nrLines++;
                        m = m.Substring(i + 1);
                        // Spaces opening the remainder are dropped but still counted as consumed
                        // characters.
                        while (m.Length > 0 && m[0] == ' ')
                        {
                            m = m.Substring(1);
                            l++;
                        }
                        for (int k = 1; k <= lineIndent; k++)
                        {
                            m = " " + m;
                        }
                        if (i >= lineIndent) l -= lineIndent;   // the indent added again is not part of the original line
                    }
                    else
                    {
                        s += m;
                    }
                    // l counts the characters of the original line already handled; when the rest
                    // fits, i equals m.Length, which ends the loop.
                    l += i + 1;
                }
            }
            return (s);
        }

        public static string reformatTextWidth(string textIn, int maxWidth, Font textFont, out int nrLines)
        {
            return (reformatTextWidth(textIn, maxWidth, textFont, out nrLines, "\r\n"));
        }

        #region DevelopmentHistoryAndDependencies
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA ReformatTextWidth";
            public static string[] historyLines =
            {
                "Version 1.1 -- 2022-02-15",
                "  * made compatible with .NET 6",
                "  * made compatible with new QUAVIVIA naming conventions",
                "Version 1.0 -- 2020-03-10",
                "  * recreated as a class library - dll",
                "  * redesign in general, removed hyphen and underscore from QUAVIVIA",
                "  * added lineSeparator string as optional input parameter",
                "  * integerToBeAdded substraction, multiplication by constant, ",
                "        comparison, min/max of TimeSpans",
                "  * after normalization year and month will be of same sign, ",
                "        day, hour, minute, second will be of same sign",
                "  * integerToBeAdded normalization with conversion from days to months (30.5 days/month)",
                "Version 0.0 -- 2016-06-28",
                "  original design",
                "",
            };
        }
        #endregion
    }
}
