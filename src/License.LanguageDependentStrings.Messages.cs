/*
 * Serves every user-facing license message as a static string property whose getter reads
 * Language.language on each access and returns the member of the same name from
 * LanguageDependentStringsJA, LanguageDependentStringsNL or LanguageDependentStringsEN. Japanese
 * and Dutch have their own cases, and every other language value falls through to the English
 * class, so English is the fallback. Nothing is cached: a change to Language.language shows on the
 * next read, while text a caller has already stored stays in the old language. The one method,
 * enteredLicKeyNotValidForInstance, picks a class the same way and passes its instance number on
 * to it.
 */
using System;
using System.Net.Http;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace QUAVIVIA
{
    public partial class License : IDisposable
    {
        public static partial class LanguageDependentStrings
        {
            /// <summary>
            /// The wording for updatingSwStatusFileFailed is not held here; this getter only picks
            /// one of the three language classes, so changes to the text belong in those classes.
            /// </summary>
            public static string updatingSwStatusFileFailed
            {
                get
                {
                    // Language.language is read again on every get, so two reads of this or any
                    // other property can return different languages if the setting changes between
                    // them.
                    switch (Language.language)
                    {
                        // Example: with Language.language set to Language.Code.ja, the getter
                        // returns LanguageDependentStringsJA.updatingSwStatusFileFailed and never
                        // touches the Dutch or English class.
                        case Language.Code.ja: return LanguageDependentStringsJA.updatingSwStatusFileFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.updatingSwStatusFileFailed;
                        // The default arm catches English and any language value without a case of
                        // its own, so a newly added language code shows English text until every
                        // property in this class gets a case for it.
                        default: return LanguageDependentStringsEN.updatingSwStatusFileFailed;
                    }
                }
            }

            /// <summary>
            /// Success counterpart of the property above, with the same three-way choice, so for a
            /// given Language.language value both texts come from the same language class.
            /// </summary>
            public static string updatingSwStatusFileSucceeded
            {
                get
                {
                    // The default arm is what lets the getter compile without a return after the
                    // switch: every path ends in one of the three returns.
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.updatingSwStatusFileSucceeded;
                        case Language.Code.nl: return LanguageDependentStringsNL.updatingSwStatusFileSucceeded;
                        default: return LanguageDependentStringsEN.updatingSwStatusFileSucceeded;
                    }
                }
            }

            /// <summary>
            /// Because the member is named on all three language classes, removing or renaming it
            /// in any one of them stops the build rather than failing when the program runs.
            /// </summary>
            public static string creatingDongleLicensesFailed
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.creatingDongleLicensesFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.creatingDongleLicensesFailed;
                        // Any value of Language.language other than ja and nl, en included,
                        // resolves to the English class here.
                        default: return LanguageDependentStringsEN.creatingDongleLicensesFailed;
                    }
                }
            }

            /// <summary>
            /// Paired with creatingDongleLicensesFailed above; both use the same case order, ja,
            /// then nl, then the English default.
            /// </summary>
            public static string creatingDongleLicensesSucceeded
            {
                get
                {
                    // The switch returns the stored string as it is; no null check or trimming is
                    // done, so the caller gets exactly what the chosen class holds.
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.creatingDongleLicensesSucceeded;
                        case Language.Code.nl: return LanguageDependentStringsNL.creatingDongleLicensesSucceeded;
                        default: return LanguageDependentStringsEN.creatingDongleLicensesSucceeded;
                    }
                }
            }

            /// <summary>
            /// Same dispatch as the other properties; it adds no text of its own, only the choice
            /// of language class.
            /// </summary>
            public static string swPublishingFailed
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.swPublishingFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.swPublishingFailed;
                        // Example: with Language.language set to Language.Code.nl the previous arm
                        // returns the Dutch string; any other value, such as en, lands here.
                        default: return LanguageDependentStringsEN.swPublishingFailed;
                    }
                }
            }
            /// <summary>
            /// Returns the installOnPCFailed text of the active language, looked up fresh at each
            /// read.
            /// </summary>
            public static string installOnPCFailed
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.installOnPCFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.installOnPCFailed;
                        default: return LanguageDependentStringsEN.installOnPCFailed;
                    }
                }
            }

            /// <summary>
            /// Success text for the same step as installOnPCFailed, with identical language arms,
            /// so both follow the current setting together.
            /// </summary>
            public static string installOnPCSucceeded
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.installOnPCSucceeded;
                        case Language.Code.nl: return LanguageDependentStringsNL.installOnPCSucceeded;
                        default: return LanguageDependentStringsEN.installOnPCSucceeded;
                    }
                }
            }

            /// <summary>
            /// Each language class must define copySWOnPCFailed, because this getter refers to it
            /// on all three classes.
            /// </summary>
            public static string copySWOnPCFailed
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.copySWOnPCFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.copySWOnPCFailed;
                        default: return LanguageDependentStringsEN.copySWOnPCFailed;
                    }
                }
            }

            /// <summary>
            /// Success counterpart of copySWOnPCFailed; its arms mirror that property's arms one
            /// for one.
            /// </summary>
            public static string copySWOnPCSucceeded
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.copySWOnPCSucceeded;
                        case Language.Code.nl: return LanguageDependentStringsNL.copySWOnPCSucceeded;
                        default: return LanguageDependentStringsEN.copySWOnPCSucceeded;
                    }
                }
            }

            /// <summary>
            /// Chooses the swPublishedOnFTP text by the current language; callers that keep the
            /// result hold a snapshot that does not follow later language changes.
            /// </summary>
            public static string swPublishedOnFTP
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.swPublishedOnFTP;
                        case Language.Code.nl: return LanguageDependentStringsNL.swPublishedOnFTP;
                        default: return LanguageDependentStringsEN.swPublishedOnFTP;
                    }
                }
            }
            /// <summary>
            /// Failure counterpart of swPublishedOnFTP, resolved by the same rule: ja and nl
            /// explicitly, everything else English.
            /// </summary>
            public static string swPublishOnFTPFailed
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.swPublishOnFTPFailed;
                        case Language.Code.nl: return LanguageDependentStringsNL.swPublishOnFTPFailed;
                        default: return LanguageDependentStringsEN.swPublishOnFTPFailed;
                    }
                }
            }
            /// <summary>
            /// Returns the swPublished text of the active language with no extra processing.
            /// </summary>
            public static string swPublished
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.swPublished;
                        case Language.Code.nl: return LanguageDependentStringsNL.swPublished;
                        default: return LanguageDependentStringsEN.swPublished;
                    }
                }
            }
            /// <summary>
            /// Although the name ends in Format, the getter does no formatting and returns the
            /// chosen string as stored; if a caller passes it to String.Format, every language
            /// version needs placeholder indices covered by the same arguments, or the call throws
            /// FormatException only while that language is active.
            /// </summary>
            public static string swInstallerNotFoundFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.swInstallerNotFoundFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.swInstallerNotFoundFormat;
                        default: return LanguageDependentStringsEN.swInstallerNotFoundFormat;
                    }
                }
            }
            /// <summary>
            /// Another Format-named string passed back unchanged; filling in any values is left to
            /// the caller, and the three language versions should agree on placeholders for the
            /// same reason as above.
            /// </summary>
            public static string licenseVersionNotSupportedFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseVersionNotSupportedFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseVersionNotSupportedFormat;
                        default: return LanguageDependentStringsEN.licenseVersionNotSupportedFormat;
                    }
                }
            }
            /// <summary>
            /// The getter's opening brace shares a line with get here, but the dispatch is the same
            /// as in every other property.
            /// </summary>
            public static string licenseNameWithoutSerialAndWithoutMACaddressFormat
            {
                get {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseNameWithoutSerialAndWithoutMACaddressFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseNameWithoutSerialAndWithoutMACaddressFormat;
                        // Example: a language value with no case, such as a code added to
                        // Language.Code later, returns
                        // LanguageDependentStringsEN.licenseNameWithoutSerialAndWithoutMACaddressFormat
                        // here.
                        default: return LanguageDependentStringsEN.licenseNameWithoutSerialAndWithoutMACaddressFormat;
                    }
                }
            }
            /// <summary>
            /// Returns the licenseHasNotEnoughLines text of the current language; which check
            /// triggers it is decided by the caller, not here.
            /// </summary>
            public static string licenseHasNotEnoughLines
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseHasNotEnoughLines;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseHasNotEnoughLines;
                        default: return LanguageDependentStringsEN.licenseHasNotEnoughLines;
                    }
                }
            }
            /// <summary>
            /// Resolves licenseEncryptionKeyNotFound from the active language class on each access.
            /// </summary>
            public static string licenseEncryptionKeyNotFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseEncryptionKeyNotFound;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseEncryptionKeyNotFound;
                        default: return LanguageDependentStringsEN.licenseEncryptionKeyNotFound;
                    }
                }
            }
            /// <summary>
            /// Returns the licNotAcceptedMACAddress text for the current language, with English as
            /// the fallback for any code other than ja and nl.
            /// </summary>
            public static string licNotAcceptedMACAddress
            {
                get 
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotAcceptedMACAddress;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotAcceptedMACAddress;
                        default: return LanguageDependentStringsEN.licNotAcceptedMACAddress;
                    }
                }
            }
            /// <summary>
            /// Same three-way choice for licNotAcceptedProgramName; the returned text can differ
            /// between two reads if the language is switched in between.
            /// </summary>
            public static string licNotAcceptedProgramName
            {
                get 
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotAcceptedProgramName;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotAcceptedProgramName;
                        default: return LanguageDependentStringsEN.licNotAcceptedProgramName;
                    }
                }
            }
            /// <summary>
            /// Returns licNotAcceptedProgramVersion from the class matching Language.language.
            /// </summary>
            public static string licNotAcceptedProgramVersion
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotAcceptedProgramVersion;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotAcceptedProgramVersion;
                        default: return LanguageDependentStringsEN.licNotAcceptedProgramVersion;
                    }
                }
            }
            /// <summary>
            /// Language-specific text for licRejectedBecauseOfFtpAccessProblem, chosen the same way
            /// as its neighbours.
            /// </summary>
            public static string licRejectedBecauseOfFtpAccessProblem
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licRejectedBecauseOfFtpAccessProblem;
                        case Language.Code.nl: return LanguageDependentStringsNL.licRejectedBecauseOfFtpAccessProblem;
                        default: return LanguageDependentStringsEN.licRejectedBecauseOfFtpAccessProblem;
                    }
                }
            }
            /// <summary>
            /// Returns licNotValidNotUpgradeable for the active language; like every getter here it
            /// has no side effects, so reading it repeatedly is harmless.
            /// </summary>
            public static string licNotValidNotUpgradeable
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotValidNotUpgradeable;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotValidNotUpgradeable;
                        default: return LanguageDependentStringsEN.licNotValidNotUpgradeable;
                    }
                }
            }
            /// <summary>
            /// The licNotValidButUpgradeable... and licValidButUpgradeable... properties below are
            /// separate members on each language class, so each variant must be defined in all
            /// three classes.
            /// </summary>
            public static string licNotValidButUpgradeableFree
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotValidButUpgradeableFree;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotValidButUpgradeableFree;
                        default: return LanguageDependentStringsEN.licNotValidButUpgradeableFree;
                    }
                }
            }
            /// <summary>
            /// Returns the short variant for the active language; its long counterparts are
            /// separate properties with their own members.
            /// </summary>
            public static string licNotValidButUpgradeableShort
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotValidButUpgradeableShort;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotValidButUpgradeableShort;
                        default: return LanguageDependentStringsEN.licNotValidButUpgradeableShort;
                    }
                }
            }
            /// <summary>
            /// Resolves licNotValidButUpgradeableFreeDownloadNow the same way; ja and nl get their
            /// own text, all other values English.
            /// </summary>
            public static string licNotValidButUpgradeableFreeDownloadNow
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licNotValidButUpgradeableFreeDownloadNow;
                        case Language.Code.nl: return LanguageDependentStringsNL.licNotValidButUpgradeableFreeDownloadNow;
                        default: return LanguageDependentStringsEN.licNotValidButUpgradeableFreeDownloadNow;
                    }
                }
            }
            /// <summary>
            /// Valid-license counterpart of licNotValidButUpgradeableShort, picked from the same
            /// language class for a given setting.
            /// </summary>
            public static string licValidButUpgradeableShort
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licValidButUpgradeableShort;
                        case Language.Code.nl: return LanguageDependentStringsNL.licValidButUpgradeableShort;
                        default: return LanguageDependentStringsEN.licValidButUpgradeableShort;
                    }
                }
            }
            /// <summary>
            /// Returns licValidButUpgradeableFreeDownloadNow from the active language class.
            /// </summary>
            public static string licValidButUpgradeableFreeDownloadNow
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licValidButUpgradeableFreeDownloadNow;
                        case Language.Code.nl: return LanguageDependentStringsNL.licValidButUpgradeableFreeDownloadNow;
                        default: return LanguageDependentStringsEN.licValidButUpgradeableFreeDownloadNow;
                    }
                }
            }
            /// <summary>
            /// Returns licValidButNotFreeOrNotEasilyUpgradeable for the current language with no
            /// change to the stored string.
            /// </summary>
            public static string licValidButNotFreeOrNotEasilyUpgradeable
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licValidButNotFreeOrNotEasilyUpgradeable;
                        case Language.Code.nl: return LanguageDependentStringsNL.licValidButNotFreeOrNotEasilyUpgradeable;
                        default: return LanguageDependentStringsEN.licValidButNotFreeOrNotEasilyUpgradeable;
                    }
                }
            }
            /// <summary>
            /// Format-named, and returned unformatted; any arguments the caller supplies must fit
            /// the placeholders of whichever language is active at that moment.
            /// </summary>
            public static string licHasBeenUpgradedFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licHasBeenUpgradedFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licHasBeenUpgradedFormat;
                        default: return LanguageDependentStringsEN.licHasBeenUpgradedFormat;
                    }
                }
            }
            /// <summary>
            /// Returns licValidButUpgradeableFree from the active language class.
            /// </summary>
            public static string licValidButUpgradeableFree
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licValidButUpgradeableFree;
                        case Language.Code.nl: return LanguageDependentStringsNL.licValidButUpgradeableFree;
                        default: return LanguageDependentStringsEN.licValidButUpgradeableFree;
                    }
                }
            }
            /// <summary>
            /// The plain licValidButUpgradeable text; it is a member separate from the Free, Short
            /// and FreeDownloadNow variants on each language class.
            /// </summary>
            public static string licValidButUpgradeable
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licValidButUpgradeable;
                        case Language.Code.nl: return LanguageDependentStringsNL.licValidButUpgradeable;
                        default: return LanguageDependentStringsEN.licValidButUpgradeable;
                    }
                }
            }
            /// <summary>
            /// Returns licUpgradeNotChecked for the current language.
            /// </summary>
            public static string licUpgradeNotChecked
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licUpgradeNotChecked;
                        case Language.Code.nl: return LanguageDependentStringsNL.licUpgradeNotChecked;
                        default: return LanguageDependentStringsEN.licUpgradeNotChecked;
                    }
                }
            }
            /// <summary>
            /// Returned as stored despite the Format suffix; the caller's arguments must suit every
            /// language's version, since the active one can change between runs.
            /// </summary>
            public static string licAndGraceExpiredFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licAndGraceExpiredFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licAndGraceExpiredFormat;
                        default: return LanguageDependentStringsEN.licAndGraceExpiredFormat;
                    }
                }
            }
            /// <summary>
            /// Same unformatted return as licAndGraceExpiredFormat, resolved from the active
            /// language class.
            /// </summary>
            public static string licExpiredGraceNotFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licExpiredGraceNotFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licExpiredGraceNotFormat;
                        default: return LanguageDependentStringsEN.licExpiredGraceNotFormat;
                    }
                }
            }
            /// <summary>
            /// Returns the licWillExpireFormat string of the current language; any substitution
            /// happens at the caller.
            /// </summary>
            public static string licWillExpireFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licWillExpireFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licWillExpireFormat;
                        default: return LanguageDependentStringsEN.licWillExpireFormat;
                    }
                }
            }
            /// <summary>
            /// Returns cannotDownloadSwOnItself for the current language, with English for any code
            /// other than ja and nl.
            /// </summary>
            public static string cannotDownloadSwOnItself
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.cannotDownloadSwOnItself;
                        case Language.Code.nl: return LanguageDependentStringsNL.cannotDownloadSwOnItself;
                        default: return LanguageDependentStringsEN.cannotDownloadSwOnItself;
                    }
                }
            }
            /// <summary>
            /// Returns softwareUpdatedByNewProgram from the class matching Language.language.
            /// </summary>
            public static string softwareUpdatedByNewProgram
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.softwareUpdatedByNewProgram;
                        case Language.Code.nl: return LanguageDependentStringsNL.softwareUpdatedByNewProgram;
                        default: return LanguageDependentStringsEN.softwareUpdatedByNewProgram;
                    }
                }
            }
            /// <summary>
            /// Another Format-named string returned without substitution; values are filled in by
            /// the caller.
            /// </summary>
            public static string softwareWithAssociatedFileExtensionsFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.softwareWithAssociatedFileExtensionsFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.softwareWithAssociatedFileExtensionsFormat;
                        default: return LanguageDependentStringsEN.softwareWithAssociatedFileExtensionsFormat;
                    }
                }
            }
            /// <summary>
            /// Returns softwareWillBeUpdated for the active language.
            /// </summary>
            public static string softwareWillBeUpdated
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.softwareWillBeUpdated;
                        case Language.Code.nl: return LanguageDependentStringsNL.softwareWillBeUpdated;
                        default: return LanguageDependentStringsEN.softwareWillBeUpdated;
                    }
                }
            }
            /// <summary>
            /// lIntroReq follows the same rule as the message properties: one fresh lookup of
            /// Language.language per read.
            /// </summary>
            public static string lIntroReq
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lIntroReq;
                        case Language.Code.nl: return LanguageDependentStringsNL.lIntroReq;
                        default: return LanguageDependentStringsEN.lIntroReq;
                    }
                }
            }
            /// <summary>
            /// Returned as stored despite the Format suffix; the caller does any substitution.
            /// </summary>
            public static string lIntroEntryFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lIntroEntryFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.lIntroEntryFormat;
                        default: return LanguageDependentStringsEN.lIntroEntryFormat;
                    }
                }
            }
            /// <summary>
            /// Returns bRequestLicense for the active language; a value read once and kept does not
            /// change if the language is switched afterwards.
            /// </summary>
            public static string bRequestLicense
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.bRequestLicense;
                        case Language.Code.nl: return LanguageDependentStringsNL.bRequestLicense;
                        default: return LanguageDependentStringsEN.bRequestLicense;
                    }
                }
            }
            /// <summary>
            /// Returns bHasLicenseCode from the class matching Language.language.
            /// </summary>
            public static string bHasLicenseCode
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.bHasLicenseCode;
                        case Language.Code.nl: return LanguageDependentStringsNL.bHasLicenseCode;
                        default: return LanguageDependentStringsEN.bHasLicenseCode;
                    }
                }
            }
            /// <summary>
            /// Returns lPrefixProgNameReq, chosen by the same ja, nl, default-English rule.
            /// </summary>
            public static string lPrefixProgNameReq
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lPrefixProgNameReq;
                        case Language.Code.nl: return LanguageDependentStringsNL.lPrefixProgNameReq;
                        default: return LanguageDependentStringsEN.lPrefixProgNameReq;
                    }
                }
            }
            /// <summary>
            /// Returns lPrefixProgNameEntry for the active language.
            /// </summary>
            public static string lPrefixProgNameEntry
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lPrefixProgNameEntry;
                        case Language.Code.nl: return LanguageDependentStringsNL.lPrefixProgNameEntry;
                        default: return LanguageDependentStringsEN.lPrefixProgNameEntry;
                    }
                }
            }
            /// <summary>
            /// Returns lPrefixedMACAddress from the active language class.
            /// </summary>
            public static string lPrefixedMACAddress
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lPrefixedMACAddress;
                        case Language.Code.nl: return LanguageDependentStringsNL.lPrefixedMACAddress;
                        default: return LanguageDependentStringsEN.lPrefixedMACAddress;
                    }
                }
            }
            /// <summary>
            /// Returns lUserFullNameReq for the current language.
            /// </summary>
            public static string lUserFullNameReq
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lUserFullNameReq;
                        case Language.Code.nl: return LanguageDependentStringsNL.lUserFullNameReq;
                        default: return LanguageDependentStringsEN.lUserFullNameReq;
                    }
                }
            }
            /// <summary>
            /// Format-named entry text, returned unformatted for the caller to fill in.
            /// </summary>
            public static string lUserFullNameEntryFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lUserFullNameEntryFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.lUserFullNameEntryFormat;
                        default: return LanguageDependentStringsEN.lUserFullNameEntryFormat;
                    }
                }
            }
            /// <summary>
            /// Returns lUserEmailReq for the current language.
            /// </summary>
            public static string lUserEmailReq
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lUserEmailReq;
                        case Language.Code.nl: return LanguageDependentStringsNL.lUserEmailReq;
                        default: return LanguageDependentStringsEN.lUserEmailReq;
                    }
                }
            }
            /// <summary>
            /// Like lUserFullNameEntryFormat, returned as stored; the caller supplies any values.
            /// </summary>
            public static string lUserEmailEntryFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lUserEmailEntryFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.lUserEmailEntryFormat;
                        default: return LanguageDependentStringsEN.lUserEmailEntryFormat;
                    }
                }
            }
            /// <summary>
            /// Returns lLicenseKey from the class matching Language.language.
            /// </summary>
            public static string lLicenseKey
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lLicenseKey;
                        case Language.Code.nl: return LanguageDependentStringsNL.lLicenseKey;
                        default: return LanguageDependentStringsEN.lLicenseKey;
                    }
                }
            }
            /// <summary>
            /// Returns preparingEntryForm for the active language on each read.
            /// </summary>
            public static string preparingEntryForm
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.preparingEntryForm;
                        case Language.Code.nl: return LanguageDependentStringsNL.preparingEntryForm;
                        default: return LanguageDependentStringsEN.preparingEntryForm;
                    }
                }
            }
            /// <summary>
            /// Returns enteredLicKeyNotValid as stored in the chosen language class; the
            /// per-instance wording comes from enteredLicKeyNotValidForInstance below.
            /// </summary>
            public static string enteredLicKeyNotValid
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.enteredLicKeyNotValid;
                        case Language.Code.nl: return LanguageDependentStringsNL.enteredLicKeyNotValid;
                        default: return LanguageDependentStringsEN.enteredLicKeyNotValid;
                    }
                }
            }
            /// <summary>
            /// Returns newlyRegisterdLicenseActive under that exact member name, which each
            /// language class must share for this to compile.
            /// </summary>
            public static string newlyRegisterdLicenseActive
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.newlyRegisterdLicenseActive;
                        case Language.Code.nl: return LanguageDependentStringsNL.newlyRegisterdLicenseActive;
                        default: return LanguageDependentStringsEN.newlyRegisterdLicenseActive;
                    }
                }
            }
            /// <summary>
            /// Unlike the properties this is a method: it picks the class the same way and passes
            /// instanceNr on unchanged, with no range check, so zero, negative or large numbers
            /// reach the language class as given and any wording around the number is built there.
            /// </summary>
            public static string enteredLicKeyNotValidForInstance(int instanceNr)
            {
                switch (Language.language)
                {
                    case Language.Code.ja: return LanguageDependentStringsJA.enteredLicKeyNotValidForInstance(instanceNr);
                    case Language.Code.nl: return LanguageDependentStringsNL.enteredLicKeyNotValidForInstance(instanceNr);
                    // Example: with Language.language set to en and instanceNr 2, this returns
                    // LanguageDependentStringsEN.enteredLicKeyNotValidForInstance(2).
                    default: return LanguageDependentStringsEN.enteredLicKeyNotValidForInstance(instanceNr);
                }
            }

            /// <summary>
            /// Format-named text returned without substitution; the caller fills in any values in
            /// the language active when it reads the property.
            /// </summary>
            public static string licenseKeyMessageBodyFormat
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseKeyMessageBodyFormat;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseKeyMessageBodyFormat;
                        default: return LanguageDependentStringsEN.licenseKeyMessageBodyFormat;
                    }
                }
            }
            /// <summary>
            /// Returns noLicensesWithMatchingCharacteristicsFound for the active language.
            /// </summary>
            public static string noLicensesWithMatchingCharacteristicsFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.noLicensesWithMatchingCharacteristicsFound;
                        case Language.Code.nl: return LanguageDependentStringsNL.noLicensesWithMatchingCharacteristicsFound;
                        default: return LanguageDependentStringsEN.noLicensesWithMatchingCharacteristicsFound;
                    }
                }
            }
            /// <summary>
            /// Returns licenseFileNotFound from the active language class.
            /// </summary>
            public static string licenseFileNotFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseFileNotFound;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseFileNotFound;
                        default: return LanguageDependentStringsEN.licenseFileNotFound;
                    }
                }
            }
            /// <summary>
            /// Separate member from licenseFileNotFound, resolved by the same three-way rule.
            /// </summary>
            public static string licenseFileFTPNotFound
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.licenseFileFTPNotFound;
                        case Language.Code.nl: return LanguageDependentStringsNL.licenseFileFTPNotFound;
                        default: return LanguageDependentStringsEN.licenseFileFTPNotFound;
                    }
                }
            }
            /// <summary>
            /// Returns noTrialLicensePossible for the current language.
            /// </summary>
            public static string noTrialLicensePossible
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.noTrialLicensePossible;
                        case Language.Code.nl: return LanguageDependentStringsNL.noTrialLicensePossible;
                        default: return LanguageDependentStringsEN.noTrialLicensePossible;
                    }
                }
            }
            /// <summary>
            /// Returns lProgramName for the active language, like every other property in this
            /// class: ja and nl have their own classes, and every other value falls back to
            /// English.
            /// </summary>
            public static string lProgramName
            {
                get
                {
                    switch (Language.language)
                    {
                        case Language.Code.ja: return LanguageDependentStringsJA.lProgramName;
                        case Language.Code.nl: return LanguageDependentStringsNL.lProgramName;
                        default: return LanguageDependentStringsEN.lProgramName;
                    }
                }
            }
        }
    }
}
