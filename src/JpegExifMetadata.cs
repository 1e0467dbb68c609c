/*
 * Reads an image file with System.Drawing once and builds three nested display strings. The
 * minimum one holds the file name and the original capture date. The medium one adds the digitized
 * and modified dates, the orientation and the pixel size. The full one appends every property
 * item. The two enums give the EXIF tag ids and type codes that these strings and the Image
 * extension methods use.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace QUAVIVIA
{
    /// <summary>
    /// EXIF tag numbers (property item ids) used by the EXIF extension methods
    /// </summary>
    public enum ExifTag
    {
        /// <summary>
        /// Standard EXIF tag ids; the enum names double as labels in the display strings.
        /// </summary>
        Orientation = 0x0112,
        DateTime = 0x0132,
        DateTimeOriginal = 0x9003,
        DateTimeDigitized = 0x9004,
    }

    /// <summary>
    /// EXIF types of property items
    /// </summary>
    public enum ExifTagType
    {
        ASCII = 2,
        Short = 3,
    }

    /// <summary>
    /// The EXIF metadata of a JPEG file as display strings with three levels of detail
    /// </summary>
    public class JpegExifMetadata
    {
        public string imageMetadataDisplayStringMin { get; }
        public string imageMetadataDisplayStringMedium { get; }
        public string imageMetadataDisplayStringAll { get; }

        public JpegExifMetadata(string filename)
        {
            // The image is disposed at the end of this block, so every string has to be built
            // inside it.
            using (Image img = Image.FromFile(filename))
            {
                // An enum value prints by its name, so this label reads DateTimeOriginal.
                imageMetadataDisplayStringMin = Path.GetFileName(filename) + "\r\n" +
                    ExifTag.DateTimeOriginal + ": " + img.getDateTimeOriginalS();
                imageMetadataDisplayStringMedium = imageMetadataDisplayStringMin + "\r\n" +
                    ExifTag.DateTimeDigitized + ": " + img.getDateTimeDigitizedS() + "\r\n" +
                    ExifTag.DateTime + ": " + img.getDateTimeModifiedS() + "\r\n" +
                    ExifTag.Orientation + ": " + img.orientationDirective() + "\r\n" +
                    img.Width + " x " + img.Height;
                // Each property item becomes one line with its id as four hex digits and its type
                // code. ASCII items are decoded with trailing NULs removed. Any other type is
                // shown as dash-separated hex bytes, so two bytes 1 and 0 show as 01-00.
                imageMetadataDisplayStringAll = imageMetadataDisplayStringMedium +
                    string.Concat(img.PropertyItems.Select(pi => string.Format("\r\n0x{0:X4} ({1}): {2}", pi.Id, pi.Type,
                        pi.Type == (short)ExifTagType.ASCII ? System.Text.Encoding.ASCII.GetString(pi.Value).TrimEnd('\0') : BitConverter.ToString(pi.Value))));
            }
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA JpegExifMetadata";

            public static string[] historyLines = new string[]
            {
            "Version: 1 -- 2024-02-01",
            "  * EXIF metadata of a JPEG file as display strings (minimum, medium, all)",
            ""
            };
        }
    }
}
