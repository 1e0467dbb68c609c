using System;

namespace QUAVIVIA
{
    public enum tri { dunno, yes, no };

    public partial class License : IDisposable
    {
        public static partial class SwStatusFile
        {
            public enum ssflLineTypes
            {
                programName, latestProgramVersion, programTemporarilyFree, runAtStartUp,
                olderVersion, latestVersionTemporarilyFree,
                equivalentProgramHighestVersion, highestEquivalentVersion,
                fileAssociations
            }

            // enum values cannot be added in future releases.
            public enum updateRequirement { notUpgradableDiscontinued, notUpgradableFreeUse, updateRequired, freeUpdateRequired, updateAvailable, freeUpdateAvailable, dummyMax, upToDate };

            //        *	0: notUpgradableDiscontinued for allUse is deprecated : use notUpgradableFreeUse instead
            //        *	1: notUpgradableFreeUse for allUse -- > The program is no longer updateable, and was free for Licensees.
            //                 *	It is still free for Licensees, however.
            //        *	2: updateRequired for allUse -- > The program should be upgraded imminently, because the version is no longer supported. It has ceased to be free.
            //        *	3: freeUpdateRequired for allUse  -- > The program should be upgraded imminently, because the version is no longer supported.It is still free for Licensees.
            //        *	4: updateAvailable for allUse -- > There is an imminent update of the program, but running this version is not problematic. It has ceased to be free.
            //        *	5: freeUpdateAvailable for allUse  -- > There is an imminent update of the program, but running this version is not problematic.It is still free for Licensees.

            // enum values cannot be added in future releases.
            public enum free { temporarilyFree, freeForLicensee, charged };
            // see the explanation succeeding this definition
            //        *	0: temporarilyFree for allUse -- > The program is free for all users, but only temporarily.It will cease to be free later. 
            //        *	1: freeForLicensee for allUse -- > The program should be paid for but it is free for Licensees.It will not cease to be free.
            //        *	2: charged for allUse -- > The program should be paid for. It is not free for Licensees.

            public struct program
            {
                public string programName;
                public string[] fileAssociations;
                public DottedNumberString latestProgramVersion;
                public bool temporarilyFreeNotUsedAnymore;
                public string equivalentProgramNameOfHigherVersion;
                public DottedNumberString highestEquivalentProgramVersion;
                public License.SwStatusFile.free latestVersionTemporarilyFree;
                public bool runAtStartUp;
                /// <summary>
                /// olderVersion, updateRequirement and freeStatus are parallel: index i of each
                /// describes the same older version.
                /// </summary>
                public DottedNumberString[] olderVersion;
                public License.SwStatusFile.updateRequirement[] updateRequirement;
                public License.SwStatusFile.free[] freeStatus;
            }


            /// <summary>
            /// Shared cursor state for the parse. swsflCt is the index of the next line in swsfl,
            /// and progCt counts the entries in prl that are in use, so the current program is
            /// prl[progCt - 1].
            /// </summary>
            internal struct parseState
            {
                public bool[] elementsrequired20;
                public bool[] elementsrequired21;
                public bool[] elementsrequired303132;
                public License.SwStatusFile.program[] prl;
                public int progCt;
                public string[] swsfl;
                public int swsflCt;
            }

