/*
 * Picks the user-interface text for the license forms according to the active display language.
 * The nested static class LanguageDependentStrings has one read-only property per text. Each
 * getter switches on the shared Language.language setting and returns a member from the English,
 * Dutch or Japanese string class. Any other language code falls back to English. Nothing is
 * cached, so changing Language.language changes every later read. The English class also holds a
 * method that builds a license-key mismatch message around an instance number.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Win32;
using FluentFTP;
using System.IO.Compression;
using System.Security.Cryptography;
using MimeKit;
using MailKit.Net.Smtp;
using System.Security.Policy;

namespace QUAVIVIA
{
  #region language strings
  public partial class License : IDisposable
  {
    public static partial class LanguageDependentStrings
    {
      /// <summary>
      /// Every property below has the same shape: a get-only static accessor whose switch picks a
      /// per-language class from the current Language.language value. The text for one key is
      /// therefore defined three times, once in each language class, and this accessor only chooses
      /// among them.
      /// </summary>
      public static string lProgramVersion
      {
        get
        {
          // The switch reads the shared setting on every call, so a change to Language.language
          // takes effect on the next read. Text already copied into a control stays as it was
          // until the control is filled again.
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lProgramVersion;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lProgramVersion;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lProgramVersion;
            // Any code other than en, nl and ja lands here and gets English. A language added to
            // Language.Code without a matching case therefore shows English text instead of
            // failing.
            default:
              return LanguageDependentStringsEN.lProgramVersion;
          }
        }
      }
      /// <summary>
      /// The per-language members are referenced by name. Removing or renaming one in the NL or JA
      /// class stops the build, which keeps all three languages in step for every key used in this
      /// class.
      /// </summary>
      public static string lPaidLicense
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lPaidLicense;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lPaidLicense;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lPaidLicense;
            default:
              return LanguageDependentStringsEN.lPaidLicense;
          }
        }
      }
      /// <summary>
      /// Static and get-only, so callers read it through License.LanguageDependentStrings and
      /// cannot assign it. A wording change belongs in the per-language classes, not in this
      /// accessor.
      /// </summary>
      public static string lTemporarilyFree
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lTemporarilyFree;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lTemporarilyFree;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lTemporarilyFree;
            default:
              return LanguageDependentStringsEN.lTemporarilyFree;
          }
        }
      }
      /// <summary>
      /// Sits alongside lUserMacAddress further down. The two resolve to distinct members in each
      /// language class, so editing one text leaves the other unchanged.
      /// </summary>
      public static string lMACAddress
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lMACAddress;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lMACAddress;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lMACAddress;
            default:
              return LanguageDependentStringsEN.lMACAddress;
          }
        }
      }
      /// <summary>
      /// Nothing is computed here. The result is whatever string the selected language class holds
      /// for this key, returned as is.
      /// </summary>
      public static string lUserName
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lUserName;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lUserName;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lUserName;
            default:
              return LanguageDependentStringsEN.lUserName;
          }
        }
      }
      /// <summary>
      /// Dispatches like lUserName. With an unsupported language code, both fall to the English
      /// member, so the two texts always appear in the same language.
      /// </summary>
      public static string lUserEmail
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lUserEmail;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lUserEmail;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lUserEmail;
            default:
              return LanguageDependentStringsEN.lUserEmail;
          }
        }
      }
      /// <summary>
      /// The accessors whose names start with tb and end in PH follow the same dispatch as the
      /// labels. Their text comes from members with the identical name in each language class.
      /// </summary>
      public static string tbUserFullNamePH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbUserFullNamePH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbUserFullNamePH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbUserFullNamePH;
            default:
              return LanguageDependentStringsEN.tbUserFullNamePH;
          }
        }
      }
      /// <summary>
      /// Its result depends only on Language.language at the moment of the read. Any text typed
      /// into a field does not change what this getter returns.
      /// </summary>
      public static string tbUserEmailPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbUserEmailPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbUserEmailPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbUserEmailPH;
            default:
              return LanguageDependentStringsEN.tbUserEmailPH;
          }
        }
      }
      /// <summary>
      /// To add a fourth language for this key, you need a new case here and a new member in that
      /// language's class. Without the case, the new language silently gets the English text from
      /// the default branch.
      /// </summary>
      public static string tbLicenseKeyPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbLicenseKeyPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbLicenseKeyPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbLicenseKeyPH;
            default:
              return LanguageDependentStringsEN.tbLicenseKeyPH;
          }
        }
      }
      /// <summary>
      /// Returns only a caption string. No date is read, parsed or formatted in this accessor, so
      /// date display is unaffected by the language switch.
      /// </summary>
      public static string lLicenseValidityDate
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lLicenseValidityDate;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lLicenseValidityDate;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lLicenseValidityDate;
            default:
              return LanguageDependentStringsEN.lLicenseValidityDate;
          }
        }
      }
      /// <summary>
      /// Like the other date captions, this only selects wording. The date value it describes is
      /// not touched here.
      /// </summary>
      public static string lNextValidityNoticeDate
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lNextValidityNoticeDate;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lNextValidityNoticeDate;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lNextValidityNoticeDate;
            default:
              return LanguageDependentStringsEN.lNextValidityNoticeDate;
          }
        }
      }
      /// <summary>
      /// Returns the caption text only. The number of days is not part of this string and is not
      /// computed in this class.
      /// </summary>
      public static string lOnlineCheckFreqDays
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lOnlineCheckFreqDays;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lOnlineCheckFreqDays;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lOnlineCheckFreqDays;
            default:
              return LanguageDependentStringsEN.lOnlineCheckFreqDays;
          }
        }
      }
      /// <summary>
      /// The three online-check and validity captions are independent keys. Each one needs its own
      /// translation in every language class.
      /// </summary>
      public static string lNextOnlineCheckDate
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lNextOnlineCheckDate;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lNextOnlineCheckDate;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lNextOnlineCheckDate;
            default:
              return LanguageDependentStringsEN.lNextOnlineCheckDate;
          }
        }
      }

      /// <summary>
      /// The en case and the default branch return the same member. So a reset or unknown language
      /// code shows the English button text rather than an empty string from this switch.
      /// </summary>
      public static string bSelectLicense
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bSelectLicense;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bSelectLicense;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bSelectLicense;
            default:
              return LanguageDependentStringsEN.bSelectLicense;
          }
        }
      }
      /// <summary>
      /// Reads the language setting once per call inside the switch, so one read can never mix
      /// languages.
      /// </summary>
      public static string bSaveUpdates
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bSaveUpdates;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bSaveUpdates;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bSaveUpdates;
            default:
              return LanguageDependentStringsEN.bSaveUpdates;
          }
        }
      }
      public static string bbSaveUpdates
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bSaveUpdates;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bSaveUpdates;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bSaveUpdates;
            default:
              return LanguageDependentStringsEN.bSaveUpdates;
          }
        }
      }
      /// <summary>
      /// cbAllowChanges, allowChanges, ignoreChanges and changesNotAllowed are four separate keys,
      /// each returning its own member. Changing one translation does not alter the others.
      /// </summary>
      public static string cbAllowChanges
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbAllowChanges;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbAllowChanges;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbAllowChanges;
            default:
              return LanguageDependentStringsEN.cbAllowChanges;
          }
        }
      }
      /// <summary>
      /// Static state is limited to the shared Language.language value. Reading this text from any
      /// form or thread gives whatever language is set at that moment.
      /// </summary>
      public static string bCloseForm
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bCloseForm;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bCloseForm;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bCloseForm;
            default:
              return LanguageDependentStringsEN.bCloseForm;
          }
        }
      }
      /// <summary>
      /// A longer text still goes through the same switch. Any line breaks or layout inside it come
      /// from the per-language member, not from this getter.
      /// </summary>
      public static string lDisclaimer
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lDisclaimer;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lDisclaimer;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lDisclaimer;
            default:
              return LanguageDependentStringsEN.lDisclaimer;
          }
        }
      }
      /// <summary>
      /// Returns the per-language member unchanged. No program name or version is inserted here.
      /// </summary>
      public static string lForQUAVIVIASoftware
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lForQUAVIVIASoftware;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lForQUAVIVIASoftware;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lForQUAVIVIASoftware;
            default:
              return LanguageDependentStringsEN.lForQUAVIVIASoftware;
          }
        }
      }
      /// <summary>
      /// Same English fallback as every other button caption in this class.
      /// </summary>
      public static string bCancel
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bCancel;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bCancel;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bCancel;
            default:
              return LanguageDependentStringsEN.bCancel;
          }
        }
      }
      /// <summary>
      /// Only the caption of the verify action is localized here. No key checking happens in this
      /// getter.
      /// </summary>
      public static string bVerifyLicenseKey
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bVerifyLicenseKey;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bVerifyLicenseKey;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bVerifyLicenseKey;
            default:
              return LanguageDependentStringsEN.bVerifyLicenseKey;
          }
        }
      }
      /// <summary>
      /// Paired in use with allowChanges below, but each reads its own member. Keep both translated
      /// in all three language classes.
      /// </summary>
      public static string ignoreChanges
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.ignoreChanges;
            case Language.Code.nl:
              return LanguageDependentStringsNL.ignoreChanges;
            case Language.Code.ja:
              return LanguageDependentStringsJA.ignoreChanges;
            default:
              return LanguageDependentStringsEN.ignoreChanges;
          }
        }
      }
      public static string allowChanges
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.allowChanges;
            case Language.Code.nl:
              return LanguageDependentStringsNL.allowChanges;
            case Language.Code.ja:
              return LanguageDependentStringsJA.allowChanges;
            default:
              return LanguageDependentStringsEN.allowChanges;
          }
        }
      }
      /// <summary>
      /// The three SwStatusFile texts and programNotFoundInSwStatusFormat are switched the same
      /// way. If a text holds placeholders, filling them is left to the caller, because this getter
      /// returns the raw string.
      /// </summary>
      public static string SwStatusFileFormatVersionUnknownFormat
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.SwStatusFileFormatVersionUnknownFormat;
            case Language.Code.nl:
              return LanguageDependentStringsNL.SwStatusFileFormatVersionUnknownFormat;
            case Language.Code.ja:
              return LanguageDependentStringsJA.SwStatusFileFormatVersionUnknownFormat;
            default:
              return LanguageDependentStringsEN.SwStatusFileFormatVersionUnknownFormat;
          }
        }
      }
      /// <summary>
      /// Returns only the wording of the message. No FTP connection is opened or tested in this
      /// accessor.
      /// </summary>
      public static string SwStatusFileFTPNotAccessible
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.SwStatusFileFTPNotAccessible;
            case Language.Code.nl:
              return LanguageDependentStringsNL.SwStatusFileFTPNotAccessible;
            case Language.Code.ja:
              return LanguageDependentStringsJA.SwStatusFileFTPNotAccessible;
            default:
              return LanguageDependentStringsEN.SwStatusFileFTPNotAccessible;
          }
        }
      }
      public static string SwStatusFileGrammarUnrecognizedFormat
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.SwStatusFileGrammarUnrecognizedFormat;
            case Language.Code.nl:
              return LanguageDependentStringsNL.SwStatusFileGrammarUnrecognizedFormat;
            case Language.Code.ja:
              return LanguageDependentStringsJA.SwStatusFileGrammarUnrecognizedFormat;
            default:
              return LanguageDependentStringsEN.SwStatusFileGrammarUnrecognizedFormat;
          }
        }
      }
      /// <summary>
      /// Like the SwStatusFile texts, the string comes back unformatted. Any program name must be
      /// combined with it by the code that shows the message.
      /// </summary>
      public static string programNotFoundInSwStatusFormat
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.programNotFoundInSwStatusFormat;
            case Language.Code.nl:
              return LanguageDependentStringsNL.programNotFoundInSwStatusFormat;
            case Language.Code.ja:
              return LanguageDependentStringsJA.programNotFoundInSwStatusFormat;
            default:
              return LanguageDependentStringsEN.programNotFoundInSwStatusFormat;
          }
        }
      }
      /// <summary>
      /// Chosen by the current language at read time. A message read after the language changes
      /// shows the new language.
      /// </summary>
      public static string changesNotAllowed
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.changesNotAllowed;
            case Language.Code.nl:
              return LanguageDependentStringsNL.changesNotAllowed;
            case Language.Code.ja:
              return LanguageDependentStringsJA.changesNotAllowed;
            default:
              return LanguageDependentStringsEN.changesNotAllowed;
          }
        }
      }
      /// <summary>
      /// The group-box captions below (gbIssuedLicenses, gbSoftwarePublishing, gbEditLicense,
      /// gbLicenseFilter) each map to the member of the same name in every language class.
      /// </summary>
      public static string gbIssuedLicenses
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.gbIssuedLicenses;
            case Language.Code.nl:
              return LanguageDependentStringsNL.gbIssuedLicenses;
            case Language.Code.ja:
              return LanguageDependentStringsJA.gbIssuedLicenses;
            default:
              return LanguageDependentStringsEN.gbIssuedLicenses;
          }
        }
      }
      public static string gbSoftwarePublishing
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.gbSoftwarePublishing;
            case Language.Code.nl:
              return LanguageDependentStringsNL.gbSoftwarePublishing;
            case Language.Code.ja:
              return LanguageDependentStringsJA.gbSoftwarePublishing;
            default:
              return LanguageDependentStringsEN.gbSoftwarePublishing;
          }
        }
      }
      /// <summary>
      /// Returns fixed error wording for the current language. Any detail about the actual error is
      /// not part of this string.
      /// </summary>
      public static string lErrorSwPublishing
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lErrorSwPublishing;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lErrorSwPublishing;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lErrorSwPublishing;
            default:
              return LanguageDependentStringsEN.lErrorSwPublishing;
          }
        }
      }
      /// <summary>
      /// The button text only. Publishing itself is not triggered by reading this property.
      /// </summary>
      public static string bPublishSW
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bPublishSW;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bPublishSW;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bPublishSW;
            default:
              return LanguageDependentStringsEN.bPublishSW;
          }
        }
      }
      /// <summary>
      /// clearData and useCookieData are separate keys. Each language class must define both, or
      /// the build stops at these references.
      /// </summary>
      public static string clearData
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.clearData;
            case Language.Code.nl:
              return LanguageDependentStringsNL.clearData;
            case Language.Code.ja:
              return LanguageDependentStringsJA.clearData;
            default:
              return LanguageDependentStringsEN.clearData;
          }
        }
      }
      public static string useCookieData
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.useCookieData;
            case Language.Code.nl:
              return LanguageDependentStringsNL.useCookieData;
            case Language.Code.ja:
              return LanguageDependentStringsJA.useCookieData;
            default:
              return LanguageDependentStringsEN.useCookieData;
          }
        }
      }
      /// <summary>
      /// The checkbox captions from here to cbRunAtStartUp share one pattern: one member per
      /// language, English for any other code.
      /// </summary>
      public static string cbUploadSw
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbUploadSw;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbUploadSw;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbUploadSw;
            default:
              return LanguageDependentStringsEN.cbUploadSw;
          }
        }
      }
      public static string cbUpdateSwStatusFile
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbUpdateSwStatusFile;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbUpdateSwStatusFile;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbUpdateSwStatusFile;
            default:
              return LanguageDependentStringsEN.cbUpdateSwStatusFile;
          }
        }
      }
      /// <summary>
      /// Reading this caption has no side effects. The checkbox state it labels is held elsewhere.
      /// </summary>
      public static string cbIncludeAsPublicSW
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbIncludeAsPublicSW;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbIncludeAsPublicSW;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbIncludeAsPublicSW;
            default:
              return LanguageDependentStringsEN.cbIncludeAsPublicSW;
          }
        }
      }
      public static string cbInstallOnThisPC
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbInstallOnThisPC;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbInstallOnThisPC;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbInstallOnThisPC;
            default:
              return LanguageDependentStringsEN.cbInstallOnThisPC;
          }
        }
      }
      /// <summary>
      /// Only a label string. The free status value itself is not looked up here.
      /// </summary>
      public static string lLatestVersionFreeStatus
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lLatestVersionFreeStatus;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lLatestVersionFreeStatus;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lLatestVersionFreeStatus;
            default:
              return LanguageDependentStringsEN.lLatestVersionFreeStatus;
          }
        }
      }
      /// <summary>
      /// Last of the checkbox captions. Like the others, it changes language on the next read after
      /// Language.language is set.
      /// </summary>
      public static string cbRunAtStartUp
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbRunAtStartUp;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbRunAtStartUp;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbRunAtStartUp;
            default:
              return LanguageDependentStringsEN.cbRunAtStartUp;
          }
        }
      }
      /// <summary>
      /// lUpgrade, lVersion and lProgram are short captions with the same English fallback as the
      /// longer texts.
      /// </summary>
      public static string lUpgrade
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lUpgrade;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lUpgrade;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lUpgrade;
            default:
              return LanguageDependentStringsEN.lUpgrade;
          }
        }
      }
      public static string lVersion
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lVersion;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lVersion;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lVersion;
            default:
              return LanguageDependentStringsEN.lVersion;
          }
        }
      }
      public static string lProgram
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lProgram;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lProgram;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lProgram;
            default:
              return LanguageDependentStringsEN.lProgram;
          }
        }
      }
      public static string gbEditLicense
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.gbEditLicense;
            case Language.Code.nl:
              return LanguageDependentStringsNL.gbEditLicense;
            case Language.Code.ja:
              return LanguageDependentStringsJA.gbEditLicense;
            default:
              return LanguageDependentStringsEN.gbEditLicense;
          }
        }
      }
      /// <summary>
      /// A caption for a file name field. No path or file name is built here.
      /// </summary>
      public static string lLicenseFilename
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lLicenseFilename;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lLicenseFilename;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lLicenseFilename;
            default:
              return LanguageDependentStringsEN.lLicenseFilename;
          }
        }
      }
      public static string bEditCreateLicense
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bEditCreateLicense;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bEditCreateLicense;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bEditCreateLicense;
            default:
              return LanguageDependentStringsEN.bEditCreateLicense;
          }
        }
      }
      /// <summary>
      /// Error wording for the license-editing area, chosen per language like lErrorSwPublishing.
      /// </summary>
      public static string lErrorEditLicensing
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lErrorEditLicensing;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lErrorEditLicensing;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lErrorEditLicensing;
            default:
              return LanguageDependentStringsEN.lErrorEditLicensing;
          }
        }
      }
      public static string gbLicenseFilter
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.gbLicenseFilter;
            case Language.Code.nl:
              return LanguageDependentStringsNL.gbLicenseFilter;
            case Language.Code.ja:
              return LanguageDependentStringsJA.gbLicenseFilter;
            default:
              return LanguageDependentStringsEN.gbLicenseFilter;
          }
        }
      }
      /// <summary>
      /// Distinct from lMACAddress above. Each resolves to a different member in every language
      /// class.
      /// </summary>
      public static string lUserMacAddress
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lUserMacAddress;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lUserMacAddress;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lUserMacAddress;
            default:
              return LanguageDependentStringsEN.lUserMacAddress;
          }
        }
      }
      /// <summary>
      /// The filter captions (cbFilterDates, lStart, lEnd, bCreateFilteredLicenseList) only supply
      /// text. No dates are compared here.
      /// </summary>
      public static string cbFilterDates
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbFilterDates;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbFilterDates;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbFilterDates;
            default:
              return LanguageDependentStringsEN.cbFilterDates;
          }
        }
      }
      public static string lProgramIssuedLic
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lProgramIssuedLic;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lProgramIssuedLic;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lProgramIssuedLic;
            default:
              return LanguageDependentStringsEN.lProgramIssuedLic;
          }
        }
      }
      public static string lLastUpdated
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lLastUpdated;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lLastUpdated;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lLastUpdated;
            default:
              return LanguageDependentStringsEN.lLastUpdated;
          }
        }
      }
      public static string lStart
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lStart;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lStart;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lStart;
            default:
              return LanguageDependentStringsEN.lStart;
          }
        }
      }
      public static string lEnd
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.lEnd;
            case Language.Code.nl:
              return LanguageDependentStringsNL.lEnd;
            case Language.Code.ja:
              return LanguageDependentStringsJA.lEnd;
            default:
              return LanguageDependentStringsEN.lEnd;
          }
        }
      }
      public static string bCreateFilteredLicenseList
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bCreateFilteredLicenseList;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bCreateFilteredLicenseList;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bCreateFilteredLicenseList;
            default:
              return LanguageDependentStringsEN.bCreateFilteredLicenseList;
          }
        }
      }
      /// <summary>
      /// Returns the checkbox caption only. Which site is actually used is not decided by this
      /// property.
      /// </summary>
      public static string cbUseSandboxSite
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.cbUseSandboxSite;
            case Language.Code.nl:
              return LanguageDependentStringsNL.cbUseSandboxSite;
            case Language.Code.ja:
              return LanguageDependentStringsJA.cbUseSandboxSite;
            default:
              return LanguageDependentStringsEN.cbUseSandboxSite;
          }
        }
      }
      public static string bDownloadFTPsite
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.bDownloadFTPsite;
            case Language.Code.nl:
              return LanguageDependentStringsNL.bDownloadFTPsite;
            case Language.Code.ja:
              return LanguageDependentStringsJA.bDownloadFTPsite;
            default:
              return LanguageDependentStringsEN.bDownloadFTPsite;
          }
        }
      }
      /// <summary>
      /// Unlike most keys, this reads like prompt text, but it is still returned unformatted from
      /// the selected language class.
      /// </summary>
      public static string selectFolderCompleteFTPdownload
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.selectFolderCompleteFTPdownload;
            case Language.Code.nl:
              return LanguageDependentStringsNL.selectFolderCompleteFTPdownload;
            case Language.Code.ja:
              return LanguageDependentStringsJA.selectFolderCompleteFTPdownload;
            default:
              return LanguageDependentStringsEN.selectFolderCompleteFTPdownload;
          }
        }
      }
      public static string tbProgVersionSWPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbProgVersionSWPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbProgVersionSWPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbProgVersionSWPH;
            default:
              return LanguageDependentStringsEN.tbProgVersionSWPH;
          }
        }
      }
      public static string tbProgNameSWPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbProgNameSWPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbProgNameSWPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbProgNameSWPH;
            default:
              return LanguageDependentStringsEN.tbProgNameSWPH;
          }
        }
      }
      public static string tbUserMacAddressPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbUserMacAddressPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbUserMacAddressPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbUserMacAddressPH;
            default:
              return LanguageDependentStringsEN.tbUserMacAddressPH;
          }
        }
      }
      /// <summary>
      /// Last dispatcher in the class. A new key follows the same four-branch switch and needs a
      /// member in all three language classes.
      /// </summary>
      public static string tbProgramNameLicPH
      {
        get
        {
          switch (Language.language)
          {
            case Language.Code.en:
              return LanguageDependentStringsEN.tbProgramNameLicPH;
            case Language.Code.nl:
              return LanguageDependentStringsNL.tbProgramNameLicPH;
            case Language.Code.ja:
              return LanguageDependentStringsJA.tbProgramNameLicPH;
            default:
              return LanguageDependentStringsEN.tbProgramNameLicPH;
          }
        }
      }
    }
    #region ENGLISH
    public static partial class LanguageDependentStringsEN
    {
      #region pre-License Creation
      /// <summary>
      /// Builds the English message for a license key that does not match a given instance. Unlike
      /// the properties above, it takes an argument, and LanguageDependentStrings has no entry for
      /// it, so it is reached through LanguageDependentStringsEN itself.
      /// </summary>
      public static string enteredLicKeyNotValidForInstance(int instanceNr)
      {
        // Example: instanceNr 3 gives "...the key of instance #3 of licenses for this software.",
        // then \r\n and the second sentence, so the message spans two lines. The number comes from
        // int.ToString, so a negative value keeps its minus sign and zero appears as "#0".
        string txt =
          "The license key you entered does not match the key of instance #" +
          instanceNr.ToString() + " of licenses for this software.\r\n" +
          "If this problems persists, please ask for a license once more.";
        return txt;
      }
      #endregion
    }



    #endregion
  }
  #endregion
}
