/*
 * Finds drives by volume label or drive letter and converts between the two forms, for single
 * names and for paths. Every lookup goes through select, which reads the drive list through
 * getDriveInfo; that list and its timestamp are shared static state, reread only when older than
 * the shelf life the caller passes. isOnline keeps its own per-name cache of yes/no answers on top
 * of select. Messages for unavailable drives or labels come from LanguageDependentStrings, chosen
 * by the current Language.language.
 */
using System;
using System.Net.NetworkInformation;
using System.IO;
using System.Threading;

namespace QUAVIVIA
{
	public static class  Drives
	{
        /// <summary>
        /// Last drive list read, shared by every method here; empty until the first read or after
        /// two failed reads in a row.
        /// </summary>
        private static DriveInfo[]	driveInfo		= new DriveInfo[0];
        /// <summary>
        /// Time of the last successful read; it starts at the minimum date, so the first call
        /// always reads.
        /// </summary>
        private static DateTime     lastCheckedUTC  = new DateTime(0L);

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Drives";
            public static string[] historyLines = new string[]
            {
"Version: 1.2 -- 2023-11-11",
"  fix bug in 'driveLetterToVolumeLabelPath' (was omitting the drive-separation char)",

"Version: 1.1 -- 2023-08-30",
"  add shelflife option to all methods, default = zero shelflife",
"  replace functionality of LogicalDrives",

"Version: 1 -- 2023-08-26",
"  add volume/directory separator (if no volume separator yet) in 'select'",

"Version: 0 -- 2023-07-04",
"  original version",

""
            };
        }

