/*
 * Loads, creates, saves and deletes a program license whose fields are kept both as decoded values
 * and as encrypted text lines. The file-reading constructor accepts three line layouts (1.0, 1.1
 * and 2.0), decrypts each field with a key taken from the last three characters of the serial
 * number, and maps the older layouts onto the 2.0 online-check fields. saveLicense always writes
 * the 2.0 layout from the encrypted fields, either to the local licenses directory, to FTP, or to
 * both, under names built by constructLicenseFilename. deleteLicense removes those same names
 * locally and/or on FTP and marks the license as changed, and Dispose saves whenever that flag is
 * set. VerifyProgramMAC and VerifySerialNrEnteredByUser check a loaded license against the running
 * program, its aliases and this machine's MAC address.
 */
using System;
using System.Windows.Forms;

using System.IO;
using System.Net.NetworkInformation;
using System.Security;
using static QUAVIVIA.LongPathWithRetries;
using File = QUAVIVIA.LongPathWithRetries.File;
using Directory = QUAVIVIA.LongPathWithRetries.Directory;


namespace QUAVIVIA
{
    public partial class License :IDisposable
    {        
        public License(string filepath, WebAccessFTP webAccessFTP=null)
        {
            // VerifyProgramMAC falls back to this alias list when the stored program name differs
            // from the running program's name.
            equivalentProgramNames = getEquivalentProgramNames();
            // The flag stays false while the fields below are decoded and assigned, and is set to
            // true only at the end of a successful parse.
            startDataEntryUnencrypted = false;
            // If the file does not exist, the empty array is kept and the version check below then
            // works on no lines.
            string[] controlInfoL = new string[0];
            if (webAccessFTP == null)
            {
                // The local file is read only when it exists.
                if (File.Exists(filepath, ExceptionTraceNone.Exception))
                {
                    controlInfoL = File.ReadAllLines(filepath, ExceptionTraceNone.Exception);
                }
            }
            else
            {
                // The remote copy is read only when the FTP object reports that it exists.
                if (webAccessFTP.fileExists(filepath, false))
                {
                    controlInfoL = webAccessFTP.readAllLines(filepath, false, false);
                }
            }
            
            // Layout 1.0: serial, program name and version are plain text at indices 1 to 3,
            // followed by 15 encrypted fields at indices 4 to 18, with no run-at-startup line.
            if (ControlInfo.getVersion(controlInfoL[0]) == DottedNumberString.dns_01_00)
            {
                #region
                // For example, a 1.0 file with 18 lines has a highest index of 17, which is below
                // the 18 the parse reads, so it is rejected here.
                if (controlInfoL.Length < 19)
                {
                    throw new FormatException(LanguageDependentStrings.licenseHasNotEnoughLines);
                }
                else
                {
                    // Only the serial, name and version lines are trimmed. The encrypted lines are
                    // kept exactly as read, because they are passed unchanged to the decryption
                    // below.
                    licenseSerialNr = controlInfoL[1].Trim();

                    licenseProgramName = controlInfoL[2].Trim();
                    licenseProgramVersion = new DottedNumberString(controlInfoL[3].Trim());

                    paidLicenseSEnc = controlInfoL[4];
                    temporarilyFreeSEnc = controlInfoL[5];
                    MACAddressEnc = controlInfoL[6];
                    userNameEnc = controlInfoL[7];
                    userEmailEnc = controlInfoL[8];

                    lastProgDownloadDateSEnc = controlInfoL[9];
                    lastLicenseDownloadDateSEnc = controlInfoL[10];
                    licenseValidityDateSEnc = controlInfoL[11];
                    validityGracePeriodDaysSEnc = controlInfoL[12];
                    validityNoticePeriodDaysSEnc = controlInfoL[13];
                    nextValidityNoticeDateSEnc = controlInfoL[14];
                    verifyTemporarilyFreeFreqDaysSEnc = controlInfoL[15];
                    nextTemporarilyFreeCheckDateSEnc = controlInfoL[16];
                    verifyVersionUpFreqDaysSEnc = controlInfoL[17];
                    nextVersionUpCheckDateSEnc = controlInfoL[18];

                    try
                    {
                        // The key is the last three characters of the serial parsed as an integer.
                        // For example, a serial ending in "042" gives key 42. A serial shorter
                        // than three characters, or one whose last three characters are not a
                        // number, ends up in the catch block below.
                        encryptionKey = Convert.ToInt32(licenseSerialNr.Substring(licenseSerialNr.Length - 3, 3));
                    }
                    catch
                    {
                        throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);
                    }

                    // Layout 1.0 decrypts with a final argument of false. Layout 1.1 passes true
                    // and layout 2.0 passes false again, so this argument must match the layout
                    // being read.
                    paidLicenseS = SimpleCoding.simple_decrypt_string(paidLicenseSEnc, encryptionKey, "", false);
                    temporarilyFreeS = SimpleCoding.simple_decrypt_string(temporarilyFreeSEnc, encryptionKey, "", false);
                    MACAddress = SimpleCoding.simple_decrypt_string(MACAddressEnc, encryptionKey, "", false);
                    userName = SimpleCoding.simple_decrypt_string(userNameEnc, encryptionKey, "", false);
                    userEmail = SimpleCoding.simple_decrypt_string(userEmailEnc, encryptionKey, "", false);
                    lastProgDownloadDateS = SimpleCoding.simple_decrypt_string(lastProgDownloadDateSEnc, encryptionKey, "", false);
                    lastLicenseDownloadDateS = SimpleCoding.simple_decrypt_string(lastLicenseDownloadDateSEnc, encryptionKey, "", false);
                    licenseValidityDateS = SimpleCoding.simple_decrypt_string(licenseValidityDateSEnc, encryptionKey, "", false);
                    validityGracePeriodDaysS = SimpleCoding.simple_decrypt_string(validityGracePeriodDaysSEnc, encryptionKey, "", false);
                    validityNoticePeriodDaysS = SimpleCoding.simple_decrypt_string(validityNoticePeriodDaysSEnc, encryptionKey, "", false);
                    nextValidityNoticeDateS = SimpleCoding.simple_decrypt_string(nextValidityNoticeDateSEnc, encryptionKey, "", false);
                    verifyTemporarilyFreeFreqDaysS = SimpleCoding.simple_decrypt_string(verifyTemporarilyFreeFreqDaysSEnc, encryptionKey, "", false);
                    nextTemporarilyFreeCheckDateS = SimpleCoding.simple_decrypt_string(nextTemporarilyFreeCheckDateSEnc, encryptionKey, "", false);
                    verifyVersionUpFreqDaysS = SimpleCoding.simple_decrypt_string(verifyVersionUpFreqDaysSEnc, encryptionKey, "", false);
                    nextVersionUpCheckDateS = SimpleCoding.simple_decrypt_string(nextVersionUpCheckDateSEnc, encryptionKey, "", false);

                    // Only an exact "Y" makes a flag true. Any other decoded text, including "y"
                    // or an empty string, gives false.
                    paidLicense = paidLicenseS == "Y";
                    temporarilyFree = temporarilyFreeS == "Y";
                    lastProgDownloadDateUTC = ControlInfo.dateTimeFromString(lastProgDownloadDateS);
                    lastLicenseDownloadDateUTC = ControlInfo.dateTimeFromString(lastLicenseDownloadDateS);
                    licenseValidityDateUTC = ControlInfo.dateTimeFromString(licenseValidityDateS);
                    // Convert.ToInt16 accepts only -32768 to 32767 and throws for text that is not
                    // numeric. These errors are not caught here and escape the constructor.
                    validityGracePeriodDays = Convert.ToInt16(validityGracePeriodDaysS);
                    validityNoticePeriodDays = Convert.ToInt16(validityNoticePeriodDaysS);
                    nextValidityNoticeDateUTC = ControlInfo.dateTimeFromString(nextValidityNoticeDateS);
                    verifyTemporarilyFreeFreqDays = Convert.ToInt16(verifyTemporarilyFreeFreqDaysS);
                    nextTemporarilyFreeCheckDateUTC = ControlInfo.dateTimeFromString(nextTemporarilyFreeCheckDateS);
                    verifyVersionUpFreqDays = Convert.ToInt16(verifyVersionUpFreqDaysS);
                    nextVersionUpCheckDateUTC = ControlInfo.dateTimeFromString(nextVersionUpCheckDateS);

                    startDataEntryUnencrypted = true;

                    // Layout 1.0 has no run-at-startup line, so the value defaults to off.
                    runAtStartUp = false;

                    // The 1.x layouts have no online-check fields, so they are filled from the
                    // temporarily-free check date and the version-check frequency. This lets
                    // saveLicense, which writes only the 2.0 layout, store usable values.
                    nextOnLineCheckDateSEnc = nextTemporarilyFreeCheckDateSEnc;
                    nextOnLineCheckDateS = nextTemporarilyFreeCheckDateS;
                    nextOnLineCheckDateUTC = nextTemporarilyFreeCheckDateUTC;
                    onlineCheckFreqDaysSEnc = verifyVersionUpFreqDaysSEnc;
                    onlineCheckFreqDaysS = verifyVersionUpFreqDaysS;
                    onlineCheckFreqDays = verifyVersionUpFreqDays;
                    #endregion
                }
            }
            else
            {
                // Layout 1.1 is layout 1.0 with a plain run-at-startup line inserted at index 4.
                // Every later field moves down one position, so 20 lines are needed.
                if (ControlInfo.getVersion(controlInfoL[0]) == DottedNumberString.dns_01_01)
                {
                    #region
                    if (controlInfoL.Length < 20)
                    {
                        throw new FormatException(LanguageDependentStrings.licenseHasNotEnoughLines);
                    }
                    else
                    {
                        licenseSerialNr = controlInfoL[1].Trim();

                        licenseProgramName = controlInfoL[2].Trim();
                        licenseProgramVersion = new DottedNumberString(controlInfoL[3].Trim());

                        // The run-at-startup flag is stored unencrypted, and it is compared to "Y"
                        // without being decrypted.
                        runAtStartUpS = controlInfoL[4];
                        paidLicenseSEnc = controlInfoL[5];
                        temporarilyFreeSEnc = controlInfoL[6];
                        MACAddressEnc = controlInfoL[7];
                        userNameEnc = controlInfoL[8];
                        userEmailEnc = controlInfoL[9];

                        lastProgDownloadDateSEnc = controlInfoL[10];
                        lastLicenseDownloadDateSEnc = controlInfoL[11];
                        licenseValidityDateSEnc = controlInfoL[12];
                        validityGracePeriodDaysSEnc = controlInfoL[13];
                        validityNoticePeriodDaysSEnc = controlInfoL[14];
                        nextValidityNoticeDateSEnc = controlInfoL[15];
                        verifyTemporarilyFreeFreqDaysSEnc = controlInfoL[16];
                        nextTemporarilyFreeCheckDateSEnc = controlInfoL[17];
                        verifyVersionUpFreqDaysSEnc = controlInfoL[18];
                        nextVersionUpCheckDateSEnc = controlInfoL[19];

                        try
                        {
                            encryptionKey = Convert.ToInt32(licenseSerialNr.Substring(licenseSerialNr.Length - 3, 3));
                        }
                        catch
                        {
                            throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);
                        }

                        // Unlike layouts 1.0 and 2.0, layout 1.1 passes true as the final
                        // decryption argument.
                        paidLicenseS = SimpleCoding.simple_decrypt_string(paidLicenseSEnc, encryptionKey, "", true);
                        temporarilyFreeS = SimpleCoding.simple_decrypt_string(temporarilyFreeSEnc, encryptionKey, "", true);
                        MACAddress = SimpleCoding.simple_decrypt_string(MACAddressEnc, encryptionKey, "", true);
                        userName = SimpleCoding.simple_decrypt_string(userNameEnc, encryptionKey, "", true);
                        userEmail = SimpleCoding.simple_decrypt_string(userEmailEnc, encryptionKey, "", true);
                        lastProgDownloadDateS = SimpleCoding.simple_decrypt_string(lastProgDownloadDateSEnc, encryptionKey, "", true);
                        lastLicenseDownloadDateS = SimpleCoding.simple_decrypt_string(lastLicenseDownloadDateSEnc, encryptionKey, "", true);
                        licenseValidityDateS = SimpleCoding.simple_decrypt_string(licenseValidityDateSEnc, encryptionKey, "", true);
                        validityGracePeriodDaysS = SimpleCoding.simple_decrypt_string(validityGracePeriodDaysSEnc, encryptionKey, "", true);
                        validityNoticePeriodDaysS = SimpleCoding.simple_decrypt_string(validityNoticePeriodDaysSEnc, encryptionKey, "", true);
                        nextValidityNoticeDateS = SimpleCoding.simple_decrypt_string(nextValidityNoticeDateSEnc, encryptionKey, "", true);
                        verifyTemporarilyFreeFreqDaysS = SimpleCoding.simple_decrypt_string(verifyTemporarilyFreeFreqDaysSEnc, encryptionKey, "", true);
                        nextTemporarilyFreeCheckDateS = SimpleCoding.simple_decrypt_string(nextTemporarilyFreeCheckDateSEnc, encryptionKey, "", true);
                        verifyVersionUpFreqDaysS = SimpleCoding.simple_decrypt_string(verifyVersionUpFreqDaysSEnc, encryptionKey, "", true);
                        nextVersionUpCheckDateS = SimpleCoding.simple_decrypt_string(nextVersionUpCheckDateSEnc, encryptionKey, "", true);

                        runAtStartUp = runAtStartUpS == "Y";
                        paidLicense = paidLicenseS == "Y";
                        temporarilyFree = temporarilyFreeS == "Y";
                        lastProgDownloadDateUTC = ControlInfo.dateTimeFromString(lastProgDownloadDateS);
                        lastLicenseDownloadDateUTC = ControlInfo.dateTimeFromString(lastLicenseDownloadDateS);
                        licenseValidityDateUTC = ControlInfo.dateTimeFromString(licenseValidityDateS);
                        validityGracePeriodDays = Convert.ToInt16(validityGracePeriodDaysS);
                        validityNoticePeriodDays = Convert.ToInt16(validityNoticePeriodDaysS);
                        nextValidityNoticeDateUTC = ControlInfo.dateTimeFromString(nextValidityNoticeDateS);
                        verifyTemporarilyFreeFreqDays = Convert.ToInt16(verifyTemporarilyFreeFreqDaysS);
                        nextTemporarilyFreeCheckDateUTC = ControlInfo.dateTimeFromString(nextTemporarilyFreeCheckDateS);
                        verifyVersionUpFreqDays = Convert.ToInt16(verifyVersionUpFreqDaysS);
                        nextVersionUpCheckDateUTC = ControlInfo.dateTimeFromString(nextVersionUpCheckDateS);

                        startDataEntryUnencrypted = true;

                        // The same mapping of the 1.x fields onto the 2.0 online-check fields as
                        // in the 1.0 branch.
                        nextOnLineCheckDateSEnc = nextTemporarilyFreeCheckDateSEnc;
                        nextOnLineCheckDateS = nextTemporarilyFreeCheckDateS;
                        nextOnLineCheckDateUTC = nextTemporarilyFreeCheckDateUTC;
                        onlineCheckFreqDaysSEnc = verifyVersionUpFreqDaysSEnc;
                        onlineCheckFreqDaysS = verifyVersionUpFreqDaysS;
                        onlineCheckFreqDays = verifyVersionUpFreqDays;
                    }
                    #endregion
                }
                else
                {
                    // Layout 2.0 keeps the plain serial, name, version and run-at-startup lines.
                    // It then holds encrypted license flags, the MAC address, user name and email,
                    // the validity date, the next notice date, the next online-check date and the
                    // check frequency at indices 5 to 13. An optional encrypted serial-entered
                    // flag sits at index 14. Download dates, grace and notice periods and the
                    // other 1.x check fields are not read.
                    if (ControlInfo.getVersion(controlInfoL[0]) == DottedNumberString.dns_02_00)
                    {
                        #region
                        if (controlInfoL.Length < 14)
                        {
                            throw new FormatException(LanguageDependentStrings.licenseHasNotEnoughLines);
                        }
                        else
                        {
                            licenseSerialNr = controlInfoL[1].Trim();

                            try
                            {
                                // The same key rule as in the 1.x branches. In this branch the key
                                // is derived before any other field is read.
                                encryptionKey = Convert.ToInt32(licenseSerialNr.Substring(licenseSerialNr.Length - 3, 3));
                            }
                            catch
                            {
                                throw new FormatException(LanguageDependentStrings.licenseEncryptionKeyNotFound);
                            }

                            licenseProgramName = controlInfoL[2].Trim();
                            licenseProgramVersion = new DottedNumberString(controlInfoL[3].Trim());

                            runAtStartUpS = controlInfoL[4];
                            paidLicenseSEnc = controlInfoL[5];
                            temporarilyFreeSEnc = controlInfoL[6];
                            MACAddressEnc = controlInfoL[7];
                            userNameEnc = controlInfoL[8];
                            userEmailEnc = controlInfoL[9];

                            licenseValidityDateSEnc = controlInfoL[10];
                            nextValidityNoticeDateSEnc = controlInfoL[11];
                            nextOnLineCheckDateSEnc = controlInfoL[12];
                            onlineCheckFreqDaysSEnc = controlInfoL[13];
                            // serialNrEnteredByUser is assigned while startDataEntryUnencrypted is
                            // temporarily true. The previous flag value is then restored, so the
                            // assignment sees a different flag value than the one kept afterwards.
                            bool startDUu = startDataEntryUnencrypted;
                            startDataEntryUnencrypted = true;
                            serialNrEnteredByUser = false;
                            startDataEntryUnencrypted = startDUu;

                            // A 15th line is present only in files that carry the serial-entered
                            // flag. Its encrypted text is kept so saveLicense can write it back.
                            if (controlInfoL.Length > 14)
                            {
                                serialNrEnteredByUserSEnc = controlInfoL[14];
                            }

                            paidLicenseS = SimpleCoding.simple_decrypt_string(paidLicenseSEnc, encryptionKey, "", false);
                            temporarilyFreeS = SimpleCoding.simple_decrypt_string(temporarilyFreeSEnc, encryptionKey, "", false);
                            MACAddress = SimpleCoding.simple_decrypt_string(MACAddressEnc, encryptionKey, "", false);
                            userName = SimpleCoding.simple_decrypt_string(userNameEnc, encryptionKey, "", false);
                            userEmail = SimpleCoding.simple_decrypt_string(userEmailEnc, encryptionKey, "", false);
                            licenseValidityDateS = SimpleCoding.simple_decrypt_string(licenseValidityDateSEnc, encryptionKey, "", false);
                            nextValidityNoticeDateS = SimpleCoding.simple_decrypt_string(nextValidityNoticeDateSEnc, encryptionKey, "", false);
                            nextOnLineCheckDateS = SimpleCoding.simple_decrypt_string(nextOnLineCheckDateSEnc, encryptionKey, "", false);
                            onlineCheckFreqDaysS = SimpleCoding.simple_decrypt_string(onlineCheckFreqDaysSEnc, encryptionKey, "", false);

                            if (controlInfoL.Length > 14)
                            {
                                serialNrEnteredByUserS = SimpleCoding.simple_decrypt_string(serialNrEnteredByUserSEnc, encryptionKey, "", false);
                                serialNrEnteredByUser = serialNrEnteredByUserS == "Y";

                            }
                            else
                            {
                                // A 2.0 file without the 15th line is treated as having a
                                // user-entered serial, so VerifySerialNrEnteredByUser passes for
                                // it.
                                serialNrEnteredByUser = true;   // keep compatibility
                            }

                            runAtStartUp = runAtStartUpS == "Y";
                            paidLicense = paidLicenseS == "Y";
                            temporarilyFree = temporarilyFreeS == "Y";
                            licenseValidityDateUTC = ControlInfo.dateTimeFromString(licenseValidityDateS);
                            nextValidityNoticeDateUTC = ControlInfo.dateTimeFromString(nextValidityNoticeDateS);
                            nextOnLineCheckDateUTC = ControlInfo.dateTimeFromString(nextOnLineCheckDateS);
                            // Only the frequency is numeric in this layout. The same Int16 range
                            // limit applies.
                            onlineCheckFreqDays = Convert.ToInt16(onlineCheckFreqDaysS);

                            startDataEntryUnencrypted = true;
                        }
                        #endregion
                    }
                    else
                    {
                        // The message includes the raw first line, so an unknown version string
                        // shows up as it was read.
                        throw new FormatException(string.Format(LanguageDependentStrings.licenseVersionNotSupportedFormat, controlInfoL[0]));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a license directly from decoded values and assigns them to the same members the
        /// file constructor sets. The discreet argument ends up as the serial-entered flag.
        /// </summary>
        public License(string licenseSerialNrP,
            string programNameP,
            DottedNumberString programVersionP,
            bool runAtStartUpP,
            bool paidLicenseP,
            bool temporarilyFreeP,
            string MACAddressP,
            string userNameP,
            string userEmailP,
            DateTime licenseValidityDateUTCP,
            DateTime nextValidityNoticeDateUTCP,
            DateTime nextOnLineCheckDateUTCP,
            int onlineCheckFreqDaysP,
            bool discreet = false)
        {
            // Here the alias list is looked up for the given program name rather than through the
            // parameterless call.
            equivalentProgramNames = getEquivalentProgramNames(programNameP);

            this.licenseSerialNr = licenseSerialNrP;

            this.licenseProgramName = programNameP;
            this.licenseProgramVersion = programVersionP;
            this.runAtStartUp = runAtStartUpP;
            this.paidLicense = paidLicenseP;
            this.temporarilyFree = temporarilyFreeP;
            this.MACAddress = MACAddressP;
            this.userName = userNameP;
            this.userEmail = userEmailP;

            this.licenseValidityDateUTC = licenseValidityDateUTCP;
            this.nextValidityNoticeDateUTC = nextValidityNoticeDateUTCP;
            this.nextOnLineCheckDateUTC = nextOnLineCheckDateUTCP;
            this.onlineCheckFreqDays = onlineCheckFreqDaysP;
            // The discreet parameter is what VerifySerialNrEnteredByUser later checks.
            this.serialNrEnteredByUser = discreet;
        }

        /// <summary>
        /// Generates the serial from the current UTC time formatted with
        /// ControlInfo.licenseSerialNumberDateFormat, then passes every other value to the
        /// constructor above. The last three characters of that formatted text become the
        /// decryption key when the license is read back.
        /// </summary>
        public License(string programNameP,
            DottedNumberString programVersionP,
            bool runAtStartUpP,
            bool paidLicenseP,
            bool temporarilyFreeP,
            string MACAddressP,
            string userNameP,
            string userEmailP,
            DateTime licenseValidityDateUTCP,
            DateTime nextValidityNoticeDateUTCP,
            DateTime nextOnLineCheckDateUTCP,
            int onlineCheckFreqDaysP,
            bool serialNrEnteredByUserP = false)
            : this(string.Format(ControlInfo.licenseSerialNumberDateFormat, DateTime.UtcNow), programNameP, programVersionP, runAtStartUpP, paidLicenseP, temporarilyFreeP, MACAddressP, userNameP, userEmailP, licenseValidityDateUTCP, nextValidityNoticeDateUTCP, nextOnLineCheckDateUTCP, onlineCheckFreqDaysP, serialNrEnteredByUserP)
        {
            // This replaces the alias list that the chained constructor built from programNameP
            // with the result of the parameterless lookup.
            equivalentProgramNames = getEquivalentProgramNames();
        }
 
        /// <summary>
        /// Saves with default arguments only when licenseChanged is set. saveLicense clears the
        /// flag and deleteLicense sets it, so disposing after a delete calls saveLicense with its
        /// defaults.
        /// </summary>
        public void Dispose()
        {
            if (licenseChanged)
            {
                saveLicense();
            }
        }

        /// <summary>
        /// Builds the file name from the program name, serial and MAC address. With program "P",
        /// serial "S" and MAC "M", the three results are P_S_M, P_S and P_M, each followed by the
        /// license extension.
        /// </summary>
        public string constructLicenseFilename(bool withSerial = true, bool withMACaddress = false)
        {
            // Asking for neither part falls back to the serial-only name, so a name always
            // contains at least one identifier.
            if (!withSerial && !withMACaddress)
            {
                withSerial = true;
            }
            if (withSerial)
            {
                if (withMACaddress)
                {
                    return licenseProgramName + "_" + licenseSerialNr + "_" + MACAddress + FileNames.licenseFilenameExtension;
                }
                else
                {
                    return licenseProgramName + "_" + licenseSerialNr + FileNames.licenseFilenameExtension;
                }
            }
            else
            {
                return licenseProgramName + "_" + MACAddress + FileNames.licenseFilenameExtension;
            }
        }
        /// <summary>
        /// Static variant that takes the parts as strings, where an empty string means the part is
        /// left out. Passing neither a serial nor a MAC address throws ArgumentException instead of
        /// falling back.
        /// </summary>
        public static string constructLicenseFilename(string licenseProgName, string serial = "", string MACaddress = "")
        {
            if (serial == "" && MACaddress == "")
            {
                throw new ArgumentException(string.Format(LanguageDependentStrings.licenseNameWithoutSerialAndWithoutMACaddressFormat, licenseProgName));
            }
            // Only the empty string counts as missing. Any other value, including whitespace, is
            // joined into the name.
            if (serial == "")
            {
                return licenseProgName + "_" + MACaddress + FileNames.licenseFilenameExtension;
            }
            else if (MACaddress == "")
            {
                return licenseProgName + "_" + serial + FileNames.licenseFilenameExtension;
            }
            else
            {
                return licenseProgName + "_" + serial + "_" + MACaddress + FileNames.licenseFilenameExtension;
            }
        }

        /// <summary>
        /// Writes the license in the 2.0 layout and returns whether any FTP upload succeeded. It
        /// returns true when no upload is attempted. With the default empty filepath, the files go
        /// to the user licenses directory under the serial-only and serial-plus-MAC names.
        /// </summary>
        public bool saveLicense(string filepath = "", bool updateFtpFile = false, bool onlySaveToFtp = false, bool onlyWithMAC = true)  // if no filepath default is used
        {
            // The 2.0 layout is always written whatever layout was read, so saving a 1.x license
            // stores it as 2.0.
            string[] controlInfo = new string[15];

            // The reading constructor compares this first line against dns_02_00 to choose the 2.0
            // layout.
            controlInfo[0] = ControlInfo.version + "2.0";
            
            controlInfo[1] = licenseSerialNr;
            controlInfo[2] = licenseProgramName;
            controlInfo[3] = licenseProgramVersion.ToString();
            
            // The encrypted text fields are written as they are held, not re-encrypted from the
            // decoded values. They must therefore already be set, either from the file read or
            // elsewhere in the class. Run-at-startup is written as plain text.
            controlInfo[4] = runAtStartUpS;
            controlInfo[5] = paidLicenseSEnc;
            controlInfo[6] = temporarilyFreeSEnc;
            controlInfo[7] = MACAddressEnc;
            controlInfo[8] = userNameEnc;
            controlInfo[9] = userEmailEnc;
            
            controlInfo[10] = licenseValidityDateSEnc;
            controlInfo[11] = nextValidityNoticeDateSEnc;
            controlInfo[12] = nextOnLineCheckDateSEnc;
            controlInfo[13] = onlineCheckFreqDaysSEnc;
            controlInfo[14] = serialNrEnteredByUserSEnc;



            // This stays true when nothing is uploaded, so a purely local save reports success.
            bool uploaded = true;

            // Captured before filepath may be replaced by the default path below.
            bool filepathSpecified = filepath != "";
            string licFilenameWithSerialNoMac = constructLicenseFilename(true, false);
            string licFilenameWithSerialAndMac = constructLicenseFilename(true, true);

            if (!onlySaveToFtp)
            {
                // first save locally
                string localSerialInfoDomain = "";
                // With the default path, filepath becomes the serial-only file and
                // localSerialInfoDomain becomes the serial-plus-MAC file in the same directory.
                if (filepath == "")     // save with and without MAC in default dir
                {
                    filepath = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialNoMac;
                    localSerialInfoDomain = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialAndMac;
                }

                // The target directory is created before any write.
                Directory.CreateDirectory(Path.GetDirectoryName(filepath), ExceptionTraceNone.Exception);

                // The serial-only or caller-given file is written only when the caller gave a path
                // or onlyWithMAC is false. With all defaults, only the serial-plus-MAC file is
                // written locally.
                if (filepathSpecified || !onlyWithMAC)
                {
                    File.WriteAllLines(filepath, controlInfo, true, ExceptionTraceNone.Exception);
                    if (DebugTrace.verboseLevel >= 10)
                    {
                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 19953\r\nLicense saved to " + filepath);
                    }
                }
                // The serial-plus-MAC copy is written only for the default location. A
                // caller-given path produces just that one file.
                if (localSerialInfoDomain != "" && !filepathSpecified)
                {
                    File.WriteAllLines(localSerialInfoDomain, controlInfo, true, ExceptionTraceNone.Exception);
                    if (DebugTrace.verboseLevel >= 10)
                    {
                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 19959\r\nLicense saved to " + localSerialInfoDomain);
                    }
                }

                // Any exception from the FTP work is caught and turns the result to false. The
                // local files written above are kept either way.
                if (updateFtpFile)
                {
                    try
                    {
                        // then save on ftp
                        using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                        {
                            string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;
                            // Reset so the result reflects only the uploads below.
                            uploaded = false;

                            // With onlyWithMAC set, the serial-only FTP name is not uploaded.
                            // Otherwise the file at filepath is uploaded under that name.
                            if (onlyWithMAC)
                            {
                                FTP.deleteFile(filepath);
                            }
                            else
                            {
                                uploaded = FTP.upload(serialInfoDomainFtp, filepath);
                            }

                            serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialAndMac;
                            // The serial-plus-MAC copy is uploaded from localSerialInfoDomain,
                            // which is set only when the default location was used.
                            bool uploaded2 = FTP.upload(serialInfoDomainFtp, localSerialInfoDomain);
                            // The result is true if either upload succeeded. For example, false
                            // for the serial-only upload and true here gives true.
                            uploaded |= uploaded2;

                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 19981\r\nLicense uploaded to " + serialInfoDomainFtp);
                            }
                        }
                    }
                    catch
                    {
                        uploaded = false;
                    }
                }
            }
            else
            {
                // only on ftp 
                string tempFtpLicense = TempFile.getTempFileName("x.tmp");
                // In this branch filepath is ignored. The lines go to a temporary file, which is
                // uploaded and then deleted.
                File.WriteAllLines(tempFtpLicense, controlInfo, true, ExceptionTraceNone.Exception);
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 19992\r\ntemp license saved to " + tempFtpLicense);
                }

                using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                {
                    string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;
                    // Starts false, so a failure of every upload attempted here returns false.
                    uploaded = false;

                    // The serial-only name is uploaded only when onlyWithMAC is false. The
                    // serial-plus-MAC name below is always uploaded.
                    if (!onlyWithMAC)
                    {
                        uploaded = FTP.upload(serialInfoDomainFtp, tempFtpLicense);
                    }

                    serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialAndMac;
                    bool uploaded2 = FTP.upload(serialInfoDomainFtp, tempFtpLicense);
                    uploaded |= uploaded2;

                    if (DebugTrace.verboseLevel >= 10)
                    {
                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20003\r\nLicense uploaded to " + serialInfoDomainFtp);
                    }
                }
                // The temporary file is removed after the FTP connection has been disposed.
                File.Delete(tempFtpLicense, ExceptionTraceNone.Exception);
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20007\r\ntemp license deleted");
                }
            }
            // Cleared only when no exception escaped, so Dispose will not save again after a
            // successful save.
            licenseChanged = false;
            return uploaded;
        }

