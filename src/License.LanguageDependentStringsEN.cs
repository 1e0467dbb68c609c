/*
 * Holds the English user-facing texts of the License class as public static string fields of a
 * nested static class, plus one Dutch message that a method of a sibling nested class builds on
 * request. The texts cover license verification results, status-file and FTP publishing outcomes,
 * installation results, and the captions and labels of the license forms. Fields that contain {n}
 * placeholders are composite format strings: string.Format needs at least one argument more than
 * the highest index, or it throws a FormatException. The fields are not readonly, so any code can
 * replace a text at run time, and every later reader sees the new value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net;
using System.Net.Http;
using System.IO.Compression;
using FluentFTP;
using System.ComponentModel;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public static partial class LanguageDependentStringsEN
        {
            /// <summary>
            /// The single {0} ends the sentence after 'for'. Formatting needs exactly one argument
            /// here, and calling string.Format with none throws.
            /// </summary>
            public static string verifyingLicenseFormat = "Verifying the Software License for {0}";
            /// <summary>
            /// No placeholder, so the message does not say whether the file was missing or empty;
            /// both cases share this one text.
            /// </summary>
            public static string SwStatusFileFtpEmptyNonExisting = "The SoftwareStatusFile on the FTP does not exist or is empty";
            /// <summary>
            /// Takes two arguments in order, {0} the supported version and {1} the detected one.
            /// For example, string.Format(text, 2, 3) reads 'only supports version 2 ... Version 3
            /// detected.', and swapping the arguments reverses the meaning.
            /// </summary>
            public static string SwStatusFileFtpHasWrongVersionFormat = "The software only supports version {0} of the SoftwareStatusFile. Version {1} detected.";
            /// <summary>
            /// Ends with a colon and a space and has no placeholder, so the syntax detail has to be
            /// concatenated after it rather than formatted into it.
            /// </summary>
            public static string SwStatusFileFtpHasWrongSyntax = "The SoftwareStatusFile on the FTP has a wrong syntax: ";
            public static string SwStatusFileFtpNotWritten = "The SoftwareStatusFile could not be written back to the FTP site";
            /// <summary>
            /// The \r\n moves the directory to its own line, and the text itself wraps {0} in angle
            /// brackets. The argument should therefore be the bare path, or the brackets appear
            /// twice.
            /// </summary>
            public static string swPublishDirectoryNonExistingFormat = "The Directory with the Published Software Doesn't Exist\r\n<{0}>";
            public static string updatingSwStatusFileFailed = "Updating the SoftwareStatusFile on the FTP failed.";
            public static string updatingSwStatusFileSucceeded = "Updating the SoftwareStatusFile on the FTP succeeded.";
            /// <summary>
            /// The second sentence states that existing dongle licenses were deleted, so the text
            /// is only accurate where that deletion actually happened.
            /// </summary>
            public static string creatingDongleLicensesFailed = "Creating dongle licenses on the FTP failed. Existing dongle licenses deleted.";
            public static string creatingDongleLicensesSucceeded = "Creating dongle licenses on the FTP succeeded.";
            public static string swPublishingFailed = "The publishing of the software failed.";
            /// <summary>
            /// Success and failure texts come in pairs for installing, copying and FTP publishing.
            /// None has a placeholder, so none carries detail about the cause of a failure.
            /// </summary>
            public static string installOnPCSucceeded = "The installation of the SW on the PC succeeded";
            public static string installOnPCFailed = "The installation of the SW on the PC failed";
            public static string copySWOnPCFailed = "The software failed to be copied to the PC";
            public static string copySWOnPCSucceeded = "The software was successfully copied to the PC";
            public static string swPublishedOnFTP = "The software was published to the FTP site";
            public static string swPublishOnFTPFailed = "The software publication to the FTP site failed";
            /// <summary>
            /// The target directory name is literal text, not a placeholder, and the \r\n splits
            /// the two destinations across lines.
            /// </summary>
            public static string swPublished = "The SoftwareStatusFile was published to the FTP site and\r\nto the QUAVIVIA_Program_Files directory of this PC";
            /// <summary>
            /// Same layout as the publish-directory message: {0} sits on a second line between
            /// angle brackets.
            /// </summary>
            public static string swInstallerNotFoundFormat = "The software installer was not found in its expected location\r\n<{0}>";



            /// <summary>
            /// {0} receives the unsupported format value and is placed after the colon.
            /// </summary>
            public static string licenseVersionNotSupportedFormat = "The license file has a not-supported format: {0}";
            /// <summary>
            /// Only one argument, the program, even though the sentence mentions both a serial
            /// number and a MAC address.
            /// </summary>
            public static string licenseNameWithoutSerialAndWithoutMACaddressFormat = "The license for program {0} is checked without a serialNr nor a MACaddress";
            public static string licenseHasNotEnoughLines = "The license file has not enough lines to be valid";
            /// <summary>
            /// Carries no cause or value, so the failing input is not visible from this text alone.
            /// </summary>
            public static string licenseEncryptionKeyNotFound = "The license encryption key could not be extracted.";


            /// <summary>
            /// These three rejection texts, one per mismatched check, have no placeholders, so the
            /// mismatching value itself is not shown to the user.
            /// </summary>
            public static string licNotAcceptedMACAddress = "License not accepted because of not-matching MAC Address";
            public static string licNotAcceptedProgramName = "License not accepted because of not-matching Program Name";
            public static string licNotAcceptedProgramVersion = "License not accepted because of not-matching Program Version";
            /// <summary>
            /// The apostrophes are ordinary characters. Only braces would need doubling, and this
            /// text has none.
            /// </summary>
            public static string licRejectedBecauseOfFtpAccessProblem = "The status of this 'temporarily Free' license could not be verified because the QUAVIVIA FTP site could not be accessed";
            public static string licNotValidNotUpgradeable = "The license is not valid anymore and is not upgradeable. Please contact QUAVIVIA Software if you want to keep using similar software.";
            public static string licNotValidButUpgradeableFree = "The license is not valid anymore but is upgradeable free-of-charge.\r\nYou will have to download the newest version of the software";
            public static string licNotValidButUpgradeableShort = "License not valid but upgradeable";
            /// <summary>
            /// Ends with a yes/no question mark after a \r\n, which separates the statement from
            /// the question.
            /// </summary>
            public static string licNotValidButUpgradeableFreeDownloadNow = "The license is not valid anymore but is upgradeable free-of-charge. Your license has been upgraded automatically.\r\nDo you want to download the newest version of the software now?";
            public static string licValidButUpgradeableShort = "License valid but can be upgraded";
            /// <summary>
            /// Repeats the second part of the not-valid variant without its opening sentence, again
            /// ending in a question.
            /// </summary>
            public static string licValidButUpgradeableFreeDownloadNow = "Your license has been upgraded automatically.\r\nDo you want to download the newest version of the software now?";
            /// <summary>
            /// Doubled \r\n pairs produce a blank line between paragraphs. The text has no
            /// placeholders and no braces, so formatting leaves it unchanged.
            /// </summary>
            public static string licValidButNotFreeOrNotEasilyUpgradeable = "The license is still valid but QUAVIVIA Software has marked it necessary to upgrade this version of the software.\r\nYou are allowed to keep using this version of the software till the license needs to be renewed, but please be\r\nnotified that problems might have been found that compromise the integrity of yor data.\r\n\r\nAs the software cannot be upgraded automatically, please contact QUAVIVIA Software for the conditions and procedures of ann upgrade.";
            /// <summary>
            /// {0} is the version upgraded to. Formatting with "2.1" gives 'upgraded without extra
            /// cost to version 2.1 of this software'.
            /// </summary>
            public static string licHasBeenUpgradedFormat = "Your license has been upgraded without extra cost to version {0} of this software";
            public static string licValidButUpgradeableFree = "The license is still valid but is upgradeable free-of-charge. Your license has been upgraded automatically.\r\nYou can download the newest version of the software";
            public static string licValidButUpgradeable = "The license is still valid but is upgradeable.\r\nYou can download the newest version of the software and download an appropriate license.";
            public static string licUpgradeNotChecked = "It could not be verified if this software needs to be upgraded or not (possibly because of the inability to access the internet).\r\nAs this is not a paid license, operation of the software will stop till the upgrade status can be verified.";
            /// <summary>
            /// {0:yyyy-MM-dd HH:mm} renders a DateTime on a 24-hour clock without seconds. The
            /// '(UTC)' after it is plain text and converts nothing, so the argument must already be
            /// in UTC for the message to be correct.
            /// </summary>
            public static string licAndGraceExpiredFormat = "Your licensed expired on {0:yyyy-MM-dd HH:mm} (UTC). The grace period has expired as well.\r\nYou will have to arrange and download a new license.";
            /// <summary>
            /// Needs two DateTime arguments: {0} the expiry and {1} the end of the grace period,
            /// both in the same pattern and both labelled UTC. Passing only one throws a
            /// FormatException.
            /// </summary>
            public static string licExpiredGraceNotFormat = "Your licensed expired on {0:yyyy-MM-dd HH:mm} (UTC).\r\nYou should arrange and download a new license.\r\nThere will be a grace period till {1:yyyy-MM-dd HH:mm} (UTC).\r\nIf you upgrade your license during the grace period, the program will keep working.";
            /// <summary>
            /// Single DateTime argument in the same pattern and with the same literal UTC label as
            /// the two expiry messages.
            /// </summary>
            public static string licWillExpireFormat = "Your licensed will expire on {0:yyyy-MM-dd HH:mm} (UTC).\r\nYou should arrange for and download a new license by that time in order to keep using this software.";
	        public static string cannotDownloadSwOnItself = "New software cannot be downloaded while the program is running";
            public static string softwareUpdatedByNewProgram = "The software was updated with a newer program having a slightly different name.\r\nYou might have to replace existing shortcuts to the software you are using.";
	        /// <summary>
	        /// {0} receives the whole list of extensions as one string, and the text itself ends
	        /// with a \r\n.
	        /// </summary>
	        public static string softwareWithAssociatedFileExtensionsFormat = "The newly installed software can work with following file extensions: {0}.\r\nYou need to associated these file extensions with this software in order to use all features.\r\nStart -> Settings -> Apps -> Default apps -> type extension (with dot)\r\nhttps://www.youtube.com/watch?v=dqn8AVT8q78\r\n";
            /// <summary>
            /// The '2' is literal text, not a placeholder or a count taken from anywhere.
            /// </summary>
            public static string softwareWillBeUpdated = "The software will be updated. Momentarily 2 versions might be running, but the older version will automatically quit.";
            public static string enteredLicKeyNotValid = "The license key you entered is not known by the QUAVIVIA Software license server. Please make sure you did not mistype.\r\nIf this problems persists, please ask for a license once more.";
            public static string newlyRegisterdLicenseActive = "Your newly registered license is active.";
            public static string preparingEntryForm = "We are preparing the form to enter your licensing code";

            /// <summary>
            /// Three arguments: {0} the addressee, {1} the program and {2} the key. The text wraps
            /// the key in '&lt;' and '&gt;' and tells the reader to leave those out. A key
            /// containing braces is still fine, because string.Format parses only the format
            /// string, not its arguments, for placeholders.
            /// </summary>
            public static string licenseKeyMessageBodyFormat = "Dear {0},\r\n\r\nThank you for acquiring a license for {1}.\r\nPlease enter the license key (without '<' and '>') in the approriate program dialog.\r\nPlease keep a safe copy of this license key as you might need it for future re-installations or\r\ncommunications with QUAVIVIA Software.\r\n\r\nlicense key: <{2}>\r\n\r\nThis license is only valid for a limited time, but as long as the software is free-of-charge,\r\nit will be automatically extended.\r\n\r\nAlex MORGAN\r\nQUAVIVIA Software\r\nsoftware@vendor.example\r\nurl: www.vendor.example";
            public static string noLicensesWithMatchingCharacteristicsFound = "No Licenses With Matching Characteristics Found";
            public static string licenseFileNotFound = "The License File Was Not Found";
            public static string licenseFileFTPNotFound = "The License File Was Not Found on the FTP";


            public static string noTrialLicensePossible = "This software does not allow trial licenses. Please contact QUAVIVIA Software.";
            /// <summary>
            /// Fixed captions from here on end with a colon and have no placeholders.
            /// </summary>
            public static string lProgramName = "Program Name:";
            public static string lProgramVersion = "Program Version:";
            public static string lPaidLicense = "Paid License:";
            public static string lTemporarilyFree = "Temporarily Free:";
            public static string lMACAddress = "MAC Address:";
            public static string lUserName = "User Name:";
            public static string lUserEmail = "User Email:";
            public static string tbUserFullNamePH = "User's Full Name";
            public static string tbUserEmailPH = "User's Email Address";
            public static string tbLicenseKeyPH = "License Key";
            /// <summary>
            /// The caption does not say whether the date shown beside it is UTC, unlike the expiry
            /// messages.
            /// </summary>
            public static string lLicenseValidityDate = "License Valid Till:";
            public static string lNextValidityNoticeDate = "License Validity Notice:";
            public static string lOnlineCheckFreqDays = "Online Check Freq(days):";
            public static string lNextOnlineCheckDate = "Next Online Check Date:";
            public static string bSaveUpdates = "Save Updates of Selected Licenses";
            public static string bSelectLicense = "Select License";
            public static string cbAllowChanges = "Allow Changes";
            public static string bCloseForm = "Close Form";
            /// <summary>
            /// Every \r\n forces a line break at a fixed point, and the long block contains no
            /// braces, so it passes through string.Format unchanged.
            /// </summary>
            public static string lDisclaimer = "DISCLAIMER\r\n============\r\nTHE SOFTWARE IS PROVIDED BY THE COPYRIGHT HOLDERS AND CONTRIBUTORS 'AS IS' AND ANY EXPRESS OR IMPLIED WARRANTIES, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED \r\nWARRANTIES OF MERCHANTABILITY AND FITNESS FOR A PARTICULAR PURPOSE ARE DISCLAIMED. IN NO EVENT SHALL THE COPYRIGHT OWNER OR CONTRIBUTORS BE LIABLE FOR ANY \r\nDIRECT, INDIRECT, INCIDENTAL, SPECIAL, EXEMPLARY, OR CONSEQUENTIAL DAMAGES (INCLUDING, BUT NOT LIMITED TO, PROCUREMENT OF SUBSTITUTE GOODS OR SERVICES; LOSS OF \r\nUSE, DATA, OR PROFITS; OR BUSINESS INTERRUPTION) HOWEVER CAUSED AND ON ANY THEORY OF LIABILITY, WHETHER IN CONTRACT, STRICT LIABILITY, OR TORT (INCLUDING \r\nNEGLIGENCE OR OTHERWISE) ARISING IN ANY WAY OUT OF THE USE OF THIS SOFTWARE, EVEN IF ADVISED OF THE POSSIBILITY OF SUCH DAMAGE.\r\n\r\nQUAVIVIA Software RESERVES THE RIGHT TO DISABLE AT ANY TIME WITHOUT NOTIFICATION ANY FREE-OF-CHARGE SOFTWARE PRODUCTS (MAKING THEM NON-FUNCTIONAL). \r\n\r\nTHE DESIGNERS GUARANTEE THAT IT IS THEIR EXPLICIT INTENTION NOT TO GATHER ANY INFORMATION FROM THE USER BEYOND WHAT IS NEEDED FOR THE EXPLICIT AND CLEAR \r\nPURPOSE OF THE SOFTWARE OR WHAT IS NEEDED TO PROVIDE SUPPORT AND PRIVACY TO THE USER. ALL COLLECTED INFORMATION WILL BE TREATED WITH REASONALBE LEVELS \r\nOF SECURITY AS IS WITHIN THE SCOPE OF A SMALL INDIVIDUAL SOFTWARE DESIGNER.";
            public static string lForQUAVIVIASoftware = "For QUAVIVIA Software,\r\nAlex MORGAN\r\nsoftware@vendor.example\r\nwww.vendor.example";
            public static string bCancel = "CANCEL";
            public static string bVerifyLicenseKey = "VERIFY THE LICENSE KEY";
            /// <summary>
            /// The \r\n breaks the sentence before its last clause.
            /// </summary>
            public static string lIntroReq = "By requesting a license or a trial-license for the software mentioned below, the user confirms to have taken notice of the \r\ndisclaimer below and agrees to its limitations.";
            /// <summary>
            /// {0} follows a \r\n, so the email address the key was sent to appears alone on the
            /// last line.
            /// </summary>
            public static string lIntroEntryFormat = "Thank you for using QUAVIVIA Software. You should have received (or will receive shortly) a license key by email, sent to\r\n{0}";
            /// <summary>
            /// The trailing \r\n leaves an empty last line after the three agreements.
            /// </summary>
            public static string bRequestLicense = "I hereby request a trial-license for the mentioned software.\r\nI agree to the stipulated conditions.\r\nI agree that above email address is used in order to communicate important information to me such as the license key for the software.\r\n";
            public static string bHasLicenseCode = "I already have license key for this software.";
            public static string lPrefixProgNameReq = "Software for which a (trial-)license is requested: ";
            public static string lPrefixProgNameEntry = "Software for which a (trial-)license is granted: ";
            public static string lPrefixedMACAddress = "The software will run only on the PC with which following MACAddress is associated: ";
            public static string lUserFullNameReq = "User's full name:";
            /// <summary>
            /// The entry variants take the value through {0}, while the matching request texts end
            /// with a bare colon and take none.
            /// </summary>
            public static string lUserFullNameEntryFormat = "User's full name: {0}";
            public static string lUserEmailReq = "User's email address:";
            /// <summary>
            /// Same pairing as the full-name texts: one argument placed after the colon.
            /// </summary>
            public static string lUserEmailEntryFormat = "User's email address: {0}";
            public static string lLicenseKey = "Please enter the License Key you received:";
            public static string gbIssuedLicenses = "Issued Licenses";
            public static string gbSoftwarePublishing = "Software Publishing and Downloading";
            public static string lErrorSwPublishing = "lErrorSwPublishing";
            public static string bPublishSW = "Publish Software";
            public static string clearData = "Clear Data";
            public static string useCookieData = "Use Data from Cookie";
            /// <summary>
            /// Each \r\n in these check-box captions splits the text over two lines.
            /// </summary>
            public static string cbUploadSw = "Upload the software\r\nto the FTP";
            public static string cbUpdateSwStatusFile = "Update the software-\r\nstatus-file on the FTP";
            public static string cbIncludeAsPublicSW = "Include as public SW";
            public static string cbInstallOnThisPC = "(Re)Install the\r\nsoftware on this PC";
            public static string lLatestVersionFreeStatus = "Latest Version Free Status:";
            public static string cbRunAtStartUp = "Run at Start-up";
            public static string lUpgrade = "Upgrade Requirement:";
            public static string lVersion = "Version:";
            public static string lProgram = "Program:";
            public static string gbEditLicense = "Edit License";
            public static string lLicenseFilename = "License Remote Path or Filename:";
            public static string bEditCreateLicense = "Edit/Create License";
            public static string lErrorEditLicensing = "lErrorEditLicensing";
            public static string gbLicenseFilter = "License Filter";
            public static string lUserMacAddress = "User MAC Address:";
            public static string cbFilterDates = "Filter Dates";
            public static string lProgramIssuedLic = "Program";
            public static string lLastUpdated = "Last Updated between (UTC)";
            public static string lStart = "Start";
            public static string lEnd = "End";
            public static string bCreateFilteredLicenseList = "Create Filtered License List";
            public static string cbUseSandboxSite = "Use sandboxed licening FTP site";
            public static string bDownloadFTPsite = "Download complete FTP site";
            public static string selectFolderCompleteFTPdownload = "Select target folder for complete FTP download";
            /// <summary>
            /// Describes the expected form of the version input as dot-separated parts.
            /// </summary>
            public static string tbProgVersionSWPH = "dotted string";
            public static string tbProgNameSWPH = "program name";
            public static string tbUserMacAddressPH = "MAC address";
            public static string tbProgramNameLicPH = "program name as in  license";
            public static string ignoreChanges = "Ignore Changes?";
            public static string allowChanges = "Allow Changes?";
            /// <summary>
            /// The status-file texts from here on write the file name prefixed with the class name.
            /// </summary>
            public static string SwStatusFileFTPNotAccessible = "The License.SwStatusFile could not be accessed on the FTP";
            /// <summary>
            /// {0} receives the unrecognized format value.
            /// </summary>
            public static string SwStatusFileFormatVersionUnknownFormat = "License.SwStatusFile Format Not Recognized: {0}";
            /// <summary>
            /// Despite the name, the text has no placeholder and ends with a \r\n, so the grammar
            /// detail has to be appended after it.
            /// </summary>
            public static string SwStatusFileGrammarUnrecognizedFormat = "Unrecognized Grammar in the License.SwStatusFile:\r\n";
            /// <summary>
            /// {0} is the program name searched for, placed inside the sentence before 'was not
            /// found'.
            /// </summary>
            public static string programNotFoundInSwStatusFormat = "The program {0} was not found in the License.SwStatusFile.";
            public static string changesNotAllowed = "The 'Changes Allowed' box is not checked.";
        }
        public static partial class LanguageDependentStringsNL
        {
            /// <summary>
            /// Builds the Dutch counterpart of the invalid-key message at call time. The int is
            /// turned into text by string concatenation through int.ToString(), so 3 gives 'versie
            /// #3' and a negative number keeps its minus sign. Unlike the fields, each call returns
            /// a new string, and the text cannot be reassigned.
            /// </summary>
            public static string enteredLicKeyNotValidForInstance(int instanceNr) { return "De licentiecode die u ingevoerd hebt, komt niet overeen met de code in versie #" + instanceNr + " van de licenties voor deze software.\r\nVraag de licentie opnieuw aan indien het probleem zou aanhouden."; }
        }
    }
}
