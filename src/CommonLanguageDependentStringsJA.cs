/*
 * Holds the Japanese display texts as mutable public static fields, with the same member names as
 * the English and Dutch tables. Some entries carry English text identical to the English table.
 * One method builds the file-not-found prompt.
 */
namespace QUAVIVIA;

public static class CommonLanguageDependentStringsJA
{
	/// <summary>
	/// Same logic as the English table; only the parameter name differs.
	/// </summary>
	public static string doubleClickedFileNotFound(string s)
	{
		// Both prompts in this table are English text, word for word as in the English table.
		if (s == CommonFilenamesAndControlInfo.debugArgumentFilename)
		{
			return "A default argument-0 file was encountered in DEBUG-mode. Please indicate the real file to be used.";
		}
		return ("The file <" + s + "> was not found. Please indicate the file to be used.");
	}

	/// <summary>
	/// Window command and dialog captions share the WinUI prefix used by the other tables.
	/// </summary>
	public static string WinUIbrowse = "参照";
	public static string WinUIcancel = "キャンセル";
	public static string WinUIclose = "閉める";
	public static string WinUIconfirm = "確認";
	public static string WinUIcopy = "コピー";
	public static string WinUIcut = "切り取り";
	public static string WinUIdata = "データ";
	public static string WinUIdelete = "削除";
	public static string WinUIdesign = "デザイン";
	/// <summary>
	/// WinUIdirectory and WinUIfolder hold the same word here, so both captions read alike.
	/// </summary>
	public static string WinUIdirectory = "フォルダー";
	public static string WinUIdraw = "描画";
	public static string WinUIedit = "編集";
	public static string WinUIendingDate = "終了日付";
	public static string WinUIendingTime = "終了時刻";
	public static string WinUIexit = "終了";
	public static string WinUIexport = "エクスポート";
	public static string WinUIfile = "ファイル";
	public static string WinUIfind = "検索する";
	public static string WinUIfindNext = "次を検索";
	public static string WinUIfindPrevious = "前を検索";
	public static string WinUIfolder = "フォルダー";
	public static string WinUIfont = "フォント";
	public static string WinUIgetDirectory = "フォルダーを入手";
	public static string WinUIgetFile = "ファイルを入手";
	public static string WinUIgoTo = "移動先";
	public static string WinUIhelp = "ヘルプ";
	public static string WinUIhide = "非表示";
	public static string WinUIhideFolders = "フォルダーの非表示";
	public static string WinUIhome = "ホーム";
	public static string WinUIinfo = "情報";
	public static string WinUIinsert = "挿入";
	public static string WinUIlayout = "レイアウト";
	public static string WinUIlocalTime = "PCの時刻";
	public static string WinUImore = "その他 ...";
	public static string WinUImove = "移動";
	public static string WinUInew = "新規";
	public static string WinUIno = "いいえ";
	/// <summary>
	/// OK stays in Latin letters, matching the other tables.
	/// </summary>
	public static string WinUIok = "OK";
	public static string WinUIold = "先";
	public static string WinUIopen = "開く";
	public static string WinUIoptions = "オプション";
	public static string WinUIpageSetup = "ページ設定";
	public static string WinUIpaste = "貼り付け";
	public static string WinUIprint = "印刷";
	public static string WinUIreferences = "参考資料";
	public static string WinUIrename = "名前の変更";
	public static string WinUIreplace = "匿換";
	public static string WinUIrestoreDefaultZoom = "既定の倍率に戻す";
	public static string WinUIreview = "校閲";
	public static string WinUIsave = "保存";
	public static string WinUIsaveAs = "名目を付けて保存";
	public static string WinUIselectAll = "すべて選択";
	public static string WinUIsettings = "設定";
	public static string WinUIshare = "共有";
	public static string WinUIstartingDate = "開始日付";
	public static string WinUIstartingTime = "開始時刻";
	public static string WinUItimeDate = "日付と時刻";
	public static string WinUItransform = "変換";
	public static string WinUIundo = "元に戻す";
	public static string WinUIuntitled = "タイトルなし";
	public static string WinUIutcTime = "UTC時刻";
	public static string WinUIview = "表示";
	public static string WinUIwindow = "ウィンドウ";
	public static string WinUIwordWrap = "右端での折り返し";
	public static string WinUIyes = "はい";
	public static string WinUIzoom = "ズーム";
	public static string WinUIzoomIn = "拡大";
	public static string WinUIzoomOut = "縮小";

	/// <summary>
	/// These help captions and the two start-up texts below hold the English table's text
	/// unchanged.
	/// </summary>
	public static string helpUIopenUserManual = "Open the user manual";
	public static string helpUIShowLicenseInfo = "Show license info";
	public static string helpUIRegisterPaidLicense = "Register paid-for license";
	public static string helpUIupdateSW = "Download and install latest version";
	public static string helpUIuserManualNotAvailable = "There is no user manual available";
	public static string helpUIversionAndDependencies = "Show program version and dependencies";

	/// <summary>
	/// {0} takes the program name through string.Format, so "Calc" gives "Starting Up 'Calc'".
	/// </summary>
	public static string commonInitializationStartingDVECSprogramFormat = "Starting Up '{0}'";
	public static string commonInitializationStartingLicensingFailed = "Licensing check failed";

	/// <summary>
	/// The date and time unit labels also hold the English table's text.
	/// </summary>
	public static string dateTimeHours = "Hours";
	public static string dateTimeMinutes = "Minutes";
	public static string dateTimeSeconds = "Seconds";
	public static string dateTimeYears = "Years";
	public static string dateTimeMonths = "Monhts";
	public static string dateTimeDays = "Days";

	public static string apply = "アプライ";
	/// <summary>
	/// Unlike the English table, these two hold different Japanese words for stepping backwards and
	/// for returning.
	/// </summary>
	public static string back_backwards = "バック";
	public static string back_return = "戻る";
	public static string bytes = "バイト";
	public static string controls = "コントロール";
	public static string unexpectedError = "An unexpected error occured.";
	public static string freeFormat = "フリーフォーマット";
	public static string noAction = "何もしない";
	public static string none = "なし";
	/// <summary>
	/// English format text in which {0} is the program and {1} the extension.
	/// </summary>
	public static string notSupportedExtensionForOpeningFileFormat = "<{0}> cannot open files with extension <{1}>.";
	public static string openFile = "ファイルを開く";
	public static string pause = "一時停止";
	public static string restart = "再起動";
	public static string rotate180 = "180度回転";
	/// <summary>
	/// The counter-clockwise caption carries the 270-degree equivalent in parentheses, as the other
	/// tables do.
	/// </summary>
	public static string rotate90CCW = "90度反時計回りに回転（270度）";
	public static string rotate90CW = "時計回りに90度回転";
	/// <summary>
	/// Holds the same English text as the English table.
	/// </summary>
	public static string set = "Set";

	/// <summary>
	/// A fixed marker text, identical in all three tables.
	/// </summary>
	public static string dummy = "DUMMY";
}
