/*
 * Wraps System.IO file writes in retry loops and provides the helpers and dialog used to decide
 * what happens when a destination name already exists. A shared static policy (try count, initial
 * delay and per-attempt multiplication factors) is set through SetLongPathWithRetryPolicy and read
 * by sleepDelay, which each File.Append* loop calls after a failed attempt to decide how long to
 * sleep. After the configured tries, one more attempt runs unguarded, and its exception is
 * rethrown, traced or dropped according to ExceptionTraceNone. The overwriteKind helpers,
 * disambiguate and selectNewest resolve name clashes, and askUserForOverwriteKind shows
 * askForOverwriteKindForm, whose buttons are built from the enum's numbers and the current
 * language's texts.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public static partial class LongPathWithRetries
    {
        const int acceptableTimeDifferenceSec = 5;
        /// <summary>
        /// Number of guarded attempts the File.Append* loops make before their final unguarded
        /// attempt; SetLongPathWithRetryPolicy keeps it within 0..5.
        /// </summary>
        private static int _numberLongPathWriteTries = 3;
        private static int _numberLongPathExistsWriteTries = 1;
        /// <summary>
        /// Base sleep in milliseconds, scaled by _retryDelayMultiplicationFactors. sleepDelay also
        /// uses it directly, divided by 10, on the C-drive shortcut.
        /// </summary>
        private static int _longPathInitialRetryDelaysMS = 500;
        private static int _longPathExistsInitialRetryDelaysMS = 50;

        /// <summary>
        /// Entry n scales the delay after failed attempt n (counted from 0). The retry loops pass
        /// count values 0..tries-1, so the array needs at least as many entries as there are tries.
        /// SetLongPathWithRetryPolicy keeps it one longer than the try count whenever the count
        /// would outgrow it.
        /// </summary>
        static double[] _retryDelayMultiplicationFactors = new double[] { 1, 3, 10, };

        /// <summary>
        /// Returns the milliseconds to sleep after failed attempt number count. With the defaults
        /// and a path on D:, counts 0, 1 and 2 give 500, 1500 and 5000 ms.
        /// </summary>
        public static int sleepDelay(string source, string dest, int longPathInitialRetryDelaysMS, int count)
        {
            // Only an uppercase "C" prefix matches here, so a path such as "c:\x" takes the scaled
            // branch below.
            if (source.StartsWith("C"))
            { // allow for much faster reaction on C-drive
                // An empty dest stands for single-path operations such as the appends, which pass
                // "".
                if (dest == "" || dest.StartsWith("C"))
                {
                    // This uses the stored policy delay, not the longPathInitialRetryDelaysMS
                    // argument, and it ignores count. With the 500 ms default, every retry on C:
                    // sleeps 50 ms.
                    return _longPathInitialRetryDelaysMS / 10;
                };
            };
            // The cast truncates toward zero, so 250 ms × 1.5 gives 375. The count must be a valid
            // index into the factor array.
            return (int)(longPathInitialRetryDelaysMS * _retryDelayMultiplicationFactors[count]);
        }

        /// <summary>
        /// All three lists are passed unchanged to the form, which works out which buttons are
        /// enabled and which are shown in red. If all three are null, every kind except NotSet is
        /// offered.
        /// </summary>
        public static overwriteKind askUserForOverwriteKind (string fileDirName = "",
                                                        LongPathWithRetries.overwriteKind[] allowedOverwriteKinds = null,
                                                        LongPathWithRetries.overwriteKind[] allowedOverwriteKindsBlack = null,
                                                        LongPathWithRetries.overwriteKind[] allowedOverwriteKindsRed = null)
        {
            var askForOverwriteKindAdvancedForm = new askForOverwriteKindForm(fileDirName, allowedOverwriteKinds, allowedOverwriteKindsBlack, allowedOverwriteKindsRed);
            askForOverwriteKindAdvancedForm.ShowDialog();
            // Cancel, or closing the dialog any other way, leaves the field at its default value
            // 0. A caller therefore gets value 0 when the user makes no choice.
            return askForOverwriteKindAdvancedForm.overwrite;
        }

        /// <summary>
        /// Assumes the enum values run 0, 1, 2 … without gaps, with value 0 as NotSet. The result
        /// is 1..n-1 in numeric order.
        /// </summary>
        public static overwriteKind[] getAllOverwriteKindsExceptForNotSet ()
        {
            var allOverwriteKinds = new overwriteKind[Enum.GetNames(typeof(overwriteKind)).Length - 1]; // first value overwriteKind (0) is overwriteKind.NotSet: does not count
            // i runs from 1 so that value 0 is skipped. It is stored at i-1 so the array starts at
            // index 0.
            for (int i = 1; i <= allOverwriteKinds.Length; i++) { allOverwriteKinds[i - 1] = (overwriteKind)i; }
            return allOverwriteKinds;
        }
        /// <summary>
        /// Same contiguity assumption, including value 0; the array index equals the enum value.
        /// </summary>
        public static overwriteKind[] getAllOverwriteKinds()
        {
            var allOverwriteKinds = new overwriteKind[Enum.GetNames(typeof(overwriteKind)).Length]; 
            for (int i = 0; i < allOverwriteKinds.Length; i++) { allOverwriteKinds[i] = (overwriteKind)i; }
            return allOverwriteKinds;
        }


        /// <summary>
        /// These are the kinds that replace or overwrite data already at the destination.
        /// </summary>
        public static overwriteKind[] getAllDestructiveOverwriteKindsExceptForNotSet()
        {
            return new overwriteKind[] { overwriteKind.FilesAndDirectories,
                                         overwriteKind.OverwriteFilesMergeDirectories,
                                         overwriteKind.UseNewestFilesMergeDirectories,
                };
        }
        /// <summary>
        /// These are the kinds that leave existing destination data in place, either by asking, by
        /// renaming the new file, or by skipping it.
        /// </summary>
        public static overwriteKind[] getAllNonDestructiveOverwriteKindsExceptForNotSet()
        {
            return new overwriteKind[] { overwriteKind.FilesAndDirectoriesAsk,
                                         overwriteKind.DisambiguateFiles,
                                         overwriteKind.DoNotOverwriteNotAskNotDisambiguate,
                };
        }

        /// <summary>
        /// The overwriteKindText arrays are indexed by enum value, so each needs one entry per name
        /// counted here.
        /// </summary>
        public static int getNumberOfOverwriteKinds()
        {
            return Enum.GetNames(typeof(overwriteKind)).Length;
        }


        /// <summary>
        /// Returns a path in directory for file's name that does not exist yet, adding " (n)"
        /// before the extension until no file with that name is found. directory is joined with one
        /// separator character.
        /// </summary>
        public static string disambiguate(string file, string directory)
        {
            string fileInDirectory = Path.GetFileName(file); // 'file' must NOT end in pathseparator
            string fileInDirectoryWithPath = directory + System.IO.Path.DirectorySeparatorChar.ToString() + fileInDirectory;
            string extension = Path.GetExtension(fileInDirectoryWithPath);
            string fileInDirectoryWithPathWithoutExtension = Path.GetFileNameWithoutExtension(fileInDirectoryWithPath);
            // number is incremented before its first use, so the first renamed candidate is "(3)".
            // For example, if "D:\out\report.txt" exists, the method tries "D:\out\report
            // (3).txt", then "(4)", and so on.
            int number = 2;
            // Only files are tested. A directory with the candidate name does not stop the loop.
            while (File.Exists(fileInDirectoryWithPath, ExceptionTraceNone.None))
            {
                number++;
                fileInDirectory = fileInDirectoryWithPathWithoutExtension + " (" + number.ToString() + ")" + extension;
                fileInDirectoryWithPath = directory + System.IO.Path.DirectorySeparatorChar.ToString() + fileInDirectory;
            }
            return fileInDirectoryWithPath;
        }

        /// <summary>
        /// Returns whichever path has the later last-write time in UTC. A tie goes to
        /// fdPath2Preferred.
        /// </summary>
        public static string selectNewest(string fdPath1, string fdPath2Preferred)
        {
            DateTime getLastWriteTimeUtc(string fdPath)
            {
                DateTime lastWriteTimeUtc = new DateTime(0);  // DateTime must be a value type, cannot be null
                // A trailing separator is the only sign that the path is a directory, so "D:\data"
                // is looked up as a file.
                if (fdPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    // Any failure, such as a missing path, is swallowed and leaves the DateTime(0)
                    // minimum. An unreadable path therefore always loses to a readable one.
                    try { lastWriteTimeUtc = Directory.GetLastWriteTimeUtc(fdPath, ExceptionTraceNone.Exception); } catch { };
                }
                else
                {
                    try { lastWriteTimeUtc = File.GetLastWriteTimeUtc(fdPath, ExceptionTraceNone.Exception); } catch { };
                };
                return lastWriteTimeUtc;
            };
            DateTime lastWriteTimeUtc1 = getLastWriteTimeUtc(fdPath1);
            DateTime lastWriteTimeUtc2Preferred = getLastWriteTimeUtc(fdPath2Preferred);
            // The comparison is strictly greater, so equal times, including both paths unreadable,
            // return the preferred path.
            if (lastWriteTimeUtc1 > lastWriteTimeUtc2Preferred) { return fdPath1; };
            return fdPath2Preferred;
        }


        /// <summary>
        /// True when target is at least as new as source. Because selectNewest resolves ties in
        /// favour of its second argument, equal times and two unreadable paths both give true.
        /// </summary>
        public static bool targetNewerSameThanSource(string source, string target)
        { 
            return LongPathWithRetries.selectNewest(source, target) == target;
        }

        /// <summary>
        /// Replaces the shared retry policy for every later call that does not pass its own values.
        /// Calling with no arguments does not keep the current settings: the -1 defaults clamp to 0
        /// tries and 250 ms.
        /// </summary>
        public static void SetLongPathWithRetryPolicy(int numberLongPathWriteTries = -1, int longPathInitialRetryDelaysMS = -1, double[] retryDelayMultiplicationFactors = null)
        {
            // The try count is clamped to 0..5. With 0, the Append* loops skip retrying and make
            // only their final attempt.
            _numberLongPathWriteTries = Math.Max(0, numberLongPathWriteTries);
            _numberLongPathWriteTries = Math.Min(5, _numberLongPathWriteTries);
            // The delay is clamped to 250..5000 ms.
            _longPathInitialRetryDelaysMS = Math.Max(250, longPathInitialRetryDelaysMS);
            _longPathInitialRetryDelaysMS = Math.Min(5000, _longPathInitialRetryDelaysMS);  
            // The array is cloned so the caller's array is not changed by the clamping below and
            // cannot change the policy afterwards.
            if (retryDelayMultiplicationFactors != null) { _retryDelayMultiplicationFactors = (double[])retryDelayMultiplicationFactors.Clone(); };
            // An empty array is replaced by one entry so that index 0 can be written.
            if (_retryDelayMultiplicationFactors.Length == 0) { _retryDelayMultiplicationFactors = new double[1]; }; 
            // The first delay is always the unscaled base delay.
            _retryDelayMultiplicationFactors[0] = 1;
            // The array is grown to tries+1 entries, and each new entry copies the one before it.
            // For example, tries 4 with {1,3,10} becomes {1,3,10,10,10}.
            if (_numberLongPathWriteTries > _retryDelayMultiplicationFactors.Length - 1)
            {   // fill up
                int len = _retryDelayMultiplicationFactors.Length;
                Array.Resize(ref _retryDelayMultiplicationFactors, _numberLongPathWriteTries + 1);
                for (int i = len; i < _retryDelayMultiplicationFactors.Length; i++)
                {
                    _retryDelayMultiplicationFactors[i] = _retryDelayMultiplicationFactors[i - 1];
                }
            };
            // The middle entries are clamped to 1..5, so the example above becomes {1,3,5,5,10}.
            // The loop does not touch index 0, and it skips the last entry, which has its own
            // limit.
            for (int i = 1; i < _retryDelayMultiplicationFactors.Length - 1; i++)
            {
                _retryDelayMultiplicationFactors[i] = Math.Max(1, _retryDelayMultiplicationFactors[i]);
                _retryDelayMultiplicationFactors[i] = Math.Min(5, _retryDelayMultiplicationFactors[i]);
            };
            // The last factor is clamped to 1..50, which allows a longer final wait. With one
            // entry, this overwrites the 1 set at index 0.
            _retryDelayMultiplicationFactors[_retryDelayMultiplicationFactors.Length - 1] = Math.Max(1, _retryDelayMultiplicationFactors[_retryDelayMultiplicationFactors.Length - 1]);
            _retryDelayMultiplicationFactors[_retryDelayMultiplicationFactors.Length - 1] = Math.Min(50,_retryDelayMultiplicationFactors[_retryDelayMultiplicationFactors.Length - 1]);
        }

        /// <summary>
        /// Holds a display name and a set of free-text lines. No logic here reads them.
        /// </summary>
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA LongPathWithRetries";

            public static string[] historyLines = new string[]
            {
                "Version: 3.4 -- 2023-09-28",
                "    * fix a fundamental error in 'Directory.DeleteIfEmpty' that made recursivity was not properly applied",
                "Version: 3.3.1 -- 2023-09-15",
                "    * update 'GetFiles' and 'GetDirectories' to better handle null-or-empty paths",
                "Version: 3.3 -- 2023-08-31",
                "    * added 'UseNewestFilesMergeDirectories' option to the 'overwriteKind' option",
                "    * included new action for this overwriteKind in Copy and Move",
                "Version: 3.2 -- 2023-08-30",
                "    * set online info in Drives (through 'isOnline') if a method fails",
                "Version: 3.1 -- 2023-07-18",
                "    * fix problem in 'GetFilesRecursively(string dir, string regExPattern = null)'",
                "      where a null regExPattern was causing the whole procedure to fail",
                "Version: 3 -- 2023-06-28",
                "    * using 'System.IO' iso 'LongPathWithRetries' as this is not needed anymore in .NET 6",
                "Version: 2.4 -- 2022-02-25",
                "    * fix a bug with using rootpaths",
                "      without initial dirSepChar, it uses the 'current' direcotry as base",
                "Version: 2.3 -- 2022-02-15",
                "    * made compatible with .NET 6",
                "    * made compatible with new QUAVIVIA naming conventions",
                "Version: 2.2 -- 2022-01-31",
                "   * fix a bug in Directory.DeleteIfEmpty",
                "Version: 2.1 -- 2022-01-25",
                "   * fix bugs in Directory.Move",
                "     - allow destinationname ending in dirsep character'",
                "     - make ksure the parentpath of the destinationpath exists",
                "Version: 2 -- 2022-01-24",
                "   * introduce 'File.CopyWithWaitMessageAsync'",
                "     putting up a messagebox and waiting for the user to fix file access lock",
                "Version: 1 -- version current at 2022-01-17",
                "",
            };
		
		}

        /// <summary>
        /// Each property picks the text for Language.language. Dutch and Japanese have their own
        /// cases, and any other language falls back to English.
        /// </summary>
        public static class LanguageDependentStrings
        {
            /// <summary>
            /// The properties are read on every access, so a change of language affects text built
            /// afterwards.
            /// </summary>
            public static string overwriteFileFormat { get { switch (Language.language) { default: return LanguageDependentStringsEN.overwriteFileFormat; case Language.Code.nl: return LanguageDependentStringsNL.overwriteFileFormat; case Language.Code.ja: return LanguageDependentStringsJA.overwriteFileFormat; } } }
            public static string overwriteDirectoryFormat { get { switch (Language.language) { default: return LanguageDependentStringsEN.overwriteDirectoryFormat; case Language.Code.nl: return LanguageDependentStringsNL.overwriteDirectoryFormat; case Language.Code.ja: return LanguageDependentStringsJA.overwriteDirectoryFormat; } } }
            public static string[] overwriteKindText { get { switch (Language.language) { default: return LanguageDependentStringsEN.overwriteKindText; case Language.Code.nl: return LanguageDependentStringsNL.overwriteKindText; case Language.Code.ja: return LanguageDependentStringsJA.overwriteKindText; } } }

            public static string requestOverwriteKind { get { switch (Language.language) { default: return LanguageDependentStringsEN.requestOverwriteKind; case Language.Code.nl: return LanguageDependentStringsNL.requestOverwriteKind; case Language.Code.ja: return LanguageDependentStringsJA.requestOverwriteKind; } } }
            public static string cannotCopyWaitMessageFormat { get { switch (Language.language) { default: return LanguageDependentStringsEN.cannotCopyWaitMessageFormat; case Language.Code.nl: return LanguageDependentStringsNL.cannotCopyWaitMessageFormat; case Language.Code.ja: return LanguageDependentStringsJA.cannotCopyWaitMessageFormat; } } }
        }

        /// <summary>
        /// In the format strings, {0} is the incoming item and {1} is the existing item it would
        /// replace.
        /// </summary>
        public static class LanguageDependentStringsEN
        {
            public static string overwriteFileFormat = "Overwrite {1} with {0} ?";
            public static string overwriteDirectoryFormat = "Overwrite {1} with {0} ?" + Environment.NewLine +
                                                            "In case of YES, existing data will be deleted" + Environment.NewLine +
                                                            "In case of NO the source data will be merged into the destination directory";
            /// <summary>
            /// The position in this array equals the overwriteKind value, because the dialog reads
            /// overwriteKindText[i] for (overwriteKind)i. Index 0 belongs to NotSet, which gets no
            /// button.
            /// </summary>
            public static string[] overwriteKindText = new string[]
                                                            {
                                                                "Not set",
                                                                "Overwrite files and directories",
                                                                "Ask whether to overwrite files and Ddirectories",
                                                                "Merge directories, overwrite files",
                                                                "Merge directories, use newer files",
                                                                "Merge directories, disambiguate file names",
                                                                "Ignore files and directories with the same name"
                                                            };

            public static string requestOverwriteKind = "Which overwrite option should be Used?";
            /// <summary>
            /// The arguments are {0} source, {1} destination and {2} seconds until the retry.
            /// ExecutingProgram.ProgramName is concatenated in when this class is initialised, so
            /// it is read only once.
            /// </summary>
            public static string cannotCopyWaitMessageFormat = "File could not be copied" + Environment.NewLine +
                                                               "<{0}> to" + Environment.NewLine +
                                                               "<{1}>" + Environment.NewLine +
                                                               Environment.NewLine +
                                                               ExecutingProgram.ProgramName + " will retry this file copy in {2} seconds.";

        }

        public static class LanguageDependentStringsNL
        {
            public static string overwriteFileFormat = "Overschrijf {1} met {0} ?";
            public static string overwriteDirectoryFormat = "verschrijf {1} met {0} ?" + Environment.NewLine +
                                                            "Indien u JA antwoord, wordt de bestaande data gewist" + Environment.NewLine +
                                                            "In dien u NEEN antwoord, wordt de bron data samengesmelt met de doeldata";
            public static string[] overwriteKindText = new string[]
                                                            {
                                                                "Niet gedefinieerd",
                                                                "Overschrijg bestanden en mappen",
                                                                "Vraag of bestanden en mappen moeten overschrevven worden",
                                                                "Smelt mappen samen, overschrijf bestanden",
                                                                "Smelt mappen samen, gebruik nieuwste bestanden",
                                                                "Smelt mappen samen, maak bestandsnamen uniek",
                                                                "Laat bestanden en mappen met een zelfde naam buiten beschouwing"
                                                            };

            public static string requestOverwriteKind = "Op welke manier dienen herschrijvingen afgehandeld te worden?";
            public static string cannotCopyWaitMessageFormat = "Bestand kon niet gecopiëerd worden" + Environment.NewLine +
                                                               "<{0}> naar" + Environment.NewLine +
                                                               "<{1}>" + Environment.NewLine +
                                                               Environment.NewLine +
                                                               ExecutingProgram.ProgramName + " zal opnieuw proberen binnen {2} seconden.";
        }


        public static class LanguageDependentStringsJA
        {
            public static string overwriteFileFormat = "Overwrite {1} with {0} ?";
            public static string overwriteDirectoryFormat = "Overwrite {1} with {0} ?" + Environment.NewLine +
                                                            "In case of YES, existing data will be deleted" + Environment.NewLine +
                                                            "In case of NO the source data will be merged into the destination directory";
            public static string[] overwriteKindText = new string[]
                                                            {
                                                                "Not set",
                                                                "Overwrite files and directories",
                                                                "Ask whether to overwrite files and Ddirectories",
                                                                "Merge directories, overwrite files",
                                                                "Merge directories, use newer files",
                                                                "Merge directories, disambiguate file names",
                                                                "Ignore files and directories with the same name"
                                                            };

            public static string requestOverwriteKind = "Which overwrite option should be used?";
            public static string cannotCopyWaitMessageFormat = "File could not be copied" + Environment.NewLine +
                                                               "<{0}> to" + Environment.NewLine +
                                                               "<{1}>" + Environment.NewLine +
                                                               Environment.NewLine +
                                                               ExecutingProgram.ProgramName + " will retry this file copy in {2} seconds.";

        }

        

        /// <summary>
        /// A modal dialog with one button per overwriteKind except NotSet. The chosen kind is left
        /// in the overwrite field for askUserForOverwriteKind to read after ShowDialog returns.
        /// </summary>
        public class askForOverwriteKindForm : System.Windows.Forms.Form
        {
            /// <summary>
            /// This stays at 0 unless a choice button is clicked.
            /// </summary>
            public overwriteKind overwrite;

            private System.Windows.Forms.Label lMessage;
            private System.Windows.Forms.Label lFileDirName;
            private System.Windows.Forms.Button bCancel;

            /// <summary>
            /// Index i-1 holds the button for kind value i.
            /// </summary>
            public System.Windows.Forms.Button[] overwriteChoices;

            /// <summary>
            /// Works out the enabled and red sets from the three optional lists, then builds the
            /// buttons and sizes the form to fit the widest text and the number of buttons.
            /// </summary>
            public askForOverwriteKindForm(string fileDirName, 
                                            overwriteKind[] allowedOverwriteChoices = null, 
                                            overwriteKind[] allowedOverwriteChoicesBlack = null, 
                                            overwriteKind[] allowedOverwriteChoicesRed = null)
            {
                this.InitializeComponent();
                this.SuspendLayout();

                // With no lists at all, every real kind is enabled in normal colour.
                if (allowedOverwriteChoices == null && allowedOverwriteChoicesBlack == null && allowedOverwriteChoicesRed == null)
                {
                    allowedOverwriteChoicesBlack = LongPathWithRetries.getAllOverwriteKindsExceptForNotSet();
                };
                // With only the plain allowed list given, all of its kinds are shown in normal
                // colour.
                if (allowedOverwriteChoicesBlack == null && allowedOverwriteChoicesRed == null)
                { allowedOverwriteChoicesBlack = allowedOverwriteChoices; };
                // When allowed and red lists are given but no black list, the black list becomes
                // allowed minus red. For example, allowed {1,2,3} with red {2} gives black {1,3}.
                if (allowedOverwriteChoices != null && allowedOverwriteChoicesBlack == null && allowedOverwriteChoicesRed != null)
                { // subtract red from the total
                    // The array keeps the full length. Slots past j stay at value 0, which matches
                    // no button, so they enable nothing.
                    allowedOverwriteChoicesBlack = new overwriteKind[allowedOverwriteChoices.Length];
                    int j = 0;
                    for (int i = 0; i < allowedOverwriteChoices.Length; i++)
                    {
                        if (Array.IndexOf(allowedOverwriteChoicesRed, allowedOverwriteChoices[i]) < 0)
                        {
                            allowedOverwriteChoicesBlack[j] = allowedOverwriteChoices[i];
                            j++;
                        }
                    }
                }
                // Empty arrays let the Array.IndexOf checks below run without null tests.
                if (allowedOverwriteChoicesBlack == null) { allowedOverwriteChoicesBlack = new overwriteKind[0]; };
                if (allowedOverwriteChoicesRed == null) { allowedOverwriteChoicesRed = new overwriteKind[0]; };

                // There is one button per enum value except 0, so the count follows the enum size.
                overwriteChoices = new System.Windows.Forms.Button[LongPathWithRetries.getNumberOfOverwriteKinds() - 1];
                // The first pass measures every text in the choice font, so that all buttons and
                // Cancel share the widest width. The Cancel width is the minimum.
                int overwriteButtonWidth = this.bCancel.Width; // start value
                Font bOverwriteChoiceFont = new Font("MS UI Gothic", 9, FontStyle.Regular, GraphicsUnit.Point, 128); 
                for (int i = 1; i <= overwriteChoices.Length; i++)
                {
                    overwriteButtonWidth = Math.Max(overwriteButtonWidth, TextRenderer.MeasureText(LongPathWithRetries.LanguageDependentStrings.overwriteKindText[i], bOverwriteChoiceFont).Width);
                }
                // Cancel is widened to match the choice buttons; only its size is changed here.
                this.bCancel.Size = new System.Drawing.Size(overwriteButtonWidth + 10, 23);

                for (int i = 1; i <= overwriteChoices.Length; i++)
                {
                    this.overwriteChoices[i - 1] = new System.Windows.Forms.Button();
                    this.overwriteChoices[i - 1].DialogResult = System.Windows.Forms.DialogResult.OK;
                    // The buttons are stacked 30 pixels apart, starting at y = 110 for kind 1 and
                    // y = 140 for kind 2.
                    this.overwriteChoices[i - 1].Location = new System.Drawing.Point(20, 80 + 30 * i);
                    // The two-digit suffix carries the kind value, for example
                    // "overwriteChoice_03" for value 3. The click handler parses it back, so the
                    // format has to stay in step with that parsing.
                    this.overwriteChoices[i - 1].Name = "overwriteChoice_" + String.Format("{0:00}", i);
                    this.overwriteChoices[i - 1].Size = new System.Drawing.Size(overwriteButtonWidth + 10, 23);
                    this.overwriteChoices[i - 1].TabIndex = 2 + i;
                    this.overwriteChoices[i - 1].Text = LongPathWithRetries.LanguageDependentStrings.overwriteKindText[i];
                    // A button is clickable when its kind appears in either the black or the red
                    // list. Red only changes the text colour.
                    this.overwriteChoices[i - 1].Enabled = Array.IndexOf(allowedOverwriteChoicesBlack, (overwriteKind)i) >= 0 || Array.IndexOf(allowedOverwriteChoicesRed, (overwriteKind)i) >= 0;
                    if (Array.IndexOf(allowedOverwriteChoicesRed, (overwriteKind)i) >= 0) { this.overwriteChoices[i - 1].ForeColor = System.Drawing.Color.Red; };
                    this.overwriteChoices[i - 1].UseVisualStyleBackColor = true;
                    this.overwriteChoices[i - 1].Click += new EventHandler(this.bOverwriteChoice_Click);
                    this.overwriteChoices[i - 1].Font = bOverwriteChoiceFont;
                    this.Controls.Add(this.overwriteChoices[i - 1]);
                }

                // The width is grown by 70 pixels beyond the button width for margins, and it is
                // never shrunk below the designer width.
                this.Width = Math.Max(this.Width, overwriteButtonWidth + 70);
                // The height follows the last button's position, so it grows with the number of
                // enum values.
                this.Height = this.overwriteChoices[this.overwriteChoices.Length - 1].Location.Y + 85;

                this.ResumeLayout(false);
                this.PerformLayout();

                this.lMessage.Text = LanguageDependentStrings.requestOverwriteKind;
                this.lFileDirName.Text = fileDirName;
                // This runs after both labels have their final text, so their sizes count when the
                // form is adjusted.
                FormControl.optimizeSizeLocation(this);
            }

            /// <summary>
            /// Converts the clicked button back to its kind, using the last two characters of its
            /// name. The button's DialogResult of OK then closes the dialog.
            /// </summary>
            private void bOverwriteChoice_Click(object? sender, EventArgs e)
            {
                string choice = ((Button)sender).Name;
                int overwriteChoice = 0;
                // If parsing fails, the value stays 0. The two-character suffix limits this scheme
                // to kind values up to 99.
                try { overwriteChoice = Convert.ToInt32(choice.Substring(choice.Length - 2)); }
                catch { };
                this.overwrite = (overwriteKind)overwriteChoice;
            }

            #region Windows Form Designer generated code

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this.lMessage = new System.Windows.Forms.Label();
                this.lFileDirName = new System.Windows.Forms.Label();
                this.bCancel = new System.Windows.Forms.Button();
                this.SuspendLayout();
                // 
                // lMessage
                // 
                this.lMessage.AutoSize = true;
                this.lMessage.Location = new System.Drawing.Point(21, 21);
                this.lMessage.Name = "lMessage";
                this.lMessage.Size = new System.Drawing.Size(71, 20);
                this.lMessage.TabIndex = 0;
                this.lMessage.Text = "lMessage";
                // 
                // lFileDirName
                // 
                this.lFileDirName.AutoSize = true;
                this.lFileDirName.Location = new System.Drawing.Point(21, 54);
                this.lFileDirName.Name = "lFileDirName";
                this.lFileDirName.Size = new System.Drawing.Size(96, 20);
                this.lFileDirName.TabIndex = 1;
                this.lFileDirName.Text = "lFileDirName";
                // 
                // bCancel
                // 
                this.bCancel.Location = new System.Drawing.Point(24, 116);
                this.bCancel.Name = "bCancel";
                this.bCancel.Size = new System.Drawing.Size(94, 29);
                this.bCancel.TabIndex = 2;
                this.bCancel.Text = "Cancel";
                this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.bCancel.UseVisualStyleBackColor = true;
                // 
                // DummyAskForOverwriteKindForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(213, 345);
                this.Controls.Add(this.bCancel);
                this.Controls.Add(this.lFileDirName);
                this.Controls.Add(this.lMessage);
                this.Name = "DummyAskForOverwriteKindForm";
                this.ShowIcon = false;
                this.ResumeLayout(false);
                this.PerformLayout();

            }

            #endregion
        }

        public static partial class File
        {

            /// <summary>
            /// Uses the shared policy values as they are at the moment of the call.
            /// </summary>
            public static void AppendAllLines(string path, IEnumerable<string> contents, Encoding encoding, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                AppendAllLines (path, contents, encoding, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Makes up to numberLongPathWriteTries guarded attempts, sleeping after each failure.
            /// It then makes one more attempt whose exception is handled according to
            /// exceptionTraceNone, so the attempts total tries+1.
            /// </summary>
            public static void AppendAllLines(string path, IEnumerable<string> contents, Encoding encoding, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                bool ok = false;
                // sometimes we need to wait quite long to get through to the destination.
                // for instance because a non-started onedrive program first needs to be autostarted
                int count = 0;
                // Creates a missing parent folder before writing, so the attempts below do not all
                // fail for that reason. CreateDirectory receives the same exceptionTraceNone
                // setting.
                if (createDirectory && !System.IO.Directory.Exists(Path.GetDirectoryName(path)))
                { // to be compaitable with System.IO.File behaviour
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(path), exceptionTraceNone);
                };
                // With the defaults and a path on D:, three failed attempts sleep 500, 1500 and
                // 5000 ms before the final try. On C:, each sleep is 50 ms instead.
                while ((!ok) && count < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.File.AppendAllLines(path, contents, encoding);
                        ok = true;
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception) { System.Threading.Thread.Sleep(LongPathWithRetries.sleepDelay(path, "", longPathInitialRetryDelaysMS, count)); };
                    // count is incremented after a success too, but ok then ends the loop.
                    count++;
                }
                // Only reached when every guarded attempt failed, or when the try count was 0.
                if (!ok)
                {
                    try
                    {
                        // With a try count of 0, this is the only attempt.
                        System.IO.File.AppendAllLines(path, contents, encoding); // and this time simply produce the exception
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception ex)
                    {
                        // Called only on the final failure, before the exception is rethrown,
                        // traced or dropped.
                        Drives.isOnline(path);
                        // Exception rethrows the final attempt's exception to the caller. Trace
                        // writes it only when verboseLevel is at least 1. None drops it silently,
                        // so a caller cannot tell that nothing was written.
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Exception:
                                throw; // the last exception we got is the most illuminating one
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22636\r\n" + path, ex);
                                };
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Same as the overload with an encoding, but uses System.IO's default encoding for
            /// AppendAllLines.
            /// </summary>
            public static void AppendAllLines(string path, IEnumerable<string> contents, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                AppendAllLines(path, contents, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same retry, final-attempt and reporting flow as the encoding overload above. Only
            /// the System.IO call differs.
            /// </summary>
            public static void AppendAllLines(string path, IEnumerable<string> contents, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                bool ok = false;
                // sometimes we need to wait quite long to get through to the destination.
                // for instance because a non-started onedrive program first needs to be autostarted
                int count = 0;
                if (createDirectory && !System.IO.Directory.Exists(Path.GetDirectoryName(path)))
                { // to be compaitable with System.IO.File behaviour
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(path), exceptionTraceNone);
                };
                while ((!ok) && count < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.File.AppendAllLines(path, contents);
                        ok = true;
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception) { System.Threading.Thread.Sleep(LongPathWithRetries.sleepDelay(path, "", longPathInitialRetryDelaysMS, count)); };
                    count++;
                }
                if (!ok)
                {
                    try
                    {
                        System.IO.File.AppendAllLines(path, contents); // and this time simply produce the exception
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception ex)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Exception:
                                throw; // the last exception we got is the most illuminating one
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22685\r\n" + path, ex);
                                };
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Uses the shared policy values as they are at the moment of the call.
            /// </summary>
            public static void AppendAllText(string path, string contents, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                AppendAllText(path, contents, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }

            /// <summary>
            /// Same retry flow as AppendAllLines, but appends one string as it is, without adding
            /// line endings.
            /// </summary>
            public static void AppendAllText(string path, string contents, bool createDirectory, int numberLongPathWriteTries, int longPathInitialRetryDelaysMS, ExceptionTraceNone exceptionTraceNone)
            {
                bool ok = false;
                // sometimes we need to wait quite long to get through to the destination.
                // for instance because a non-started onedrive program first needs to be autostarted
                int count = 0;
                if (createDirectory && !System.IO.Directory.Exists(Path.GetDirectoryName(path)))
                { // to be compaitable with System.IO.File behaviour
                    LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(path), exceptionTraceNone);
                };
                while ((!ok) && count < numberLongPathWriteTries)
                {
                    try
                    {
                        System.IO.File.AppendAllText(path, contents);
                        ok = true;
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception) { System.Threading.Thread.Sleep(LongPathWithRetries.sleepDelay(path, "", longPathInitialRetryDelaysMS, count)); };
                    count++;
                }
                if (!ok)
                {
                    try
                    {
                        System.IO.File.AppendAllText(path, contents); // and this time simply produce the exception
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception ex)
                    {
                        Drives.isOnline(path);
                        switch (exceptionTraceNone)
                        {
                            case ExceptionTraceNone.Exception:
                                throw; // the last exception we got is the most illuminating one
                            case ExceptionTraceNone.Trace:
                                if (DebugTrace.verboseLevel >= 1)
                                {
                                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 22733\r\n" + path, ex);
                                };
                                break;
                            case ExceptionTraceNone.None:
                                break;
                            default:
                                throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Forwards with the shared policy to an overload taking an encoding and explicit retry
            /// values.
            /// </summary>
            public static void AppendAllText(string path, string contents, Encoding encoding, bool createDirectory = true, ExceptionTraceNone exceptionTraceNone = ExceptionTraceNone.Exception)
            {
                AppendAllText(path, contents, encoding, createDirectory, _numberLongPathWriteTries, _longPathInitialRetryDelaysMS, exceptionTraceNone);
            }
        }
    }
}
