/*
 * Holds the English display texts as public static fields, plus one method that builds a
 * file-not-found prompt. The fields are not readonly, so assigning one changes it for every later
 * reader in the process. The other language tables use the same member names, so code written
 * against one can take any of them.
 */
namespace QUAVIVIA;

public static class CommonLanguageDependentStringsEN
{
	/// <summary>
	/// Returns a fixed prompt when fn equals CommonFilenamesAndControlInfo.debugArgumentFilename,
	/// and otherwise a prompt naming fn.
	/// </summary>
	public static string doubleClickedFileNotFound(string fn)
	{
		if (fn == CommonFilenamesAndControlInfo.debugArgumentFilename)
		{
			return "A default argument-0 file was encountered in DEBUG-mode. Please indicate the real file to be used.";
		}
		// fn goes between angle brackets: "a.txt" gives "The file <a.txt> was not found. Please
		// indicate the file to be used.". A null fn concatenates as nothing, giving "<>".
		return ("The file <" + fn + "> was not found. Please indicate the file to be used.");
	}

	/// <summary>
	/// Captions for window commands and dialog elements all carry the WinUI prefix.
	/// </summary>
	public static string WinUIbrowse = "Browse";
	public static string WinUIcancel = "Cancel";
	public static string WinUIclose = "Close";
	public static string WinUIconfirm = "Confirm";
	public static string WinUIcopy = "Copy";
	public static string WinUIcut = "Cut";
	public static string WinUIdata = "Data";
	public static string WinUIdelete = "Delete";
	public static string WinUIdesign = "Design";
	public static string WinUIdirectory = "Directory";
	public static string WinUIdraw = "Draw";
	public static string WinUIedit = "Edit";
	public static string WinUIendingDate = "Ending Date";
	public static string WinUIendingTime = "Ending Time";
	public static string WinUIexit = "Exit";
	public static string WinUIexport = "Export";
	public static string WinUIfile = "File";
	public static string WinUIfind = "Find";
	public static string WinUIfindNext = "Find next";
	public static string WinUIfindPrevious = "Find previous";
	public static string WinUIfolder = "Folder";
	public static string WinUIfont = "Font";
	public static string WinUIgetDirectory = "Get Directory";
	public static string WinUIgetFile = "Get File";
	public static string WinUIgoTo = "Go to";
	public static string WinUIhelp = "Help";
	public static string WinUIhide = "Hide";
	public static string WinUIhideFolders = "Hide folders";
	public static string WinUIhome = "Home";
	public static string WinUIinfo = "Info";
	public static string WinUIinsert = "Insert";
	public static string WinUIlayout = "Layout";
	/// <summary>
	/// Labels for the two clocks: this one names the computer's local time, and WinUIutcTime names
	/// UTC.
	/// </summary>
	public static string WinUIlocalTime = "PC's Local Time";
	public static string WinUImore = "More ...";
	public static string WinUImove = "Move";
	public static string WinUInew = "New";
	public static string WinUIno = "No";
	public static string WinUIok = "OK";
	public static string WinUIold = "Old";
	public static string WinUIopen = "Open";
	public static string WinUIoptions = "Options";
	public static string WinUIpageSetup = "Page setup";
	public static string WinUIpaste = "Paste";
	public static string WinUIprint = "Print";
	public static string WinUIreferences = "References";
	public static string WinUIrename = "Rename";
	public static string WinUIreplace = "Replace";
	public static string WinUIrestoreDefaultZoom = "Restore default zoom";
	public static string WinUIreview = "Review";
	public static string WinUIsave = "Save";
	public static string WinUIsaveAs = "Save as";
	public static string WinUIselectAll = "Select all";
	public static string WinUIsettings = "Settings";
	public static string WinUIshare = "Share";
	public static string WinUIstartingDate = "Starting date";
	public static string WinUIstartingTime = "Starting time";
	public static string WinUItimeDate = "Time/Date";
	public static string WinUItransform = "Transform";
	public static string WinUIundo = "Undo";
	public static string WinUIuntitled = "Untitled";
	public static string WinUIutcTime = "UTC Time";
	public static string WinUIview = "View";
	public static string WinUIwindow = "Window";
	public static string WinUIwordWrap = "Word wrap";
	public static string WinUIzoom = "Zoom";
	public static string WinUIyes = "Yes";
	public static string WinUIzoomIn = "Zoom in";
	public static string WinUIzoomOut = "Zoom out";

	/// <summary>
	/// Help menu captions, plus the message shown when no manual exists.
	/// </summary>
	public static string helpUIopenUserManual = "Open the user manual";
	public static string helpUIShowLicenseInfo = "Show license info";
	public static string helpUIRegisterPaidLicense = "Register paid-for license";
	public static string helpUIupdateSW = "Download and install latest version";
	public static string helpUIuserManualNotAvailable = "There is no user manual available";
	public static string helpUIversionAndDependencies = "Show program version and dependencies";

	/// <summary>
	/// Takes the program name as {0} through string.Format: "Calc" gives "Starting Up 'Calc'".
	/// </summary>
	public static string commonInitializationStartingDVECSprogramFormat = "Starting Up '{0}'";
	public static string commonInitializationStartingLicensingFailed = "Licensing check failed";

	/// <summary>
	/// Unit labels for date and time spans.
	/// </summary>
	public static string dateTimeHours = "Hours";
	public static string dateTimeMinutes = "Minutes";
	public static string dateTimeSeconds = "Seconds";
	public static string dateTimeYears = "Years";
	public static string dateTimeMonths = "Monhts";
	public static string dateTimeDays = "Days";

	public static string apply = "Apply";
	/// <summary>
	/// Both read "Back" in English, while the Dutch table gives them different words. The key must
	/// therefore be chosen by meaning: stepping backwards or returning.
	/// </summary>
	public static string back_backwards = "Back";
	public static string back_return = "Back";
	public static string bytes = "bytes";
	public static string controls = "Controls";
	public static string unexpectedError = "An unexpected error occured.";
	public static string freeFormat = "Free format";
	public static string noAction = "No action";
	public static string none = "None";
	/// <summary>
	/// Takes {0} and {1} through string.Format: ("Viewer", "xyz") gives "&lt;Viewer&gt; cannot open
	/// files with extension &lt;xyz&gt;.".
	/// </summary>
	public static string notSupportedExtensionForOpeningFileFormat = "<{0}> cannot open files with extension <{1}>.";
	public static string openFile = "Open file";
	public static string pause = "Pause";
	public static string restart = "Restart";
	public static string rotate180 = "Rotate 180 degrees";
	/// <summary>
	/// Turning 90 degrees counter-clockwise equals turning 270 degrees clockwise, which the caption
	/// states.
	/// </summary>
	public static string rotate90CCW = "Rotate 90 degrees CCW (270 deg)";
	public static string rotate90CW = "Rotate 90 degrees CW";
	public static string set = "Set";

	/// <summary>
	/// A fixed marker text with the same value in each language table.
	/// </summary>
	public static string dummy = "DUMMY";
}
