/*
 * Holds the Dutch user-facing texts for license checks, software publishing and the license forms
 * as public static string fields, grouped into regions by the screen or class that shows them. A
 * second nested static class holds one method that builds a message from a number. Nothing else
 * here runs logic: callers read the fields directly. Fields containing placeholders such as {0} or
 * {1} must go through String.Format with matching arguments. The fields are not readonly, so any
 * code can reassign one at runtime, and every later reader then sees the new text.
 */
using MimeKit.Cryptography;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
#pragma warning disable CS8600, CS8602 // Converting null literal or possible null value to non-nullable type., Dereference of a possibly null reference.
#pragma warning disable CS8622, CS8625, CS8603 // Nullability of reference types in type of parameter doesn't match the target delegate (possibly because of nullability attributes)., nullability, converting a null literl
namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public static partial class LanguageDependentStringsNL
        {
            #region License class texts

            /// <summary>
            /// Composite format string: String.Format(verifyingLicenseFormat, name) puts name's
            /// ToString() where {0} stands. Calling Format with no argument throws FormatException
            /// because index 0 has nothing to refer to.
            /// </summary>
            public static String verifyingLicenseFormat = "Bezig met het controleren van de software licentie voor {0}";
            /// <summary>
            /// Has no placeholder, so it can be shown as-is. The texts in this region all use the
            /// same file name, so a wording change should keep them consistent.
            /// </summary>
            public static String SwStatusFileFtpEmptyNonExisting = "De SoftwareStatusFile on de FTP bestaat niet of is leeg";
            /// <summary>
            /// Takes two arguments in a fixed order: {0} is the supported version and {1} the
            /// version actually found. For example, Format(text, 2, 3) reads as "only version 2 is
            /// supported, version 3 was used". Swapping the arguments reverses the meaning of the
            /// message.
            /// </summary>
            public static String SwStatusFileFtpHasWrongVersionFormat = "De software ondersteunt enkel versie {0} ovan de SoftwareStatusFile. Versie {1} werd gebruikt.";
            /// <summary>
            /// Ends in a colon and a space and has no placeholder, so the detail of the syntax
            /// error can be appended by plain concatenation rather than formatting.
            /// </summary>
            public static String SwStatusFileFtpHasWrongSyntax = "De SoftwareStatusFile op de FTP heeft een foutieve syntax: ";
            public static String SwStatusFileFtpNotWritten = "De SoftwareStatusFile kon niet terruggeschreven worden naar de FTP site";
            /// <summary>
            /// \r\n puts the path on its own line. The angle brackets around {0} are literal
            /// characters and only {0} is replaced, so the path appears between them.
            /// </summary>
            public static String swPublishDirectoryNonExistingFormat = "De map met de Beschikbare Software bestaat niet\r\n<{0}>";
            public static String updatingSwStatusFileFailed = "Het aanpassen van de SoftwareStatusFile op de FTP is mislukt.";
            public static String updatingSwStatusFileSucceeded = "Het aanpassen van de SoftwareStatusFile op de FTP is geslaagd.";
            /// <summary>
            /// Reports both the failure and that existing licenses were destroyed in one message;
            /// there is no separate text for the second part.
            /// </summary>
            public static String creatingDongleLicensesFailed = "Het creëren van dongle licenties op de FTP is mislukt. Bestaande licenties vernietigd.";
            public static String creatingDongleLicensesSucceeded = "Het creëren van dongle licenties op de FTP is geslaagd.";
            public static String swPublishingFailed = "Het publiceren van de software is mislukt.";
            public static String installOnPCSucceeded = "Het installeren van de software op de PC is geslaagd.";
            public static String installOnPCFailed = "Het installeren van de software op de PC is mislukt.";
            public static String copySWOnPCFailed = "De sftware werd niet gekopieerd op de PC";
            public static String copySWOnPCSucceeded = "De sftware werd met success gekopieerd op de PC";
            public static String swPublishedOnFTP = "De software is gepubliceerd op de FTP";
            public static String swPublishOnFTPFailed = "De software publicatie op de FTP site is mislukt";
            public static String swPublished = "De SoftwareStatusFile is gepubliceerd op de FTP en\r\nin de QUAVIVIA_Program_Files map op deze PC";
            /// <summary>
            /// Same layout as the publish-directory text above: a line break, then the path from
            /// argument 0 between literal angle brackets.
            /// </summary>
            public static String swInstallerNotFoundFormat = "De software installer werd niet gevonden op de verwachte locatie:\r\n<{0}>";
            /// <summary>
            /// {0} receives whatever the caller passes; Format calls its ToString(), so a number or
            /// a string both work.
            /// </summary>
            public static String licenseVersionNotSupportedFormat = "Het licentie bestand heeft een niet-ondersteund formaat: {0}";
            /// <summary>
            /// {0} is the program name. The message itself states that no serial number or MAC
            /// address is part of the check.
            /// </summary>
            public static String licenseNameWithoutSerialAndWithoutMACaddressFormat = "De licentie voor programma {0} wordt gecontroleerd zonder serialNr of MACaddress";
            public static String licenseHasNotEnoughLines = "Het licentie bestand heeft niet lang genoeg om geldig te zijn";
            public static String licenseEncryptionKeyNotFound = "De licentie versluteling kon niet afgeleid worden.";
            public static String licNotAcceptedMACAddress = "De licentie werd niet aanvaard omdat de MAC adressen niet overeenkomen.";
            public static String licNotAcceptedProgramName = "De licentie werd niet aanvaard omdat de programmanaam niet overeenkomt.";
            public static String licNotAcceptedProgramVersion = "De licentie werd niet aanvaard omdat de programmaversie niet overeenkomt.";
            public static String licRejectedBecauseOfFtpAccessProblem = "De status van deze 'tijdelijk gratis' licentie kon niet geverificeerd worden omdat de QUAVIVIA FTP site niet kon bereikt worden.";
            public static String licNotValidNotUpgradeable = "De licentie is niet meer geldig kan niet opgewaardeerd worden. Gelieve QUAVIVIA Software te contacteren indien u nog gelijkaardige software wenst te gebruiken.";
            public static String licNotValidButUpgradeableFree = "De licentie is niet meer geldig maar ze kan gratis opgewaardeerd worden.\r\nU moet de nieuwste versie van de software downloaden.";
            public static String licNotValidButUpgradeableShort = "License not valid but upgradeable";
            /// <summary>
            /// Holds a question on a second line, so it fits a dialog that offers yes/no buttons
            /// rather than a plain notice.
            /// </summary>
            public static String licNotValidButUpgradeableFreeDownloadNow = "De licentie is niet meer geldig, maar ze kon gratis opgewaardeerd worden. Uw licentie werd automatisch opgewaardeerd.\r\nWilt u nu graag de laatste versie van de software downloaden?";
            public static String licValidButUpgradeableShort = "De licentie is geldig, maar ze kan opgewaardeerd worden.";
            public static String licValidButUpgradeableFreeDownloadNow = "Uw licentie werd automatisch opgewaardeerd.\r\nWilt u nu graag de laatste versie van de software downloaden?";
            /// <summary>
            /// Long multi-line text with hard \r\n breaks. A control showing it needs room for its
            /// longest line, otherwise the text wraps again inside those lines.
            /// </summary>
            public static String licValidButNotFreeOrNotEasilyUpgradeable = "De licentie is nog steeds geldig, maar QUAVIVIA Software heeft aangegeven dat het noodzakelijk is dat deze versie van de software opgewaardeerd wordt.\r\nU mag deze versie van de software blijven gebruiken tot de licentie afloopt, maar het is mogelijk date er zeer schadelijke fouten in ontdekt werden.\r\nGezien de softwarre niet automatisch kon opgewaardeeerd worden, dient u met QUAVIVIA Software contact op te nemen\r\nals u meer wil weten over de voorwaarden en prcedures voor een opwaardering.";
            /// <summary>
            /// Declared with lowercase string, which is the same type as String used above. {0}
            /// takes the new version; a System.Version argument formats as its dotted form through
            /// ToString().
            /// </summary>
            public static string licHasBeenUpgradedFormat = "Uw licentie voor deze software werd zonder meerkost opgewaardeerd naar versie {0}.";
            public static String licValidButUpgradeableFree = "De licentie is geldig, maar ze kon gratis opgewaardeerd worden. Uw licentie werd automatisch opgewaardeerd.\r\nDe laatste versie van de software kan gedownload worden?";
            public static String licValidButUpgradeable = "De licentie is geldig, maar ze kan opgewaardeerd worden.\r\nU kan de niewste versie van de software en een aangepaste licentie downloaden.";
            public static String licUpgradeNotChecked = "Het kon niet geverificeerd worden of deze software moet opgewaardeerd worden (mogelijk om wille van het ontbreken van een internetverbinding).\r\nGezien dit geen betalende licentie is, wordt de werking van deze stoftware onderbroken to de status kan geverificerd worden.";
            /// <summary>
            /// {0:yyyy-MM-dd HH:mm} applies a custom date format to argument 0: a four-digit year,
            /// two-digit month and day, then the hour on a 24-hour clock and the minutes, with no
            /// seconds. The text labels the time UTC, but formatting converts nothing, so the
            /// DateTime passed must already be in UTC.
            /// </summary>
            public static String licAndGraceExpiredFormat = "Uw licentie is op {0:yyyy-MM-dd HH:mm} (UTC) verlpen. De gratis extra-tijd is ook verlopen.\r\nU dient een nieuwe licentie te bekomen en te downloaden.";
            /// <summary>
            /// Needs two DateTime arguments in order: {0} is the expiry moment and {1} the end of
            /// the grace period. Both use the same yyyy-MM-dd HH:mm pattern and must already be UTC
            /// for the label to hold.
            /// </summary>
            public static String licExpiredGraceNotFormat = "Uw licentie is op {0:yyyy-MM-dd HH:mm} (UTC) verlpen.\r\nU dient een nieuwe licentie te bekomen en te downloaden.\r\nU krijgt extra-tijd tot {1:yyyy-MM-dd HH:mm} (UTC).\r\nIndien u uw licentie opwaardeerd tijdens de extra-tijd, blijft de software werken.";
            /// <summary>
            /// Single date argument with the same pattern as the expiry texts above.
            /// </summary>
            public static String licWillExpireFormat = "Uw licentie zal aflopen op {0:yyyy-MM-dd HH:mm} (UTC).\r\nOm uw software operationeel te houden dient u tegen die tijd en nieuwe licentie te bekomen en te downloaden..";

            public static String cannotDownloadSwOnItself = "Nieuwe software kan niet gedownload worden terwijl het programma loopt.";
            public static String softwareUpdatedByNewProgram = "De software erd vernieuwd met een prgramma met een lichtjes verschillende naam.\r\nJe moet mogelijks de snelkoppelingen naar je programma aanpassen.";
            /// <summary>
            /// {0} is inserted as one piece, so several extensions must be joined into one string
            /// beforehand, for example with string.Join(", ", extensions). The text also ends with
            /// \r\n.
            /// </summary>
            public static String softwareWithAssociatedFileExtensionsFormat = "Het geïnstalleerde programma kan met volgende bestandsextensies werken: {0}.\r\nJe moet deze extensies associëren met dit programma om alle funcionaliteit te kunnen gebruiken.\r\nStart -> Instellingen -> Apps -> Default apps -> geef de extensie in (met .)\r\nhttps://www.youtube.com/watch?v=dqn8AVT8q78\r\n";
            public static String softwareWillBeUpdated = "De software wordt opgewaardeerd. Mogelijk zullen er tijdelijk 2 versies lopen. De oudere versie zal daaarna automatisch stoppen.";
            public static String preparingEntryForm = "We bereiden een formulier voor waarin u de licentiecode kan ingeven";
            public static String enteredLicKeyNotValid = "De licentiecode die u ingevoerd hebt, is niet gekend bij de QUAVIVIA Software licentie server. Controleer of u een tikfout gemaakt hebt.\r\nVraag de licentie opnieuw aan indien het probleem zou aanhouden.";
            public static String newlyRegisterdLicenseActive = "De licentie die je juist geregistreerd hebt, is nu actief.";
            /// <summary>
            /// Three arguments in order: {0} is the recipient's name, {1} the program and {2} the
            /// license key. The key sits between literal angle brackets, which the text tells the
            /// reader not to type. Any literal brace added to this or any other format text here
            /// must be doubled as {{ or }}, or Format throws FormatException.
            /// </summary>
            public static String licenseKeyMessageBodyFormat = "Beste {0},\r\n\r\nHartelijk dank om een licentie aan te schaffen voor {1}.\r\nGelieve de licentiecode in te voeren (zonder '<' of '>') in de daarvoor bestemde programma dialoog.\r\nBewaar een copie van de licentiecode. U zou die kunnen nodig hebben voor toekomsteige herinstallatie of\r\ntijdens communicatie met QUAVIVIA Software.\r\n\r\nlicenstie code: <{2}>\r\n\r\nDeze licentie is slechts voor een beperkte tijd gelding, maar zolang de software gratis is,\r\nzal de geldigheidsduur automatisch verlengd worden.\r\n\r\nJan JANSSEN\r\nQUAVIVIA Software\r\nsoftware@quavivia.example\r\nurl: www.quavivia.example";
            public static String noLicensesWithMatchingCharacteristicsFound = "Er werd geen overeenkomende licentie gevonden";
            public static String licenseFileNotFound = "Het licentiebestand werd niet terug gevonden";
            public static String licenseFileFTPNotFound = "Het licentiebestand werd niet terug gevonden op de FTP";
            public static String noTrialLicensePossible = "Dit programma laat geen proeflicentie toe. Gelieve contact op te nemen met QUAVIVIA Software.";

            #endregion License class texts

            #region LicenseEntryForm texts

            /// <summary>
            /// Captions with a trailing colon and no placeholders, so they can be assigned to
            /// controls directly without formatting.
            /// </summary>
            public static string lProgramName = "Programma Naam:";
            public static string lProgramVersion = "Programma Versie:";
            public static string lPaidLicense = "Betalende Licentie:";
            public static string lTemporarilyFree = "Tijdelijk Gratis:";
            public static string lMACAddress = "MAC Adres:";
            public static string lUserName = "Naam van de Gebruiker:";
            public static string lUserEmail = "Email van de Gebruiker:";
            /// <summary>
            /// Unlike the captions above, these three carry no trailing colon.
            /// </summary>
            public static string tbUserFullNamePH = "Naam van de Gebruiker";
            public static string tbUserEmailPH = "Email van de Gebruiker";
            public static string tbLicenseKeyPH = "Licentiecode";
            public static string lLicenseValidityDate = "Licentie Geldig Tot:";
            public static string lValidityGracePeriodDays = "Extra Tijd (dagen):";
            public static string lNextValidityNoticeDate = "Waarschuwing Geldigheid:";
            public static string lOnlineCheckFreqDays = "Frequentie Online-Controle (dagen):";
            public static string lNextOnlineCheckDate = "Datum Volgende Online-Controle:";
            public static string bSaveUpdates = "Sla de Wijzigingen aan de Gekozen Licenties op";
            public static string bSelectLicense = "Kies een Licentie";
            public static string cbAllowChanges = "Wijzigingen Toegelaten";
            public static string bCloseForm = "Formulier Sluiten";
            /// <summary>
            /// The + between literals produces one string when the field is initialized. The hard
            /// \r\n breaks fix the line layout, so the control showing it must be wide enough for
            /// the longest line.
            /// </summary>
            public static string lDisclaimer =
                "DISCLAIMER\r\n" +
                "============\r\n" +
                "THE SOFTWARE IS PROVIDED BY THE COPYRIGHT HOLDERS AND CONTRIBUTORS 'AS IS' AND ANY EXPRESS OR IMPLIED WARRANTIES, INCLUDING, BUT NOT LIMITED TO, THE IMPLIED \r\n" +
                "WARRANTIES OF MERCHANTABILITY AND FITNESS FOR A PARTICULAR PURPOSE ARE DISCLAIMED. IN NO EVENT SHALL THE COPYRIGHT OWNER OR CONTRIBUTORS BE LIABLE FOR ANY \r\n" +
                "DIRECT, INDIRECT, INCIDENTAL, SPECIAL, EXEMPLARY, OR CONSEQUENTIAL DAMAGES (INCLUDING, BUT NOT LIMITED TO, PROCUREMENT OF SUBSTITUTE GOODS OR SERVICES; LOSS OF \r\n" +
                "USE, DATA, OR PROFITS; OR BUSINESS INTERRUPTION) HOWEVER CAUSED AND ON ANY THEORY OF LIABILITY, WHETHER IN CONTRACT, STRICT LIABILITY, OR TORT (INCLUDING \r\n" +
                "NEGLIGENCE OR OTHERWISE) ARISING IN ANY WAY OUT OF THE USE OF THIS SOFTWARE, EVEN IF ADVISED OF THE POSSIBILITY OF SUCH DAMAGE.\r\n" +
                "\r\n" +
                "QUAVIVIA Software RESERVES THE RIGHT TO DISABLE AT ANY TIME WITHOUT NOTIFICATION ANY FREE-OF-CHARGE SOFTWARE PRODUCTS (MAKING THEM NON-FUNCTIONAL). \r\n" +
                "\r\n" +
                "THE DESIGNERS GUARANTEE THAT IT IS THEIR EXPLICIT INTENTION NOT TO GATHER ANY INFORMATION FROM THE USER BEYOND WHAT IS NEEDED FOR THE EXPLICIT AND CLEAR \r\n" +
                "PURPOSE OF THE SOFTWARE OR WHAT IS NEEDED TO PROVIDE SUPPORT AND PRIVACY TO THE USER. ALL COLLECTED INFORMATION WILL BE TREATED WITH REASONALBE LEVELS \r\n" +
                "OF SECURITY AS IS WITHIN THE SCOPE OF A SMALL INDIVIDUAL SOFTWARE DESIGNER.";
            /// <summary>
            /// Four lines joined by \r\n, with no break after the last one, so anything appended
            /// follows on the same line.
            /// </summary>
            public static string lForQUAVIVIASoftware =
                "Namens QUAVIVIA Software,\r\n" +
                "Jan JANSSEN\r\n" +
                "software@quavivia.example\r\n" +
                "www.quavivia.example";
            public static string bCancel = "ANNULEER";
            public static string bVerifyLicenseKey = "VERIFICEER DE LICENTIECODE";
            /// <summary>
            /// Two literals joined with +. The first ends in \r\n, so the sentence continues on a
            /// second line.
            /// </summary>
            public static string lIntroReq ="Door het aanvragen van een licentie of een proeflicentie voor de hieronder aangegeven software bevestigt de gebruiker kennis\r\n" +
                "genomen te hebben van de disclaimer hieronder en bevestigd hij/zij akkoord te gaan met de vermelde beperkingen.";
            /// <summary>
            /// {0} is placed on a line of its own after the \r\n. The text describes it as the
            /// address the license key is sent to.
            /// </summary>
            public static string lIntroEntryFormat = "Dankuwel dat u QUAVIVIA Software wenst te gebruiken. U heeft (of u zal weldra) een licentiecode ontvangen per email, gericht aan\r\n" +
                "{0}";
            /// <summary>
            /// Three lines, each ending in \r\n, including the last. Code that measures or trims
            /// the text therefore sees a trailing line break, unlike most multi-line texts here.
            /// </summary>
            public static string bRequestLicense =
                "Ik vraag hierbij een proeflicentie aan voor de vermelde software.\r\n" +
                "Ik ga akkoord met de vermelde voorwaarden.\r\n" +
                "Ik ga ermee akkoord dat hogervermeld email adres gebruikt wordt om belangrijke informatie te melden (zoals de licentiecode voor de software).\r\n";
            public static string bHasLicenseCode = "Ik heb al een licentie voor deze software";
            /// <summary>
            /// Ends in a space so a program name can be appended directly. The Req and Entry
            /// variants differ only in tense: one for a requested license, one for a granted
            /// license.
            /// </summary>
            public static string lPrefixProgNameReq = "Software waarvoor een (proef)licentie aangevraagd wordt: ";
            public static string lPrefixProgNameEntry = "Software waarvoor een (proef)licentie werd toegekend: ";
            /// <summary>
            /// Also ends in a space for appending the MAC address by concatenation.
            /// </summary>
            public static string lPrefixedMACAddress = "De software zal enkel werken op de PC waaraan volgend MAC adres gekoppeld is: ";
            /// <summary>
            /// Comes in pairs: the Req version is a bare label, while the EntryFormat version
            /// embeds the value through {0}. Changing the wording in one should be mirrored in the
            /// other to keep the two consistent.
            /// </summary>
            public static string lUserFullNameReq = "Volledige naam van de gebruiker:";
            public static string lUserFullNameEntryFormat = "Volledige naam van de gebruiker: {0}";
            public static string lUserEmailReq = "Email adres van de gebruiker:";
            public static string lUserEmailEntryFormat = "Email adres van de gebruiker: {0}";
            public static string lLicenseKey = "Gelieve de ontvangen licentiecode in te geven:";

            #endregion LicenseEntryForm texts

            #region LicenseLocator texts

            public static string gbIssuedLicenses = "Issued Licenses";

            public static string gbSoftwarePublishing = "Software Publishing and Downloading";
            public static string lErrorSwPublishing = "lErrorSwPublishing";

            public static string bPublishSW = "Publish Software";

            #endregion LicenseLocator texts

            #region LicenseStatusForm texts

            public static string clearData = "Verwijder Gegevens";

            #endregion LicenseStatusForm texts

            #region SwStatusForm texts

            public static string useCookieData = "Gebruik Cookie Gegevens";

            /// <summary>
            /// \r\n splits the caption over two lines. The other two-line captions in this region
            /// follow the same pattern.
            /// </summary>
            public static string cbUploadSw = "Upload the software\r\nto the FTP";

            /// <summary>
            /// The break falls after the hyphen, so "software-status-file" is spread over two
            /// lines.
            /// </summary>
            public static string cbUpdateSwStatusFile = "Update the software-\r\nstatus-file on the FTP";
            
            public static string cbIncludeAsPublicSW = "Include as public SW";

            /// <summary>
            /// Two-line caption like its neighbours; the parentheses around "Re" are literal text,
            /// not placeholders.
            /// </summary>
            public static string cbInstallOnThisPC = "(Re)Install the\r\nsoftware on this PC";
            
            public static string lLatestVersionFreeStatus = "Latest Version Free Status:";

            public static string cbRunAtStartUp = "Run at Start-up";

            public static string lUpgrade = "Upgrade Requirement:";

            public static string lVersion = "Version:";

            public static string lProgram = "Program:";

            #endregion SwStatusForm texts

            #region UpdateLicensesForm texts

            public static string gbEditLicense = "Edit License";

            public static string lLicenseFilename = "License Remote Path or Filename:";
            
            public static string bEditCreateLicense = "Edit/Create License";
            public static string lErrorEditLicensing = "lErrorEditLicensing";

            public static string gbLicenseFilter = "License Filter";

            public static string lUserMacAddress = "User MAC Address:";

            public static string cbFilterDates = "Filter Dates";
            public static string lProgramIssuedLic = "Program";
            /// <summary>
            /// Only curly braces are special to Format. The parentheses around UTC are plain text,
            /// and the field is not used as a format string.
            /// </summary>
            public static string lLastUpdated = "Last Updated between (UTC)";
            public static string lStart = "Start";
            public static string lEnd = "End";

            public static string bCreateFilteredLicenseList = "Create Filtered License List";

            #endregion UpdateLicensesForm texts

            #region UsbDongleManager texts
            #endregion UsbDongleManager texts

            #region Other texts

            public static string cbUseSandboxSite = "Use sandboxed licening FTP site";

            public static string bDownloadFTPsite = "Download complete FTP site";
            public static string selectFolderCompleteFTPdownload = "Select target folder for complete FTP download";

            public static string tbProgVersionSWPH = "dotted string";
            public static string tbProgNameSWPH = "program name";
            public static string tbUserMacAddressPH = "MAC address";
            public static string tbProgramNameLicPH = "program name as in  license";
            public static string ignoreChanges = "Wijzigingen Negeren?";
            public static string allowChanges = "Wijzigingen Toelaten?";
            public static string SwStatusFileFTPNotAccessible = "Er was geen toegang tot de License.SwStatusFile op de FTP";
            /// <summary>
            /// {0} receives the unrecognized format version, shown after the colon.
            /// </summary>
            public static string SwStatusFileFormatVersionUnknownFormat = "Het Format van de License.SwStatusFile Werd Niet Herkend: {0}";
            /// <summary>
            /// Ends in a colon followed by \r\n, so appended grammar details start on a new line.
            /// The field has no placeholder.
            /// </summary>
            public static string SwStatusFileGrammarUnrecognizedFormat = "De Grammatica van de License.SwStatusFile Werd Niet Herkend:\r\n";
            /// <summary>
            /// {0} is the program name that was looked up and not found.
            /// </summary>
            public static string programNotFoundInSwStatusFormat = "Het programma {0} werd niet terguggevonden in de License.SwStatusFile.";
            public static string changesNotAllowed = "Het 'Wijzigingen Toegelaten' vakje is niet aangekruist.";

            #endregion
        }

        #region LanguageDependentStringsJA
        public static partial class LanguageDependentStringsJA
        {
            /// <summary>
            /// Builds the message by concatenation rather than String.Format, so braces need no
            /// escaping. instanceNr.ToString() follows the current culture: 3 yields "#3" and -3
            /// yields "#-3". The method allocates a new string on each call, unlike the fields
            /// above, which are shared.
            /// </summary>
            public static string enteredLicKeyNotValidForInstance(int instanceNr) => 
                "The license key you entered does not match the key of instance #" + instanceNr.ToString() + " of licenses for this software.\r\nIf this problems persists, please ask for a license once more.";
        }
        #endregion LanguageDependentStringsJA
    }
}
#pragma warning restore CS8600, CS8602 // Converting null literal or possible null value to non-nullable type., Dereference of a possibly null reference.
#pragma warning restore CS8622, CS8625, CS8603 // Nullability of reference types in type of parameter doesn't match the target delegate (possibly because of nullability attributes)., nullability, converting a null literl
#pragma warning restore CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
