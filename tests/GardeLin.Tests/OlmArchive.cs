/*
 * Builds test archives fluently: Add calls collect named entries in order, and Write stores them
 * uncompressed in a new ZIP after an empty Categories.xml. The static helpers Field, Part and
 * Addresses only build XML strings for callers to pass to Add or AddMail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GardeLin.Tests
{
    /// <summary>
    /// Builds small .olm archives for the tests: a stored ZIP whose entries are named as in an
    /// Outlook for Mac archive.
    /// </summary>
    public class OlmArchive
    {
        /// <summary>
        /// A list keeps insertion order, and Write stores entries in that order.
        /// </summary>
        private readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();

        public OlmArchive Add(string name, string text)
        {
            return Add(name, Encoding.UTF8.GetBytes(text));
        }

        public OlmArchive Add(string name, byte[] data)
        {
            entries.Add(new KeyValuePair<string, byte[]>(name, data));
            return this;
        }

        /// <summary>
        /// A message file holding one email; fields are child elements of the email element.
        /// </summary>
        public OlmArchive AddMail(string folder, int number, string fields)
        {
            // The number is padded to five digits, so number 0 gives message_00000.xml under the
            // folder's message path.
            return Add("Local/com.microsoft.__Messages/" + folder + "/message_" + number.ToString("00000") + ".xml",
                "<emails elementCount=\"1\"><email xml:space=\"preserve\">" + fields + "</email></emails>");
        }

        public static string Field(string name, string value)
        {
            // The value is escaped, so markup such as an HTML body is stored as element text:
            // "<p>" becomes "&lt;p&gt;".
            return "<" + name + ">" + System.Security.SecurityElement.Escape(value) + "</" + name + ">";
        }

        /// <summary>
        /// An XML part: a plural root holding one record element per fields string.
        /// </summary>
        public static string Part(string root, string record, params string[] records)
        {
            // elementCount equals the number of records passed, so an empty call gives
            // elementCount="0".
            StringBuilder sb = new StringBuilder("<" + root + " xml:space=\"preserve\" elementCount=\"" + records.Length + "\">");
            foreach (string fields in records)
            {
                sb.Append("<" + record + " xml:space=\"preserve\">" + fields + "</" + record + ">");
            }
            return sb.Append("</" + root + ">").ToString();
        }

        public static string Addresses(string list, params string[] namesAndAddresses)
        {
            StringBuilder sb = new StringBuilder("<" + list + ">");
            for (int i = 0; i + 1 < namesAndAddresses.Length; i += 2)
            {
                sb.Append("<emailAddress OPFContactEmailAddressAddress=\"" + namesAndAddresses[i + 1] + "\" OPFContactEmailAddressName=\"" + namesAndAddresses[i] + "\" OPFContactEmailAddressType=\"0\"/>");
            }
            return sb.Append("</" + list + ">").ToString();
        }

        public string Write(string path)
        {
            // The parent folder is created first, so any path under an existing temp root can be
            // passed.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                // Categories.xml is always the first entry and is written with no content.
                zip.CreateEntry("Categories.xml", CompressionLevel.NoCompression);
                foreach (KeyValuePair<string, byte[]> entry in entries)
                {
                    using (Stream stream = zip.CreateEntry(entry.Key, CompressionLevel.NoCompression).Open())
                    {
                        stream.Write(entry.Value, 0, entry.Value.Length);
                    }
                }
            }
            return path;
        }

        public static string TempFolder()
        {
            // Format "N" gives 32 hex digits with no hyphens, so each call makes a new, distinct
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "gardelin-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
