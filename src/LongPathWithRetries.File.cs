/*
 * Wraps System.IO.File operations (append, copy, delete, move and setting creation, access and
 * write times) so that a failing call is repeated with a pause from sleepDelay, up to a given
 * number of tries, then made once more outside the loop. Only that last attempt's failure reaches
 * the caller, and exceptionTraceNone decides its fate: rethrow, a DebugTrace line when the verbose
 * level is at least 1, or silence. Cancellation is rethrown at once on every attempt. Short
 * overloads supply the class's default try count and initial delay. Move also resolves an existing
 * destination before moving.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;

namespace QUAVIVIA
{
  public static partial class LongPathWithRetries
  {
    public static partial class File
    {
      /// <summary>
      /// Appends contents to path, first creating its folder when createDirectory is set and the
      /// folder is missing. With numberLongPathWriteTries 3 and every call failing, there are three
      /// attempts with a pause after each, then a fourth whose exception is handled per
      /// exceptionTraceNone; with 0 only that fourth kind of attempt runs.
      /// </summary>
      public static void AppendAllText(string path, string contents, Encoding encoding, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (createDirectory && !System.IO.Directory.Exists(Path.GetDirectoryName(path))) Directory.CreateDirectory(Path.GetDirectoryName(path), exceptionTraceNone);
        // The loop stops at the first successful append; tries counts every attempt made in it.
        while (!completed && tries < numberLongPathWriteTries)
        {
          try
          {
            System.IO.File.AppendAllText(path, contents, encoding);
            completed = true;
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception)
          {
            // The exception is dropped here; the pause is computed by sleepDelay from the path,
            // the initial delay and the number of tries so far.
            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
          }
          tries++;
        }
        // This extra attempt is the only one whose failure is reported.
        if (!completed)
        {
          try
          {
            System.IO.File.AppendAllText(path, contents, encoding);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            // Exception rethrows the original exception with its stack, Trace logs the path and
            // exception only at verbose level 1 or more, and None lets the method return quietly.
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22782\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Short form with the class's default try count and initial delay; this copy always
      /// overwrites the destination.
      /// </summary>
      public static void Copy(string sourceFileName, string destFileName, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, bool copyOnlyIfTimestampDiffers = true)
      {
        Copy(sourceFileName, destFileName, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers);
      }
      /// <summary>
      /// Copies only after Exists finds the source. With copyOnlyIfTimestampDiffers the copy is
      /// skipped when both last-write times lie within acceptableTimeDifferenceSec of each other.
      /// </summary>
      public static void Copy(string sourceFileName, string destFileName, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone, bool copyOnlyIfTimestampDiffers = true)
      {
        bool completed = false;
        int tries = 0;
        if (LongPathWithRetries.File.Exists(sourceFileName, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              DateTime sourceLastWriteTime = System.IO.File.GetLastWriteTime(sourceFileName);
              DateTime destLastWriteTime = System.IO.File.GetLastWriteTime(destFileName);
              // If the tolerance were 2 seconds, a source written at 10:00:00 and a destination at
              // 10:00:01 fail both tests and nothing is copied, while a destination at 10:00:03
              // lies outside it and is replaced by the source. A missing destination reports a
              // last-write time in 1601, so it always counts as different.
              if (!copyOnlyIfTimestampDiffers || sourceLastWriteTime.AddSeconds(acceptableTimeDifferenceSec) < destLastWriteTime ||
                  sourceLastWriteTime.AddSeconds(-acceptableTimeDifferenceSec) > destLastWriteTime)
              { 
                System.IO.File.Copy(sourceFileName, destFileName, true);
              }
              // Set even when the timestamp test skipped the copy, so a skipped copy counts as
              // success.
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              // Both paths go to sleepDelay together with the initial delay and the current try
              // count.
              System.Threading.Thread.Sleep(sleepDelay(sourceFileName, destFileName, longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        // Reached when the retries all failed or when the source was not found, in which case no
        // retry happened at all. This attempt also copies outright when the destination does not
        // exist.
        if (!completed)
        {
          try
          {
            DateTime sourceLastWriteTime = System.IO.File.GetLastWriteTime(sourceFileName);
            DateTime destLastWriteTime = System.IO.File.GetLastWriteTime(destFileName);
            if (!copyOnlyIfTimestampDiffers || !System.IO.File.Exists(destFileName) || sourceLastWriteTime.AddSeconds(acceptableTimeDifferenceSec) < destLastWriteTime ||
                sourceLastWriteTime.AddSeconds(-acceptableTimeDifferenceSec) > destLastWriteTime)
            { 
              System.IO.File.Copy(sourceFileName, destFileName, true);
            }
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            // Only the first character of the source path is passed, which is the drive letter for
            // a path such as C:\data.
            Drives.isOnline(sourceFileName.Substring(0, 1));
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22838\r\n" + sourceFileName, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Overwrite-aware short form. With overwrite false, System.IO.File.Copy fails on an existing
      /// destination whose timestamp differs, and that failure is retried and then reported like
      /// any other.
      /// </summary>
      public static void Copy(string sourcePath, string destinationPath, bool overwrite, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception, bool copyOnlyIfTimestampDiffers = true)
      {
        Copy(sourcePath, destinationPath, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone, copyOnlyIfTimestampDiffers);
      }
      /// <summary>
      /// Same scheme as the copy above, but it takes the caller's overwrite choice and prepares the
      /// destination folder inside the retry loop.
      /// </summary>
      public static void Copy(string sourcePath, string destinationPath, bool overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone, bool copyOnlyIfTimestampDiffers = true)
      {
        bool completed = false;
        int tries = 0;
        if (LongPathWithRetries.File.Exists(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              DateTime sourceLastWriteTime = System.IO.File.GetLastWriteTime(sourcePath);
              DateTime destLastWriteTime = System.IO.File.GetLastWriteTime(destinationPath);
              if (!copyOnlyIfTimestampDiffers || sourceLastWriteTime.AddSeconds(acceptableTimeDifferenceSec) < destLastWriteTime ||
                  sourceLastWriteTime.AddSeconds(-acceptableTimeDifferenceSec) > destLastWriteTime)
              {
                // Creates the destination's folder before each copy, so a target in a new folder
                // does not fail every retry.
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                System.IO.File.Copy(sourcePath, destinationPath, overwrite);
              }
              // A copy skipped by the timestamp test also ends the loop as a success.
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(sourcePath, destinationPath, longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        // The same timestamp rule as in the loop, plus an outright copy when the destination is
        // missing.
        if (!completed)
        {
          try
          {
            DateTime sourceLastWriteTime = System.IO.File.GetLastWriteTime(sourcePath);
            DateTime destLastWriteTime = System.IO.File.GetLastWriteTime(destinationPath);
            if (!copyOnlyIfTimestampDiffers || !System.IO.File.Exists(destinationPath) || sourceLastWriteTime.AddSeconds(acceptableTimeDifferenceSec) < destLastWriteTime ||
                sourceLastWriteTime.AddSeconds(-acceptableTimeDifferenceSec) > destLastWriteTime)
            {
              System.IO.File.Copy(sourcePath, destinationPath, overwrite);
            }
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(sourcePath);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22897\r\n" + sourcePath, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Short form of Delete with the class's default retries.
      /// </summary>
      public static void Delete(string path, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        Delete(path, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Nothing is retried on a path that does not exist, because a missing file counts as
      /// deleted. Only a failing delete of an existing file is retried and then reported.
      /// </summary>
      public static void Delete(string path, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        while (!completed && tries < numberLongPathWriteTries)
        {
          try
          {
            // The existence check runs again on every try, so a file removed by someone else
            // between tries also ends the loop as a success.
            if (System.IO.File.Exists(path))
              System.IO.File.Delete(path);
            completed = true;
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception)
          {
            System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
          }
          tries++;
        }
        if (!completed)
        {
          try
          {
            if (System.IO.File.Exists(path))
              System.IO.File.Delete(path);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22949\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// overwrite true maps to FilesAndDirectories, which deletes an existing destination first;
      /// false maps to DisambiguateFiles, which moves the source to a new name beside it.
      /// </summary>
      public static void Move(string sourcePath, string destinationPath, bool createTargetDirectory, bool overwrite, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        overwriteKind overwriteAsKind = overwriteKind.DisambiguateFiles;
        if (overwrite)
          overwriteAsKind = overwriteKind.FilesAndDirectories;
        Move(sourcePath, destinationPath, createTargetDirectory, overwriteAsKind, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Default form: the target folder is not created, and an existing destination leads to a new
      /// name.
      /// </summary>
      public static void Move(string sourcePath, string destinationPath, bool createTargetDirectory = false, overwriteKind overwrite = overwriteKind.DisambiguateFiles, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        Move(sourcePath, destinationPath, createTargetDirectory, overwrite, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Same bool-to-kind mapping as above, with explicit retry settings.
      /// </summary>
      public static void Move(string sourcePath, string destinationPath, bool createTargetDirectory, bool overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        overwriteKind overwriteAsKind = overwriteKind.DisambiguateFiles;
        if (overwrite)
          overwriteAsKind = overwriteKind.FilesAndDirectories;
        Move(sourcePath, destinationPath, createTargetDirectory, overwriteAsKind, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// When Exists does not find the source, a single plain move is attempted so that its failure
      /// goes through exceptionTraceNone. Otherwise the target folder is created if asked, an
      /// existing destination is resolved by the overwrite kind, and the move is retried like the
      /// other operations.
      /// </summary>
      public static void Move(string sourcePath, string destinationPath, bool createTargetDirectory, overwriteKind overwrite, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        // Set only by UseNewestFilesMergeDirectories when the destination is to stay; the move is
        // then replaced by deleting the source.
        bool mayBeSameTimestamp = false;
        if (!Exists(sourcePath, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          try
          {
            System.IO.File.Move(sourcePath, destinationPath);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(sourcePath);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22999\r\n" + sourcePath, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
        else
        {
          // Uses the same exceptionTraceNone, so in Exception mode a failure here ends the call
          // before any file is touched.
          if (createTargetDirectory)
            LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(destinationPath), exceptionTraceNone: exceptionTraceNone);
          bool completed = false;
          int tries = 0;
          // Decides whether there is a collision to resolve; when the destination is absent, the
          // overwrite kind plays no part.
          if (Exists(destinationPath))
          {
            switch (overwrite)
            {
              // Both kinds delete an existing destination file outright before the move.
              case (overwriteKind.FilesAndDirectories):
              case (overwriteKind.OverwriteFilesMergeDirectories):
                Delete(destinationPath, exceptionTraceNone);
                break;
              // When targetNewerSameThanSource returns true, the destination is kept and the
              // source is deleted below. Otherwise the destination is deleted and the source moves
              // into its place.
              case (overwriteKind.UseNewestFilesMergeDirectories):
                {
                  mayBeSameTimestamp = targetNewerSameThanSource(sourcePath, destinationPath);
                  if (!mayBeSameTimestamp) Delete(destinationPath, exceptionTraceNone);
                  break;
                }
              // Asks the user with Yes/No buttons: Yes deletes the destination, No moves to a
              // disambiguated name.
              case (overwriteKind.FilesAndDirectoriesAsk):
                {
                  MessageBox newMessageBox = new MessageBox();
                  if (newMessageBox.Show(String.Format(LanguageDependentStrings.overwriteFileFormat, sourcePath, destinationPath), "", MessageBoxButtons.YesNo, 2, -1, -1) == DialogResult.Yes)
                  {
                    overwrite = overwriteKind.OverwriteFilesMergeDirectories;
                    Delete(destinationPath, exceptionTraceNone);
                  }
                  else
                  {
                    overwrite = overwriteKind.DisambiguateFiles;
                    destinationPath = disambiguate(destinationPath, Path.GetDirectoryName(destinationPath));
                  }
                  break;
                }
              // Any kind not listed above also ends up here.
              case (overwriteKind.DisambiguateFiles):
              default:
                // disambiguate gets the destination and its folder and returns the path the move
                // will use instead.
                destinationPath = disambiguate(destinationPath, Path.GetDirectoryName(destinationPath));
                break;
              // Marks the move as done without moving, so the retry loop and the last attempt are
              // skipped and the source stays where it is.
              case (overwriteKind.DoNotOverwriteNotAskNotDisambiguate):
                completed = true;
                break;
            }
          }

          // Any failure of this delete is swallowed, so the source may remain while the method
          // still returns normally.
          if (mayBeSameTimestamp) // Avoid renaming if our tiebreaker is "choose the newest, or the source if no newer one exists, and delete the other one"
          {
            try
            {
              Delete(sourcePath);
            }
            catch { }
            return;
          }

          // With numberLongPathWriteTries 3, up to three moves are tried, and each failure is
          // followed by a pause, except for the IOException handled below.
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.Move(sourcePath, destinationPath);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (IOException IOEx)
            {
              // An IOException with this HResult is never retried. It is reported per
              // exceptionTraceNone at once, and unless it is rethrown the method returns with the
              // source where it was.
              if (IOEx.HResult == -2147024864)
              {
                switch (exceptionTraceNone)
                {
                  case (ExceptionTraceNone.Exception):
                    throw;
                  case (ExceptionTraceNone.Trace):
                    if (DebugTrace.verboseLevel >= 1)
                      DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23087\r\n" + sourcePath, IOEx);
                    break;
                  case (ExceptionTraceNone.None):
                    break;
                }
                return;
              }
              System.Threading.Thread.Sleep(sleepDelay(sourcePath, destinationPath, longPathInitialRetryDelaysMS, tries));
            }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(sourcePath, destinationPath, longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }

          // Only here do other failures reach the caller. An existing destination may already have
          // been deleted above, so a failure at this point can leave just the source.
          if (!completed)
          {
            try
            {
              System.IO.File.Move(sourcePath, destinationPath);
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception ex)
            {
              Drives.isOnline(sourcePath);
              switch (exceptionTraceNone)
              {
                case (ExceptionTraceNone.Exception):
                  throw;
                case (ExceptionTraceNone.Trace):
                  if (DebugTrace.verboseLevel >= 1)
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23132\r\n" + sourcePath, ex);
                  break;
                case (ExceptionTraceNone.None):
                  break;
              }
            }
          }
        }
      }

      /// <summary>
      /// Short form: sets the creation time, given in local time, with default retries.
      /// </summary>
      public static void SetCreationTime(string path, DateTime creationTime, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetCreationTime(path, creationTime, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Retries only when Exists finds the path. Otherwise the single final attempt below runs at
      /// once and its failure is handled per exceptionTraceNone.
      /// </summary>
      public static void SetCreationTime(string path, DateTime creationTime, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetCreationTime(path, creationTime);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        // Same last-chance attempt and reporting as the other operations; a missing path arrives
        // here directly.
        if (!completed)
        {
          try
          {
            System.IO.File.SetCreationTime(path, creationTime);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23181\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// UTC counterpart of SetCreationTime with the default retry settings.
      /// </summary>
      public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetCreationTimeUtc(path, creationTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Same scheme as SetCreationTime; only the System.IO call takes the time as UTC.
      /// </summary>
      public static void SetCreationTimeUtc(string path, DateTime creationTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetCreationTimeUtc(path, creationTimeUtc);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        if (!completed)
        {
          try
          {
            System.IO.File.SetCreationTimeUtc(path, creationTimeUtc);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23228\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Short form for the last access time in local time.
      /// </summary>
      public static void SetLastAccessTime(string path, DateTime lastAccessTime, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetLastAccessTime(path, lastAccessTime, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Retries only an existing path, then makes one last attempt that is reported per
      /// exceptionTraceNone.
      /// </summary>
      public static void SetLastAccessTime(string path, DateTime lastAccessTime, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetLastAccessTime(path, lastAccessTime);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        if (!completed)
        {
          try
          {
            System.IO.File.SetLastAccessTime(path, lastAccessTime);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23275\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// UTC counterpart for the last access time.
      /// </summary>
      public static void SetLastAccessTimeUtc(string path, DateTime lastAccessTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetLastAccessTimeUtc(path, lastAccessTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      public static void SetLastAccessTimeUtc(string path, DateTime lastAccessTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetLastAccessTimeUtc(path, lastAccessTimeUtc);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        if (!completed)
        {
          try
          {
            System.IO.File.SetLastAccessTimeUtc(path, lastAccessTimeUtc);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23322\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Short form for the last write time in local time.
      /// </summary>
      public static void SetLastWriteTime(string path, DateTime lastWriteTime, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetLastWriteTime(path, lastWriteTime, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Changing this time also changes what the timestamp test in Copy compares, as Copy reads
      /// the last write time.
      /// </summary>
      public static void SetLastWriteTime(string path, DateTime lastWriteTime, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetLastWriteTime(path, lastWriteTime);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        if (!completed)
        {
          try
          {
            System.IO.File.SetLastWriteTime(path, lastWriteTime);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23369\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// UTC counterpart for the last write time.
      /// </summary>
      public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        SetLastWriteTimeUtc(path, lastWriteTimeUtc, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
      /// <summary>
      /// Same existence check, retry loop and final reported attempt as the other time setters.
      /// </summary>
      public static void SetLastWriteTimeUtc(string path, DateTime lastWriteTimeUtc, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
      {
        bool completed = false;
        int tries = 0;
        if (Exists(path, numberLongPathWriteTries, longPathInitialRetryDelaysMS, exceptionTraceNone))
        {
          while (!completed && tries < numberLongPathWriteTries)
          {
            try
            {
              System.IO.File.SetLastWriteTimeUtc(path, lastWriteTimeUtc);
              completed = true;
            }
            catch (OperationCanceledException)
            { throw; }
            catch (Exception)
            {
              System.Threading.Thread.Sleep(sleepDelay(path, "", longPathInitialRetryDelaysMS, tries));
            }
            tries++;
          }
        }
        if (!completed)
        {
          try
          {
            System.IO.File.SetLastWriteTimeUtc(path, lastWriteTimeUtc);
          }
          catch (OperationCanceledException)
          { throw; }
          catch (Exception ex)
          {
            Drives.isOnline(path);
            switch (exceptionTraceNone)
            {
              case (ExceptionTraceNone.Exception):
                throw;
              case (ExceptionTraceNone.Trace):
                if (DebugTrace.verboseLevel >= 1)
                  DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 23416\r\n" + path, ex);
                break;
              case (ExceptionTraceNone.None):
                break;
            }
          }
        }
      }

      /// <summary>
      /// Short form with default retries; unlike AppendAllText, the target folder is created by
      /// default.
      /// </summary>
      public static void WriteAllBytes(string path, byte[] bytes, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
      {
        WriteAllBytes(path, bytes, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
      }
    }
  }
}
