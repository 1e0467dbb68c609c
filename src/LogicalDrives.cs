/*
 * Converts between drive letters and volume labels, so a stored path can name a volume by its
 * label and later be resolved to whatever letter that volume has now. Each conversion strips a
 * trailing volume separator (':' on Windows), converts the bare name and then puts the separator
 * back. The path variants split off the drive part, convert it, and re-append the rest unchanged.
 * Lookups go through DriveInfo and ignore per-drive exceptions; when nothing matches they return
 * the input, a placeholder, or throw a message from LanguageDependentStrings.
 */
using System;
using System.IO;

namespace QUAVIVIA
{
    // Serves to convert the VolumeLabels that function important in configfiles to a universal letter
    // Thus, any change of VolumeLabels will not break the program
    public static class LogicalDrives
    {
        
        /// <summary>
        /// True whenever the DriveInfo constructor accepts the string; no drive property is read,
        /// so this checks the form of the name only.
        /// </summary>
        public static bool isDriveLetter(string drL)
        {
            bool isDriveLetter = true;
            try
            {
                new DriveInfo(drL);
            }
            catch
            {
                isDriveLetter = false;
            }
            return isDriveLetter;
        }

        public static bool isVolumeLabel(string volL)
        {
            bool isVolumeLabel = false;
            DriveInfo[] alld = System.IO.DriveInfo.GetDrives();
            foreach (System.IO.DriveInfo d in alld)
            {
                // VolumeLabel throws for drives that are not ready, such as empty removable
                // drives; swallowing it makes such drives simply count as non-matching.
                try
                {
                    isVolumeLabel = isVolumeLabel || d.VolumeLabel == volL;
                }
                catch { }
            }
            return isVolumeLabel;
        }

        public static string driveLetterToVolumeLabel(string drL, bool throwExceptionOnNonAvailableDrL = false)
        {
            // for drive C: and VolumeLabel is "db data" : you can choose between
            //    driveLetterToVolumeLabel("C")="db data"
            //    driveLetterToVolumeLabel("C:")="db data:"
            // for drive C: and VolumeLabel is ""       : you can choose between
            //		driveLetterToVolumeLabel("C")="C"
            //    driveLetterToVolumeLabel("C:")="C:"
            // if the drive is not available
            //    driveLetterToVolumeLabel("C")="C", or throws exception "the drive C is currently not available"
            //    driveLetterToVolumeLabel("C:")="C:", or throws exception "the drive C is currently not available"
            bool stringEndsInDoubleDot = drL.EndsWith(Path.VolumeSeparatorChar.ToString());
            if (stringEndsInDoubleDot)
            {
                // "C:" becomes "C" here, and the colon is restored at the end, so the caller gets
                // back the same shape it passed in.
                drL = drL.Substring(0, drL.Length - 1);
            }
            string theVolL = "";
            try
            {
                DriveInfo d = new DriveInfo(drL);
                theVolL = d.VolumeLabel;
            }
            catch
            {
                // Reaching here means the name could not be resolved as a drive. If it is already
                // a known label, it is passed through without an exception, so calling this on a
                // label is harmless.
                if (!isVolumeLabel(drL))
                {
                    if (throwExceptionOnNonAvailableDrL)
                    {
                        throw new Exception(String.Format(LogicalDrives.LanguageDependentStrings.driveNotAvailableFormat, drL));
                    }
                }
                theVolL = drL;
            }
            // A drive without a label keeps its letter, e.g. "C" with label "" gives "C".
            if (theVolL == null || theVolL == "")
            {
                theVolL = drL;
            }
            if (stringEndsInDoubleDot)
            {
                theVolL += Path.VolumeSeparatorChar.ToString();
            }

            return theVolL;
        }
        public static string volumeLabelToDriveLetter(string volL, bool throwExceptionOnNonAvailableVolL = false, string driveLetterIfNotAvailable="?")
        {
            if (volL == null || volL == "")
            {
                // Empty input returns "C:" even when the caller passed a bare name without a
                // colon.
                return "C:";
            }
            bool stringEndsInDoubleDot = volL.EndsWith(Path.VolumeSeparatorChar.ToString());
            if (stringEndsInDoubleDot)
            {
                volL = volL.Substring(0, volL.Length - 1);
            }
            string theDrL = driveLetterIfNotAvailable;
            DriveInfo[] alld = System.IO.DriveInfo.GetDrives();
			// There is no break, so if two drives share the label the last one enumerated wins.
			// d.Name looks like "D:\", so its first character is the letter.
			foreach (System.IO.DriveInfo d in alld)
			{
				try
				{
					if (d.VolumeLabel == volL)
					{
                        theDrL = d.Name.Substring(0, 1);
					}
				}
				catch { }
			}
            if (theDrL == driveLetterIfNotAvailable)
            {
                // If no label matched, a string that is already a drive letter passes through
                // unchanged; otherwise the placeholder stays, unless an exception is requested.
                if (!isDriveLetter(volL))
                {
                    if (throwExceptionOnNonAvailableVolL)
                    {
                        throw new Exception(String.Format(LogicalDrives.LanguageDependentStrings.volumeLabelNotAvailableFormat, volL));
                    }
                }
                else
                {
                    theDrL = volL;
                }
            }
            // Cuts everything from the first ':' so a passed-through "C:\" or a placeholder
            // containing a colon reduces to the bare part before the separator is re-added.
            int dbPos = theDrL.IndexOf(Path.VolumeSeparatorChar);
            if (dbPos >= 0)
            {
                theDrL = theDrL.Substring(0, dbPos);
            }
            if (stringEndsInDoubleDot)
            {
                theDrL += Path.VolumeSeparatorChar.ToString();
            }

            return theDrL;
        }

