/*
 * Picks user-interface text for the current language. Each property, and the one method, reads
 * Language.language at the moment it is called and returns the member of the same name from
 * CommonLanguageDependentStringsEN, CommonLanguageDependentStringsNL or
 * CommonLanguageDependentStringsJA. Any other value falls back to the EN class. Nothing is cached,
 * so a new value in Language.language shows up on the very next read, and this class needs no
 * refresh or setup call of its own. The only state involved is that one value, plus five public
 * fields at the top whose text is the same whichever language is chosen.
 */
namespace QUAVIVIA
{
	/// <summary>
	/// Being static, the class has no instances and holds no selected language of its own. Every
	/// member is reached as CommonLanguageDependentStrings.Name, and the choice of language always
	/// comes from Language.language. Code that wants other text has to change that value or read a
	/// per-language class directly; it cannot substitute or override a member here.
	/// </summary>
	public static  class CommonLanguageDependentStrings
	{
        /// <summary>
        /// Unlike the switched properties below, this field and the four after it never look at
        /// Language.language, so their text stays the same after a language change. They are plain
        /// public static fields, not readonly, so an assignment anywhere in the program replaces
        /// the value for every reader from then on. The text shown joins three words with hyphens
        /// in one string.
        /// </summary>
        public static string language = "Language-Taal-言語";
        /// <summary>
        /// Each of these three entries begins with a prefix spelled like one of the Language.Code
        /// members tested in the switches below: "en", "nl" and "ja". For example, "nl - Nederlands
        /// - Dutch" starts with nl, matching the Language.Code.nl arm. Nothing in this class parses
        /// that prefix back out; the match is only in the literal text.
        /// </summary>
        public static string enLanguage = "en - English";
        public static string nlLanguage = "nl - Nederlands - Dutch";
        public static string jaLanguage = "ja - 日本語 - Japanese";
        /// <summary>
        /// This entry has no code prefix, and no switch arm in this class tests for a matching
        /// code. Whatever Language.language value goes with it therefore reaches the default arm in
        /// every property, unless that value equals one of the three codes tested.
        /// </summary>
        public static string osLanguage = "OS Language";