        public static class LanguageDependentStringsJA
        {
            public static string    volumeLabelNotAvailableFormat   = "The volume label <{0}> is currently not available";
            public static string    driveNotAvailableFormat         = "The drive <{0}> is currently not available";
        }
        public static class LanguageDependentStringsEN
        {
            public static string    volumeLabelNotAvailableFormat   = "The volume label <{0}> is currently not available";
            public static string    driveNotAvailableFormat         = "The drive <{0}> is currently not available";
        }
        public static class LanguageDependentStringsNL
        {
            public static string    volumeLabelNotAvailableFormat   = "De volume label <{0}> is op dit ogenblik niet beschikbaar";
            public static string    driveNotAvailableFormat         = "De drive <{0}> is op dit ogenblik niet beschikbaar";
        }
        public static class LanguageDependentStrings
        {
            /// <summary>
            /// Returns the format for the current Language.language; any code without its own case
            /// falls back to English.
            /// </summary>
            public static string    volumeLabelNotAvailableFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en   : return LanguageDependentStringsEN.volumeLabelNotAvailableFormat;
                        case Language.Code.nl   : return LanguageDependentStringsNL.volumeLabelNotAvailableFormat;
                        case Language.Code.ja   : return LanguageDependentStringsJA.volumeLabelNotAvailableFormat;
                        default                 : return LanguageDependentStringsEN.volumeLabelNotAvailableFormat;
                    }
                }
            }
            public static string driveNotAvailableFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.en   : return LanguageDependentStringsEN.driveNotAvailableFormat;
                        case Language.Code.nl   : return LanguageDependentStringsNL.driveNotAvailableFormat;
                        case Language.Code.ja   : return LanguageDependentStringsJA.driveNotAvailableFormat;
                        default                 : return LanguageDependentStringsEN.driveNotAvailableFormat;
                    }
                }
            }
        }

        /// <summary>
        /// With zero minutes getDriveInfo rereads on every call, because the last check is almost
        /// always earlier than now.
        /// </summary>
        private const double shelfLifeMinutesDefault = 0; // always check

        /// <summary>
        /// Returned by select's driveLetter overload and by volumeLabelToDriveLetter when no drive
        /// matches; isOnline answers false for it at once.
        /// </summary>
        public const string  undefinedDriveLetter = "?";

        /// <summary>
        /// Reads the drive list, and if that throws, waits one second and tries once more. After a
        /// second failure the list is emptied and lastCheckedUTC keeps its old value, so the next
        /// getDriveInfo call tries again.
        /// </summary>
        private static DriveInfo[]  getDriveInfoNow()
        {
            try
            {
                driveInfo = DriveInfo.GetDrives();
                lastCheckedUTC = DateTime.UtcNow;
            }
            catch
            {
                Thread.Sleep(1000);
                try
                {
                    driveInfo = DriveInfo.GetDrives();
                    lastCheckedUTC = DateTime.UtcNow;
                }
                catch
                {
                    driveInfo = new DriveInfo[0];
                }
            }
            return driveInfo;
        }

        /// <summary>
        /// A negative shelf life means the default. Example: shelf life 5, last check 10:00 and now
        /// 10:03 gives 10:00 &lt; 09:58, which is false, so the cached list is returned.
        /// </summary>
        public static DriveInfo[]   getDriveInfo(double shelfLifeMinutes = -1)
        {
            if (shelfLifeMinutes < 0) shelfLifeMinutes = shelfLifeMinutesDefault;
            if (lastCheckedUTC < DateTime.UtcNow.AddMinutes(-shelfLifeMinutes))
            {
                driveInfo = getDriveInfoNow();
            }
            return driveInfo;
        }
        /// <summary>
        /// Matches first by exact, case-sensitive volume label, then by drive name ignoring case;
        /// only drives with IsReady set can match, so a drive that is not ready gives null. Null or
        /// empty input is treated as "C".
        /// </summary>
        public static DriveInfo     select(string driveLetterVolume, double shelfLifeMinutes = -1)
        {
            if (driveLetterVolume == null || driveLetterVolume == "") driveLetterVolume = "C";
            DriveInfo   di = null;
            driveInfo = getDriveInfo(shelfLifeMinutes);
            int i = 0;
            for ( ; di == null && i < driveInfo.Length; i++)
            {
                if (driveInfo[i].IsReady && driveInfo[i].VolumeLabel == driveLetterVolume) di = driveInfo[i];
            }
            i = 0;
            // A bare letter such as "D" becomes "D:\" here on Windows, the form DriveInfo.Name
            // takes, so the second pass can compare whole names.
            if (driveLetterVolume.IndexOf (Path.VolumeSeparatorChar) < 0)
            {
                driveLetterVolume += System.IO.Path.VolumeSeparatorChar.ToString() + System.IO.Path.DirectorySeparatorChar.ToString();
            }
            for ( ; di == null && i < driveInfo.Length; i++)
            {
                if (driveInfo[i].IsReady && string.Equals(driveInfo[i].Name, driveLetterVolume, StringComparison.OrdinalIgnoreCase)) di = driveInfo[i];
            }
            return di;
        }
        /// <summary>
        /// On success driveLetter is the drive name up to its volume separator, so "D:\" gives "D".
        /// </summary>
        public static DriveInfo     select(string driveLetterVolume, out string driveLetter, double shelfLifeMinutes = -1)
        {
            DriveInfo di = select(driveLetterVolume, shelfLifeMinutes);
            if (di == null) driveLetter = undefinedDriveLetter;
            else
            {
                driveLetter = di.Name;
                int i = driveLetter.IndexOf(System.IO.Path.VolumeSeparatorChar);
                if (i >= 0) driveLetter = driveLetter.Substring(0, i);
            }
            return di;
        }

        /// <summary>
        /// Three parallel arrays, one slot per name ever asked about: the name, when it was last
        /// checked and whether it was found then. They grow together, one slot at a time.
        /// </summary>
        private static string[] _onlineHistoryDriveLetterVolume = new string[0];
        private static DateTime[]
                                _onlineHistoryCheckUTCbyDriveLetterVolume = new DateTime[0];
        private static bool[]   _onlineHistory = new bool[0];
        /// <summary>
        /// Anything from the volume separator on is dropped, so "D:" and "D:\x" share the entry for
        /// "D". For a non-negative shelf life, an entry checked within that many minutes is
        /// returned without calling select.
        /// </summary>
        public static bool      isOnline(string driveLetterVolume, double shelfLifeMinutes = -1)
        {
            int i = driveLetterVolume.IndexOf(System.IO.Path.VolumeSeparatorChar);
            if (i >= 0) driveLetterVolume = driveLetterVolume.Substring(0, i);
            if (driveLetterVolume == undefinedDriveLetter) return false;
            i = Array.IndexOf(_onlineHistoryDriveLetterVolume, driveLetterVolume);
            if (i >= 0)
            {
                if (_onlineHistoryCheckUTCbyDriveLetterVolume[i] > DateTime.UtcNow.AddMinutes(-shelfLifeMinutes))
                {
                    return _onlineHistory[i];
                }
            }
            // The answer comes from select, so a name is online when it matches the volume label
            // or the drive letter of a ready drive.
            DriveInfo di = select(driveLetterVolume, shelfLifeMinutes);
            // A new name is appended to all three arrays so that they keep the same length and
            // index.
            if (i < 0)
            {
                Array.Resize(ref _onlineHistoryDriveLetterVolume, _onlineHistoryDriveLetterVolume.Length + 1);
                Array.Resize(ref _onlineHistoryCheckUTCbyDriveLetterVolume, _onlineHistoryDriveLetterVolume.Length);
                Array.Resize(ref _onlineHistory, _onlineHistoryDriveLetterVolume.Length);
                i = _onlineHistoryDriveLetterVolume.Length - 1;
                _onlineHistoryDriveLetterVolume[i] = driveLetterVolume;
            }
            _onlineHistoryCheckUTCbyDriveLetterVolume[i] = DateTime.UtcNow;
            _onlineHistory[i] = di != null;
            return _onlineHistory[i];
        }

        /// <summary>
        /// drL is expected without directory separator, but with or without volume separator
        /// </summary>
        /// <param name="drL"></param>
        /// <param name="throwExceptionOnNonAvailableDrL"></param>
        /// <returns></returns>
        public static string    driveLetterToVolumeLabel(string drL, bool throwExceptionOnNonAvailableDrL = false)
        {
            // Only a trailing separator is removed here and added again at the end, so "D:" gives
            // a result such as "Data:" while "D" gives "Data".
            bool hasVolumeSeparator = drL.EndsWith(System.IO.Path.VolumeSeparatorChar.ToString());
            if (hasVolumeSeparator) drL = drL.Substring(0, drL.Length - 1);
            string volL = "";
            // select also tries the input as a volume label first, so a label passed in here can
            // match too.
            DriveInfo? di = select(drL);
            if (di != null)
            {
                volL = ((DriveInfo)di).VolumeLabel;
            }
            else
            {
                if (throwExceptionOnNonAvailableDrL) throw new Exception(String.Format(LanguageDependentStrings.driveNotAvailableFormat, drL));
                // Without the exception, the input is returned unchanged in place of a label.
                volL = drL;
            }
            if (hasVolumeSeparator) volL += System.IO.Path.VolumeSeparatorChar.ToString();
            return volL;
        }
        /// <summary>
        /// The drive letter is returned without directory separator and without volume separator.
        /// 
        /// If the volL is not found, "?" is returned, or an Exception is thrown when requested.
        /// </summary>
        /// <param name="volL"></param>
        /// <param name="throwExceptionOnNonAvailableVolL"></param>
        /// <returns></returns>
        public static string    volumeLabelToDriveLetter(string volL, bool throwExceptionOnNonAvailableVolL = false)
        {
            // This start value is always overwritten by select's out parameter, which becomes "?"
            // when nothing matches.
            string drL = "";
            DriveInfo? di = select(volL, out drL);
            if (di == null)
            {
                if (throwExceptionOnNonAvailableVolL) throw new Exception(String.Format(LanguageDependentStrings.volumeLabelNotAvailableFormat, volL));
            }
            return drL;
        }

        /// <summary>
        /// drLP is expected with directory separator and with or without volume separator 
        /// </summary>
        /// <param name="drLP"></param>
        /// <param name="throwExceptionOnNonAvailableDrL"></param>
        /// <returns></returns>
        public static string    driveLetterToVolumeLabelPath(string drLP, bool throwExceptionOnNonAvailableDrL = false)
        {
            // Only the first character is treated as the drive letter, and everything after it is
            // kept. Example: "D:\docs" gives "D", which maps to a label such as "Data"; adding
            // ":\docs" gives "Data:\docs".
            string drL = ""; if (drLP.Length >= 1) drL = drLP.Substring(0, 1);

            return driveLetterToVolumeLabel (drL, throwExceptionOnNonAvailableDrL) + drLP.Substring(1);
        }
        /// <summary>
        /// volLP is expected with directory separator and with or without volume separator 
        /// </summary>
        /// <param name="volLP"></param>
        /// <param name="throwExceptionOnNonAvailableVolL"></param>
        /// <returns></returns>
        public static string    volumeLabelToDriveLetterPath(string volLP, bool throwExceptionOnNonAvailableVolL = false)
        {
            // The label is the text before the first volume separator. Example: "Data:\docs" gives
            // "Data", which maps to "D"; adding ":\docs" gives "D:\docs".
            int i = volLP.IndexOf(System.IO.Path.VolumeSeparatorChar);
            string volL = "";
            if (i >= 0) volL = volLP.Substring(0, i);
            string drL = volumeLabelToDriveLetter(volL, throwExceptionOnNonAvailableVolL);
            if (i >= 0) drL = drL + volLP.Substring(i);
            else drL += System.IO.Path.VolumeSeparatorChar.ToString() + volLP;
            return drL;
        }
    }
}