        /// <summary>
        /// Removes the license files in two passes, locally unless onlyDeleteOnFtp is set, and on
        /// FTP when tryDeleteOnFtp or onlyDeleteOnFtp is set. The license is then marked as
        /// changed.
        /// </summary>
        public void deleteLicense(string filepath = "", bool tryDeleteOnFtp = false, bool onlyDeleteOnFtp = false)
        {
            string licFilenameWithSerialNoMac = constructLicenseFilename(true, false);
            string licFilenameWithSerialAndMac = constructLicenseFilename(true, true);

            if (!onlyDeleteOnFtp)
            {
                string localSerialInfoDomain = "";
                // With no path given, both the serial-only and serial-plus-MAC local files in the
                // user licenses directory are targeted. A caller-given path targets only that
                // file.
                if (filepath == "")
                {
                    filepath = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialNoMac;
                    localSerialInfoDomain = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialAndMac;
                }

                // The directory is created before the deletes.
                Directory.CreateDirectory(Path.GetDirectoryName(filepath), ExceptionTraceNone.Exception);

                File.Delete(filepath, ExceptionTraceNone.Exception);
                File.Delete(localSerialInfoDomain, ExceptionTraceNone.Exception);
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20030\r\nLicense deleted: " + filepath);
                }

                // Each FTP delete has its own try block, so a failure on the first name does not
                // stop the attempt on the second.
                if (tryDeleteOnFtp)
                {
                    using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                    {
                        string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;

                        try
                        {
                            FTP.deleteFile(serialInfoDomainFtp);
                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20040\r\nLicense deleted: " + serialInfoDomainFtp);
                            }
                        }
                        catch { }
                        serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialAndMac;
                        try
                        {
                            FTP.deleteFile(serialInfoDomainFtp);
                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20048\r\nLicense deleted: " + serialInfoDomainFtp);
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // only on ftp 


                using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                {
                    // FTP-only pass: both FTP names are tried, and errors are ignored.
                    string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;

                    try
                    {
                        FTP.deleteFile(serialInfoDomainFtp);
                        if (DebugTrace.verboseLevel >= 10)
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20063\r\nLicense deleted: " + serialInfoDomainFtp);
                        }
                    }
                    catch { }

                    serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialAndMac;
                    try
                    {
                        FTP.deleteFile(serialInfoDomainFtp);
                        if (DebugTrace.verboseLevel >= 10)
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20072\r\nLicense deleted: " + serialInfoDomainFtp);
                        }
                    }
                    catch { }
                }
            }