        /// <summary>
        /// All members from here to the end follow this pattern. The switch compares
        /// Language.language with three constants and reads the matching class's member of the same
        /// name. For example, if Language.language equals Language.Code.ja, a read of WinUIbrowse
        /// evaluates CommonLanguageDependentStringsJA.WinUIbrowse and returns its value. Only the
        /// chosen arm's expression is evaluated, so the other two classes are not touched on that
        /// read.
        /// </summary>
        public static string WinUIbrowse => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIbrowse,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIbrowse,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIbrowse,
            _ => CommonLanguageDependentStringsEN.WinUIbrowse,
        };
        /// <summary>
        /// The discard arm handles every value other than the three codes. If Language.language
        /// holds anything else, WinUIcancel returns CommonLanguageDependentStringsEN.WinUIcancel.
        /// EN is therefore reached two ways, by the explicit en arm and by the fallback, so
        /// deleting the en arm alone would not change any result.
        /// </summary>
        public static string WinUIcancel => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIcancel,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIcancel,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIcancel,
            _ => CommonLanguageDependentStringsEN.WinUIcancel,
        };
        /// <summary>
        /// Being expression-bodied, the getter runs on each access, and the value is not stored. A
        /// caller that copies WinUIclose into a label or a local variable keeps the old text after
        /// Language.language changes. It has to read the property again to get the new language.
        /// </summary>
        public static string WinUIclose => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIclose,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIclose,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIclose,
            _ => CommonLanguageDependentStringsEN.WinUIclose,
        };
        /// <summary>
        /// Each arm names a member directly, so the compiler checks that WinUIconfirm exists in all
        /// three per-language classes. Adding a new text entry therefore means adding a member with
        /// the same name to EN, NL and JA as well as a property here. If one class lacks it, the
        /// build fails rather than returning a blank at run time.
        /// </summary>
        public static string WinUIconfirm => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIconfirm,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIconfirm,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIconfirm,
            _ => CommonLanguageDependentStringsEN.WinUIconfirm,
        };
        /// <summary>
        /// Adding a language means adding an arm to every property and to the method in this class.
        /// Any member left without the new arm still compiles, and for that language it quietly
        /// returns the EN text through the discard arm. For example, if a fourth code existed and
        /// got an arm here in WinUIcopy but not in WinUIcut, the menu would mix that language with
        /// English.
        /// </summary>
        public static string WinUIcopy => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIcopy,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIcopy,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIcopy,
            _ => CommonLanguageDependentStringsEN.WinUIcopy,
        };
        /// <summary>
        /// The three constant patterns cannot overlap, so their order among themselves does not
        /// affect results. The discard arm must stay last: placed earlier, it would make the
        /// following arms unreachable, and the compiler reports that as an error.
        /// </summary>
        public static string WinUIcut => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIcut,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIcut,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIcut,
            _ => CommonLanguageDependentStringsEN.WinUIcut,
        };
        /// <summary>
        /// Every property reads Language.language separately. If code reads WinUIdata and then
        /// WinUIdelete while another part of the program changes the language between the two
        /// reads, the first text comes from the old language and the second from the new one.
        /// Reading Language.language once and choosing a per-language class directly is the way to
        /// get a set of texts guaranteed to match.
        /// </summary>
        public static string WinUIdata => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIdata,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIdata,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIdata,
            _ => CommonLanguageDependentStringsEN.WinUIdata,
        };
        /// <summary>
        /// Nothing here checks the returned value. If the selected class's member is null or empty,
        /// that value is returned as is, and there is no second attempt with the EN class in that
        /// case. The EN fallback applies only when the language value itself is unmatched, never
        /// when the text for a matched language is missing.
        /// </summary>
        public static string WinUIdelete => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIdelete,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIdelete,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIdelete,
            _ => CommonLanguageDependentStringsEN.WinUIdelete,
        };
        /// <summary>
        /// The result type is string for every arm, so the switch expression's type is string and
        /// matches the property. A per-language member of any other type would need a conversion to
        /// string, or the build fails at that arm.
        /// </summary>
        public static string WinUIdesign => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIdesign,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIdesign,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIdesign,
            _ => CommonLanguageDependentStringsEN.WinUIdesign,
        };
        public static string WinUIdirectory => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIdirectory,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIdirectory,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIdirectory,
            _ => CommonLanguageDependentStringsEN.WinUIdirectory,
        };
        public static string WinUIdraw => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIdraw,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIdraw,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIdraw,
            _ => CommonLanguageDependentStringsEN.WinUIdraw,
        };
        public static string WinUIedit => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIedit,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIedit,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIedit,
            _ => CommonLanguageDependentStringsEN.WinUIedit,
        };
        /// <summary>
        /// The ending date and ending time texts are separate properties, each with its own switch.
        /// Changing one per-language member affects only its own property here.
        /// </summary>
        public static string WinUIendingDate => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIendingDate,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIendingDate,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIendingDate,
            _ => CommonLanguageDependentStringsEN.WinUIendingDate,
        };
        public static string WinUIendingTime => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIendingTime,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIendingTime,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIendingTime,
            _ => CommonLanguageDependentStringsEN.WinUIendingTime,
        };
        public static string WinUIexit => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIexit,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIexit,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIexit,
            _ => CommonLanguageDependentStringsEN.WinUIexit,
        };
        public static string WinUIexport => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIexport,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIexport,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIexport,
            _ => CommonLanguageDependentStringsEN.WinUIexport,
        };
        /// <summary>
        /// The WinUI block is ordered alphabetically by the part of the name after the prefix,
        /// ignoring case: browse, cancel, close, and so on through zoomOut. Inserting a new WinUI
        /// entry at its alphabetical place keeps that order, which makes an entry easy to find
        /// among the many identical switch bodies.
        /// </summary>
        public static string WinUIfile => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfile,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfile,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfile,
            _ => CommonLanguageDependentStringsEN.WinUIfile,
        };
        public static string WinUIfind => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfind,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfind,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfind,
            _ => CommonLanguageDependentStringsEN.WinUIfind,
        };
        /// <summary>
        /// WinUIfind, WinUIfindNext and WinUIfindPrevious are three independent lookups. Each
        /// per-language class supplies three separate members, so no text is built here by joining
        /// WinUIfind with another word.
        /// </summary>
        public static string WinUIfindNext => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfindNext,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfindNext,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfindNext,
            _ => CommonLanguageDependentStringsEN.WinUIfindNext,
        };
        public static string WinUIfindPrevious => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfindPrevious,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfindPrevious,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfindPrevious,
            _ => CommonLanguageDependentStringsEN.WinUIfindPrevious,
        };
        public static string WinUIfolder => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfolder,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfolder,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfolder,
            _ => CommonLanguageDependentStringsEN.WinUIfolder,
        };
        public static string WinUIfont => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIfont,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIfont,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIfont,
            _ => CommonLanguageDependentStringsEN.WinUIfont,
        };
        public static string WinUIgetDirectory => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIgetDirectory,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIgetDirectory,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIgetDirectory,
            _ => CommonLanguageDependentStringsEN.WinUIgetDirectory,
        };
        /// <summary>
        /// Like every other member, WinUIgetFile resolves to exactly one of the three classes per
        /// call. The EN member is the one reached for both Language.Code.en and any unmatched
        /// language value.
        /// </summary>
        public static string WinUIgetFile => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIgetFile,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIgetFile,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIgetFile,
            _ => CommonLanguageDependentStringsEN.WinUIgetFile,
        };
        public static string WinUIgoTo => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIgoTo,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIgoTo,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIgoTo,
            _ => CommonLanguageDependentStringsEN.WinUIgoTo,
        };
        public static string WinUIhelp => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIhelp,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIhelp,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIhelp,
            _ => CommonLanguageDependentStringsEN.WinUIhelp,
        };
        public static string WinUIhide => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIhide,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIhide,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIhide,
            _ => CommonLanguageDependentStringsEN.WinUIhide,
        };
        public static string WinUIhideFolders => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIhideFolders,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIhideFolders,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIhideFolders,
            _ => CommonLanguageDependentStringsEN.WinUIhideFolders,
        };
        public static string WinUIhome => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIhome,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIhome,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIhome,
            _ => CommonLanguageDependentStringsEN.WinUIhome,
        };
        public static string WinUIinfo => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIinfo,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIinfo,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIinfo,
            _ => CommonLanguageDependentStringsEN.WinUIinfo,
        };
        public static string WinUIinsert => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIinsert,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIinsert,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIinsert,
            _ => CommonLanguageDependentStringsEN.WinUIinsert,
        };
        public static string WinUIlayout => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIlayout,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIlayout,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIlayout,
            _ => CommonLanguageDependentStringsEN.WinUIlayout,
        };
        /// <summary>
        /// WinUIlocalTime, and WinUIutcTime further down, only return label text. No time value is
        /// read or formatted anywhere in this class, so any date or time that appears next to these
        /// labels comes from the caller.
        /// </summary>
        public static string WinUIlocalTime => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIlocalTime,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIlocalTime,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIlocalTime,
            _ => CommonLanguageDependentStringsEN.WinUIlocalTime,
        };
        public static string WinUImore => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUImore,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUImore,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUImore,
            _ => CommonLanguageDependentStringsEN.WinUImore,
        };
        public static string WinUImove => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUImove,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUImove,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUImove,
            _ => CommonLanguageDependentStringsEN.WinUImove,
        };
        public static string WinUInew => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUInew,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUInew,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUInew,
            _ => CommonLanguageDependentStringsEN.WinUInew,
        };
        /// <summary>
        /// WinUIno, WinUIok and WinUIyes resolve through separate switches, so the chosen language
        /// decides each of them on its own read. A dialog that reads them at different moments can
        /// still mix languages if Language.language changes between the reads.
        /// </summary>
        public static string WinUIno => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIno,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIno,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIno,
            _ => CommonLanguageDependentStringsEN.WinUIno,
        };
        public static string WinUIok => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIok,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIok,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIok,
            _ => CommonLanguageDependentStringsEN.WinUIok,
        };
        public static string WinUIold => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIold,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIold,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIold,
            _ => CommonLanguageDependentStringsEN.WinUIold,
        };
        public static string WinUIopen => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIopen,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIopen,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIopen,
            _ => CommonLanguageDependentStringsEN.WinUIopen,
        };
        public static string WinUIoptions => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIoptions,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIoptions,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIoptions,
            _ => CommonLanguageDependentStringsEN.WinUIoptions,
        };
        /// <summary>
        /// The name says it all; nothing here differs from the pattern. If the NL or JA class gave
        /// this member a different name, only this arm would fail to compile.
        /// </summary>
        public static string WinUIpageSetup => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIpageSetup,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIpageSetup,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIpageSetup,
            _ => CommonLanguageDependentStringsEN.WinUIpageSetup,
        };
        public static string WinUIpaste => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIpaste,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIpaste,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIpaste,
            _ => CommonLanguageDependentStringsEN.WinUIpaste,
        };
        public static string WinUIprint => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIprint,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIprint,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIprint,
            _ => CommonLanguageDependentStringsEN.WinUIprint,
        };
        public static string WinUIreferences => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIreferences,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIreferences,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIreferences,
            _ => CommonLanguageDependentStringsEN.WinUIreferences,
        };
        public static string WinUIrename => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIrename,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIrename,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIrename,
            _ => CommonLanguageDependentStringsEN.WinUIrename,
        };
        public static string WinUIreplace => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIreplace,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIreplace,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIreplace,
            _ => CommonLanguageDependentStringsEN.WinUIreplace,
        };
        /// <summary>
        /// The same dispatch applies. Each per-language class must expose WinUIrestoreDefaultZoom
        /// under exactly this name and casing, because C# member lookup is case-sensitive.
        /// </summary>
        public static string WinUIrestoreDefaultZoom => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIrestoreDefaultZoom,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIrestoreDefaultZoom,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIrestoreDefaultZoom,
            _ => CommonLanguageDependentStringsEN.WinUIrestoreDefaultZoom,
        };
        public static string WinUIreview => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIreview,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIreview,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIreview,
            _ => CommonLanguageDependentStringsEN.WinUIreview,
        };
        public static string WinUIsave => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIsave,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIsave,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIsave,
            _ => CommonLanguageDependentStringsEN.WinUIsave,
        };
        public static string WinUIsaveAs => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIsaveAs,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIsaveAs,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIsaveAs,
            _ => CommonLanguageDependentStringsEN.WinUIsaveAs,
        };
        public static string WinUIselectAll => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIselectAll,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIselectAll,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIselectAll,
            _ => CommonLanguageDependentStringsEN.WinUIselectAll,
        };
        public static string WinUIsettings => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIsettings,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIsettings,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIsettings,
            _ => CommonLanguageDependentStringsEN.WinUIsettings,
        };
        public static string WinUIshare => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIshare,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIshare,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIshare,
            _ => CommonLanguageDependentStringsEN.WinUIshare,
        };
        public static string WinUIstartingDate => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIstartingDate,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIstartingDate,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIstartingDate,
            _ => CommonLanguageDependentStringsEN.WinUIstartingDate,
        };
        public static string WinUIstartingTime => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIstartingTime,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIstartingTime,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIstartingTime,
            _ => CommonLanguageDependentStringsEN.WinUIstartingTime,
        };
        /// <summary>
        /// WinUItimeDate is one lookup, separate from the starting and ending date and time entries
        /// above. Its text is whatever the selected class stores under that name, and nothing here
        /// combines the other entries into it.
        /// </summary>
        public static string WinUItimeDate => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUItimeDate,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUItimeDate,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUItimeDate,
            _ => CommonLanguageDependentStringsEN.WinUItimeDate,
        };
        public static string WinUItransform => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUItransform,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUItransform,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUItransform,
            _ => CommonLanguageDependentStringsEN.WinUItransform,
        };
        public static string WinUIundo => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIundo,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIundo,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIundo,
            _ => CommonLanguageDependentStringsEN.WinUIundo,
        };
        public static string WinUIuntitled => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIuntitled,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIuntitled,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIuntitled,
            _ => CommonLanguageDependentStringsEN.WinUIuntitled,
        };
        public static string WinUIutcTime => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIutcTime,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIutcTime,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIutcTime,
            _ => CommonLanguageDependentStringsEN.WinUIutcTime,
        };
        public static string WinUIview => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIview,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIview,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIview,
            _ => CommonLanguageDependentStringsEN.WinUIview,
        };
        public static string WinUIwindow => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIwindow,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIwindow,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIwindow,
            _ => CommonLanguageDependentStringsEN.WinUIwindow,
        };
        public static string WinUIwordWrap => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIwordWrap,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIwordWrap,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIwordWrap,
            _ => CommonLanguageDependentStringsEN.WinUIwordWrap,
        };
        public static string WinUIyes => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIyes,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIyes,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIyes,
            _ => CommonLanguageDependentStringsEN.WinUIyes,
        };
        /// <summary>
        /// WinUIzoom, WinUIzoomIn and WinUIzoomOut are three switches. A new language arm must be
        /// added to each of them, plus WinUIrestoreDefaultZoom, or the missing ones show EN text.
        /// </summary>
        public static string WinUIzoom => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIzoom,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIzoom,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIzoom,
            _ => CommonLanguageDependentStringsEN.WinUIzoom,
        };
        public static string WinUIzoomIn => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIzoomIn,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIzoomIn,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIzoomIn,
            _ => CommonLanguageDependentStringsEN.WinUIzoomIn,
        };
        public static string WinUIzoomOut => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.WinUIzoomOut,
            Language.Code.nl => CommonLanguageDependentStringsNL.WinUIzoomOut,
            Language.Code.ja => CommonLanguageDependentStringsJA.WinUIzoomOut,
            _ => CommonLanguageDependentStringsEN.WinUIzoomOut,
        };

        /// <summary>
        /// The helpUI entries are not in alphabetical order: Show comes before Register. New
        /// entries here have no ordering to follow, but the dispatch rules are the same as in the
        /// WinUI block.
        /// </summary>
        public static string helpUIopenUserManual => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIopenUserManual,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIopenUserManual,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIopenUserManual,
            _ => CommonLanguageDependentStringsEN.helpUIopenUserManual,
        };
        public static string helpUIShowLicenseInfo => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIShowLicenseInfo,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIShowLicenseInfo,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIShowLicenseInfo,
            _ => CommonLanguageDependentStringsEN.helpUIShowLicenseInfo,
        };
        public static string helpUIRegisterPaidLicense => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIRegisterPaidLicense,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIRegisterPaidLicense,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIRegisterPaidLicense,
            _ => CommonLanguageDependentStringsEN.helpUIRegisterPaidLicense,
        };
        public static string helpUIupdateSW => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIupdateSW,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIupdateSW,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIupdateSW,
            _ => CommonLanguageDependentStringsEN.helpUIupdateSW,
        };
        /// <summary>
        /// This is the text for a state, not an action; this class has no logic that decides when
        /// the state applies. The caller picks this property, and the switch only picks the
        /// language.
        /// </summary>
        public static string helpUIuserManualNotAvailable => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIuserManualNotAvailable,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIuserManualNotAvailable,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIuserManualNotAvailable,
            _ => CommonLanguageDependentStringsEN.helpUIuserManualNotAvailable,
        };
        public static string helpUIversionAndDependencies => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.helpUIversionAndDependencies,
            Language.Code.nl => CommonLanguageDependentStringsNL.helpUIversionAndDependencies,
            Language.Code.ja => CommonLanguageDependentStringsJA.helpUIversionAndDependencies,
            _ => CommonLanguageDependentStringsEN.helpUIversionAndDependencies,
        };
        /// <summary>
        /// Despite the Format suffix, this property takes no arguments and returns the stored text
        /// unchanged. Any placeholders in it are filled by the caller after the read. That differs
        /// from doubleClickedFileNotFound below, which passes its argument into the per-language
        /// class so the text is built there.
        /// </summary>
        public static string commonInitializationStartingDVECSprogramFormat => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.commonInitializationStartingDVECSprogramFormat,
            Language.Code.nl => CommonLanguageDependentStringsNL.commonInitializationStartingDVECSprogramFormat,
            Language.Code.ja => CommonLanguageDependentStringsJA.commonInitializationStartingDVECSprogramFormat,
            _ => CommonLanguageDependentStringsEN.commonInitializationStartingDVECSprogramFormat,
        };
        /// <summary>
        /// This is read with the same switch as every other member. If Language.language holds an
        /// unmatched value at the time of the read, the EN text is shown.
        /// </summary>
        public static string commonInitializationStartingLicensingFailed => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.commonInitializationStartingLicensingFailed,
            Language.Code.nl => CommonLanguageDependentStringsNL.commonInitializationStartingLicensingFailed,
            Language.Code.ja => CommonLanguageDependentStringsJA.commonInitializationStartingLicensingFailed,
            _ => CommonLanguageDependentStringsEN.commonInitializationStartingLicensingFailed,
        };

        /// <summary>
        /// The dateTime entries are in the order hours, minutes, seconds, years, months, days, not
        /// alphabetical and not from largest to smallest. Each returns only a unit word, and no
        /// number is combined with it here.
        /// </summary>
        public static string dateTimeHours => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeHours,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeHours,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeHours,
            _ => CommonLanguageDependentStringsEN.dateTimeHours,
        };
        public static string dateTimeMinutes => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeMinutes,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeMinutes,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeMinutes,
            _ => CommonLanguageDependentStringsEN.dateTimeMinutes,
        };
        public static string dateTimeSeconds => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeSeconds,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeSeconds,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeSeconds,
            _ => CommonLanguageDependentStringsEN.dateTimeSeconds,
        };
        public static string dateTimeYears => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeYears,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeYears,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeYears,
            _ => CommonLanguageDependentStringsEN.dateTimeYears,
        };
        public static string dateTimeMonths => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeMonths,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeMonths,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeMonths,
            _ => CommonLanguageDependentStringsEN.dateTimeMonths,
        };
        /// <summary>
        /// dateTimeDays closes the unit group. Every unit is its own property, so adding one, such
        /// as weeks, means a new property here and a member in each of the three per-language
        /// classes.
        /// </summary>
        public static string dateTimeDays => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dateTimeDays,
            Language.Code.nl => CommonLanguageDependentStringsNL.dateTimeDays,
            Language.Code.ja => CommonLanguageDependentStringsJA.dateTimeDays,
            _ => CommonLanguageDependentStringsEN.dateTimeDays,
        };
        public static string apply => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.apply,
            Language.Code.nl => CommonLanguageDependentStringsNL.apply,
            Language.Code.ja => CommonLanguageDependentStringsJA.apply,
            _ => CommonLanguageDependentStringsEN.apply,
        };
        /// <summary>
        /// back_backwards and back_return are separate members in each per-language class, so each
        /// language supplies its own text for each one. The underscore is part of the member name
        /// and is kept as spelled.
        /// </summary>
        public static string back_backwards => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.back_backwards,
            Language.Code.nl => CommonLanguageDependentStringsNL.back_backwards,
            Language.Code.ja => CommonLanguageDependentStringsJA.back_backwards,
            _ => CommonLanguageDependentStringsEN.back_backwards,
        };
        public static string back_return => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.back_return,
            Language.Code.nl => CommonLanguageDependentStringsNL.back_return,
            Language.Code.ja => CommonLanguageDependentStringsJA.back_return,
            _ => CommonLanguageDependentStringsEN.back_return,
        };
        /// <summary>
        /// This returns a unit word only. No byte count is passed in or formatted, so the caller
        /// adds the number.
        /// </summary>
        public static string bytes => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.bytes,
            Language.Code.nl => CommonLanguageDependentStringsNL.bytes,
            Language.Code.ja => CommonLanguageDependentStringsJA.bytes,
            _ => CommonLanguageDependentStringsEN.bytes,
        };
        public static string controls => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.controls,
            Language.Code.nl => CommonLanguageDependentStringsNL.controls,
            Language.Code.ja => CommonLanguageDependentStringsJA.controls,
            _ => CommonLanguageDependentStringsEN.controls,
        };
        /// <summary>
        /// This text passes through the same switch as the rest and has no guard of its own. For
        /// example, with Language.Code.nl selected, the NL member's value is returned even if it is
        /// null or empty.
        /// </summary>
        public static string unexpectedError => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.unexpectedError,
            Language.Code.nl => CommonLanguageDependentStringsNL.unexpectedError,
            Language.Code.ja => CommonLanguageDependentStringsJA.unexpectedError,
            _ => CommonLanguageDependentStringsEN.unexpectedError,
        };
        /// <summary>
        /// This is the only member that takes an argument. The switch first picks which class's
        /// doubleClickedFileNotFound to call, then calls only that one, passing fn unchanged. For
        /// example, with Language.Code.ja selected, the JA method builds the returned string from
        /// fn. This method does nothing to fn itself, so a null or empty fn reaches the chosen
        /// method as is.
        /// </summary>
        public static string doubleClickedFileNotFound(string fn) => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.doubleClickedFileNotFound(fn),
            Language.Code.nl => CommonLanguageDependentStringsNL.doubleClickedFileNotFound(fn),
            Language.Code.ja => CommonLanguageDependentStringsJA.doubleClickedFileNotFound(fn),
            _ => CommonLanguageDependentStringsEN.doubleClickedFileNotFound(fn),
        };
        public static string freeFormat => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.freeFormat,
            Language.Code.nl => CommonLanguageDependentStringsNL.freeFormat,
            Language.Code.ja => CommonLanguageDependentStringsJA.freeFormat,
            _ => CommonLanguageDependentStringsEN.freeFormat,
        };
        public static string noAction => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.noAction,
            Language.Code.nl => CommonLanguageDependentStringsNL.noAction,
            Language.Code.ja => CommonLanguageDependentStringsJA.noAction,
            _ => CommonLanguageDependentStringsEN.noAction,
        };
        /// <summary>
        /// Like noAction just above, this is a plain stored text. The two are separate members, so
        /// each language can phrase them differently, and a change to one does not affect the
        /// other.
        /// </summary>
        public static string none => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.none,
            Language.Code.nl => CommonLanguageDependentStringsNL.none,
            Language.Code.ja => CommonLanguageDependentStringsJA.none,
            _ => CommonLanguageDependentStringsEN.none,
        };
        /// <summary>
        /// This property takes no parameter, so any file extension or name that belongs in the
        /// message is added by the caller. The per-language text is returned exactly as stored.
        /// </summary>
        public static string notSupportedExtensionForOpeningFileFormat => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.notSupportedExtensionForOpeningFileFormat,
            Language.Code.nl => CommonLanguageDependentStringsNL.notSupportedExtensionForOpeningFileFormat,
            Language.Code.ja => CommonLanguageDependentStringsJA.notSupportedExtensionForOpeningFileFormat,
            _ => CommonLanguageDependentStringsEN.notSupportedExtensionForOpeningFileFormat,
        };
        public static string openFile => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.openFile,
            Language.Code.nl => CommonLanguageDependentStringsNL.openFile,
            Language.Code.ja => CommonLanguageDependentStringsJA.openFile,
            _ => CommonLanguageDependentStringsEN.openFile,
        };
        public static string pause => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.pause,
            Language.Code.nl => CommonLanguageDependentStringsNL.pause,
            Language.Code.ja => CommonLanguageDependentStringsJA.pause,
            _ => CommonLanguageDependentStringsEN.pause,
        };
        public static string restart => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.restart,
            Language.Code.nl => CommonLanguageDependentStringsNL.restart,
            Language.Code.ja => CommonLanguageDependentStringsJA.restart,
            _ => CommonLanguageDependentStringsEN.restart,
        };
        /// <summary>
        /// rotate180, rotate90CCW and rotate90CW are three separate lookups. The digits and letters
        /// are part of the member names, and no angle value is computed or passed through this
        /// class.
        /// </summary>
        public static string rotate180 => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.rotate180,
            Language.Code.nl => CommonLanguageDependentStringsNL.rotate180,
            Language.Code.ja => CommonLanguageDependentStringsJA.rotate180,
            _ => CommonLanguageDependentStringsEN.rotate180,
        };
        public static string rotate90CCW => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.rotate90CCW,
            Language.Code.nl => CommonLanguageDependentStringsNL.rotate90CCW,
            Language.Code.ja => CommonLanguageDependentStringsJA.rotate90CCW,
            _ => CommonLanguageDependentStringsEN.rotate90CCW,
        };
        public static string rotate90CW => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.rotate90CW,
            Language.Code.nl => CommonLanguageDependentStringsNL.rotate90CW,
            Language.Code.ja => CommonLanguageDependentStringsJA.rotate90CW,
            _ => CommonLanguageDependentStringsEN.rotate90CW,
        };
        /// <summary>
        /// set is a contextual keyword in C#, reserved only inside property and indexer accessors,
        /// so it is allowed as a member name here. CommonLanguageDependentStrings.set is an
        /// ordinary property read that resolves like every other entry.
        /// </summary>
        public static string set => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.set,
            Language.Code.nl => CommonLanguageDependentStringsNL.set,
            Language.Code.ja => CommonLanguageDependentStringsJA.set,
            _ => CommonLanguageDependentStringsEN.set,
        };
        /// <summary>
        /// dummy follows the same rule as every entry: it compiles only while a member named dummy
        /// exists in all three per-language classes. The value returned is whatever the selected
        /// class stores under that name.
        /// </summary>
        public static string dummy => Language.language switch
        {
            Language.Code.en => CommonLanguageDependentStringsEN.dummy,
            Language.Code.nl => CommonLanguageDependentStringsNL.dummy,
            Language.Code.ja => CommonLanguageDependentStringsJA.dummy,
            _ => CommonLanguageDependentStringsEN.dummy,
        };
    }
}
