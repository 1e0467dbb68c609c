/*
 * Turns bitmap files into icons and fetches missing PNG icons into the local icon directory.
 * downloadIconPngAsNeededAndAvailable compares the requested names with the local directory
 * listing, ignoring case. Only when some are missing does it open a WebAccessFTP session, match
 * those names against the remote listing and download the ones it finds there.
 */
using System;
using System.IO;
using System.Drawing;

namespace QUAVIVIA
{
    public static class Icons
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Icons";

            public static string[] historyLines = new string[]
            {
            "Version: 1 -- 2022-05-31",
            "  * initial version",
            /////////////////////////////////////
            ""
        };
        }

        public static Icon BitmapToIcon(string bitmapFilename)
        {
            Icon icon;
            using (Bitmap bitmap = new Bitmap(bitmapFilename))
            {
                // White pixels become transparent before the icon handle is taken, so the icon
                // keeps that transparency.
                bitmap.MakeTransparent(Color.White);
                icon = Icon.FromHandle(bitmap.GetHicon());
            }
            return icon;
        }

        public static void downloadIconPngAsNeededAndAvailable(string[] iconNamesPng)
        {
            if (iconNamesPng == null || iconNamesPng.Length == 0) return;

            string[] iconFilesInDir = LongPathWithRetries.Directory.GetFiles(CommonFilenamesAndControlInfo.iconDirectorySep, false, LongPathWithRetries.ExceptionTraceNone.Exception);

            // Entries are reduced to lower-case names without a path, so that for example a local
            // Save.PNG satisfies a request for SAVE.png.
            for (int i = 0; i < iconFilesInDir.Length; i++) iconFilesInDir[i] = Path.GetFileName(iconFilesInDir[i]).ToLower();

            string[] iconNamesNeeded = new string[iconNamesPng.Length];
            int numIconNamesNeeded = 0;
            for (int i = 0; i < iconNamesPng.Length; i++)
            {
                if (Array.IndexOf(iconFilesInDir, iconNamesPng[i].ToLower()) < 0) //NEEDED BECAUSE doesn't exist
                {
                    // Requested names are stored lower-cased and are also used as the local target
                    // names; a name requested twice is collected and downloaded twice.
                    iconNamesNeeded[numIconNamesNeeded] = iconNamesPng[i].ToLower();
                    numIconNamesNeeded++;
                }
            }
            if (numIconNamesNeeded > 0)
            {
                Array.Resize(ref iconNamesNeeded, numIconNamesNeeded);

                string[] filesAtJapanServer = new string[0];
                // Any failure in connecting, listing or downloading is swallowed; icons already
                // downloaded stay, and the rest are left missing.
                try
                {
                    using (WebAccessFTP ftp = new WebAccessFTP("jp"))
                    {
                        filesAtJapanServer = ftp.getFilesNoPath(CommonFilenamesAndControlInfo.iconDVECSftpDirectorySep);

                        string[] filesAtJapanServerLower = new string[filesAtJapanServer.Length];
                        for (int i = 0; i < filesAtJapanServer.Length; i++) filesAtJapanServerLower[i] = filesAtJapanServer[i].ToLower();

                        for (int i = 0; i < iconNamesNeeded.Length; i++)
                        {
                            // The lower-cased list finds the match, while the source path uses the
                            // server's own spelling at the same index.
                            int iweb = Array.IndexOf(filesAtJapanServerLower, iconNamesNeeded[i]);
                            if (iweb >= 0)
                            {
                                ftp.download(CommonFilenamesAndControlInfo.iconDVECSftpDirectorySep + filesAtJapanServer[iweb],
                                              CommonFilenamesAndControlInfo.iconDirectorySep + iconNamesNeeded[i], false);
                            }
                        }
                    }
                }
                catch { }
            }
        }
    }
}
