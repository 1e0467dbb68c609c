/*
 * Computes a small checksum of an integer or a string, by default the remainder of division by 97,
 * so non-negative inputs give 0 to 96 and negative integers give a remainder of -96 to 0. The
 * string overload sums the character codes and then passes that total, with the same version, to
 * the integer overload.
 */
using System;

namespace QUAVIVIA
{
	public static class Checksum
	{
		public static Int32 QUAVIVIAChecksum(Int32 id, Int32 version = 0)
		{
			Int32 tmp = 0;
			if (version == 1)
			{
				// The cast truncates before the remainder: id 100 gives 163.5, then 163, then 66.
				tmp = (Int32)(id * 1.625 + 3) % 97;
			}
			else
			{
				// Version 0, the default, and every version other than 1 take this branch.
				tmp = id % 97;
			}
			return tmp;
		}
		public static Int32 QUAVIVIAChecksum(string id, Int32 version = 0)
		{
			Int32 tmp = 0;
			// "AB" sums 65 and 66 to 131, and 131 % 97 gives 34.
			for (Int32 k = 0; k < id.Length; k++)
			{
				if (tmp > 32000)
				{
					tmp = tmp / 10; // to avoid overflow
				}
				tmp = tmp + ((int)id[k]);
			}
			return QUAVIVIAChecksum(tmp, version);
		}

		//******************************************************************************
		// History and dependencies
		//******************************************************************************
		public static class DevelopmentHistoryAndDependencies
		{
			public static string name = "QUAVIVIA Checsum";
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
