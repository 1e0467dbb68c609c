/*
 * Asks the user for one file or directory path in a dialog and checks it when Submit is clicked.
 * The constructors run the designer setup, optionally fix the window position, then store the
 * caption, initial text and three flags that bSubmit_Click reads later. The two pick buttons only
 * fill the text box from a system dialog. The rule throughout is that text ending in
 * Path.DirectorySeparatorChar counts as a directory name and anything else as a file name.
 * Messages and control captions come from LanguageDependentStrings, which picks the EN, NL or JA
 * table from Language.language on every read.
 */
namespace QUAVIVIA;

public partial class GetFileDirectoryNameForm : Form
{
    /// <summary>
    /// Holds name and history strings for this form; QUAVIVIA_dependencies pairs a marker entry
    /// with the name joined to the first history line.
    /// </summary>
    public static class DevelopmentHistoryAndDependencies
    {
        public static string name = "QUAVIVIA GetFileDirectoryNameForm";
        public static string[] historyLines = {
            "Version: 1 -- 2022-10-19",
            "  original version",
            ""
        };
        public static string[] QUAVIVIA_dependencies = {
            "THIS", "   " + name + "  --  " + historyLines[0],
            ""
        };
    }

    /// <summary>
    /// Shared tail of both constructors. It writes to controls, so InitializeComponent must have
    /// run first. _initialName keeps the starting text so both pick dialogs open there even after
    /// the user edits the box.
    /// </summary>
    private void GetFileDirectoryNameFormConstructorMain(string caption, string initialName, bool allowFile, bool allowDirectory, bool createDirectory)
    {
        initializeLanguage(allowFile, allowDirectory);
        this.Text = caption;
        tbFileDirectoryName.Text = initialName;
        _allowFile = allowFile;
        _allowDirectory = allowDirectory;
        _createDirectory = createDirectory;
        _initialName = initialName;
    }

    /// <summary>
    /// Manual start position is required, otherwise WinForms ignores Location when the form is
    /// shown and places the window by its default rule.
    /// </summary>
    private void GetFileDirectoryNameFormConstructorLocation(Point location)
    {
        this.StartPosition = FormStartPosition.Manual;
        this.Location = location;
    }

    /// <summary>
    /// These defaults match the constructor defaults: files and directories are allowed, and the
    /// directory is created on submit.
    /// </summary>
    bool _allowFile = true;
    bool _allowDirectory = true;
    bool _createDirectory = true;
    string _initialName = "";
    public GetFileDirectoryNameForm(string caption = "", string initialName = "", bool allowFile = true, bool allowDirectory = true, bool createDirectory = true)
    {
        InitializeComponent();
        GetFileDirectoryNameFormConstructorMain(caption, initialName, allowFile, allowDirectory, createDirectory);
    }

    /// <summary>
    /// Same as the other constructor, but the position is applied before the main setup, which does
    /// not touch StartPosition or Location.
    /// </summary>
    public GetFileDirectoryNameForm(Point location, string caption = "", string initialName = "", bool allowFile = true, bool allowDirectory = true, bool createDirectory = true)
    {
        InitializeComponent();
        GetFileDirectoryNameFormConstructorLocation(location);
        GetFileDirectoryNameFormConstructorMain(caption, initialName, allowFile, allowDirectory, createDirectory);
    }

