/*
 * Holds the Dutch display texts as public static fields, including the file-not-found prompt,
 * which is translated here as well. The fields are not readonly, so an assignment affects every
 * later reader. Member names match the English and Japanese tables, so the same lookup code works
 * with any of them.
 */
namespace QUAVIVIA;

public static class CommonLanguageDependentStringsNL
{
	/// <summary>
	/// Returns a fixed prompt when fn equals CommonFilenamesAndControlInfo.debugArgumentFilename,
	/// and otherwise a prompt naming fn.
	/// </summary>
	public static string doubleClickedFileNotFound(string fn)
	{
		if (fn == CommonFilenamesAndControlInfo.debugArgumentFilename)
		{
			// Asks which real file to use when the debug argument name was passed.
			return "Een default argument-0 bestand werd gebruikt in DEBUG-mode. Welk echt bestand dient gebruikt te worden?";
		}
		// fn goes between angle brackets: "a.txt" gives "Het bestand <a.txt> werd niet gevonden.
		// Welk echt bestand dient gebruikt te worden?". A null fn gives "<>".
		return ("Het bestand <" + fn + "> werd niet gevonden. Welk echt bestand dient gebruikt te worden?");
	}

	/// <summary>
	/// Window command and dialog captions, all with the WinUI prefix.
	/// </summary>
	public static string WinUIbrowse = "Bladeren";
	public static string WinUIcancel = "Annuleren";
	public static string WinUIclose = "Sluiten";
	public static string WinUIconfirm = "Bevestigen";
	public static string WinUIcopy = "Kopiëren ";
	public static string WinUIcut = "Knippen";
	public static string WinUIdata = "Gegevens";
	public static string WinUIdelete = "Verwijderen";
	public static string WinUIdesign = "Ontwerpen";
	public static string WinUIdirectory = "Map";
	public static string WinUIdraw = "Tekenen";
	public static string WinUIedit = "Bewerken";
	public static string WinUIendingDate = "Einddag";
	public static string WinUIendingTime = "Eindtijd";
	/// <summary>
	/// WinUIexit and WinUIclose both hold "Sluiten", so the two commands read alike.
	/// </summary>
	public static string WinUIexit = "Sluiten";
	public static string WinUIexport = "Exporteren";
	public static string WinUIfile = "Bestand";
	public static string WinUIfind = "Zoeken";
	public static string WinUIfindNext = "Volgende zoeken";
	public static string WinUIfindPrevious = "Vorige zoeken";
	/// <summary>
	/// WinUIfolder and WinUIdirectory both hold "Map".
	/// </summary>
	public static string WinUIfolder = "Map";
	public static string WinUIfont = "Lettertype";
	public static string WinUIgetDirectory = "Map ophalen";
	public static string WinUIgetFile = "Bestand ophalen";
	public static string WinUIgoTo = "Ga naar";
	public static string WinUIhelp = "Help";
	public static string WinUIhide = "Verbergen";
	public static string WinUIhideFolders = "Mappen verbergen";
	public static string WinUIhome = "Start";
	public static string WinUIinfo = "Info";
	public static string WinUIinsert = "Invoegen";
	public static string WinUIlayout = "Indeling";
	public static string WinUIlocalTime = "Lokale tijd van de PC";
	public static string WinUImore = "Meer ...";
	public static string WinUImove = "Verplaatsen";
	public static string WinUInew = "Nieuw";
	public static string WinUIno = "Neen";
	public static string WinUIok = "OK";
	public static string WinUIold = "Oud";
	public static string WinUIopen = "Openen";
	public static string WinUIoptions = "Opties";
	public static string WinUIpageSetup = "Pagina-instelling";
	public static string WinUIpaste = "Plakken";
	public static string WinUIprint = "Afdrukken";
	public static string WinUIreferences = "Verwijzingen";
	public static string WinUIrename = "Naam wijzigen";
	public static string WinUIreplace = "Vervangen";
	public static string WinUIrestoreDefaultZoom = "Standaardinstelling in-/uitzoomen herstellen";
	public static string WinUIreview = "Controleren";
	public static string WinUIsave = "Opslaan";
	public static string WinUIsaveAs = "Opslaan als";
	public static string WinUIselectAll = "Alles selecteren";
	public static string WinUIsettings = "Instellingen";
	public static string WinUIshare = "Delen";
	public static string WinUIstartingDate = "Begindag";
	public static string WinUIstartingTime = "Starttijd";
	public static string WinUItimeDate = "Tijd/datum";
	public static string WinUItransform = "Transformeren";
	public static string WinUIundo = "Ongedaan maken";
	public static string WinUIuntitled = "Naamloos";
	public static string WinUIutcTime = "UTC tijd";
	public static string WinUIview = "Weergeven";
	public static string WinUIwindow = "Venster";
	public static string WinUIwordWrap = "Automatische terugloop";
	public static string WinUIyes = "Ja";
	public static string WinUIzoom = "in-/uitzoomen";
	public static string WinUIzoomIn = "Inzoomen";
	public static string WinUIzoomOut = "Uitzoomen";

