/*
 * Collects static extension helpers for a Windows Forms program. They cover string comparison,
 * date/time parsing at fixed character positions, marker times for dates without a day or month,
 * sorting arrays and removing duplicates, byte-count formatting, Help and Language menus on a
 * MenuStrip, and Exif date and orientation tags on System.Drawing images. Parsing runs from the
 * ToDateTime variants into ToDateTimeHelper, and the Exif date getters feed their tag text into
 * that same path. The menu builders share no fields. addHelp finds the language menu by its Text,
 * and initializeLanguageHelp later relabels help items by their Name after a language switch. The
 * marker times written by SetToNoDay and SetToNoMonthNoDay make the UTC/local converters return
 * those values unshifted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using LanguageDependentStrings = QUAVIVIA.ExtensionMethods.LanguageDependentStrings;
using DevelopmentHistoryAndDependencies = QUAVIVIA.ExtensionMethods.DevelopmentHistoryAndDependencies;

namespace QUAVIVIA
{
	/// <summary>
	/// Static class, so every member is an extension or a plain static helper; the nested classes
	/// at the end supply display texts in several languages.
	/// </summary>
	public static class ExtensionMethods
	{
		#region strings

		/// <summary>
		/// Each comparison below reduces string.Compare to a bool. The OrdinalIgnoreCase variants
		/// compare by character code without case, and the others default to culture-sensitive
		/// comparison unless a StringComparison is passed.
		/// </summary>
		public static bool IsSmallerThanOrdinalIgnoreCase(this string a, string b)
		{
			return (string.Compare(a, b, StringComparison.OrdinalIgnoreCase) < 0);
		}
		public static bool IsSmallerThan(this string a, string b, StringComparison stc = StringComparison.CurrentCulture)
		{
			return (string.Compare(a, b, stc) < 0);
		}

		public static bool IsLargerThanOrdinalIgnoreCase(this string a, string b)
		{
			return (string.Compare(a, b, StringComparison.OrdinalIgnoreCase) > 0);
		}
		public static bool IsLargerThan(this string a, string b, StringComparison stc = StringComparison.CurrentCulture)
		{
			return (string.Compare(a, b, stc) > 0);
		}

		public static bool IsEqualOrdinalIgnoreCase(this string a, string b)
		{
			return (string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0);
		}
		public static bool IsEqual(this string a, string b, StringComparison stc = StringComparison.CurrentCulture)
		{
			return (string.Compare(a, b, stc) == 0);
		}

		/// <summary>
		/// Parses s with ToDateTimeHelper, using the layout chosen by ymdType ("YMD", "MDY" or
		/// "DMY"). On failure it can try the other layouts, return a zero-tick DateTime of the
		/// requested Kind, or throw ArgumentException. With default arguments, an unparseable
		/// string gives new DateTime(0, Utc) instead of an exception.
		/// </summary>
		public static DateTime ToDateTime(this string s, string ymdType = "YMD", DateTimeKind dtKind = DateTimeKind.Utc, bool return0onError = true, bool debugMessageOnError = true, bool allowMultipleEquivalentTypes = false, bool ignorePoint = false)
		{
			// Starting value only; the helper always assigns dt through its out parameter before
			// returning or throwing.
			DateTime dt = new DateTime(0, dtKind);
			if (ignorePoint && s.IndexOf('.') >= 19) s = s.Substring(0, s.IndexOf('.'));   // milliseconds after the point are ignored
			try
			{
				int yr, mo, da, hr, min, sec, ms;
				ToDateTimeHelper(s, ymdType, dtKind,
								 out yr, out mo, out da, out hr, out min, out sec, out ms, out dt);
			}
			catch (Exception)
			{
				// Each retry calls ToDateTime with return0onError false, so a failing layout
				// throws ArgumentException, which is caught, and the loop moves on. The retries
				// leave allowMultipleEquivalentTypes at false, so they cannot start another round
				// of retries.
				if (allowMultipleEquivalentTypes)   // the other orders of year, month and day are tried in turn
					foreach (string otherType in new[] { "YMD", "MDY", "DMY" }.Where(t => t != ymdType))
						try { return s.ToDateTime(otherType, dtKind, false, debugMessageOnError); } catch (ArgumentException) { }
				// Reached only when no layout succeeded; ticks 0 equal DateTime.MinValue with the
				// requested Kind.
				if (return0onError)
					return new DateTime(0, dtKind);

				throw new ArgumentException("string '" + s + "' cannot be transformed to yyyy - mm - dd hr: mi:se, mss date / time", s);
			}
			return dt;
		}
		/// <summary>
		/// Same parsing as ToDateTime but always UTC, with no fallback layouts and no zero result:
		/// any failure becomes ArgumentException.
		/// </summary>
		public static DateTime ToDateTimeUTC(this string s, string ymdType = "YMD")
		{
			DateTime dtUTC = new DateTime(0, DateTimeKind.Utc);
			try
			{
				int yr, mo, da, hr, min, sec, ms;
				ToDateTimeUTCHelper(s, ymdType,
									out yr, out mo, out da, out hr, out min, out sec, out ms, out dtUTC);
			}
			catch
			{
				throw new ArgumentException("string '" + s + "' cannot be transformed to yyyy - mm - dd hr: mi:se, mss date / time", s);
			}
			return dtUTC;
		}
		/// <summary>
		/// Parses as UTC, then converts to the named time-zone id; the id must be resolvable by
		/// FindSystemTimeZoneById on the running system.
		/// </summary>
		public static DateTime ToDateTimeJST(this string s, string ymdType = "YMD")
		{
			return TimeZoneInfo.ConvertTimeFromUtc(s.ToDateTimeUTC(ymdType), TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo"));
		}
		public static DateTime ToDateTimeCET(this string s, string ymdType = "YMD")
		{
			return TimeZoneInfo.ConvertTimeFromUtc(s.ToDateTimeUTC(ymdType), TimeZoneInfo.FindSystemTimeZoneById("Europe/Amsterdam"));
		}


		#endregion strings

		#region DateTime
		// DateTimes that have en likely default value of the date (January 1, 1900) or have a date (Jan.1, 1900) that invites
		// a conversion between local and UCT times, have to be treated carefully

		public static DateTime SetToNoMonthNoDay(this DateTime dt)  // this can be locakl or UTC time
		{
			// Keeps only the year and sets the time to 01:02:53 on January 1. That time is the
			// marker HasNoMonthNoDay looks for, and the result has Kind Unspecified.
			return new DateTime(dt.Year, 1, 1, 1, 2, 53);       // see 'HasNoDay'
		}
		public static DateTime SetToNoDay(this DateTime dt)       // this can be locakl or UTC time
		{
			// Keeps year and month, sets day 1 and the marker time 02:03:54, which HasNoDay
			// accepts.
			return new DateTime(dt.Year, dt.Month, 1, 2, 3, 54); // see 'HasNoMonthNoDay'
		}

		/// <summary>
		/// Only the time of day is compared, so any date whose time is exactly 01:02:53 counts as
		/// having no month and no day.
		/// </summary>
		public static bool HasNoMonthNoDay(this DateTime dt)
		{
			var baseDT = new DateTime(1900, 1, 1, 1, 2, 53);
			var extDT = new DateTime(1900, 1, 1, 2, 3, 54);
			return new DateTime(1900, 1, 1, dt.Hour, dt.Minute, dt.Second) == baseDT;
		}
		/// <summary>
		/// True for either marker time (01:02:53 or 02:03:54), so values with no month also count
		/// as having no day.
		/// </summary>
		public static bool HasNoDay(this DateTime dt)
		{
			var tp0 = new DateTime(1900, 1, 1, 1, 2, 53);
			var tp1 = new DateTime(1900, 1, 1, 2, 3, 54);
			var tp = new DateTime(1900, 1, 1, dt.Hour, dt.Minute, dt.Second);
			return tp == tp0 | tp == tp1;
		}
		/// <summary>
		/// Exif date layout, with colons between the date parts; the setDateTime* methods build the
		/// same layout by hand.
		/// </summary>
		public static string ToExifString(this DateTime dt)
		{
			return string.Format("{0:yyyy:MM:dd HH:mm:ss}", dt);
		}
		/// <summary>
		/// ymdType picks the field order; any value other than "MDY" or "DMY" gives year-month-day.
		/// For example, 17 May 2023 08:30:15 with "DMY" gives "17-05-2023 08:30:15".
		/// </summary>
		public static string ToDVECSstring(this DateTime dt, string ymdType = "YMD")
		{
			string fmt = "{0:yyyy-MM-dd HH:mm:ss}";
			if (ymdType == "MDY")
				fmt = "{0:MM-dd-yyyy HH:mm:ss}";
			else if (ymdType == "DMY")
				fmt = "{0:dd-MM-yyyy HH:mm:ss}";
			return (string.Format(fmt, dt));
		}
		/// <summary>
		/// SpecifyKind only relabels, so the input is taken as UTC whatever its Kind. Marker times
		/// are returned without conversion, because shifting the hours would stop HasNoDay from
		/// recognising them.
		/// </summary>
		public static DateTime UtcToLocal(this DateTime dtUTC)
		{
			DateTime dtNew = DateTime.SpecifyKind(dtUTC, DateTimeKind.Utc);
			if (HasNoDay(dtNew))
				return dtNew;
			return dtNew.ToLocalTime();
		}
		/// <summary>
		/// Only an Unspecified value is relabelled as UTC; Local and Utc values keep their Kind
		/// before ToLocalTime. Marker times pass through unshifted.
		/// </summary>
		public static DateTime toLocal(DateTime dtX)
		{
			DateTime dtNew = dtX;
			if (dtX.Kind == DateTimeKind.Unspecified) dtNew = DateTime.SpecifyKind(dtX, DateTimeKind.Utc);
			if (HasNoDay(dtNew))
				return dtNew;
			return dtNew.ToLocalTime();
		}
		/// <summary>
		/// The input is taken as local time whatever its Kind; marker times are returned
		/// unconverted so HasNoDay still recognises them later.
		/// </summary>
		public static DateTime localToUTC(this DateTime dtLocal)
		{
			DateTime dtNew = DateTime.SpecifyKind(dtLocal, DateTimeKind.Local);
			if (HasNoDay(dtNew))
				return dtNew;
			return dtNew.ToUniversalTime();
		}
		/// <summary>
		/// An Unspecified input is labelled UTC first, so ToUniversalTime leaves it as it is. Only
		/// Local values are actually shifted, and marker times are never shifted.
		/// </summary>
		public static DateTime toUTC(DateTime dtX)
		{
			DateTime dtNew = dtX;
			if (dtX.Kind == DateTimeKind.Unspecified) dtNew = DateTime.SpecifyKind(dtX, DateTimeKind.Utc);
			if (HasNoDay(dtNew))
				return dtNew;
			return dtNew.ToUniversalTime();
		}

		/// <summary>
		/// Reads fixed positions: the date in characters 0-9, then hour at 11-12, minute at 14-15,
		/// second at 17-18 and milliseconds at 20-22. The separators at 4, 7, 10, 13, 16 and 19 are
		/// never checked, so "2023:05:17 08:30:15" (Exif) and "2023-05-17T08:30:15" both parse as
		/// YMD.
		/// </summary>
		private static void ToDateTimeHelper(string s, string ymdType, DateTimeKind dtKind,
											 out int yr, out int mo, out int da, out int hr, out int min, out int sec, out int ms,
											 out DateTime dt)
		{
			Func<char, bool> isSingleByteDigit = (char c) => c >= '0' && c <= '9';

			var orgString = s;
			// Padding with zeros lets a date-only or shorter string supply the missing time
			// fields. For example, "2023-05-17" becomes 2023-05-17 00:00:00.000.
			s += "00000000000000000000000000000000000000000000000";
			// The first non-digit in a time field cuts the string there and pads zeros again, so
			// trailing text cannot leak into later fields. For example, "2023-05-17T08:30:15.12Z"
			// is cut at the Z (index 22), giving milliseconds "120".
			if (!isSingleByteDigit(s[11])) s = s.Substring(0, 11) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[12])) s = s.Substring(0, 12) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[14])) s = s.Substring(0, 14) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[15])) s = s.Substring(0, 15) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[17])) s = s.Substring(0, 17) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[18])) s = s.Substring(0, 18) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[20])) s = s.Substring(0, 20) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[21])) s = s.Substring(0, 21) + "00000000000000000000000000000000000000000000000";
			else if (!isSingleByteDigit(s[22])) s = s.Substring(0, 22) + "00000000000000000000000000000000000000000000000";

			// Default YMD layout; the branches below overwrite these three substrings for the
			// other two layouts.
			string sYr = s.Substring(0, 4),
				   sMo = s.Substring(5, 2),
				   sDa = s.Substring(8, 2);

			// In MDY and DMY the year moves to characters 6-9, while the time positions stay the
			// same as in YMD.
			if (ymdType == "MDY")
			{
				sMo = s.Substring(0, 2);
				sDa = s.Substring(3, 2);
				sYr = s.Substring(6, 4);
			}
			else if (ymdType == "DMY")
			{
				sDa = s.Substring(0, 2);
				sMo = s.Substring(3, 2);
				sYr = s.Substring(6, 4);
			}
			// Milliseconds take three digits, so ".5" after the seconds reads as "500" once the
			// zero padding is in place.
			string sHr = s.Substring(11, 2),
				   sMi = s.Substring(14, 2),
				   sSe = s.Substring(17, 2),
				   sMs = s.Substring(20, 3);

			// A month of "00" (or blank) is replaced by the no-month-no-day marker (January 1,
			// 01:02:53), and a day of "00" by the no-day marker (day 1, 02:03:54). The matching
			// Has* methods test for exactly these times.
			if (sMo == "  " || sMo == "00")
			{
				sMo = "01"; sDa = "01"; sHr = "01"; sMi = "02"; sSe = "53"; sMs = "00";
			}
			else if (sDa == "  " || sDa == "00")
			{
				sDa = "01"; sHr = "02"; sMi = "03"; sSe = "54"; sMs = "00";
			}


			// The out parameters are set before the try so they are defined even when the
			// conversion below throws.
			dt = new DateTime(0, dtKind);
			hr = min = sec = ms = yr = mo = da = 0;
			try
			{
				yr = Convert.ToInt32(sYr);
				mo = Convert.ToInt32(sMo);
				da = Convert.ToInt32(sDa);
				hr = Convert.ToInt32(sHr);
				min = Convert.ToInt32(sMi);
				sec = Convert.ToInt32(sSe);
				ms = Convert.ToInt32(sMs);
				dt = new DateTime(yr, mo, da, hr, min, sec, ms, dtKind);
			}
			catch
			{
				// Any failure, from a non-numeric field or an out-of-range value such as year 0,
				// becomes ArgumentException. An empty input, for example, pads to year "0000",
				// month "00", and then fails on the year.
				throw new ArgumentException("string '" + orgString + "' cannot be transformed to yyyy-mm-dd hr:mi:se,mss date/time (" + s + ")", s);
			}

		}

		/// <summary>
		/// Fixes the Kind at UTC and otherwise forwards to ToDateTimeHelper unchanged.
		/// </summary>
		private static void ToDateTimeUTCHelper(string s, string ymdType,
											   out int yr, out int mo, out int da, out int hr, out int min, out int sec, out int ms,
											   out DateTime dtUTC)
		{
			ToDateTimeHelper(s, ymdType, DateTimeKind.Utc,
							 out yr, out mo, out da, out hr, out min, out sec, out ms, out dtUTC);
		}
		/// <summary>
		/// Last millisecond of the same calendar day, keeping the input's Kind.
		/// </summary>
		public static DateTime EndOfDay(DateTime dt)
		{
			return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59, 999, dt.Kind);
		}

        #endregion DateTime

		/// <summary>
		/// Parses s as an integer, adds integerToBeAdded, and zero-pads the result to
		/// numberOfDigitsInResult digits, or to the length of s when that argument is negative. For
		/// example, "007" plus 5 gives "012". A width of 0 uses "{0}", and widths of 13 or more
		/// fall back to plain ToString without padding.
		/// </summary>
		public static string AddInteger(this string s, int integerToBeAdded, int numberOfDigitsInResult = -1)
		{
			string[] fmt = new string[] {
				"{0}",
				"{0:0}",
				"{0:00}",
				"{0:000}",
				"{0:0000}",
				"{0:00000}",
				"{0:000000}",
				"{0:0000000}",
				"{0:00000000}",
				"{0:000000000}",
				"{0:0000000000}",
				"{0:00000000000}",
				"{0:000000000000}"
			};

            // Any parse failure, including overflow, is rethrown as a plain Exception with the
            // localised message.
            int sInt = -1;
            try { sInt = Convert.ToInt32(s); }
            catch { throw new Exception(string.Format(LanguageDependentStrings.stringNotRepresentingIntegerFormat, s)); }

            // The original length sets the width, so leading zeros survive the addition.
            if (numberOfDigitsInResult < 0)
				numberOfDigitsInResult = s.Length;

			sInt += integerToBeAdded;

			if (numberOfDigitsInResult < fmt.Length)
				return string.Format(fmt[numberOfDigitsInResult], sInt);
			else
				return( sInt.ToString() );
		}

		/// <summary>
		/// Sorts with the comparer (ordinal, ignoring case, when none is given) and then compacts
		/// neighbouring duplicates in place. The compaction compares neighbours with string ==, not
		/// with the comparer. The ref array is replaced by a shorter one.
		/// </summary>
		public static void sortAndRemoveDuplicates(ref string[] arr, StringComparer comparer = null)
		{
			if (comparer == null) comparer = StringComparer.OrdinalIgnoreCase;
			Array.Sort(arr, comparer);
			sortedArrayRemoveDuplicates(ref arr);
		}
		/// <summary>
		/// Accepts only non-null elements whose runtime type is primitive, so Array.Sort can use
		/// their default ordering; string is not primitive and is rejected here.
		/// </summary>
		public static void sortAndRemoveDuplicates(ref Object[] arr)
		{
			if (arr.Any(element => element == null || !element.GetType().IsPrimitive)) throw new Exception("Only arrays of primitive type do not require a comparer");
			Array.Sort(arr);
			sortedArrayRemoveDuplicates(ref arr);
		}
		/// <summary>
		/// The same comparer orders the array and decides which neighbours count as duplicates.
		/// </summary>
		public static void sortAndRemoveDuplicates(ref Object[] arr, System.Collections.IComparer comparer)
		{
			Array.Sort(arr, comparer);
			sortedArrayRemoveDuplicates(ref arr, comparer);
		}
		/// <summary>
		/// Keeps index 0, then writes each element that differs from its predecessor to the next
		/// free slot k. For example, ["a","a","b"] becomes ["a","b"] with k = 2, and an empty array
		/// stays empty because k starts at 0.
		/// </summary>
		internal static void sortedArrayRemoveDuplicates(ref string[] sortedArr)
		{
			// Comparisons read from the clone, so they always see the original neighbours while
			// slots of sortedArr are overwritten.
			string[] tmpSorted = (string[])sortedArr.Clone();
			int k = tmpSorted.Length > 0 ? 1 : 0;
			for (int i = 1; i < tmpSorted.Length; i++)
			{
				if (tmpSorted[i] != tmpSorted[i - 1])
				{
					sortedArr[k++] = tmpSorted[i];
				}
			}
			// Resize allocates the shorter array and rebinds the ref parameter; the caller's
			// variable then points to it.
			Array.Resize(ref sortedArr, k);
		}
		internal static void sortedArrayRemoveDuplicates(ref object[] sortedArr)
		{
			object[] tmpSorted = (object[])sortedArr.Clone();
			int k = tmpSorted.Length > 0 ? 1 : 0;
			for (int i = 1; i < tmpSorted.Length; i++)
			{
				if (!Equals(tmpSorted[i], tmpSorted[i - 1]))
				{
					sortedArr[k++] = tmpSorted[i];
				}
			}
			Array.Resize(ref sortedArr, k);
		}
		/// <summary>
		/// Elements for which comp returns 0 against their predecessor are dropped; the input must
		/// already be sorted by the same comparer for all duplicates to sit next to each other.
		/// </summary>
		internal static void sortedArrayRemoveDuplicates(ref object[] sortedArr, System.Collections.IComparer comp)
		{
			object[] tmpSorted = (object[])sortedArr.Clone();
			int k = tmpSorted.Length > 0 ? 1 : 0;
			for (int i = 1; i < tmpSorted.Length; i++)
			{
				if (comp.Compare(tmpSorted[i], tmpSorted[i - 1]) != 0)
				{
					sortedArr[k++] = tmpSorted[i];
				}
			}
			Array.Resize(ref sortedArr, k);
		}
		/// <summary>
		/// Picks the largest unit below which the count falls, using a step of 1000 or 1024. For
		/// example, 1,500,000 with factor 1000 gives "1.5 Mb", and 999 gives "999 " plus the
		/// localised word for bytes. The separators follow the current culture.
		/// </summary>
		public static string bytesToFormattedKBMBGB(long nrBytes, bool factor1024 = false)
		{
			int factor = 1000;
			string sfx = "b";
			if (factor1024)
				factor = 1024;

			// With factor 1024, factor cubed is 1,073,741,824, which still fits in int, so the
			// threshold products do not overflow.
			if (nrBytes < factor)
				return String.Format("{0:#,##0} ", nrBytes) + CommonLanguageDependentStrings.bytes;
			else if (nrBytes < factor * factor)
				return String.Format("{0:#,##0.0} K", (double)nrBytes / factor) + sfx;
			else if (nrBytes < factor * factor * factor)
				return String.Format("{0:#,##0.0} M", (double)nrBytes / factor / factor) + sfx;
			else
				return String.Format("{0:#,##0.0} G", (double)nrBytes / factor / factor / factor) + sfx;
		}
		/// <summary>
		/// Builds a right-aligned Help menu whose items cover help, version and dependencies,
		/// license view and registration, software update, and opening the user manual. It then
		/// re-inserts all existing top-level items so that the language menu, if present, comes
		/// first and Help second. Each item gets a fixed Name so that initializeLanguageHelp can
		/// find and relabel it later.
		/// </summary>
		public static void addHelp(this MenuStrip ms, string[] dependencies = null)
		{
			void helpToolStripMenuItemShowLicenseInfo_Click(object sender, EventArgs e)
			{
				License.LicenseViewerEditorSelectorForm frm = new License.LicenseViewerEditorSelectorForm(
																new License[] { CommonFilenamesAndControlInfo.licenseForThis },
																false, false, false, false);
				frm.Show();
			}
			void helpToolStripMenuItemRegisterPaidLicense_Click(object sender, EventArgs e)
			{
				License.registerPaidForLicense();
			}
            void helpToolStripMenuItemUpdateSW_Click(object sender, EventArgs e)
            {
                // The wait cursor shows while the synchronous download and install runs; the
                // cursor that was active before is put back afterwards.
                Cursor crsr = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                License.downloadLatestVersionSoftwareAndInstall("");
                Cursor.Current = crsr;
            }

            // Tries the current UI language first, then EN, NL and JA, stopping at the first
            // manual that opens; only when all fail does it show the not-available message.
            void helpToolStripMenuItemOpenUserManual_Click(object sender, EventArgs e)
			{
				bool success = openManualURL(Language.language.ToString().ToUpper());
				if (!success)
				{
					success = openManualURL("EN");
					if (!success)
					{
						success = openManualURL("NL");
						if (!success)
						{
							success = openManualURL("JA");
						}
					}
                }
                if (!success)
		        {
                    MessageBox mb = new MessageBox();
                    mb.Show(CommonLanguageDependentStrings.helpUIuserManualNotAvailable);
                }
            }
			// For one language, builds a candidate link from each entry of userManualPart2 and
			// uses the first that exists on the server. It downloads that file to a temp file and
			// opens it with the default program. Any error during download or opening is
			// swallowed, and the next candidate is tried.
			bool openManualURL(string lang)
			{
				// The using block disposes the connection on every return path, including the
				// early return true.
				using (WebAccessFTP fb = new WebAccessFTP("jp"))
				{
					for (int i = 0; i < CommonFilenamesAndControlInfo.userManualPart2.Length; i++)
					{
						string link = CommonFilenamesAndControlInfo.userManualPart1ftp +
									  lang +
									  CommonFilenamesAndControlInfo.userManualPart2[i] +
									  ExecutingProgram.ProgramName +
									  CommonFilenamesAndControlInfo.userManualPart3;
						// The existence check comes first so that missing variants are skipped
						// without a download attempt.
						if (fb.fileExists(link))
						{
							try
							{
								// The temp file name is built from the file name of the link.
								string fn = TempFile.getTempFileName(Path.GetFileName(link));
								fb.download(link, fn);
								QUAVIVIA.OpenFileWithDefaultProgram.openFileWithDefaultProgram(fn);
								return true;
							}
							catch { }
						}
					}
					return false;
				}
			}
			// Every item gets the menu strip's own back colour, with a fore colour adjusted by
			// fixForeColorContrast when the two are too close in brightness.
			Color backColor = ms.BackColor,
				  foreColor = ms.ForeColor;
			foreColor = fixForeColorContrast(foreColor, backColor);


			ToolStripMenuItem helpToolStripMenuItem = new ToolStripMenuItem();
			ToolStripMenuItem helpToolStripMenuItemHelp = new ToolStripMenuItem();
			ToolStripSeparator helpToolStripSeparator1 = new ToolStripSeparator();
			var helpToolStripMenuItemVersionAndDependencies = new ToolStripMenuItem();
			var helpToolStripMenuItemShowLicenseInfo = new ToolStripMenuItem();
			var helpToolStripMenuItemRegisterPaidLicense = new ToolStripMenuItem();
            var helpToolStripMenuItemUpdateSW = new ToolStripMenuItem();
            var helpToolStripSeparator2 = new ToolStripSeparator();
			var helpToolStripMenuItemOpenUserManual = new ToolStripMenuItem();
			// 
			// helpToolStripMenuItem
			// 
			helpToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
			// The Name values set from CommonFilenamesAndControlInfo are the keys
			// initializeLanguageHelp uses, and they stay fixed while the Text changes with
			// language.
			helpToolStripMenuItem.Name = CommonFilenamesAndControlInfo.quaviviaHelpToolStripMenuItem;
			helpToolStripMenuItem.Size = new Size(55, 24);
			helpToolStripMenuItem.Text = CommonLanguageDependentStrings.WinUIhelp;
			helpToolStripMenuItem.BackColor = backColor;
			helpToolStripMenuItem.ForeColor = foreColor;
			helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				helpToolStripMenuItemHelp,
				helpToolStripSeparator1,
				helpToolStripMenuItemVersionAndDependencies,
				helpToolStripMenuItemShowLicenseInfo,
				helpToolStripMenuItemRegisterPaidLicense,
                helpToolStripMenuItemUpdateSW,
                helpToolStripSeparator2,
				helpToolStripMenuItemOpenUserManual
			});
			// 
			// helpToolStripMenuItemHelp
			// 
			helpToolStripMenuItemHelp.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemHelp;
			helpToolStripMenuItemHelp.Size = new Size(236, 22);
			helpToolStripMenuItemHelp.Text = CommonLanguageDependentStrings.WinUIhelp;
			helpToolStripMenuItemHelp.BackColor = backColor;
			helpToolStripMenuItemHelp.ForeColor = foreColor;
			// 
			// helpToolStripSeparator
			// 
			helpToolStripSeparator1.Name = "helpToolStripSeparator1";
			helpToolStripSeparator1.Size = new Size(233, 6);
			// Separators are painted by hand so their background and line follow the menu colours.
			helpToolStripSeparator1.Paint += (sender, e) => toolStripSeparatorPaint(sender, e, backColor, foreColor);

			// 
			// helpToolStripMenuItemVersionAndDependencies
			// 
			helpToolStripMenuItemVersionAndDependencies.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemVersionAndDependencies;
			helpToolStripMenuItemVersionAndDependencies.Size = new Size(236, 22);
			helpToolStripMenuItemVersionAndDependencies.Text = CommonLanguageDependentStrings.helpUIversionAndDependencies;
			// Builds the text when clicked, so it shows the program name and version at that
			// moment. The dependencies array, if given, is appended one line each, and the text is
			// shown in a DisplayTextFile window.
			helpToolStripMenuItemVersionAndDependencies.Click += new EventHandler((sender, e) =>
			{
				string s = "(From System Information)\r\n" + ExecutingProgram.ProgramName + "  --  " + ExecutingProgram.ProgramVersion + "\r\n";
				if (dependencies != null)
				{
					s += "\r\n(From Program Source Information)";
					for (int i = 0; i < dependencies.Length; i++)
						s += "\r\n" + dependencies[i];
				}
				DisplayTextFile dataV = new DisplayTextFile(new string[] { s }, CommonLanguageDependentStrings.helpUIversionAndDependencies,
															false);
				dataV.Show();
			});
			helpToolStripMenuItemVersionAndDependencies.BackColor = backColor;
			helpToolStripMenuItemVersionAndDependencies.ForeColor = foreColor;

			// 
			// helpToolStripMenuItemShowLicenseInfo
			// 
			helpToolStripMenuItemShowLicenseInfo.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemShowLicenseInfo;
			helpToolStripMenuItemShowLicenseInfo.Size = new Size(236, 22);
			helpToolStripMenuItemShowLicenseInfo.Text = CommonLanguageDependentStrings.helpUIShowLicenseInfo;
			helpToolStripMenuItemShowLicenseInfo.Click += new EventHandler(helpToolStripMenuItemShowLicenseInfo_Click);
			// The license and registration items are enabled only when the licensing flag in
			// CommonFilenamesAndControlInfo is set.
			helpToolStripMenuItemShowLicenseInfo.Enabled = CommonFilenamesAndControlInfo.DVECSlicensingInUse;
			helpToolStripMenuItemShowLicenseInfo.BackColor = backColor;
			helpToolStripMenuItemShowLicenseInfo.ForeColor = foreColor;

			// 
			// helpToolStripMenuItemRegisterPaidLicense
			// 
			helpToolStripMenuItemRegisterPaidLicense.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemRegisterPaidLicense;
			helpToolStripMenuItemRegisterPaidLicense.Size = new Size(236, 22);
			helpToolStripMenuItemRegisterPaidLicense.Text = CommonLanguageDependentStrings.helpUIRegisterPaidLicense;
			helpToolStripMenuItemRegisterPaidLicense.Click += new EventHandler(helpToolStripMenuItemRegisterPaidLicense_Click);
			helpToolStripMenuItemRegisterPaidLicense.Enabled = CommonFilenamesAndControlInfo.DVECSlicensingInUse;
			helpToolStripMenuItemRegisterPaidLicense.BackColor = backColor;
			helpToolStripMenuItemRegisterPaidLicense.ForeColor = foreColor;

			// 
			// helpToolStripMenuItemUpdateSW  // update the software to the latest version
			// 
			helpToolStripMenuItemUpdateSW.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemUpdateSW;
			helpToolStripMenuItemUpdateSW.Size = new Size(236, 22);
			helpToolStripMenuItemUpdateSW.Text = CommonLanguageDependentStrings.helpUIupdateSW;
			helpToolStripMenuItemUpdateSW.Click += new EventHandler(helpToolStripMenuItemUpdateSW_Click);
			// The update item is enabled only when softwareIsDownloadable is set.
			helpToolStripMenuItemUpdateSW.Enabled = CommonFilenamesAndControlInfo.softwareIsDownloadable;
			helpToolStripMenuItemUpdateSW.BackColor = backColor;
			helpToolStripMenuItemUpdateSW.ForeColor = foreColor;
			// 
			// helpToolStripSeparator
			// 
			helpToolStripSeparator2.Name = "helpToolStripSeparator2";
			helpToolStripSeparator2.Size = new Size(233, 6);
			helpToolStripSeparator2.Paint += (sender, e) => toolStripSeparatorPaint(sender, e, backColor, foreColor);

			// 
			// helpToolStripMenuItemOpenUserManual
			// 
			helpToolStripMenuItemOpenUserManual.Name = CommonFilenamesAndControlInfo.helpToolStripMenuItemOpenUserManual;
			helpToolStripMenuItemOpenUserManual.Size = new Size(236, 22);
			helpToolStripMenuItemOpenUserManual.Text = CommonLanguageDependentStrings.helpUIopenUserManual;
			helpToolStripMenuItemOpenUserManual.Click += new EventHandler(helpToolStripMenuItemOpenUserManual_Click);
			helpToolStripMenuItemOpenUserManual.BackColor = backColor;
			helpToolStripMenuItemOpenUserManual.ForeColor = foreColor;

			// The items are copied into an array before Clear, since Clear empties the collection
			// they are read from. The language menu is found by its current Text, so
			// addLanguageSelector must have run first for Help to land directly after it.
			ToolStripItem[] items = new ToolStripItem[ms.Items.Count];
			int languageMenuIndex = -1;
			for (int i = 0; i < items.Length; i++)
			{
				items[i] = ms.Items[i];
				if (items[i].Text == CommonLanguageDependentStrings.language)
					languageMenuIndex = i;
			}
			// New order: language menu (if any), Help, then the remaining items in their old
			// order. For example, [File, Edit, Language, View] becomes [Language, Help, File,
			// Edit, View]. With no language menu, languageMenuIndex stays -1, the first loop runs
			// zero times, and Help simply goes first.
			ms.Items.Clear();
			if (languageMenuIndex >= 0)
				ms.Items.Add(items[languageMenuIndex]);
			ms.Items.Add(helpToolStripMenuItem);
			for (int i = 0; i < languageMenuIndex; i++)
				ms.Items.Add(items[i]);
			for (int i = languageMenuIndex + 1; i < items.Length; i++)
				ms.Items.Add(items[i]);
		}
		/// <summary>
		/// Re-applies the contrast-fixed fore colour to every top-level item and relabels the Help
		/// menu items, found by Name, with texts for the current language. The language selector's
		/// handlers call this after each switch.
		/// </summary>
		public static void initializeLanguageHelp(this MenuStrip ms)
		{
			Color backColor = ms.BackColor,
				  foreColor = ms.ForeColor;
			foreColor = fixForeColorContrast(foreColor, backColor);

			// Each top-level item is cast to ToolStripMenuItem by the foreach, so the strip is
			// expected to hold only menu items at the top level.
			foreach (ToolStripMenuItem tsmi in ms.Items)
			{
				tsmi.ForeColor = foreColor;
				// Only the Help menu's drop-down is relabelled; other top-level menus just get the
				// fore colour.
				if (tsmi.Name == CommonFilenamesAndControlInfo.quaviviaHelpToolStripMenuItem)
				{
					tsmi.Text = CommonLanguageDependentStrings.WinUIhelp;
					foreach (dynamic item in tsmi.DropDownItems)
					{
						// The exact type check skips the separators in the drop-down; only menu
						// items are matched by Name.
						if (item.GetType() == typeof(ToolStripMenuItem))
						{
							ToolStripMenuItem mi = (ToolStripMenuItem)item;
							mi.ForeColor = foreColor;
							if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemHelp)
								mi.Text = CommonLanguageDependentStrings.WinUIhelp;
							else if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemVersionAndDependencies)
								mi.Text = CommonLanguageDependentStrings.helpUIversionAndDependencies;
							else if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemShowLicenseInfo)
								mi.Text = CommonLanguageDependentStrings.helpUIShowLicenseInfo;
							else if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemOpenUserManual)
								mi.Text = CommonLanguageDependentStrings.helpUIopenUserManual;
							else if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemRegisterPaidLicense)
								mi.Text = CommonLanguageDependentStrings.helpUIRegisterPaidLicense;
							else if (mi.Name == CommonFilenamesAndControlInfo.helpToolStripMenuItemUpdateSW)
								mi.Text = CommonLanguageDependentStrings.helpUIupdateSW;
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds a right-aligned Language menu with English, Dutch, Japanese and OS-language entries
		/// as the first top-level item. It then sets the check marks from the stored language
		/// setting. initializeLanguage, if given, lets the caller relabel its own controls after a
		/// switch, before the Help texts are refreshed.
		/// </summary>
		public static void addLanguageSelector(this MenuStrip ms, Language.InitializeLanguageInApplication initializeLanguage = null)
		{
			Color backColor = ms.BackColor,
				  foreColor = ms.ForeColor;
			foreColor = fixForeColorContrast(foreColor, backColor);

			ToolStripMenuItem enEnglishToolStripMenuItem = new ToolStripMenuItem(),
							  nlNederlandsDutchToolStripMenuItem = new ToolStripMenuItem(),
							  jaJapaneseToolStripMenuItem = new ToolStripMenuItem(),
							  osLanguageToolStripMenuItem = new ToolStripMenuItem(),
							  languageToolStripMenuItem = new ToolStripMenuItem();

			void enEnglishToolStripMenuItem_Click(object sender, EventArgs e)
			{
				// Clicking the language that is already checked does nothing; otherwise the
				// language is stored and the texts are refreshed, the caller's first and then
				// Help's. The Dutch and Japanese handlers below follow the same pattern.
				if (!enEnglishToolStripMenuItem.Checked)
				{
					Language.setLanguageAndCookie(Language.Code.en, setLanguageFlagsInMenu);
					if (initializeLanguage != null)
						initializeLanguage();
					ms.initializeLanguageHelp();
				}
			}
			void nlNederlandsDutchToolStripMenuItem_Click(object sender, EventArgs e)
			{
				if (!nlNederlandsDutchToolStripMenuItem.Checked)
				{
					Language.setLanguageAndCookie(Language.Code.nl, setLanguageFlagsInMenu);
					if (initializeLanguage != null)
						initializeLanguage();
					ms.initializeLanguageHelp();
				}
			}
			void jaJapaneseToolStripMenuItem_Click(object sender, EventArgs e)
			{
				if (!jaJapaneseToolStripMenuItem.Checked)
				{
					Language.setLanguageAndCookie(Language.Code.ja, setLanguageFlagsInMenu);
					if (initializeLanguage != null)
						initializeLanguage();
					ms.initializeLanguageHelp();
				}
			}
			// Unlike the other three handlers, this one always reapplies, even if the entry is
			// already checked.
			void osLanguageToolStripMenuItem_Click(object sender, EventArgs e)
			{
				Language.setLanguageAndCookie(Language.Code.OSLangauage, setLanguageFlagsInMenu);
				// The OS-language entry is checked here directly, whatever the callback passed to
				// setLanguageAndCookie did.
				osLanguageToolStripMenuItem.Checked = true;
				if (initializeLanguage != null)
					initializeLanguage();
				ms.initializeLanguageHelp();
			}


			languageToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
			languageToolStripMenuItem.Name = CommonFilenamesAndControlInfo.languageToolStripMenuItem;
			languageToolStripMenuItem.Size = new Size(88, 24);
			languageToolStripMenuItem.Text = CommonLanguageDependentStrings.language;
			languageToolStripMenuItem.BackColor = backColor;
			languageToolStripMenuItem.ForeColor = foreColor;
			languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				enEnglishToolStripMenuItem,
				nlNederlandsDutchToolStripMenuItem,
				jaJapaneseToolStripMenuItem,
				osLanguageToolStripMenuItem
			});
			// 
			// enEnglishToolStripMenuItem
			// 
			enEnglishToolStripMenuItem.Name = CommonFilenamesAndControlInfo.enEnglishToolStripMenuItem;
			enEnglishToolStripMenuItem.Size = new Size(198, 22);
			enEnglishToolStripMenuItem.Text = CommonLanguageDependentStrings.enLanguage;
			enEnglishToolStripMenuItem.Click += new EventHandler(enEnglishToolStripMenuItem_Click);
			enEnglishToolStripMenuItem.BackColor = backColor;
			enEnglishToolStripMenuItem.ForeColor = foreColor;
			// 
			// nlNederlandsDutchToolStripMenuItem
			// 
			nlNederlandsDutchToolStripMenuItem.Name = CommonFilenamesAndControlInfo.nlNederlandsDutchToolStripMenuItem;
			nlNederlandsDutchToolStripMenuItem.Size = new Size(198, 22);
			nlNederlandsDutchToolStripMenuItem.Text = CommonLanguageDependentStrings.nlLanguage;
			nlNederlandsDutchToolStripMenuItem.Click += new EventHandler(nlNederlandsDutchToolStripMenuItem_Click);
			nlNederlandsDutchToolStripMenuItem.BackColor = backColor;
			nlNederlandsDutchToolStripMenuItem.ForeColor = foreColor;
			// 
			// jaJapaneseToolStripMenuItem
			// 
			jaJapaneseToolStripMenuItem.Name = CommonFilenamesAndControlInfo.jaJapaneseToolStripMenuItem;
			jaJapaneseToolStripMenuItem.Size = new Size(198, 22);
			jaJapaneseToolStripMenuItem.Text = CommonLanguageDependentStrings.jaLanguage;
			jaJapaneseToolStripMenuItem.Click += new EventHandler(jaJapaneseToolStripMenuItem_Click);
			jaJapaneseToolStripMenuItem.BackColor = backColor;
			jaJapaneseToolStripMenuItem.ForeColor = foreColor;
			// 
			// osLanguageToolStripMenuItem
			// 
			osLanguageToolStripMenuItem.Name = CommonFilenamesAndControlInfo.osLanguageToolStripMenuItem;
			osLanguageToolStripMenuItem.Size = new Size(198, 22);
			osLanguageToolStripMenuItem.Text = CommonLanguageDependentStrings.osLanguage;
			osLanguageToolStripMenuItem.Click += new EventHandler(osLanguageToolStripMenuItem_Click);
			osLanguageToolStripMenuItem.BackColor = backColor;
			osLanguageToolStripMenuItem.ForeColor = foreColor;

			// The items are copied before Clear so they can be re-added after the Language menu,
			// which becomes the first item.
			ToolStripItem[] items = new ToolStripItem[ms.Items.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = ms.Items[i];
			ms.Items.Clear();
			ms.Items.Add(languageToolStripMenuItem);
			foreach (ToolStripItem item in items)
				ms.Items.Add(item);

			// The local function passed here is declared below; C# allows calling it before its
			// declaration because every captured menu item is assigned by this point.
			Language.setLanguageFromCookie(setLanguageFlagsInMenu);
			// Clears all four check marks, then checks the one matching lng, so at most one entry
			// is checked. A code not listed in the switch leaves all four unchecked.
			void setLanguageFlagsInMenu(Language.Code lng = Language.Code.OSLangauage)
			{
				// Small setter lambda that keeps the four clear calls and four case bodies short.
				Action<ToolStripMenuItem, bool> f = (item, valu) => { item.Checked = valu; };
				f(enEnglishToolStripMenuItem, false);
				f(nlNederlandsDutchToolStripMenuItem, false);
				f(jaJapaneseToolStripMenuItem, false);
				f(osLanguageToolStripMenuItem, false);
				switch (lng)
				{
					case Language.Code.en:
						f(enEnglishToolStripMenuItem, true);
						break;
					case Language.Code.nl:
						f(nlNederlandsDutchToolStripMenuItem, true);
						break;
					case Language.Code.ja:
						f(jaJapaneseToolStripMenuItem, true);
						break;
					case Language.Code.OSLangauage:
						f(osLanguageToolStripMenuItem, true);
						break;
				}
			}

		}
		/// <summary>
		/// Paint handler for the menu separators: it fills the whole separator with backColor, then
		/// draws a horizontal line in foreColor at half height, from x = 30 to 4 pixels short of
		/// the right edge.
		/// </summary>
		public static void toolStripSeparatorPaint(object sender, PaintEventArgs e, Color backColor, Color foreColor)
		{
			ToolStripSeparator tss = (ToolStripSeparator)sender;
			// The fill covers the default separator drawing, so only the custom line in foreColor
			// remains visible.
			e.Graphics.FillRectangle(new SolidBrush(backColor), 0, 0, tss.Width, tss.Height);
			e.Graphics.DrawLine(new Pen(foreColor), 30, tss.Height / 2, tss.Width - 4, tss.Height / 2);
		}
		/// <summary>
		/// Compares HSL brightness, from 0 to 1. When fore and back differ by less than
		/// minContrast, foreColor becomes white on a dark background (brightness below 0.5) and
		/// black otherwise. For example, back 0.1 and fore 0.2 differ by 0.1, so the result is
		/// white.
		/// </summary>
		public static Color fixForeColorContrast(this Color foreColor, Color backColor, double minContrast = 0.2)
		{
			if (Math.Abs(backColor.GetBrightness() - foreColor.GetBrightness()) < minContrast)
			{
				if (backColor.GetBrightness() < 0.5) foreColor = Color.White; else foreColor = Color.Black;
			}
			return (foreColor);
		}



        #region EXIF

        /// <summary>
        /// Reads the ASCII DateTimeOriginal tag and parses it with ToDateTime's defaults. A missing
        /// tag leaves s empty, and the empty string parses to new DateTime(0, Utc).
        /// </summary>
        public static DateTime getDateTimeOriginal(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTimeOriginal);
				// Len - 1 leaves out the final byte of the ASCII value, the terminating zero that
				// the setters below append.
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }

			// The Exif layout "yyyy:MM:dd HH:mm:ss" parses as YMD because ToDateTimeHelper ignores
			// the separator characters.
			return ((s).ToDateTime());
		}
		/// <summary>
		/// Same tag read as getDateTimeOriginal, but returns the raw text, which is empty when the
		/// tag is missing or unreadable. The Digitized and Modified getters below repeat this
		/// pattern with their own tags.
		/// </summary>
		public static string getDateTimeOriginalS(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTimeOriginal);
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }

			return s;
		}
		public static DateTime getDateTimeDigitized(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTimeDigitized);
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }
			return ((s).ToDateTime());
		}
		public static string getDateTimeDigitizedS(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTimeDigitized);
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }
			return s;
		}
		public static DateTime getDateTimeModified(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTime);
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }
			return ((s).ToDateTime());
		}
		public static string getDateTimeModifiedS(this Image img)
		{
			string s = "";
			try
			{
				PropertyItem pi = img.GetPropertyItem((int)ExifTag.DateTime);
				for (int i = 0; i < pi.Len - 1; i++)
					s += (Convert.ToChar(pi.Value[i])).ToString();
			}
			catch { }

			return s;
		}
		// the first property item of the image to fill in, or a new one when the image has no metadata
		static PropertyItem firstOrNewPropertyItem(Image img)
		{
			// PropertyItem has no public constructor, so an uninitialised instance is created when
			// the image has no items to reuse. The caller overwrites Id, Type, Len and Value
			// before use.
			return img.PropertyItems.FirstOrDefault() ?? (PropertyItem)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PropertyItem));
		}
		/// <summary>
		/// Writes dt into the DateTimeOriginal tag. The input is expected as yyyy-mm-dd with an
		/// optional hh:mm or hh:mm:ss part; the Digitized and Modified setters repeat these steps
		/// with their own tag.
		/// </summary>
		public static void setDateTimeOriginal(this Image img, string dt)
		{
			// Lengths 10 and 16 are completed to the full 19-character form; any other length
			// below 19 makes the fixed Substring calls below throw.
			if (dt.Length == 10) dt += " 00:00:00";
			if (dt.Length == 16) dt += ":00";
			// Keeps digits at fixed positions and puts the Exif separators in their place. For
			// example, "2023-05-17 08:30" becomes "2023-05-17 08:30:00" and then "2023:05:17
			// 08:30:00".
			dt = dt.Substring(0, 4) + ":" + dt.Substring(5, 2) + ":" + dt.Substring(8, 2) + " " + dt.Substring(11, 2) + ":" + dt.Substring(14, 2) + ":" + dt.Substring(17, 2);

			// Reuses an existing item object as a container. After Id and Value are replaced,
			// SetPropertyItem stores it under the new tag id.
			PropertyItem pi = firstOrNewPropertyItem(img);
			pi.Id = (int)ExifTag.DateTimeOriginal;
			pi.Type = (short)ExifTagType.ASCII;
			// One extra byte holds the terminating zero of the ASCII value; each character goes
			// through Convert.ToByte, which throws for characters above 255.
			pi.Len = dt.Length + 1;
			pi.Value = new byte[pi.Len];
			for (int i = 0; i < dt.Length; i++)
				pi.Value[i] = Convert.ToByte(dt[i]);
			pi.Value[pi.Len - 1] = 0;
			img.SetPropertyItem(pi);
		}
		public static void setDateTimeDigitized(this Image img, string dt)
		{
			if (dt.Length == 10) dt += " 00:00:00";
			if (dt.Length == 16) dt += ":00";
			dt = dt.Substring(0, 4) + ":" + dt.Substring(5, 2) + ":" + dt.Substring(8, 2) + " " + dt.Substring(11, 2) + ":" + dt.Substring(14, 2) + ":" + dt.Substring(17, 2);

			PropertyItem pi = firstOrNewPropertyItem(img);
			pi.Id = (int)ExifTag.DateTimeDigitized;
			pi.Type = (short)ExifTagType.ASCII;
			pi.Len = dt.Length + 1;
			pi.Value = new byte[pi.Len];
			for (int i = 0; i < dt.Length; i++)
				pi.Value[i] = Convert.ToByte(dt[i]);
			pi.Value[pi.Len - 1] = 0;

			img.SetPropertyItem(pi);

		}
		public static void setDateTimeModified(this Image img, string dt)
		{
			if (dt.Length == 10) dt += " 00:00:00";
			if (dt.Length == 16) dt += ":00";
			dt = dt.Substring(0, 4) + ":" + dt.Substring(5, 2) + ":" + dt.Substring(8, 2) + " " + dt.Substring(11, 2) + ":" + dt.Substring(14, 2) + ":" + dt.Substring(17, 2);

			PropertyItem pi = firstOrNewPropertyItem(img);
			pi.Id = (int)ExifTag.DateTime;
			pi.Type = (short)ExifTagType.ASCII;
			pi.Len = dt.Length + 1;
			pi.Value = new byte[pi.Len];
			for (int i = 0; i < dt.Length; i++)
				pi.Value[i] = Convert.ToByte(dt[i]);
			pi.Value[pi.Len - 1] = 0;
			img.SetPropertyItem(pi);

		}
		/// <summary>
		/// Returns the first byte of the Orientation tag value, or 255 when the image is null or
		/// has no such tag. The other orientation methods use 255 to mean that no tag is present.
		/// </summary>
		public static byte orientationDirectiveByte(this Image img)
		{
			if (img == null)
				return (255);

			// The position found in PropertyIdList is used to index PropertyItems, which relies on
			// both listing the items in the same order.
			int i = Array.IndexOf(img.PropertyIdList, (int)ExifTag.Orientation);
			if (i < 0)
				return (255);
			return (img.PropertyItems[i].Value[0]);
		}
		/// <summary>
		/// Maps the tag byte to a readable label; 255 shows as "---" and any other value outside
		/// 1-8 as "unknown (n)".
		/// </summary>
		public static string orientationDirective(this Image img)
		{
			byte b = orientationDirectiveByte(img);
			switch (b)
			{
				case 1:
					return ("none (1)");
				case 2:
					return ("none, flipped (2)");
				case 3:
					return ("180 degrees (3)");
				case 4:
					return ("180 degrees, flipped (4)");
				case 5:
					return ("90 degrees counterclockwise, flipped (5)");
				case 6:
					return ("90 degrees counterclockwise (6)");
				case 7:
					return ("90 degrees clockwise, flipped (7)");
				case 8:
					return ("90 degrees clockwise (8)");
				case 255:
					return ("---");
				default:
					return (string.Format("unknown ({0})", b));
			}
		}
		/// <summary>
		/// Writes the orientation byte into the image's metadata. An image without metadata cannot
		/// get a new item here, so the call succeeds only when the requested value is 1, which
		/// needs no change. It returns false for a null image.
		/// </summary>
		public static bool setOrientationDirective(this Image img, byte orientationDirective)
		{
			bool success = true;

			if (img == null)
				return (false);

			// Without existing items there is nothing to reuse, so for value 1 nothing is written
			// and the call still reports success.
			if (img.PropertyIdList == null || img.PropertyIdList.Length == 0)
			{
				if (orientationDirective != 1)
					success = false;
			}
			else
			{
				PropertyItem pit = img.PropertyItems[0];   // blindly copy the first property - weird things can happen when this is not a string

				// The reused item becomes a Short of length 2, with the value in the first byte
				// and zero in the second; its existing Value array must hold at least two bytes.
				pit.Id = (int)ExifTag.Orientation;
				pit.Type = (short)ExifTagType.Short;
				pit.Len = 2;
				pit.Value[0] = orientationDirective;
				pit.Value[1] = 0;
				img.SetPropertyItem(pit);
			}

			return (success);
		}
		/// <summary>
		/// Rotates or flips the pixels to match the orientation tag. Unless told otherwise, it then
		/// sets the tag to 1 so viewers will not rotate the image again.
		/// </summary>
		public static bool implementExifRotationInBitmap(this Image img, bool setOrientationDirectiveToNone = true)  // the parameter makes it possible to save the original for the case (jpeg quality="100) that  no rotation took place in the SetOrientationDirective function
		{
			bool success = true;
			// Value 255 (no tag) and 1 leave the pixels as they are; any other value outside 1-8
			// falls through the switch without a change.
			byte b = orientationDirectiveByte(img);
			switch (b)
			{
				case 2:
					img.RotateFlip(RotateFlipType.RotateNoneFlipX);
					break;
				case 3:
					img.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				case 4:
					img.RotateFlip(RotateFlipType.Rotate180FlipX);
					break;
				case 5:
					img.RotateFlip(RotateFlipType.Rotate90FlipX);
					break;
				case 6:
					img.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				case 7:
					img.RotateFlip(RotateFlipType.Rotate270FlipX);
					break;
				case 8:
					img.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				case 1:       // no rotation    orientation == 1
					break;
				case 255:     // no rotation (no Orientation tag)
					break;    // PropertyItems not existing
			}

			// The tag is reset for every value other than 1, including 255. For an image with
			// metadata but no Orientation tag this adds one with value 1, and a null image returns
			// false here.
			if (setOrientationDirectiveToNone)
				if (b != 1) // bitmap has been altered
					if (!setOrientationDirective(img, 1))  // and remove  Exif 'rotation directive'
						success = false;

			return (success);
		}
		/// <summary>
		/// Saves as JPEG with the given quality; the encoder is found by MIME type among the
		/// installed GDI+ encoders.
		/// </summary>
		public static void saveJpegQuality(this Image img, string fn, int quality = 100)
		{
			static ImageCodecInfo GetEncoderInfo(string mimeType)
			{
				ImageCodecInfo[] encoders;
				encoders = ImageCodecInfo.GetImageEncoders();
				for (int j = 0; j < encoders.Length; ++j)
				{
					if (encoders[j].MimeType == mimeType)
						return (encoders[j]);
				}
				return (null);
			}


			// The local function returns null when no encoder with that MIME type is installed.
			ImageCodecInfo JPEGcodecInfo = GetEncoderInfo("image/jpeg");
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Encoder.Quality' is unsupported on: 'ios', 'tvos', 'maccatalyst', 'macos'
			global::System.Drawing.Imaging.Encoder qualityEncoder = global::System.Drawing.Imaging.Encoder.Quality;
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Encoder.Quality' is unsupported on: 'ios', 'tvos', 'maccatalyst', 'macos'
			EncoderParameter myEncoderParameter;
			EncoderParameters myEncoderParameters = new EncoderParameters(1);
			// The Quality parameter is passed as a long, as the encoder expects.
			myEncoderParameter = new EncoderParameter(qualityEncoder, (long)quality);
			myEncoderParameters.Param[0] = myEncoderParameter;
			img.Save(fn, JPEGcodecInfo, myEncoderParameters);
		}
		/// <summary>
		/// Chooses the save format from the file extension, ignoring case. The JPEG variants listed
		/// go to saveJpegQuality, while tif and tiff, bmp and ico map to their formats; any other
		/// extension, gif included, is saved as PNG.
		/// </summary>
		public static void saveAsExtension(this Image img, string fn, int quality = 100)
		{
			// fn must carry an extension, since Substring(1) on the empty string returned for no
			// extension throws.
			string ext = Path.GetExtension(fn).Substring(1).ToLower();
			if (Array.IndexOf(new string[] { "jpeg", "jfif", "pjpeg", "pjp" }, ext) >= 0)
				ext = "jpg";
			switch (ext)
			{
				case "jpg":
					saveJpegQuality(img, fn, quality);
					break;
				case "tiff":
				case "tif":
					img.Save(fn, ImageFormat.Tiff);
					break;
				case "bmp":
					img.Save(fn, ImageFormat.Bmp);
					break;
				case "ico":
					img.Save(fn, ImageFormat.Icon);
					break;
				case "png":
				default:
					img.Save(fn, ImageFormat.Png);
					break;
			}
		}
		/// <summary>
		/// Compares the leading bytes of buf with the signatures noted inline. The first byte
		/// selects the candidate format and each following byte must match in turn. A match sets
		/// standardizedFileExtension and returns true, and any mismatch returns false with the
		/// extension left empty.
		/// </summary>
		public static bool isImage(Buffer buf, out string  standardizedFileExtension)
		{
			standardizedFileExtension = "";

			// The PNG branch reads up to buf[7], so buf must hold at least eight bytes for a full
			// check.
			int b = buf[0];
			switch (b)
			{
				case 255:
					switch (buf[1])
					{
						case 216:                    // JPEG
							standardizedFileExtension = "jpg";
							return (true);
						default:
							return (false);
					}
				case 0x42:                      // 66: Windows Bitmap
					switch (buf[1])
					{
						case 0x4D:                  // 77
							standardizedFileExtension = "bmp";
							return (true);
						default:
							return (false);
					}
				case 0x47:                      // 71: Gif Image
					switch (buf[1])
					{
						case 0x49:                  // 73
							switch (buf[2])
							{
								case 0x46:          // 70
                                    standardizedFileExtension = "gif";
                                    return (true);
								default:
									return (false);
							}
						default:
							return (false);
					}
				case 0x89:                      // 137: PNG Image
					switch (buf[1])
					{
						case 0x50:                  // 80
							switch (buf[2])
							{
								case 0x4E:          // 78
									switch (buf[3])
									{
										case 0x47:     // 71
											switch (buf[4])
											{
												case 0x0D:   // 13
													switch (buf[5])
													{
														case 0x0A:  // 10
															switch (buf[6])
															{
																case 0x1A:  // 26
																	switch (buf[7])
																	{
																		case 0x0A:  // 10
																			standardizedFileExtension = "png";
																			return (true);
																		default:
																			return (false);
																	}
																default:
																	return (false);
															}
														default:
															return (false);
													}
												default:
													return (false);
											}
										default:
											return (false);
									}
								default:
									return (false);
							}
						default:
							return (false);
					}
				case 0x49:                      // 73: TIFF Image
					switch (buf[1])
					{
						case 0x49:                  // 73
							switch (buf[2])
							{
								case 0x2A:          // 42
									standardizedFileExtension = "tiff";
									return (true);
								default:
									return (false);
							}
						default:
							return (false);
					}
				case 0x4D:                      // 77: TIFF Image
					switch (buf[1])
					{
						case 0x4D:                  // 77
							switch (buf[2])
							{
								case 0x2A:          // 42
									standardizedFileExtension = "tiff";
									return (true);
								default:
									return (false);
							}
						default:
							return (false);
					}
				default:
					return (false);
			}
		}
		/// <summary>
		/// Creates a 64-byte Buffer, fills it with ReadFile from the file, and applies the
		/// signature check above.
		/// </summary>
		public static bool isImage(string filename, out string  standardizedFileExtension)
		{
			Buffer buf = new Buffer(64);
			buf.ReadFile(filename);
			return (isImage(buf, out standardizedFileExtension));
		}

		#endregion EXIF

		/// <summary>
		/// detailLevel below 1 gives the short metadata text, above 1 the full text, and exactly 1
		/// the medium text.
		/// </summary>
		public static string getAllJpegExifMetadata(string filename, int detailLevel = 1)
        {
			JpegExifMetadata jem = new JpegExifMetadata(filename);
			if (detailLevel < 1)
				return (jem.imageMetadataDisplayStringMin);
			else if (detailLevel > 1)
				return (jem.imageMetadataDisplayStringAll);

			return (jem.imageMetadataDisplayStringMedium);
        }

		/// <summary>
		/// Static text only: a display name and an array of change-note lines that ends with an
		/// empty string.
		/// </summary>
		public static class DevelopmentHistoryAndDependencies
		{
			public static string name = "QUAVIVIA ExtensionMethods";
			public static string[] historyLines = new string[]
			{
				"Version: 1.13 -- 2023-11-29",
				"  in help: show whole license, not only the key",
				"Version: 1.12 -- 2023-11-19",
				"  add 'softwareIsPublic'",
				"Version: 1.11 -- 2023-11-11",
				"  add 'install latest version' to 'addHelp' menu",
				"Version: 1.10 -- 2023-08-18",
				"  provided 'AddInteger': adding an integer to a string representation of an integer",
				"Version: 1.9 -- 2023-07-10",
				"  the user manual is now accessed via an ftp-download to a tempfile on the PC",
				"Version: 1.8 -- 2022-11-28",
				"  changed addHelp so that the dependency-data can be copied by the user",
				"Version: 1.7 -- 2022-11-09",
				"  recognition of image types added",
				"  image saving option created that retains image type",
				"Version: 1.6 -- 2022-11-02",
				"  integerToBeAdded several image-information/manipulation methods",
				"Version: 1.5 -- 2022-09-14",
				"  integerToBeAdded support for 'no day' and 'no month, no day' dates",
				"Version: 1.4 -- 2022-03-25",
				"  * added toolStripSeparatorPaint as generic extensions to MenuStrip",
				"  * added fixForeColorContrast as extensions to Color",
				"Version: 1.3 -- 2022-03-18",
				"  * added Help and Language extensions to MenuStrip",
				"Version: 1.2 -- 2022-02-15",
				"  * made compatible with .NET 6",
				"  * made compatible with new QUAVIVIA naming conventions",
				"  * deleted 'reportThrottler<T>'",
				"Version: 1.1 -- 2022-02-03:",
				"  * integerToBeAdded 'reportThrottler<T>' (not yet used - maybe useless)",
				"Version: 1 -- initial version",
				" * define 'ExtensionMethods'",
				""
			};
		}
		/// <summary>
		/// Each property returns the text for the current Language.language; any code without its
		/// own case, such as the OS-language setting, gets the English text.
		/// </summary>
		public static class LanguageDependentStrings
		{
			public static string imageRotationDirectiveNotWritten
			{
				get
				{
					switch (Language.language)
					{
						case Language.Code.en:
							return ExtensionMethods.LanguageDependentStringsEN.imageRotationDirectiveNotWritten;
						case Language.Code.nl:
							return ExtensionMethods.LanguageDependentStringsNL.imageRotationDirectiveNotWritten;
						case Language.Code.ja:
							return ExtensionMethods.LanguageDependentStringsJA.imageRotationDirectiveNotWritten;
					}
					return ExtensionMethods.LanguageDependentStringsEN.imageRotationDirectiveNotWritten;
				}
			}
			public static string stringNotRepresentingIntegerFormat
			{
				get
				{
					switch (Language.language)
					{
						case Language.Code.en:
							return ExtensionMethods.LanguageDependentStringsEN.stringNotRepresentingIntegerFormat;
						case Language.Code.nl:
							return ExtensionMethods.LanguageDependentStringsNL.stringNotRepresentingIntegerFormat;
						case Language.Code.ja:
							return ExtensionMethods.LanguageDependentStringsJA.stringNotRepresentingIntegerFormat;
					}
					return ExtensionMethods.LanguageDependentStringsEN.stringNotRepresentingIntegerFormat;
				}
			}
		}

		/// <summary>
		/// Plain per-language string fields read through LanguageDependentStrings; the Dutch and
		/// Japanese classes below have the same two members.
		/// </summary>
		public static class LanguageDependentStringsEN
		{
			public static string imageRotationDirectiveNotWritten = "Image rotation directive not written to the image file";
			public static string stringNotRepresentingIntegerFormat = "String <{0}> is not representing an integer.";
		}
		public static class LanguageDependentStringsNL
		{
			public static string imageRotationDirectiveNotWritten = "Beeldrotatie directief niet weggeschreven in het beeldbestand";
			public static string stringNotRepresentingIntegerFormat = "String <{0}> is geen voorstelling van een geheel getal (integer).";
		}
		public static class LanguageDependentStringsJA
		{
			public static string imageRotationDirectiveNotWritten = "Image rotation directive not written to the image file";
			public static string stringNotRepresentingIntegerFormat = "String <{0}> is not representing an integer.";
		}
	}
}
