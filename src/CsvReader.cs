using System;
using System.IO;
using System.Text;

namespace QUAVIVIA
{
	/// <summary>
	/// Reads delimited text row by row. A field inside enclosure characters may hold delimiters,
	/// doubled enclosures read as literal ones, and line breaks, so one row can span several
	/// physical lines.
	/// </summary>
	public class CsvReader : StreamReader
	{
		char delimiter, enclosure;
		string internalLinefeedReplacement;

		/// <summary>
		/// A line break inside an enclosed field is not kept. The value gets
		/// internalLinefeedReplacement in its place.
		/// </summary>
		public CsvReader(Stream stream, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(stream)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvReader(string filename, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvReader(Stream stream, Encoding enc, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(stream, enc)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		public CsvReader(string filename, Encoding enc, char delimiterParam = ',', char enclosureParam = '\"', string internalLinefeedReplacementParam = "-#$$#-")
			: base(filename, enc)
		{
			this.delimiter = delimiterParam;
			this.enclosure = enclosureParam;
			this.internalLinefeedReplacement = internalLinefeedReplacementParam;
		}
		// 
		// Reads a row from a csv file and returns an array of strings containing the columns of that row
		// At the end of the file, null is returned
		//
		public string[] ReadRow()
		{
			string myLine;
			string[] aOut = new string[1];
			string strNextLine = "";
			int i, iCol;
			bool fContinue;
			char c;
			//Read line from file
			myLine = this.ReadLine();
			if (myLine == null) //end of file reached
			{
				return null;
			}
			// 
			// add leading and following delimiter
			// to facilitate the split in the follwoing while loop
			// 
			myLine = delimiter + myLine.Substring(0) + delimiter;
			// 
			// Parse this Line
			// 
			i = 1;
			iCol = -1;
			fContinue = false; // means: close quotes of value not found yet
			c = delimiter; // to avoid warning "might be unassigned at usage"
			while (i <= myLine.Length - 1)
			{
				iCol++; // next column in array
				Array.Resize(ref aOut, iCol + 1); // dimension strng to number of columns
				aOut[iCol] = "";
				c = myLine[i]; // c is the next char to check; begin with first char
				i++; // increment loop counter to point to NEXT char to be checked
				if (c == enclosure)
				{
					//probably value enclosed in quotes
					fContinue = true;
					while (fContinue)
					{
						c = myLine[i];
						i++;
						// When i reaches the end, c was the appended trailing delimiter. The code
						// drops it, joins the next physical line after the replacement text,
						// appends a new trailing delimiter, and steps i back onto the replacement
						// so the replacement lands in the value.
						if (i == myLine.Length) //end of line reached
						{
							strNextLine = this.ReadLine();
							if (strNextLine == null)
							{
								break;   // end of file: the value ends unclosed
							}
							myLine = myLine.Substring(0, myLine.Length - 1) + internalLinefeedReplacement + strNextLine;
							myLine = myLine.Substring(0, myLine.Length) + delimiter;
							i--;
						}
						else
						{
							if (c != enclosure)
							{
								//add c to value
								aOut[iCol] = aOut[iCol] + c;
							}
							else //c == enclosure
							{
								//check next character
								c = myLine[i];
								i++;
								//Investigate external quote character
								if (c == delimiter) //the value is over
								{
									fContinue = false; // break innner while loop
								}
								else //delimiter
								{
									if (c == enclosure) //double quote escape
									{
										//add the enclosure char to value
										aOut[iCol] = aOut[iCol] + c;
									}
								} //else delimiter
							} // else: c == enclosure
						} // else: end of line reached
					} // while fContinue
				}
				else if (c != delimiter)
				{
					//value unquoted
					//add c to string out
					aOut[iCol] = aOut[iCol] + c;
					//get next char
					c = myLine[i];
					i++;
					// The appended trailing delimiter stops this loop before i runs past the end.
					// For example, ",a,,b," gives "a", "" and "b".
					while (c != delimiter && i <= myLine.Length)
					{
						//add char and continue
						aOut[iCol] = aOut[iCol] + c;
						c = myLine[i];
						i++;
					}
					//loop again outside
				} // else: not delimiter
			} // while i <= myLine.Length-1
			iCol++;
			return aOut;
		} // function ReadRow returning a string array of the csv columns

		/// <summary>
		/// Pads with null entries or cuts extra fields, so the array has exactly exactNumbCols
		/// entries. A null at end of file passes through unchanged.
		/// </summary>
		public string[] ReadRow(int exactNumbCols)
		{
			string[] aTmp = ReadRow();
			if (aTmp != null && aTmp.Length != exactNumbCols)
			{
				Array.Resize(ref aTmp, exactNumbCols);
			}
			return aTmp;
		}

		/// <summary>
		/// Returns null, not an empty array, for input with no rows. Capacity grows in steps of 500
		/// and is trimmed at the end: 1200 rows pass through 500, 1000 and 1500 slots before
		/// trimming to 1200.
		/// </summary>
		public string[][] ReadAllRows()
		{
			string[][] allCsvRows = new string[500][];  // make it big
			string[] csvRow;

			csvRow = this.ReadRow();
			if (csvRow == null)
			{
				return null;
			}
			Int32 numOfRow = -1;
			while (csvRow != null)
			{
				numOfRow++;
				if (numOfRow >= allCsvRows.Length)
				{
					Array.Resize(ref allCsvRows, numOfRow + 500);
				}
				allCsvRows[numOfRow] = csvRow;
				csvRow = this.ReadRow();
			}
			Array.Resize(ref allCsvRows, numOfRow + 1);
			return allCsvRows;
		}

		//******************************************************************************
		// History and dependencies
		//******************************************************************************
		public static class DevelopmentHistoryAndDependencies
		{
			public static string name = "QUAVIVIA CsvReader";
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
	}
}