        public static string driveLetterToVolumeLabelPath(string drLP, bool throwExceptionOnNonAvailableDrL = false)
        {
            // Assumes the path starts with a two-character drive like "C:". Example: "C:\data\x"
            // with label "db data" gives "db data:" + "\data\x" = "db data:\data\x".
            return driveLetterToVolumeLabel(drLP.Substring(0, 2), throwExceptionOnNonAvailableDrL) + drLP.Substring(2);
        }

        public static string volumeLabelToDriveLetterPath(string volLP, bool throwExceptionOnNonAvailableVolL = false, string driveLetterIfNotAvailable="?")
        {
            // The path must contain ':' or Substring fails. Example: "db data:\x" passes "db data"
            // (no colon) for conversion, then ":\x" is appended, giving "D:\x" when that label is
            // on D.
            int dbPos = volLP.IndexOf(Path.VolumeSeparatorChar);
            return volumeLabelToDriveLetter(volLP.Substring(0, dbPos), throwExceptionOnNonAvailableVolL, driveLetterIfNotAvailable) + volLP.Substring(dbPos);
        }


        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA LogicalDrives";

            /// <summary>
            /// Entries alternate between version headers and indented change notes, ending with an
            /// empty string.
            /// </summary>
            public static string[] historyLines =
            {
    "Version: 1.2 -- 2023-08-16"
    , "  * allow for a dummy driveletter if the real drives are not available"
    , "Version: 1.1 -- 2022-02-16"
    , "  * made compatible with .NET 6"
    , "  * made compatible with new QUAVIVIA naming conventions"
    , "  * removed dependencies except for Language"
    , "Version: 1 -- 2020-03-24"
    , "  * added exceptions and the option to thorw them or not"
    , "  * lifted out of TimeRecordingBackUp"
    , "Version: 0 -- 2020-03-14"
    , "  * start tracking"
    , ""
            };
        }

        public static class LanguageDependentStrings
        {
            /// <summary>
            /// Picks the message by the current Language.language; any code not listed falls
            /// through to the English text via default. The format takes one argument, the label
            /// that was not found.
            /// </summary>
            public static string volumeLabelNotAvailableFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return LogicalDrives.LanguageDependentStringsEN.volumeLabelNotAvailableFormat;
                        case Language.Code.nl:
                            return LogicalDrives.LanguageDependentStringsNL.volumeLabelNotAvailableFormat;
                        case Language.Code.ja:
                            return LogicalDrives.LanguageDependentStringsJA.volumeLabelNotAvailableFormat;
                    }
                }
            }
            /// <summary>
            /// Same selection as above; the single format argument is the drive name after its
            /// trailing colon was removed.
            /// </summary>
            public static string driveNotAvailableFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en:
                        default:
                            return LogicalDrives.LanguageDependentStringsEN.driveNotAvailableFormat;
                        case Language.Code.nl:
                            return LogicalDrives.LanguageDependentStringsNL.driveNotAvailableFormat;
                        case Language.Code.ja:
                            return LogicalDrives.LanguageDependentStringsJA.driveNotAvailableFormat;
                    }
                }
            }
        }
        public static class LanguageDependentStringsEN
        {
            public static string volumeLabelNotAvailableFormat = "The volume label <{0}> is currently not available";
            public static string driveNotAvailableFormat = "The drive <{0}> is currently not available";
        }
        public static class LanguageDependentStringsNL
        {
            public static string volumeLabelNotAvailableFormat = "De volume label <{0}> is op dit ogenblik niet beschikbaar";
            public static string driveNotAvailableFormat = "De drive <{0}> is op dit ogenblik niet beschikbaar";
        }
        public static class LanguageDependentStringsJA
        {
            public static string volumeLabelNotAvailableFormat = "The volume label <{0}> is currently not available";
            public static string driveNotAvailableFormat = "The drive <{0}> is currently not available";
        }
    }

}
