using System;
using System.Runtime.InteropServices;
using System.IO;
using QUAVIVIA;

namespace QUAVIVIA
{
    /// <summary>
    /// Shortcut methods to create, resolve and validate shortcuts. 
    /// </summary>
    public static class Shortcut
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA Shortcut";
            public static string[] historyLines = new string[] {
                "Version 1.1 -- 2022-02-17"
                ,"  * made compatible with .NET 6"
                ,"  * made compatible with new QUAVIVIA naming conventions"
                ,"Version: 1 -- 2020-03-23"
                ,"   * recreated as QUAVIVIA_Shortcut"
                ,"Version: 0.3 -- 2019-04-28"
                ,"   * got problems in release version of IsShortcut, not in debug version"
                ,"   * created option to just check extension when checking for shortcut"
                ,"   * created a try/catch that falls back on just checking extension when checking for shortcut"
                ,"Version: 0.2 -- 2018-08-14"
                ,"   * added IsShortcut"
                ,"   * added ResolveShortcut"
                ,"   * added resolveShortcut (to make it compatible with the call in the resolveShortcut module)"
                ,"Version: 0.1 -- 2016-06-25"
                ,"   * start tracking"
                , ""
            };
        }

        /// <summary>   
        /// Creates a windows shortcut.
        /// </summary>
        /// <param name="TargetFN">Target path of the shortcut</param>
        /// <param name="WorkingDirectory">Start path of the shortcut</param>
        /// <param name="ShortcutFN">Filename of the shortcut. Extension optional.</param>
        public static void CreateShortcut(string TargetFN, string WorkingDirectory, string ShortcutFN)
        {
            //Complete the filename if it does not contain .lnk
            if (ShortcutFN.Length > 4)
            {
                // The suffix test is case-sensitive, so "a.LNK" becomes "a.LNK.lnk". The length
                // guard keeps Substring from getting a negative start index.
                if (ShortcutFN.Substring(ShortcutFN.Length - 4) != ".lnk")
                    ShortcutFN = ShortcutFN + ".lnk";
            }
            else
            {
                // Names of four characters or fewer always get the suffix, so an empty name
                // becomes ".lnk".
                ShortcutFN = ShortcutFN + ".lnk";
            }

            // The COM object is created from its CLSID through late binding. Only the cast below
            // needs the interop type.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromCLSID(Guid.Parse("72C24DD5-D70A-438B-8A42-98424B88AFB8")));
            IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(ShortcutFN);
            link.TargetPath = TargetFN;
            link.WorkingDirectory = WorkingDirectory;
            link.Description = "Shortcut created by D_VECS_Shortcut";
            // Nothing is written to disk until Save, which overwrites an existing shortcut at that
            // path.
            link.Save();
        }

        /// <summary>   
        /// Creates a windows shortcut with the desktop as working directory
        /// </summary>
        /// <param name="TargetFN">Target path of the shortcut</param>
        /// <param name="ShortcutFN">Filename of the shortcut. Extension optional.</param>
        public static void CreateShortcut(string TargetFN, string ShortcutFN)
        {
            // The working directory is the desktop of the current user.
            CreateShortcut(TargetFN, System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), ShortcutFN);
        }

        /// <summary>
        /// Checks if the file is a shortcut (optionally only by checking whether the extension is .lnk)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsShortcut(string path, bool onlyCheckExtension = false)
        {
            if (onlyCheckExtension)
            {
                // ToUpper makes the check case-insensitive. A path without an extension yields ""
                // and so false.
                bool returnBool = Path.GetExtension(path).ToUpper() == ".LNK";
                return returnBool;
            }
            else
            {
                //This sometimes fails for unknown reasons, thats why there is a try catch here to fall back on just checking the extension.
                try
                {
                    var directoryName = Path.GetDirectoryName(path);
                    var fileName = Path.GetFileName(path);
                    dynamic shell = Activator.CreateInstance(Type.GetTypeFromCLSID(Guid.Parse("13709620-C279-11CE-A49E-444553540000")));
                    dynamic folder = shell.NameSpace(directoryName);
                    // A directory the shell cannot open yields null here, and the method reports
                    // false instead of throwing.
                    if (folder == null) return false;
                    dynamic item = folder.ParseName(fileName);
                    if (item == null) return false;
                    bool returnBool = item.IsLink;
                    return returnBool;
                }
                catch
                {
                    // Any failure of the shell lookup lands here, so an existing ".lnk" file still
                    // counts as a shortcut even if it was never inspected.
                    bool returnBool = Path.GetExtension(path).ToUpper() == ".LNK";
                    return returnBool;
                }
            }
        }

        /// <summary>
        /// Gets path of shortcut, throws error if shortcut is not valid. 
        /// Always check first whether its a shortcut with IsShortcut or resolve the shortcut with the overload that reports failure
        /// </summary>
        /// <param name="path">Path of the shortcut file.</param>
        /// <returns></returns>
        public static string ResolveShortcut(string path)
        {
            var directoryName = Path.GetDirectoryName(path);
            var fileName = Path.GetFileName(path);
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromCLSID(Guid.Parse("13709620-C279-11CE-A49E-444553540000")));
            dynamic folder = shell.NameSpace(directoryName);
            // There are no null checks, so a missing directory or file throws through the dynamic
            // calls.
            dynamic item = folder.ParseName(fileName);
            return item.GetLink.Path;
        }

        /// <summary>
        /// This always assigns failed and returns "" when the path is not a shortcut. IsShortcut
        /// can fall back to the extension check, so the call below can still throw.
        /// </summary>
        public static string ResolveShortcut(string path, ref bool failed)
        {
            string apppath = "";
            failed = !IsShortcut(path);
            if (!failed)
            {
                apppath = ResolveShortcut(path);
            }
            return apppath;
        }
    }
}
