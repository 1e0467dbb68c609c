/*
 * Manages a shared folder of temporary files. getTempFileName builds a fresh path in it from the
 * current time, createTempFileCopy copies a file to such a path and follows .lnk shortcuts first,
 * and cleanup deletes files whose creation time plus a survival period has passed. Every name
 * request first calls cleanup, which uses the static lastCleanupUTC so the folder scan runs at
 * most once per ControlInfo.minInBetweenTimeCleanupMinutes. Errors while deleting are swallowed,
 * while copy failures come back through a ref flag or an exception.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using static QUAVIVIA.LongPathWithRetries;

namespace QUAVIVIA {
  public static class TempFile
  {
    public static class DevelopmentHistoryAndDependencies
    {
      public static string name =        "QUAVIVIA TempFileDirectory";
      public static string[] historyLines = {
        "Version 1.4 -- 2023-08-09",
        "  * integerToBeAdded the option to clean up temporary directories when cleaning up temporary files",
        "  * change parametername 's' to 'survivalTimeSeconds' (keeping both options)",
        "Version 1.3 -- 2022-03-15",
        "  * split in TempFile and TempDirectory",
        "Version 1.2.1 -- 2022-02-17",
        "  * made compatible with .NET 6",
        "  * made compatible with new QUAVIVIA naming conventions",
        "Version: 1.2 -- 2022-01-26",
        "   * do not perform cleanup if it was performed already less than 5 minutes before",
        "Version: 1.1 -- 2020-10-14",
        "   * fix problem with cleanup of directories (creation date was not taken into account properly)",
        "Version: 1 -- 2020-03-23",
        "   * lifted from QUAVIVIA_TimeRecordingBackUp",
        "   * made significant changes in the functionality",
        "Version: 0.2 -- 2016-11-01",
        "   * retry once when creating tempfile by copying",
        "Version: 0.2 -- 2016-06-25",
        "   * start tracking",
        ""
      };
    } 

    public static class ControlInfo
    {
      /// <summary>
      /// Throttle window for cleanup; a call within this many minutes of the last scan returns
      /// without touching the folder.
      /// </summary>
      public static int  minInBetweenTimeCleanupMinutes = 5;
    }

    /// <summary>
    /// Both s and survivalTimeSeconds give the lifetime in seconds that a file may outlive its
    /// creation time.
    /// </summary>
    public static void cleanup(int s = 60 * 60, int survivalTimeSeconds = 60 * 60, string? tempDir = null, bool includeTempDirectoryCleanup = false)
    {
      // survivalTimeSeconds takes effect only when it differs from its default, so cleanup(7200)
      // gives two hours, while cleanup(s: 7200, survivalTimeSeconds: 3600) also gives two hours
      // because 3600 equals the default.
      if (survivalTimeSeconds == 60 * 60) 
        { survivalTimeSeconds = s; } // Time in seconds

      // This runs before the throttle check, so the directory cleanup happens on every call that
      // asks for it.
      if (includeTempDirectoryCleanup) 
        { TempDirectory.cleanup(7, null, false, 60); }

      // lastCleanupUTC starts at DateTime(0), so the first call always scans.
      if (DateTime.UtcNow < lastCleanupUTC.AddMinutes(ControlInfo.minInBetweenTimeCleanupMinutes)) { return; }
      lastCleanupUTC = DateTime.UtcNow;

      if (tempDir == null) { tempDir = FileNames.tempDir; }

      if (LongPathWithRetries.Directory.Exists(tempDir, ExceptionTraceNone.Exception))
      {
        // Only files directly in tempDir are checked; the false argument is passed as is.
        string[] fns = LongPathWithRetries.Directory.GetFiles(tempDir, false, ExceptionTraceNone.Exception);
        foreach (var fn in fns)
        {
          DateTime created;
          // created is the moment the file expires, e.g. created 10:00 with 86400 seconds expires
          // 10:00 the next day.
          created = LongPathWithRetries.File.GetCreationTime(fn, ExceptionTraceNone.Exception).AddSeconds(survivalTimeSeconds);
          if (created < DateTime.Now)
          {
            // A file that is still open or locked is left for a later scan.
            try { LongPathWithRetries.File.Delete(fn, ExceptionTraceNone.Exception); }       // Delete old temporary files from the past
            catch { };                     // Do not worry if it cannot
          }
        }
      }
    }

    /// <summary>
    /// Shared by all callers; only cleanup reads and writes it.
    /// </summary>
    private static DateTime lastCleanupUTC = new DateTime(0);

    public static string getTempFileName(string fn = "x.tmp", string? tempDir = null)
    {
      // Files older than one day are removed before a new name is handed out.
      cleanup(24 * 60 * 60, includeTempDirectoryCleanup: true);   // Delete old temporary directories from the past
            
      if (tempDir == null) { tempDir = FileNames.tempDir; }
      else { LongPathWithRetries.Directory.CreateDirectory(tempDir, ExceptionTraceNone.Exception); }  // Use the one provided
      if (fn == null) { fn = "x.tmp"; }
      if (fn == "") { fn = "x.tmp"; }

      // Only the file name part is kept; with no separator p is -1 and Substring(0) keeps the
      // whole name.
      int p = fn.LastIndexOf(Path.DirectorySeparatorChar);
      DateTime now = DateTime.Now;

      // At 12:34:56.789 with fn "a.txt" this gives "34-56-789-a.txt"; path is plain concatenation,
      // so tempDir must end with a separator.
      string newFn = now.Minute.ToString() + "-" + now.Second.ToString() + "-" + now.Millisecond.ToString() + "-" + fn.Substring(p + 1); 
      string path = tempDir + newFn;
      // Collisions replace the seconds field with values from 60 upward ("34-116-789-a.txt", then
      // "34-117-789-a.txt"), which a real second never reaches.
      int c = 60;
      while (LongPathWithRetries.File.Exists(path, ExceptionTraceNone.Exception))
      {
        newFn = now.Minute.ToString() + "-" + (now.Second + c).ToString() + "-" + now.Millisecond.ToString() + "-" + fn.Substring(p + 1); 
        path = tempDir + newFn;
        c++;
      }
      return path;
    }

    /// <summary>
    /// failed is only ever set to true here, so the caller must start it as false; the temp path is
    /// returned even when the copy failed.
    /// </summary>
    public static string createTempFileCopy(string fn, ref bool failed, bool throwExc = false, string? tempDir = null)
    {
      if (tempDir == null) { tempDir = FileNames.tempDir; }
      string tempfn = getTempFileName(fn, tempDir);
      // Without a dot p is -1 and the whole name is compared, so only names ending in ".lnk" (any
      // case) count as shortcuts.
      int p = fn.LastIndexOf('.');
      if (fn.Substring(p+1).ToUpper() == "LNK")
      { // QUAVIVIA-magic to resolve shortcuts to files
        string newfn = Shortcut.ResolveShortcut(fn, ref failed);
        // When resolving fails and throwExc is false, the .lnk file itself is copied.
        if (failed)
        {
          if (throwExc) { throw new Exception(string.Format(LanguageDependentStrings.shortcutCannotBeResolved, fn)); }
        }
        else
        {
          fn = newfn;
          tempfn = getTempFileName(fn, tempDir);   // the copy keeps the extension of the file that the shortcut points to
        }
      } 

      try { LongPathWithRetries.File.Copy(fn, tempfn, ExceptionTraceNone.Exception, true); }
      catch 
      {
        // One retry after two seconds; a second failure sets failed instead of throwing.
        Thread.Sleep(2000);
        try { LongPathWithRetries.File.Copy(fn, tempfn, ExceptionTraceNone.Exception, true); }
        catch { failed = true; }
      };

      return tempfn;      
    }

    public static void deleteTempDir(string? tempDir = null)
    {
      if (tempDir == null) { tempDir = FileNames.tempDir; }
      if (LongPathWithRetries.Directory.Exists(tempDir, ExceptionTraceNone.Exception)) 
      { 
        // Failures, for example from files still in use, are ignored.
        try { LongPathWithRetries.Directory.Delete(tempDir, true, ExceptionTraceNone.Exception); }
        catch { }; // Do nothing when attempt to delete failed
      }
    }

    public static class FileNames
    {
      /// <summary>
      /// Ends with a backslash because getTempFileName appends file names directly.
      /// </summary>
      public static string tempDir = "C:\\QUAVIVIA_Temp\\"; // DO NOT CHANGE - same as install file
      public static string tempDirectories = @"C:\QUAVIVIA_TempDirs\"; // DO NOT CHANGE - same as install file
      public static string survivalDateTime = @"_#$#_SurvivalDateTime.txt";
    }
    
    public static class LanguageDependentStrings
    {
      /// <summary>
      /// Picks the text for Language.language and falls back to English for any other code.
      /// </summary>
      static public string shortcutCannotBeResolved
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en: return LanguageDependentStringsEN.shortcutCannotBeResolved;
            case Language.Code.nl: return LanguageDependentStringsNL.shortcutCannotBeResolved;
            case Language.Code.ja: return LanguageDependentStringsJA.shortcutCannotBeResolved;
            default:               return LanguageDependentStringsEN.shortcutCannotBeResolved;
          }
        }
      }
    }

    public static class LanguageDependentStringsEN
    {
      static public string shortcutCannotBeResolved = "Shortcut {0} could not be resolved";
    }
    public static class LanguageDependentStringsNL
    {
      static public string shortcutCannotBeResolved = "Snelkoppeling {0} kon niet ontward worden";
    }
    public static class LanguageDependentStringsJA
    {
      static public string shortcutCannotBeResolved = "Shortcut {0} could not be resolved";
    }

  }
}