            // The second pass reuses this variable for the serial-plus-MAC name, so both names it
            // builds below are the serial-plus-MAC name.
            licFilenameWithSerialNoMac = constructLicenseFilename(true, true);

            if (!onlyDeleteOnFtp)
            {
                string localSerialInfoDomain = "";
                // The first pass already filled in filepath whenever it was empty, so this branch
                // is never entered. localSerialInfoDomain therefore stays empty, and the local
                // delete repeats the first pass's filepath.
                if (filepath == "")
                {
                    filepath = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialNoMac;
                    localSerialInfoDomain = FileNames.userLicensesDir + Path.DirectorySeparatorChar + licFilenameWithSerialAndMac;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(filepath), ExceptionTraceNone.Exception);

                File.Delete(filepath, ExceptionTraceNone.Exception);

                File.Delete(localSerialInfoDomain, ExceptionTraceNone.Exception);

                if (tryDeleteOnFtp)
                {
                    using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                    {
                        // Both FTP deletes in this block target the serial-plus-MAC name.
                        string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;

                        try
                        {
                            FTP.deleteFile(serialInfoDomainFtp);
                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20102\r\nLicense deleted: " + serialInfoDomainFtp);
                            }
                        }
                        catch { }
                        serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialAndMac;
                        try
                        {
                            FTP.deleteFile(serialInfoDomainFtp);
                            if (DebugTrace.verboseLevel >= 10)
                            {
                                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20110\r\nLicense deleted: " + serialInfoDomainFtp);
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // only on ftp 
                using (WebAccessFTP FTP = new WebAccessFTP("jp"))
                {
                    // This FTP delete has no try block, so an FTP error here propagates and the
                    // changed flag below is not set.
                    string serialInfoDomainFtp = FileNames.licensesDirFtp + "/" + licFilenameWithSerialNoMac;

                    FTP.deleteFile(serialInfoDomainFtp);
                    if (DebugTrace.verboseLevel >= 10)
                    {
                        DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20123\r\nLicense deleted: " + serialInfoDomainFtp);
                    }
                }
            }
            // Marks the license as changed, which makes Dispose call saveLicense.
            licenseChanged = true;
        }

        /// <summary>
        /// Returns true only when the stored program name matches the running program or one of its
        /// aliases, and the stored MAC address is empty or belongs to this machine. A failed name
        /// check returns before the MAC address is examined.
        /// </summary>
        public bool VerifyProgramMAC()
        {
            bool pgmNameVerified = licenseProgramName == ExecutingProgram.ProgramName;
            if (!pgmNameVerified)       // allow an alias at least if mac address is okay
            {
                if (DebugTrace.verboseLevel >= 90)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20138\r\nProgramName check FAILED vs primary name: <" + licenseProgramName + "> vs <" + ExecutingProgram.ProgramName + ">");
                }
                // The loop does not stop at a match. Every alias is compared and traced at verbose
                // level 90 or above, and any single match makes the name check pass.
                for (int i = 0; i < equivalentProgramNames.Length; i++)
                {
                    bool thisWorked = (licenseProgramName == equivalentProgramNames[i]);
                    if (DebugTrace.verboseLevel >= 90)
                    {
                        if (thisWorked)
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20148\r\nProgramName check succeeded vs equivalent name: <" + licenseProgramName + "> vs <" + equivalentProgramNames[i] + ">");
                        }
                        else
                        {
                            DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20154\r\nProgramName check FAILED vs equivalent name: <" + licenseProgramName + "> vs <" + equivalentProgramNames[i] + ">");
                        }
                    }
                    pgmNameVerified |= thisWorked;
                }
            }

            if (!pgmNameVerified)
            {
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20164\r\nProgramName check FAILED: <" + licenseProgramName + "> vs <" + ExecutingProgram.ProgramName + ">");
                }
                return false;
            }
            if (DebugTrace.verboseLevel >= 10)
            {
                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20169\r\nProgramName check PASSED ( executing <" + ExecutingProgram.ProgramName + ">");
            }

            // An empty stored MAC address skips the hardware check, so such a license is not bound
            // to one machine.
            if (MACAddress != "" && !MacAddresses.VerifyMacAddressThis(MACAddress))
            {
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20174\r\nMAC Address check FAILED");
                }
                return false;
            }
            if (DebugTrace.verboseLevel >= 10)
            {
                DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20178\r\nMAC Address check PASSED");
            }

            return true;
        }

        /// <summary>
        /// Returns the serial-entered flag and traces when it is false. Layout 2.0 files without
        /// the optional 15th line were given true on load, so they pass here.
        /// </summary>
        public bool VerifySerialNrEnteredByUser()
        {
            if (!serialNrEnteredByUser)
            {
                if (DebugTrace.verboseLevel >= 10)
                {
                    DebugTrace.Trace("TopLevelClasses.cs - 2023-11-29 11:46 - line 20189\r\nSerialNr never entered by User");
                }
                return false;
            }
            return true;
        }
    }

}
