/*
 * Holds one license's settings and the static routines used to publish software, read the dongle
 * list and resolve equivalent program names. Many settings are kept three ways: a typed value, a
 * plain string and an encrypted string. While startDataEntryUnencrypted is true, each setter
 * rebuilds its string copies and sets licenseChanged. The encrypting setters derive their key from
 * licenseSerialNr, so it must be set before them or they throw FormatException. Publishing runs
 * through updateSwStatusFile, which downloads the status file, edits the entry for a program and
 * its equivalents, and saves it. Lists read over FTP are written to local files and read back from
 * them when a later download fails.
 */
using FluentFTP;
using System.IO.Compression;

namespace QUAVIVIA;

public partial class License : IDisposable
{
	private string publishDirectory = "";

	// dates etc from stored license should be read decrypted along with the serial number (everything else is encrypted so that they cannot be edited maliciously)
	public string? licenseSerialNr;
	public string? licenseProgramName;
	private DottedNumberString _licenseProgramVersion = DottedNumberString.dns_99_99_99_99;
	private bool _runAtStartUp = false;
	private string? runAtStartUpS;
	/// <summary>
	/// From here most settings are a triple of typed private value, public plain string S and
	/// public encrypted string SEnc, kept in step by the matching setter; e.g. paidLicense = true
	/// gives paidLicenseS "Y" and paidLicenseSEnc = simple_encrypt("Y", key).
	/// </summary>
	private bool _paidLicense;
	public string? paidLicenseS;
	public string? paidLicenseSEnc;
	private bool _temporarilyFree;
	public string? temporarilyFreeS;
	public string? temporarilyFreeSEnc;
	/// <summary>
	/// MAC address, user name and email keep only the typed value and the encrypted copy, with no
	/// plain string.
	/// </summary>
	private string? _MACAddress;
	public string? MACAddressEnc;
	private string? _userName;
	public string? userNameEnc;
	private string? _userEmail;
	public string? userEmailEnc;
	private DateTime _licenseValidityDateUTC; // license  not valid before this date
	public string? licenseValidityDateS;
	public string? licenseValidityDateSEnc;
	private DateTime _nextValidityNoticeDateUTC; // notice of license  expiry should be given from this date on
	public string? nextValidityNoticeDateS;
	public string? nextValidityNoticeDateSEnc;
	private DateTime _nextOnLineCheckDateUTC;
	public string? nextOnLineCheckDateS;
	public string? nextOnLineCheckDateSEnc;
	/// <summary>
	/// Setters write the string copies only when the new value differs, so assigning -1 to a fresh
	/// instance leaves onlineCheckFreqDaysS and its encrypted copy null.
	/// </summary>
	private int _onlineCheckFreqDays = -1;
	public string? onlineCheckFreqDaysS;
	public string? onlineCheckFreqDaysSEnc;
	private bool _serialNrEnteredByUser = false; // if this is true, the license file with its serial numer cannot be updated
	public string? serialNrEnteredByUserS;
	public string? serialNrEnteredByUserSEnc;
	/// <summary>
	/// Starts at 10, unlike the other day counts here, which start at -1.
	/// </summary>
	private int _validityGracePeriodDays = 10; // software can be used after license has expired, for the given number of days  so that online-checks can be omitted for the given number of days
	public string? validityGracePeriodDaysS;
	public string? validityGracePeriodDaysSEnc;
	private int _validityNoticePeriodDays = -1; // number of days BEFORE license expiry that notice is given
	public string? validityNoticePeriodDaysS;
	public string? validityNoticePeriodDaysSEnc;
	private DateTime _lastProgDownloadDateUTC; // UTC = Coordinated Universal Time  // last time that the program was downloaded from the internet
	public string? lastProgDownloadDateS;
	public string? lastProgDownloadDateSEnc;
	private DateTime _lastLicenseDownloadDateUTC; // UTC = Coordinated Universal Time  // last time that the license was downloaded from the internet
	public string? lastLicenseDownloadDateS;
	public string? lastLicenseDownloadDateSEnc;
	private int _verifyTemporarilyFreeFreqDays = -1;
	public string? verifyTemporarilyFreeFreqDaysS;
	public string? verifyTemporarilyFreeFreqDaysSEnc;
	private DateTime _nextTemporarilyFreeCheckDateUTC; 
	public string? nextTemporarilyFreeCheckDateS;
	public string? nextTemporarilyFreeCheckDateSEnc;
	private int _verifyVersionUpFreqDays = -1;
	public string? verifyVersionUpFreqDaysS;
	public string? verifyVersionUpFreqDaysSEnc;
	private DateTime _nextVersionUpCheckDateUTC;
	public string? nextVersionUpCheckDateS;
	public string? nextVersionUpCheckDateSEnc;
	/// <summary>
	/// Recomputed inside each encrypting setter from the last three characters of licenseSerialNr,
	/// e.g. serial "XY-0457" gives "457" and key 457; changing the serial affects only fields set
	/// afterwards, earlier SEnc strings keep the old key.
	/// </summary>
	private int encryptionKey;
	/// <summary>
	/// Gate for the setters: while true they rebuild string copies and flag a change; while false a
	/// set only stores the typed value, leaving the S and SEnc strings as they were.
	/// </summary>
	private bool startDataEntryUnencrypted = true;
	/// <summary>
	/// Set by the setters whenever they write string copies, and by licenseProgramVersion on a real
	/// change.
	/// </summary>
	private bool licenseChanged;

