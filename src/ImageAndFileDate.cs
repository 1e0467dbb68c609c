/*
 * Reads and writes EXIF date tags in images and gathers file and image timestamps for a list of
 * files. imageDateFromExif reads three EXIF date strings, parses each with the ToDateTime
 * extension and keeps the earliest valid one. GetTimestamps calls it for each file, alongside the
 * file system's creation and last-write times, and builds a pipe-separated table. The
 * SetImageTimestamps overloads set the original-date tag through image extension methods and save
 * the file in place only when the stored value differs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace QUAVIVIA
{
    public static class ImageAndFileDate
    {
        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA ImageAndFileDates";

            public static string[] historyLines = new string[]
            {
            "Version: 1 -- 2022-05-18",
            "  * initial version",
            /////////////////////////////////////
            ""
            };
        }

        public static System.DateTime imageDateFromExif(Image img, System.DateTimeKind dtk = System.DateTimeKind.Utc)
        {
            #region get dates from EXIF data
            string dateTimeOrig = "";
            // Parsing an empty string gives the value treated as invalid below, which is used to
            // skip tags that were missing or unparsable.
            System.DateTime invalidDateTime = "".ToDateTime("YMD", dtk, true, true);

            try
            {
                // Tag 36867 is EXIF DateTimeOriginal; a missing tag throws, is caught, and leaves
                // the string empty.
                PropertyItem prop = img.GetPropertyItem(36867);
                // EXIF ASCII values end in a null byte, so only Len - 1 bytes are copied; a
                // 19-character date has Len 20, and indices 0 to 18 are read.
                for (int i = 0; i <= prop.Len - 1 - 1; i++)
                {
                    dateTimeOrig += Convert.ToChar(prop.Value[i]);
                }
            }
            catch { }
            System.DateTime ymd_dto = dateTimeOrig.ToDateTime("YMD", dtk, true, true);

            string dateTimeDigit = "";
            try
            {
                // Tag 36868 is DateTimeDigitized, read the same way.
                PropertyItem prop = img.GetPropertyItem(36868);
                for (int i = 0; i <= prop.Len - 1 - 1; i++)
                {
                    dateTimeDigit += Convert.ToChar(prop.Value[i]);
                }
            }
            catch { }
            System.DateTime ymd_dtd = dateTimeDigit.ToDateTime("YMD", dtk, true, true);

            string dateTime = "";
            try
            {
                // Tag 306 is the EXIF DateTime tag, read the same way.
                PropertyItem prop = img.GetPropertyItem(306);
                for (int i = 0; i <= prop.Len - 1 - 1; i++)
                {
                    dateTime += Convert.ToChar(prop.Value[i]);
                }
            }
            catch { }
            System.DateTime ymd_dt = dateTime.ToDateTime("YMD", dtk, true, true);
            #endregion

            // The original date is the starting point as it is; the other two replace it only when
            // they are valid and earlier.
            System.DateTime minDate = ymd_dto;
            if (ymd_dtd != invalidDateTime && minDate > ymd_dtd) minDate = ymd_dtd;
            if (ymd_dt != invalidDateTime && minDate > ymd_dt) minDate = ymd_dt;
            return minDate;
        }


        public static void addExifDateToImage(ref Image img, System.DateTime dt)
        {
            // PropertyItem has no public constructor, so an existing item is reused as a template;
            // the image must already carry at least one property item.
            System.Drawing.Imaging.PropertyItem pi = img.PropertyItems[0];
            pi.Id = 36867;
            // Type 2 is EXIF ASCII; the value is the 19-character yyyy:MM:dd HH:mm:ss text plus a
            // terminating null, giving Len 20.
            pi.Type = 2;
            string dts = String.Format("{0:yyyy:MM:dd HH:mm:ss}", dt);
            pi.Len = dts.Length + 1;
            pi.Value = new byte[dts.Length + 1];
            for (int i = 0; i < dts.Length; i++)
            {
                pi.Value[i] = Convert.ToByte(dts[i]);
            }
            pi.Value[dts.Length] = Convert.ToByte('\0');
            img.SetPropertyItem(pi);
        }

        public static void GetTimestamps(string[] filenames,
                                         out string[] pipedList,
                                         out System.DateTime[] fileCreated, out System.DateTime[] fileLastWritten, out System.DateTime[] imageDate,
                                         bool UTC = true, string dateTimeFormat = "yyyy-MM-dd HH:mm:ss")
        {
            // The format is wrapped into a composite format item; for example, the default becomes
            // {0:yyyy-MM-dd HH:mm:ss}.
            string datetimeFormat = "{0:" + dateTimeFormat + "}";

            // Index 0 holds a header naming the columns, the format and the time zone, so file i
            // appears at pipedList[i + 1], while the date arrays stay index-aligned with
            // filenames.
            pipedList = new string[filenames.Length + 1];
            if (UTC) pipedList[0] = "filename|fileCreated|fileLastWritten|imageDate|" + dateTimeFormat + "|UTC";
            else     pipedList[0] = "filename|fileCreated|fileLastWritten|imageDate|" + dateTimeFormat + "|Local";
            fileCreated = new System.DateTime[filenames.Length];
            fileLastWritten = new System.DateTime[filenames.Length];
            imageDate = new System.DateTime[filenames.Length];

            for (int i = 0; i < filenames.Length; i++)
            {
                if (UTC)
                {
                    try
                    {
                        fileCreated[i] = LongPathWithRetries.File.GetCreationTimeUtc(filenames[i], LongPathWithRetries.ExceptionTraceNone.Exception);
                        fileLastWritten[i] = LongPathWithRetries.File.GetLastWriteTimeUtc(filenames[i], LongPathWithRetries.ExceptionTraceNone.Exception);
                    }
                    catch
                    {
                        // A file whose times cannot be read gets DateTime.MinValue in both columns
                        // instead of stopping the loop.
                        fileCreated[i] = System.DateTime.MinValue;
                        fileLastWritten[i] = System.DateTime.MinValue;
                    }

                    try
                    {
                        using Image image = Image.FromFile(filenames[i]);
                        imageDate[i] = ImageAndFileDate.imageDateFromExif(image, System.DateTimeKind.Utc);
                    }
                    catch
                    {
                        // Files that cannot be loaded as images also get MinValue, so non-image
                        // files still produce a row.
                        imageDate[i] = System.DateTime.MinValue;
                    }
                }
                else
                {
                    try
                    {
                        fileCreated[i] = LongPathWithRetries.File.GetCreationTime(filenames[i], LongPathWithRetries.ExceptionTraceNone.Exception);
                        fileLastWritten[i] = LongPathWithRetries.File.GetLastWriteTime(filenames[i], LongPathWithRetries.ExceptionTraceNone.Exception);
                    }
                    catch
                    {
                        fileCreated[i] = System.DateTime.MinValue;
                        fileLastWritten[i] = System.DateTime.MinValue;
                    }

                    try
                    {
                        using Image image = Image.FromFile(filenames[i]);
                        imageDate[i] = ImageAndFileDate.imageDateFromExif(image, System.DateTimeKind.Local);
                    }
                    catch
                    {
                        imageDate[i] = System.DateTime.MinValue;
                    }
                }

                pipedList[i + 1] = filenames[i] +
                                   "|" + String.Format(datetimeFormat, fileCreated[i]) +
                                   "|" + String.Format(datetimeFormat, fileLastWritten[i]) +
                                   "|" + String.Format(datetimeFormat, imageDate[i]);
            }
        }

        public static void SetImageTimestamps(string[] filenames, string[] dt)
        {
            // Pairs are processed up to the shorter array; surplus entries in either array are
            // ignored.
            for (int i = 0; i < Math.Min(filenames.Length, dt.Length); i++)
            {
                // Loading from an in-memory copy keeps the file unlocked, so Save can overwrite
                // the same path; exceptions from reading or saving are not caught.
                using (MemoryStream imageStream = new MemoryStream(System.IO.File.ReadAllBytes(filenames[i])))
                using (Image image = Image.FromStream(imageStream))
                {
                    if (image.getDateTimeOriginalS() != dt[i])
                    {
                        image.setDateTimeOriginal(dt[i]);
                        image.Save(filenames[i]);
                    }
                }
            }
        }

        public static void SetImageTimestamps(string[] filenames, System.DateTime[] dt)
        {
            for (int i = 0; i < Math.Min(filenames.Length, dt.Length); i++)
            {
                using (MemoryStream imageStream = new MemoryStream(System.IO.File.ReadAllBytes(filenames[i])))
                using (Image image = Image.FromStream(imageStream))
                {
                    if (image.getDateTimeOriginal() != dt[i])
                    {
                        // The DateTime is converted to the colon-separated EXIF form yyyy:MM:dd
                        // HH:mm:ss before it is set.
                        image.setDateTimeOriginal(String.Format("{0:yyyy:MM:dd HH:mm:ss}", dt[i]));
                        image.Save(filenames[i]);
                    }
                }
            }
        }
    }
}
