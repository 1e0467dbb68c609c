/*
 * Writes rows of cells as delimited text lines through the inherited StreamWriter. Each string
 * cell that contains the delimiter, the enclosure character, CR or LF is wrapped in the enclosure
 * character, with any enclosure characters inside it doubled. Other cells are written unchanged.
 * The integer and double overloads convert their values to strings and hand them to the string
 * WriteRow. WriteAllRows calls that WriteRow once per row, in order.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace QUAVIVIA
{
	public class CsvWriter : StreamWriter
	{
		/// <summary>
		/// The enclosure character both wraps a cell and escapes itself inside the cell by being
		/// doubled.
		/// </summary>
		char delimiter, enclosure;
		string internalLinefeedReplacement;

		public CsvWriter(Stream stream, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(stream)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvWriter(string filename, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		/// <summary>
		/// With append true, rows are added after any existing content in the file; with false, the
		/// file is replaced.
		/// </summary>
		public CsvWriter(string filename, Boolean append, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename, append)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvWriter(Stream stream, Encoding enc, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(stream, enc)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvWriter(string filename, Boolean append, Encoding enc, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename, append, enc)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		/// <summary>
		/// Passes append as false, so an existing file is overwritten.
		/// </summary>
		public CsvWriter(string filename, Encoding enc, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename, false, enc)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public void WriteRow(string[] csvRow)
		{
			// A null row produces no output at all, not even an empty line.
			if (csvRow == null)
			{
				return;
			}

			string strOut = "";

			// enclose cells which contain the delimiter, the enclosure character or a line break
			string strDelimiter = char.ToString(delimiter);
			// Escaping makes characters such as '|' or '.' match literally inside the pattern.
			string strDelimiterEscaped = Regex.Escape(strDelimiter);
			string strEnclosure = char.ToString(enclosure);
			string strEnclosureEscaped = Regex.Escape(strEnclosure);
			// With the defaults the pattern matches a comma, a double quote, CR or LF anywhere in
			// the cell.
			string strEnclosureRegEx = strDelimiterEscaped + "|" + strEnclosureEscaped + "|\r|\n";
			Regex searchEnclosure = new Regex(strEnclosureEscaped);
			// Each cell is appended with a delimiter in front, and the first delimiter is removed
			// after the loop. For example, ["a", "b,c", null] becomes a,"b,c", on one line.
			for (int j = 0; j < csvRow.Length; j++)
			{
				// The replacement is written into the caller's array, so null entries are empty
				// strings after the call.
				if (csvRow[j] == null)
				{
					csvRow[j] = "";
				}
				// For example, the cell say "hi" becomes "say ""hi""" in the output.
				if (Regex.IsMatch(csvRow[j], strEnclosureRegEx))
				{
					// use csvEnclosure character as escape character!
					strOut = strOut + delimiter + enclosure + searchEnclosure.Replace(csvRow[j], strEnclosure + strEnclosure) + enclosure;
				}
				else
				{
					strOut = strOut + delimiter + csvRow[j];
				}
			}

			// remove leding delimiter
			strOut = strOut.Substring(strDelimiter.Length);

			// write result to file
			this.WriteLine(strOut);
		} // WriteRow

		public void WriteRow(Int32[] csvRow)
		{
			string[] csvOut = new string[csvRow.Length];
			for (int i = 0; i < csvRow.Length; i++)
			{
				// ToString uses the current culture, which affects only how the number's digits
				// are formatted.
				csvOut[i] = csvRow[i].ToString();
			}
			this.WriteRow(csvOut);
		}

		public void WriteRow(double[] csvRow)
		{
			string[] csvOut = new string[csvRow.Length];
			for (int i = 0; i < csvRow.Length; i++)
			{
				// In cultures that use a comma as the decimal separator, 1.5 becomes "1,5"; with
				// the default delimiter that cell is then enclosed.
				csvOut[i] = csvRow[i].ToString();
			}
			this.WriteRow(csvOut);
		}

		public void WriteAllRows(string[][] allCsvRows)
		{
			if (allCsvRows == null)
			{
				return;
			}
			// Each row becomes one line, and null rows are skipped because WriteRow returns
			// without writing.
			for (int numCS = 0; numCS < allCsvRows.Length; numCS++)
			{
				this.WriteRow(allCsvRows[numCS]);
			}
		} // WriteAllRows

		//******************************************************************************
		// History and dependencies
		//******************************************************************************
		public static class DevelopmentHistoryAndDependencies
		{
			/// <summary>
			/// This name and the history lines are held as data only; none of the writing methods
			/// read them.
			/// </summary>
			public static string name = "QUAVIVIA CsvWriter";
			public static string[] historyLines = {
				"Version: 0.1 -- 2022-02-27",
				"  * made compatible with .NET 6",
				"  * made compatible with new QUAVIVIA naming conventions",
				"Version: 0 -- 2016-06-25",
				"  original version",
				""
			};
		}
		//******************************************************************************
		// end
		//******************************************************************************

	} // class CsvWriter
} // namespace QUAVIVIA