	public static string[] SwStatusFileLines = null!;

	public License()
	{
		// Resolves equivalent names for the running program (null argument), which on first use
		// may read the FTP list or its local copy.
		equivalentProgramNames = getEquivalentProgramNames();
	}

	public DottedNumberString licenseProgramVersion
	{
		get => _licenseProgramVersion;
		set
		{
			// Compares with the current value first, so only a real change flags licenseChanged;
			// the version has no string or encrypted copy and ignores the
			// startDataEntryUnencrypted gate.
			if (licenseProgramVersion != value)
				licenseChanged = true;
			_licenseProgramVersion = value;
		}
	}

	public bool runAtStartUp
	{
		get => _runAtStartUp;
		set
		{
			// Stores only the plain "Y"/"N" string, needs no key and so works without a serial
			// number; the flag is set on every set while the gate is open, even for an unchanged
			// value.
			if (startDataEntryUnencrypted)
			{
				runAtStartUpS = "N";
				if (value) runAtStartUpS = "Y";
				licenseChanged = true;
			}
			_runAtStartUp = value;
		}
	}

	public bool paidLicense
	{
		get => _paidLicense;
		set
		{
			// No equality check here, so each set while the gate is open re-encrypts and flags a
			// change.
			if (startDataEntryUnencrypted)
			{
				paidLicenseS = "N";
				if (value) paidLicenseS = "Y";
				// Key is the last three characters of the serial parsed as an integer; a null
				// serial, one shorter than three characters or a non-numeric ending all fail
				// inside the try and surface as FormatException with the localized message.
				try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
				catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
				paidLicenseSEnc = SimpleCoding.simple_encrypt(paidLicenseS, encryptionKey);
				licenseChanged = true;
			}
			_paidLicense = value;
		}
	}

	public bool temporarilyFree
	{
		get => _temporarilyFree;
		set
		{
			if (startDataEntryUnencrypted)
			{
				temporarilyFreeS = "N";
				if (value) temporarilyFreeS = "Y";
				try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
				catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
				temporarilyFreeSEnc = SimpleCoding.simple_encrypt(temporarilyFreeS, encryptionKey);
				licenseChanged = true;
			}
			_temporarilyFree = value;
		}
	}

	public string? MACAddress
	{
		get => _MACAddress;
		set
		{
			// Re-encryption happens only while the gate is open and the value really changed; the
			// backing field is stored in every case, and a null value is passed on to
			// simple_encrypt as is.
			if (startDataEntryUnencrypted)
				if (MACAddress != value)
				{
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					MACAddressEnc = SimpleCoding.simple_encrypt(value, encryptionKey);
					licenseChanged = true;
				}
			_MACAddress = value;
		}
	}