            /// <summary>
            /// Reads the run of older-version lines in the old format,
            /// "&lt;version&gt;:&lt;requirement&gt;", which has no free part. The free status is
            /// derived from the requirement, and the two free variants are stored as their plain
            /// counterpart. The parameter is passed by ref because parseState is a struct: without
            /// ref, the advance of swsflCt would not reach the caller. Precondition: progCt is at
            /// least 1.
            /// </summary>
            internal static void readOlderVersionLinesOldFormat(ref License.SwStatusFile.parseState a)
            {
                a.prl[a.progCt - 1].olderVersion = new DottedNumberString[0];
                a.prl[a.progCt - 1].updateRequirement = new License.SwStatusFile.updateRequirement[0];
                a.prl[a.progCt - 1].freeStatus = new License.SwStatusFile.free[0];
                while (a.swsflCt < a.swsfl.Length && a.swsfl[a.swsflCt].StartsWith(License.ControlInfo.olderVersion, StringComparison.OrdinalIgnoreCase))
                {
                    // A line that throws, for example one with no ':' (IndexOf gives -1), is
                    // skipped rather than stopping the parse. The slot already added by the
                    // resizes keeps its defaults: a null version, notUpgradableDiscontinued and
                    // temporarilyFree.
                    try
                    {
                        // The three arrays grow together before parsing, so they stay parallel and
                        // the new entry is always the last index.
                        Array.Resize(ref a.prl[a.progCt - 1].olderVersion,
                                     a.prl[a.progCt - 1].olderVersion.Length + 1);
                        Array.Resize(ref a.prl[a.progCt - 1].updateRequirement,
                                     a.prl[a.progCt - 1].updateRequirement.Length + 1);
                        Array.Resize(ref a.prl[a.progCt - 1].freeStatus,
                                     a.prl[a.progCt - 1].freeStatus.Length + 1);
                        string parserA = a.swsfl[a.swsflCt].Substring(License.ControlInfo.olderVersion.Length);
                        int idc = parserA.IndexOf(':');
                        string olderVersionOlder = parserA.Substring(0, idc);
                        a.prl[a.progCt - 1].olderVersion[a.prl[a.progCt - 1].olderVersion.Length - 1] = new DottedNumberString(olderVersionOlder);
                        // If parsing fails, the result is the default value 0,
                        // notUpgradableDiscontinued, so unreadable text takes the first branch.
                        // Only dummyMax, upToDate or an out-of-range number reach the else branch.
                        Enum.TryParse<License.SwStatusFile.updateRequirement>(parserA.Substring(idc + 1), out var updateRequirement);
                        if (updateRequirement == License.SwStatusFile.updateRequirement.notUpgradableDiscontinued)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = updateRequirement;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.freeForLicensee;
                        }
                        else if (updateRequirement == License.SwStatusFile.updateRequirement.notUpgradableFreeUse)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = updateRequirement;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.temporarilyFree;
                        }
                        else if (updateRequirement == License.SwStatusFile.updateRequirement.updateRequired)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = updateRequirement;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.freeForLicensee;
                        }
                        else if (updateRequirement == License.SwStatusFile.updateRequirement.freeUpdateRequired)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = 
                                License.SwStatusFile.updateRequirement.updateRequired;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.temporarilyFree;
                        }
                        else if (updateRequirement == License.SwStatusFile.updateRequirement.updateAvailable)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = updateRequirement;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.freeForLicensee;
                        }
                        else if (updateRequirement == License.SwStatusFile.updateRequirement.freeUpdateAvailable)
                        {
                            a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = 
                                License.SwStatusFile.updateRequirement.updateAvailable;
                            a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = 
                                License.SwStatusFile.free.temporarilyFree;
                        }
                        else
                        {
                            throw new FormatException(string.Format(License.LanguageDependentStrings.SwStatusFileGrammarUnrecognizedFormat, 
                                                      a.swsfl[a.swsflCt]));
                        }
                        a.swsflCt++;
                    }
                    catch (Exception)
                    {
                        a.swsflCt++;
                    }
                }
            }

            /// <summary>
            /// Reads the run of older-version lines in the current format,
            /// "&lt;version&gt;:&lt;requirement&gt;,&lt;free&gt;". After the prefix,
            /// "1.2:updateAvailable,charged" gives version 1.2, updateAvailable and charged. There
            /// is no catch here, so a malformed line throws to the caller with swsflCt still on
            /// that line.
            /// </summary>
            internal static void readOlderVersionLines(ref License.SwStatusFile.parseState a)
            {
                // Both readers start from empty arrays, so calling one again replaces earlier
                // entries instead of appending to them.
                a.prl[a.progCt - 1].olderVersion = new DottedNumberString[0];
                a.prl[a.progCt - 1].updateRequirement = new License.SwStatusFile.updateRequirement[0];
                a.prl[a.progCt - 1].freeStatus = new License.SwStatusFile.free[0];
                // The prefix match ignores case. The loop stops at the first line that does not
                // match and leaves swsflCt pointing at it for the next reader.
                while (a.swsflCt < a.swsfl.Length && a.swsfl[a.swsflCt].StartsWith(License.ControlInfo.olderVersion, StringComparison.OrdinalIgnoreCase))
                {
                    Array.Resize(ref a.prl[a.progCt - 1].olderVersion,
                                 a.prl[a.progCt - 1].olderVersion.Length + 1);
                    Array.Resize(ref a.prl[a.progCt - 1].updateRequirement,
                                 a.prl[a.progCt - 1].updateRequirement.Length + 1);
                    Array.Resize(ref a.prl[a.progCt - 1].freeStatus,
                                 a.prl[a.progCt - 1].freeStatus.Length + 1);
                    string parserA = a.swsfl[a.swsflCt].Substring(License.ControlInfo.olderVersion.Length);
                    int idc = parserA.IndexOf(':');
                    string olderVersionOlder = parserA.Substring(0, idc);
                    a.prl[a.progCt - 1].olderVersion[a.prl[a.progCt - 1].olderVersion.Length - 1] = new DottedNumberString(olderVersionOlder);
                    int idc2 = parserA.IndexOf(',');
                    // If there is no ',' or the comma comes before the ':', the length is negative
                    // and Substring throws. A requirement that fails to parse is stored silently
                    // as 0, notUpgradableDiscontinued.
                    Enum.TryParse<License.SwStatusFile.updateRequirement>(parserA.Substring(idc + 1, idc2 - idc - 1), out var updateRequirement);
                    a.prl[a.progCt - 1].updateRequirement[a.prl[a.progCt - 1].updateRequirement.Length - 1] = updateRequirement;
                    // A free value that fails to parse is stored as 0, temporarilyFree.
                    Enum.TryParse<License.SwStatusFile.free>(parserA.Substring(idc2 + 1), out 
                                                             var freeRequirement);
                    a.prl[a.progCt - 1].freeStatus[a.prl[a.progCt - 1].freeStatus.Length - 1] = freeRequirement;
                    a.swsflCt++;
                }
            }
        }
    }
}