    /// <summary>
    /// Each getter reads Language.language at call time, so a language switch affects later
    /// messages. Any code other than en, nl or ja falls back to the English table.
    /// </summary>
    public static class LanguageDependentStrings
    {
        public static string directoriesNotAllowed { get {
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.directoriesNotAllowed;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.directoriesNotAllowed;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.directoriesNotAllowed;
            }
            return LanguageDependentStringsEN.directoriesNotAllowed;
        } }
        public static string filesNotAllowed { get {
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.filesNotAllowed;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.filesNotAllowed;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.filesNotAllowed;
            }
            return LanguageDependentStringsEN.filesNotAllowed;
        } }
        /// <summary>
        /// Appends the list of illegal characters on a new line, each followed by a space. With two
        /// entries X and Y the suffix is CRLF followed by "X Y ", and with no entries no line break
        /// is added.
        /// </summary>
        public static string containsIllegalCharacters { get {
                string postfix = "";
                for (int i = 0; i < FilenameCharacters.illegalPathnameCharactersS.Length; i++)
                    postfix += FilenameCharacters.illegalPathnameCharactersS[i] + " ";
                if (postfix.Length > 0)
                    postfix = "\r\n" + postfix;
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.containsIllegalCharacters+postfix;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.containsIllegalCharacters+postfix;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.containsIllegalCharacters+postfix;
            }
            return LanguageDependentStringsEN.containsIllegalCharacters+postfix;
        } }
        public static string bPickExistingDirectory { get {
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.bPickExistingDirectory;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.bPickExistingDirectory;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.bPickExistingDirectory;
            }
            return LanguageDependentStringsEN.bPickExistingDirectory;
        } }
        public static string bPickExistingFile { get {
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.bPickExistingFile;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.bPickExistingFile;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.bPickExistingFile;
            }
            return LanguageDependentStringsEN.bPickExistingFile;
        } }
        public static string lfileDirectoryName { get {
            switch (Language.language)
            {
                case Language.Code.en:
                    return LanguageDependentStringsEN.lfileDirectoryName;
                case Language.Code.nl:
                    return LanguageDependentStringsNL.lfileDirectoryName;
                case Language.Code.ja:
                    return LanguageDependentStringsJA.lfileDirectoryName;
            }
            return LanguageDependentStringsEN.lfileDirectoryName;
        } }
    }
    public static class LanguageDependentStringsEN
    {
        public static string directoriesNotAllowed = "Directories are not allowed";
        public static string filesNotAllowed = "Files are not allowed";
        public static string containsIllegalCharacters = "The pathname contains illegal characters";
        public static string bPickExistingDirectory = "Pick an existing directory as initial text";
        public static string bPickExistingFile = "Pick an existing file as initial text";
        /// <summary>
        /// Built once at static initialization from the platform separator, so the label names the
        /// same character that bSubmit_Click tests for.
        /// </summary>
        public static string lfileDirectoryName = "File/Directory name (names ending in a directory-separation-character ('" + Path.DirectorySeparatorChar + "') are considered a directory name, other names are considered a file name) :";
    }
    public static class LanguageDependentStringsNL
    {
        public static string directoriesNotAllowed = "Mappen zijn niet toegelaten";
        public static string filesNotAllowed = "Files are not allowed";
        public static string containsIllegalCharacters = "De padnaam bevat niet-toegelaten letters";
        public static string bPickExistingDirectory = "Selecteer een bestaande map als initiële tekst";
        public static string bPickExistingFile = "Selecteer een bestaand bestand als initiële tekst";
        public static string lfileDirectoryName = "Bestands-/mapnaam (een naam eindigend in een bestand-separator-letter ('" + Path.DirectorySeparatorChar + "') wordt beschouwd als mapnaam, andere namen als een bestandsnaam) :";
    }
    public static class LanguageDependentStringsJA
    {
        public static string directoriesNotAllowed = "Directories are not allowed";
        public static string filesNotAllowed = "Files are not allowed";
        public static string containsIllegalCharacters = "The pathname contains illegal characters";
        public static string bPickExistingDirectory = "Pick an existing directory as initial text";
        public static string bPickExistingFile = "Pick an existing file as initial text";
        public static string lfileDirectoryName = "File/Directory name (names ending in a directory-separation-character ('" + Path.DirectorySeparatorChar + "') are considered a directory name, other names are considered a file name) :";
    }

    /// <summary>
    /// Creates a new dialog on each click, starting at the constructor's initial name; on cancel
    /// the text box is left unchanged. The separator is appended so the chosen folder passes the
    /// directory test in bSubmit_Click, e.g. C:\Data becomes C:\Data\.
    /// </summary>
    private void bPickExistingDirectory_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
        folderBrowserDialog1.SelectedPath = _initialName;
        if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            return;
        tbFileDirectoryName.Text = folderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// Uses the initial name as the file dialog's starting folder. The chosen full file name
    /// replaces the text and does not end in a separator, so it is classified as a file.
    /// </summary>
    private void bPickExistingFile_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        openFileDialog1.InitialDirectory = _initialName;
        if (openFileDialog1.ShowDialog() != DialogResult.OK)
            return;
        tbFileDirectoryName.Text = openFileDialog1.FileName;
    }

    /// <summary>
    /// Runs after the Submit button has already set the form's result to OK. Each rejection shows a
    /// message and replaces that result with Retry, so the dialog still closes but reports Retry
    /// instead of OK. Checks run in order: first the kind of name against the allow flags, then
    /// illegal characters, then the optional directory creation.
    /// </summary>
    private void bSubmit_Click(object sender, EventArgs e)
    {
        if (tbFileDirectoryName.Text.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            if (!_allowDirectory) {
                MessageBox MyMessageBox = new MessageBox();
                MyMessageBox.Show(LanguageDependentStrings.directoriesNotAllowed);
                this.DialogResult = DialogResult.Retry;
                return;
            }
        }
        else
        {
            if (!_allowFile)
            {
                MessageBox MyMessageBox = new MessageBox();
                MyMessageBox.Show(LanguageDependentStrings.filesNotAllowed);
                this.DialogResult = DialogResult.Retry;
                return;
            }
        }
        if (FilenameCharacters.containsIllegalPathnameCharacters(tbFileDirectoryName.Text))
        {
            MessageBox MyMessageBox = new MessageBox();
            MyMessageBox.Show(LanguageDependentStrings.containsIllegalCharacters);
            this.DialogResult = DialogResult.Retry;
            return;
        }
        // Path.GetDirectoryName drops everything after the last separator. For C:\a\b\ the
        // directory C:\a\b itself is created; for C:\a\b\f.txt its parent C:\a\b is created, and
        // the file itself is not created.
        if (_createDirectory)
        {
            LongPathWithRetries.Directory.CreateDirectory(Path.GetDirectoryName(tbFileDirectoryName.Text), LongPathWithRetries.ExceptionTraceNone.Exception);
        }
    }

    /// <summary>
    /// Overwrites the designer's fixed English captions with the current language's texts. Cancel
    /// and Submit use the shared common strings rather than this form's tables.
    /// </summary>
    private void initializeLanguage(bool allowFile, bool allowDirectory)
    {
        bCancel.Text = CommonLanguageDependentStrings.WinUIcancel;
        bSubmit.Text = CommonLanguageDependentStrings.WinUIconfirm;
        bPickExistingDirectory.Text = GetFileDirectoryNameForm.LanguageDependentStrings.bPickExistingDirectory;
        bPickExistingFile.Text = GetFileDirectoryNameForm.LanguageDependentStrings.bPickExistingFile;
        lfileDirectoryName.Text = GetFileDirectoryNameForm.LanguageDependentStrings.lfileDirectoryName;
    }
}