	public string? userName
	{
		get => _userName;
		set
		{
			if (startDataEntryUnencrypted)
				if (userName != value)
				{
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					userNameEnc = SimpleCoding.simple_encrypt(value, encryptionKey);
					licenseChanged = true;
				}
			_userName = value;
		}
	}

	public string? userEmail
	{
		get => _userEmail;
		set
		{
			if (startDataEntryUnencrypted)
				if (userEmail != value)
				{
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					userEmailEnc = SimpleCoding.simple_encrypt(value, encryptionKey);
					licenseChanged = true;
				}
			_userEmail = value;
		}
	}

	public DateTime licenseValidityDateUTC
	{
		get => _licenseValidityDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (licenseValidityDateUTC != value)
				{
					// The date is turned into text with string.Format and
					// ControlInfo.licenseDueDateFormat, and that text, not the DateTime, is
					// encrypted; every date property below uses the same format.
					licenseValidityDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					licenseValidityDateSEnc = SimpleCoding.simple_encrypt(licenseValidityDateS, encryptionKey);
					licenseChanged = true;
				}
			_licenseValidityDateUTC = value;
		}
	}

	public DateTime nextValidityNoticeDateUTC
	{
		get => _nextValidityNoticeDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (nextValidityNoticeDateUTC != value)
				{
					nextValidityNoticeDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					nextValidityNoticeDateSEnc = SimpleCoding.simple_encrypt(nextValidityNoticeDateS, encryptionKey);
					licenseChanged = true;
				}
			_nextValidityNoticeDateUTC = value;
		}
	}

	public DateTime nextOnLineCheckDateUTC
	{
		get => _nextOnLineCheckDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (nextOnLineCheckDateUTC != value)
				{
					nextOnLineCheckDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					nextOnLineCheckDateSEnc = SimpleCoding.simple_encrypt(nextOnLineCheckDateS, encryptionKey);
					licenseChanged = true;
				}
			_nextOnLineCheckDateUTC = value;
		}
	}

	public int onlineCheckFreqDays
	{
		get => _onlineCheckFreqDays;
		set
		{
			if (startDataEntryUnencrypted)
				if (onlineCheckFreqDays != value)
				{
					// Day counts are stored as value.ToString(), e.g. 30 becomes "30" before
					// encryption.
					onlineCheckFreqDaysS = value.ToString();
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					onlineCheckFreqDaysSEnc = SimpleCoding.simple_encrypt(onlineCheckFreqDaysS, encryptionKey);
					licenseChanged = true;
				}
			_onlineCheckFreqDays = value;
		}
	}

	public bool serialNrEnteredByUser
	{
		get => _serialNrEnteredByUser;
		set
		{
			// Unlike the other flags, the plain "Y"/"N" string is updated even when the gate is
			// closed; only the encrypted copy and the change flag depend on it.
			serialNrEnteredByUserS = "N";
			if (value) serialNrEnteredByUserS = "Y";
			if (startDataEntryUnencrypted)
			{
				try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
				catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
				serialNrEnteredByUserSEnc = SimpleCoding.simple_encrypt(serialNrEnteredByUserS, encryptionKey);
				licenseChanged = true;
			}
			_serialNrEnteredByUser = value;
		}
	}

	public int validityGracePeriodDays
	{
		get => _validityGracePeriodDays;
		set
		{
			if (startDataEntryUnencrypted)
				if (validityGracePeriodDays != value)
				{
					validityGracePeriodDaysS = value.ToString();
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					validityGracePeriodDaysSEnc = SimpleCoding.simple_encrypt(validityGracePeriodDaysS, encryptionKey);
					licenseChanged = true;
				}
			_validityGracePeriodDays = value;
		}
	}

	public int validityNoticePeriodDays
	{
		get => _validityNoticePeriodDays;
		set
		{
			if (startDataEntryUnencrypted)
				if (validityNoticePeriodDays != value)
				{
					validityNoticePeriodDaysS = value.ToString();
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					validityNoticePeriodDaysSEnc = SimpleCoding.simple_encrypt(validityNoticePeriodDaysS, encryptionKey);
					licenseChanged = true;
				}
			_validityNoticePeriodDays = value;
		}
	}

	public DateTime lastProgDownloadDateUTC
	{
		get => _lastProgDownloadDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (lastProgDownloadDateUTC != value)
				{
					lastProgDownloadDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					lastProgDownloadDateSEnc = SimpleCoding.simple_encrypt(lastProgDownloadDateS, encryptionKey);
					licenseChanged = true;
				}
			_lastProgDownloadDateUTC = value;
		}
	}

	public DateTime lastLicenseDownloadDateUTC
	{
		get => _lastLicenseDownloadDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (lastLicenseDownloadDateUTC != value)
				{
					lastLicenseDownloadDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					lastLicenseDownloadDateSEnc = SimpleCoding.simple_encrypt(lastLicenseDownloadDateS, encryptionKey);
					licenseChanged = true;
				}
			_lastLicenseDownloadDateUTC = value;
		}
	}

	public int verifyTemporarilyFreeFreqDays
	{
		get => _verifyTemporarilyFreeFreqDays;
		set
		{
			if (startDataEntryUnencrypted)
				if (verifyTemporarilyFreeFreqDays != value)
				{
					verifyTemporarilyFreeFreqDaysS = value.ToString();
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					verifyTemporarilyFreeFreqDaysSEnc = SimpleCoding.simple_encrypt(verifyTemporarilyFreeFreqDaysS, encryptionKey);
					licenseChanged = true;
				}
			_verifyTemporarilyFreeFreqDays = value;
		}
	}

	public DateTime nextTemporarilyFreeCheckDateUTC
	{
		get => _nextTemporarilyFreeCheckDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (nextTemporarilyFreeCheckDateUTC != value)
				{
					nextTemporarilyFreeCheckDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					nextTemporarilyFreeCheckDateSEnc = SimpleCoding.simple_encrypt(nextTemporarilyFreeCheckDateS, encryptionKey);
					licenseChanged = true;
				}
			_nextTemporarilyFreeCheckDateUTC = value;
		}
	}

	public int verifyVersionUpFreqDays
	{
		get => _verifyVersionUpFreqDays;
		set
		{
			if (startDataEntryUnencrypted)
				if (verifyVersionUpFreqDays != value)
				{
					verifyVersionUpFreqDaysS = value.ToString();
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					verifyVersionUpFreqDaysSEnc = SimpleCoding.simple_encrypt(verifyVersionUpFreqDaysS, encryptionKey);
					licenseChanged = true;
				}
			_verifyVersionUpFreqDays = value;
		}
	}

	public DateTime nextVersionUpCheckDateUTC
	{
		get => _nextVersionUpCheckDateUTC;
		set
		{
			if (startDataEntryUnencrypted)
				if (nextVersionUpCheckDateUTC != value)
				{
					nextVersionUpCheckDateS = string.Format(ControlInfo.licenseDueDateFormat, value);
					try { encryptionKey = Convert.ToInt32(licenseSerialNr![^3..]); }
					catch{ 	throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);		}
					nextVersionUpCheckDateSEnc = SimpleCoding.simple_encrypt(nextVersionUpCheckDateS, encryptionKey);
					licenseChanged = true;
				}
			_nextVersionUpCheckDateUTC = value;
		}
	}

	#region SW-status file handling
	// publish software 
	public static void updateSwStatusFile(string progName, DottedNumberString progVersion,
		SwStatusFile.free latestVersionTemporarilyFree, bool runAtStartUp,
		SwStatusFile.updateRequirement updateRequirementPreviousVersion)
	{
		// Any failure in the download is rethrown as FormatException, so no edit or save takes
		// place.
		try { SwStatusFile.downloadSwStatusFile(false); }
		catch { throw new FormatException(LanguageDependentStrings.SwStatusFileFtpEmptyNonExisting); }

		// A negative index means the program is not listed yet; it is then appended with itself as
		// its highest equivalent and empty version histories.
		int pIx = SwStatusFile.getProgramIndex(progName);
		if (pIx < 0)
		{
			SwStatusFile.program newProgram = new()
			{
				programName = progName,
				latestProgramVersion = progVersion,
				equivalentProgramNameOfHigherVersion = progName,
				highestEquivalentProgramVersion = progVersion,
				latestVersionTemporarilyFree = latestVersionTemporarilyFree,
				runAtStartUp = runAtStartUp,
				olderVersion = Array.Empty<DottedNumberString>(),
				updateRequirement = Array.Empty<SwStatusFile.updateRequirement>(),
				freeStatus = Array.Empty<SwStatusFile.free>(),
			};
			// Grows the shared static array by one and puts the new entry last.
			Array.Resize<SwStatusFile.program>(ref SwStatusFile.programs, SwStatusFile.programs.Length + 1);
			SwStatusFile.programs[^1] = newProgram;
		}
		else
		{
			// Republishing the same version only refreshes the free and start-up flags; when a
			// history exists, slot 0 of updateRequirement and freeStatus is overwritten and
			// rippleDownUpgradeRequirements passes the requirement on to older entries.
			if (SwStatusFile.programs[pIx].latestProgramVersion == progVersion)
			{
				SwStatusFile.programs[pIx].latestVersionTemporarilyFree = latestVersionTemporarilyFree;
				SwStatusFile.programs[pIx].runAtStartUp = runAtStartUp;
				// all above will be sent to server

				if (SwStatusFile.programs[pIx].olderVersion.Length > 0) // Temporarily arbitrarily chosen. Do not let the identical versions have different update requiremetns for older versions
				{
					// if there is onot older verison, update version requirement does no longer make sense
					SwStatusFile.programs[pIx].updateRequirement[0] = updateRequirementPreviousVersion;
					SwStatusFile.programs[pIx].freeStatus[0] = latestVersionTemporarilyFree;
					SwStatusFile.rippleDownUpgradeRequirements(pIx, updateRequirementPreviousVersion);
				}
			}
			else
			{
				// A different version becomes the new latest, and the replaced one is handed to
				// addReplaceOlderVersion together with the requirement and free status given by
				// the caller.
				DottedNumberString previousProgVersion = SwStatusFile.programs[pIx].latestProgramVersion;

				SwStatusFile.programs[pIx].latestProgramVersion = progVersion;
				SwStatusFile.programs[pIx].highestEquivalentProgramVersion = progVersion;
				SwStatusFile.programs[pIx].latestVersionTemporarilyFree = latestVersionTemporarilyFree;
				SwStatusFile.programs[pIx].runAtStartUp = runAtStartUp;
				// all above will be sent to server

				SwStatusFile.addReplaceOlderVersion(pIx, previousProgVersion, updateRequirementPreviousVersion, latestVersionTemporarilyFree);
			}
		}

		// Finally update all .highestEquivalentProgramVersion of programs with different names but equivalent versions
		string[] eqNames = getEquivalentProgramNames(progName);
		// Starts at "" and dns_00_00 with a strict comparison, so if no equivalent entry is above
		// that version the equivalents receive an empty name.
		string eqNameOfHighestVersion = "";
		DottedNumberString eqVersionOfHighestVersion = DottedNumberString.dns_00_00;

		// First pass finds the highest latest version among the program and its equivalents,
		// second pass writes it to all of them; e.g. A at 2.1 and B at 3.0 leaves both pointing to
		// 3.0 and name B, and on a tie the earlier array entry wins.
		for (int pIx2 = 0; pIx2 < SwStatusFile.programs.Length; pIx2++)
			if (Array.IndexOf(eqNames, SwStatusFile.programs[pIx2].programName) >= 0)
				if (SwStatusFile.programs[pIx2].latestProgramVersion > eqVersionOfHighestVersion)
				{
					eqVersionOfHighestVersion = SwStatusFile.programs[pIx2].latestProgramVersion;
					eqNameOfHighestVersion = SwStatusFile.programs[pIx2].programName;
				}
		for (int pIx2 = 0; pIx2 < SwStatusFile.programs.Length; pIx2++)
			if (Array.IndexOf(eqNames, SwStatusFile.programs[pIx2].programName) >= 0)
			{
				SwStatusFile.programs[pIx2].highestEquivalentProgramVersion = eqVersionOfHighestVersion;
				SwStatusFile.programs[pIx2].equivalentProgramNameOfHigherVersion = eqNameOfHighestVersion;
			}
		// Saved only after both passes, so the file gets the new entry and the updated
		// highest-version links together.
		SwStatusFile.saveSwStatusFile();
	}

	public static void releaseSoftwareToFtp(string progName)
	{
		// Requires the program folder under softwarePublishDirectory; the archive goes beside it,
		// e.g. folder <dir>/Tool gives <dir>/Tool.zip.
		string dir = softwarePublishDirectory + Path.DirectorySeparatorChar + progName;
		if (!Directory.Exists(dir))
			throw new ArgumentException(string.Format(LanguageDependentStrings.swPublishDirectoryNonExistingFormat, dir));
		string zipFileName = softwarePublishDirectory + Path.DirectorySeparatorChar + progName + ".zip";
		Directory.CreateDirectory(softwarePublishDirectory);
		Directory.CreateDirectory(dir);

		// ZipFile.CreateFromDirectory throws when the target file already exists, so an earlier
		// archive is deleted first.
		if (File.Exists(zipFileName))
			File.Delete(zipFileName);

		ZipFile.CreateFromDirectory(dir, zipFileName);
		using WebAccessFTP ftpClient = new("jp");
		// A failed upload throws after the zip was already built locally; success shows a timed
		// message.
		if (ftpClient.upload(FileNames.downloadableSwDirFtp + '/' + progName + ".zip", zipFileName))
			new MessageBox().Show(LanguageDependentStrings.swPublishedOnFTP, 3000);
		else
			throw new Exception(LanguageDependentStrings.swPublishOnFTPFailed);
		// One program name is also uploaded to a second path built from FileNames.standardPrefix;
		// the result of that upload is not checked.
		if (progName == "QUAVIVIA.Installer")
			ftpClient.upload(FileNames.standardPrefix  + progName + ".zip", zipFileName); // It can however not be updated via autoupdate ($autoupdate) since it is downloaded in a hidden, temp-directory
	}
	/// <summary>
	/// Adds or removes progName as a whole line in the public list on the server; the file is
	/// rewritten and uploaded only when the list really changes. Matching is exact and
	/// case-sensitive, and removal drops only the first matching line.
	/// </summary>
	public static void updatePublicSWList(string progName, bool include)
	{
		using WebAccessFTP ftpClient = new("jp");
		string fileName = ftpClient.downloadToTemp(FileNames.publicSoftwareList);
		string[] lines = File.ReadAllLines(fileName);
		int ix = Array.IndexOf(lines, progName);
		if (!include)
		{
			if (ix > -1)
			{
				// Shifts later lines left over the removed entry, then shrinks; e.g. [A, B, C]
				// removing B gives [A, C].
				for (int shiftIx = ix; shiftIx < lines.Length - 1; shiftIx++)
					lines[shiftIx] = lines[shiftIx + 1];
				Array.Resize(ref lines, lines.Length - 1);
				File.WriteAllLines(fileName, lines);
				ftpClient.upload(FileNames.publicSoftwareList, fileName);
			}
		}
		else
		{
			if (ix < 0)
			{
				Array.Resize(ref lines, lines.Length + 1);
				lines[^1] = progName;
				File.WriteAllLines(fileName, lines);
				ftpClient.upload(FileNames.publicSoftwareList, fileName);
			}
		}

	} 


	// install and run software
	public static async Task moveOldApplicationFilesToCopyAsync(string progName)
	{
		// Works on the publish folder, a sibling "<name> - Copy" folder, and the "Application
		// Files" subfolder inside each.
		string mainDirectory = softwarePublishDirectory + Path.DirectorySeparatorChar + progName;
		string mainDirectoryCopy = mainDirectory + " - Copy";
		string mainApplicationParentDirectory = mainDirectory + Path.DirectorySeparatorChar + "Application Files";
		string mainApplicationParentDirectoryCopy = mainDirectoryCopy + Path.DirectorySeparatorChar + "Application Files";

		// First run copies the whole folder and ignores any copy error, which can leave a partial
		// copy or none.
		if (!Directory.Exists(mainDirectoryCopy))
		{
			try { await LongPathWithRetries.Directory.CopyAsync(mainDirectory, mainDirectoryCopy, false); }
			catch {  }
		}
		else
		{
			// Otherwise only the versioned subfolder with the newest last-write time stays in
			// place, and the others move into the mirrored path in the copy; a missing
			// "Application Files" folder makes GetDirectories throw.
			string[] mainApplicationDirectories = Directory.GetDirectories(mainApplicationParentDirectory);
			int mainVersionToKeep = 0;
			// The 1900 start time lets any real folder win the first comparison; with equal times
			// the earlier folder is kept because the test is strict.
			DateTime mainMostRecentDirtySince = new DateTime(1900, 1, 1, 1, 1, 1);
			for (int dirIx = 0; dirIx < mainApplicationDirectories.Length; dirIx++)
				if (Directory.GetLastWriteTime(mainApplicationDirectories[dirIx]) > mainMostRecentDirtySince)
				{
					mainVersionToKeep = dirIx;
					mainMostRecentDirtySince = Directory.GetLastWriteTime(mainApplicationDirectories[dirIx]);
				}

			for (int dirIx = 0; dirIx < mainApplicationDirectories.Length; dirIx++)
				if (dirIx != mainVersionToKeep)
				{
					// The target path comes from text replacement of the parent path, e.g.
					// ".../P/Application Files/v2" becomes ".../P - Copy/Application Files/v2".
					string mainApplicationDirectoryCopy = mainApplicationDirectories[dirIx].Replace(mainApplicationParentDirectory, mainApplicationParentDirectoryCopy);
					// An existing target is deleted recursively because Directory.Move fails when
					// the destination exists; move errors are swallowed, leaving that folder where
					// it was.
					if (Directory.Exists(mainApplicationDirectoryCopy))
						Directory.Delete(mainApplicationDirectoryCopy, true);
					string parent = Path.GetDirectoryName(mainApplicationDirectoryCopy)!;
					if (!Directory.Exists(parent))
						Directory.CreateDirectory(parent);
					try { Directory.Move(mainApplicationDirectories[dirIx], mainApplicationDirectoryCopy); }
					catch (Exception) {  }
				}
		}
	}

	public static async Task copySoftwareToQUAVIVIAProgramFilesAsync(string progName)
	{
		// The target subfolder is created by the FileNames helper if needed; copy errors are not
		// caught here.
		string downloadToDir = FileNames.userSoftwareDownloadSubDirectoryCreateIfNeeded(progName);
		await LongPathWithRetries.Directory.CopyAsync(softwarePublishDirectory + Path.DirectorySeparatorChar + progName, downloadToDir);
	}
	#endregion

	#region dongle
	/// <summary>
	/// Downloads the dongle MAC list until one download has succeeded, or again when forceCreate is
	/// set, and writes a local copy; on failure it falls back to that copy.
	/// </summary>
	public static void createListOfDongleMACaddresses(bool forceCreate = false, bool verbose = false)
	{
		// The non-short-circuit | evaluates both plain bools and gives the same result as || here.
		if (!allDonglesMACaddressesReadFromFtp | forceCreate)
			try
			{
				using (WebAccessFTP ftpClient = new("jp"))
					allDonglesMACaddresses = ftpClient.readAllLines(FileNames.quaviviaDongles, false);
				LongPathWithRetries.File.WriteAllLines(FileNames.cookieDongleMACs, allDonglesMACaddresses); 
				// Set only after both the download and the local write succeed, so a failed
				// attempt is retried on the next call.
				allDonglesMACaddressesReadFromFtp = true;
			}
			catch (Exception e)
			{
				// Tracing is optional; if the local file cannot be read either, the list keeps
				// whatever value it had before.
				if (verbose) { DebugTrace.Trace(thisSourceFile + DebugTrace.thisLocation() + "\r\ndongle list not read from the ftp", e); }
				try
				{ 
					allDonglesMACaddresses = LongPathWithRetries.File.ReadAllLines(FileNames.cookieDongleMACs);
				}
				catch {; } // MAC-addresses of donbgles remain unknown
			}
	}
	#endregion
	#region equivalent program names
	/// <summary>
	/// Returns progName first, followed by the other names from the first comma-separated line
	/// containing it. For example, line "A,B,C" with progName "B" gives {B, A, C}, and a name found
	/// on no line gives just {progName}. An empty string gives an empty array, and null stands for
	/// the running program.
	/// </summary>
	private static string[] getEquivalentProgramNames(string? progName = null)
	{
		if (progName == "") return Array.Empty<string>();

		if (progName == null) progName = ExecutingProgram.ProgramName;
		string[] eqNames = { progName };

		// Once the names are marked unavailable, later calls skip both FTP and the local file and
		// return only the name itself.
		if (equivalentProgramNamesUnavailable) return eqNames;

		// The list is fetched once, from FTP with a local copy written, or from that local copy
		// when FTP fails.
		if (!equivalentProgramNamesDownloaded)
			try
			{
				using (WebAccessFTP ftpClient = new("jp"))
				{
					equivalentProgramNamesFtp = ftpClient.readAllLines(FileNames.equivalentProgramNameFileFtp, false);
					LongPathWithRetries.File.WriteAllLines(FileNames.cookieEquivalentProgramNames, equivalentProgramNamesFtp);
				}
			}
			catch
			{
				try
				{
					equivalentProgramNamesFtp = LongPathWithRetries.File.ReadAllLines(FileNames.cookieEquivalentProgramNames);
				}
				catch
				{
					equivalentProgramNamesUnavailable = true;
					return eqNames;
				}
				if (equivalentProgramNamesFtp.Length == 0)
				{
					equivalentProgramNamesUnavailable = true;
					return eqNames;
				}
			}
		// Covers both the FTP and the fallback path: an empty list marks the names unavailable.
		equivalentProgramNamesUnavailable = equivalentProgramNamesFtp!.Length == 0;
		if (equivalentProgramNamesUnavailable)
			return eqNames;
		equivalentProgramNamesDownloaded = true;
		bool found = false;

		// try to deternine lines
		for (int lIx = 0; lIx < equivalentProgramNamesFtp.Length && !found; lIx++)
		{
			string[] names = equivalentProgramNamesFtp[lIx].Split(',');

			// The loop body is empty and the increment part tests the current name before
			// advancing; for names {A, B} and progName B, pIx 0 leaves found false, pIx 1 sets it
			// true and the loop ends.
			for (int pIx = 0; pIx < names.Length && !found; found = found || names[pIx] == progName!, pIx++)
				;
			if (found)
				eqNames = names;
		}
		// Same length as eqNames, with progName placed first and the other names kept in their
		// original order.
		string[] eqNames2 = new string[eqNames.Length];

		eqNames2[0] = progName!;
		int ix = 1;
		for (int eqIx = 0; eqIx < eqNames.Length; eqIx++)
			if (eqNames[eqIx] != progName)
			{
				eqNames2[ix] = eqNames[eqIx];
				ix++;
			}

		return eqNames2;
	}

	/// <summary>
	/// Returns every line of the equivalent-names list split on commas, one inner array per group,
	/// or an empty outer array on FTP failure or an empty list. It downloads only when the cached
	/// list is empty and, unlike getEquivalentProgramNames, has no local-file fallback.
	/// </summary>
	public static string[][] getAllEquivalentProgramNames()
	{
		string[][] output = Array.Empty<string[]>();

		if (equivalentProgramNamesFtp!.Length == 0)
			try
			{
				using (WebAccessFTP ftpClient = new("jp"))
					equivalentProgramNamesFtp = ftpClient.readAllLines(FileNames.equivalentProgramNameFileFtp, false);
			}
			catch
			{
				equivalentProgramNamesUnavailable = true;
				return output;
			}
		// Applies the same emptiness rule as getEquivalentProgramNames to the cached or freshly
		// downloaded list.
		equivalentProgramNamesUnavailable = equivalentProgramNamesFtp!.Length == 0;
		if (equivalentProgramNamesUnavailable)
			return output;
		equivalentProgramNamesDownloaded = true;

		output = new string[equivalentProgramNamesFtp!.Length][];
		for (int lIx = 0; lIx < equivalentProgramNamesFtp.Length; lIx++)
			output[lIx] = equivalentProgramNamesFtp[lIx].Split(',');
		return output;
	}
	#endregion

}