	/// <summary>
	/// Help menu captions, plus the message shown when no manual exists.
	/// </summary>
	public static string helpUIopenUserManual = "Open de gebruikershandleiding";
	public static string helpUIShowLicenseInfo = "Toon de licentie";
	public static string helpUIRegisterPaidLicense = "Registreer een betaalde licentie";
	public static string helpUIupdateSW = "Download en installeer de nieuwste versie";
	public static string helpUIuserManualNotAvailable = "Er is geen gebruikershandleiding beschikbaar";
	public static string helpUIversionAndDependencies = "Toon programma versie en afhankelijkheden";

	/// <summary>
	/// {0} starts this sentence while the English text puts it last, which string.Format allows per
	/// language. For example, "Calc" gives "'Calc' is bezig met opstarten.".
	/// </summary>
	public static string commonInitializationStartingDVECSprogramFormat = "'{0}' is bezig met opstarten.";
	public static string commonInitializationStartingLicensingFailed = "Licentie certificatie mislukt";

	/// <summary>
	/// Unit labels for date and time spans; Uur and Jaar serve as both singular and plural.
	/// </summary>
	public static string dateTimeHours = "Uur";
	public static string dateTimeMinutes = "Minuten";
	public static string dateTimeSeconds = "Seconden";
	public static string dateTimeYears = "Jaar";
	public static string dateTimeMonths = "Maanden";
	public static string dateTimeDays = "Dagen";

	public static string apply = "Toepassen";
	/// <summary>
	/// These two hold different words, unlike the English table, where both are "Back".
	/// </summary>
	public static string back_backwards = "Achteruit";
	public static string back_return = "Terug";
	public static string bytes = "bytes";
	public static string controls = "Controle";
	public static string unexpectedError = "Er trad een onverwachte fout op.";
	public static string freeFormat = "Vrij formaat";
	public static string noAction = "Geen actie";
	public static string none = "Geen";
	/// <summary>
	/// {0} is the program and {1} the extension: ("Viewer", "xyz") gives "&lt;Viewer&gt; kan
	/// bestanden met &lt;xyz&gt; extensie niet openen.".
	/// </summary>
	public static string notSupportedExtensionForOpeningFileFormat = "<{0}> kan bestanden met <{1}> extensie niet openen.";
	public static string openFile = "Bestand openen";
	public static string pause = "Pauzeer";
	public static string restart = "Herstart";
	public static string rotate180 = "Roteer 180 graden";
	/// <summary>
	/// The counter-clockwise caption carries the 270-degree equivalent in parentheses, matching the
	/// other tables.
	/// </summary>
	public static string rotate90CCW = "Roteer 90 graden tegenwijzerzin (270 graden)";
	public static string rotate90CW = "Roteer 90 graden wijzerzin";
	/// <summary>
	/// The only table where this caption differs from the English text.
	/// </summary>
	public static string set = "Instellen";

	/// <summary>
	/// A fixed marker text with the same value in every language table.
	/// </summary>
	public static string dummy = "DUMMY";
}
