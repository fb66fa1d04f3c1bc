// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: helpers shared by the writers (dates, addresses, vCard/iCalendar text lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>
    /// Dates as the archive reader hands them over: UTC, with an unspecified kind meaning UTC.
    /// </summary>
    internal static class UtcDates
    {
        /// <summary>Returns the value as a UTC date; a local date is converted.</summary>
        public static DateTime ToUtc(DateTime value)
        {
            return value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        /// <summary>True when the value holds a date (not the default, and late enough for a Windows FILETIME).</summary>
        public static bool IsSet(DateTime value)
        {
            return value.Year > 1601;
        }

        public static bool IsSet(DateTime? value)
        {
            return value.HasValue && IsSet(value.Value);
        }

        /// <summary>
        /// The first of the dates that is set, as UTC, or null.
        /// </summary>
        public static DateTime? First(params DateTime?[] values)
        {
            foreach (DateTime? value in values)
            {
                if (IsSet(value))
                {
                    return ToUtc(value.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// The calendar date of a UTC instant that stands for a local midnight (all-day events, birthdays):
        /// rounding to the nearest UTC midnight gives the local date for zones from UTC-11 to UTC+12.
        /// </summary>
        public static DateTime LocalDate(DateTime value)
        {
            return ToUtc(value).AddHours(12).Date;
        }
    }

    /// <summary>
    /// Splits an address text such as "Ann &lt;ann@example.com&gt;" or "ann@example.com" into name and address.
    /// </summary>
    internal static class Addresses
    {
        public static void Split(string text, out string name, out string address)
        {
            name = string.Empty;
            address = string.Empty;
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            text = text.Trim();
            if (MailboxAddress.TryParse(text, out MailboxAddress mailbox) && mailbox.Address.Contains("@"))
            {
                name = mailbox.Name ?? string.Empty;
                address = mailbox.Address;
            }
            else
            {
                name = text;
            }
        }

        /// <summary>
        /// "Name &lt;address&gt;", or whichever of the two is given, for display.
        /// </summary>
        public static string Display(string name, string address)
        {
            name = name?.Trim() ?? string.Empty;
            address = address?.Trim() ?? string.Empty;
            if (name.Length > 0 && address.Length > 0 && name != address)
            {
                return name + " <" + address + ">";
            }
            return address.Length > 0 ? address : name;
        }

        /// <summary>
        /// A MimeKit mailbox for a name and address pair, or null when both are empty.
        /// </summary>
        public static MailboxAddress Mailbox(string name, string address)
        {
            name = name?.Trim() ?? string.Empty;
            address = address?.Trim() ?? string.Empty;
            if (name.Length == 0 && address.Length == 0)
            {
                return null;
            }
            return new MailboxAddress(name, address);
        }
    }

    /// <summary>
    /// Writes content lines of vCard 3.0 and iCalendar (RFC 6350/2426 and RFC 5545): text escaping,
    /// folding at 75 octets and CRLF line ends, in UTF-8.
    /// </summary>
    internal sealed class ContentLineWriter
    {
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>Escapes a TEXT value: backslash, semicolon, comma and line breaks.</summary>
        public static string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return value.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,")
                .Replace("\r\n", "\\n").Replace("\r", "\\n").Replace("\n", "\\n");
        }

        /// <summary>A parameter value, quoted when it holds a separator; double quotes are dropped.</summary>
        public static string Parameter(string value)
        {
            value = (value ?? string.Empty).Replace("\"", string.Empty).Replace("\r", " ").Replace("\n", " ");
            return value.IndexOfAny(new[] { ';', ':', ',' }) >= 0 ? "\"" + value + "\"" : value;
        }

        /// <summary>Adds "name:value" as is (the value must already be escaped).</summary>
        public void Line(string name, string value)
        {
            Fold(name + ":" + value);
        }

        /// <summary>Adds a TEXT property, escaped, when the value is not empty.</summary>
        public void Text(string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                Line(name, Escape(value));
            }
        }

        public void Save(string path)
        {
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        private void Fold(string line)
        {
            int octets = 0;
            for (int i = 0; i < line.Length; i++)
            {
                int width = char.IsHighSurrogate(line[i]) && i + 1 < line.Length
                    ? 4
                    : Encoding.UTF8.GetByteCount(line[i].ToString());
                if (octets + width > 75)
                {
                    text.Append("\r\n ");
                    octets = 1;
                }
                text.Append(line[i]);
                if (width == 4)
                {
                    text.Append(line[++i]);
                }
                octets += width;
            }
            text.Append("\r\n");
        }
    }

    /// <summary>
    /// File names for attachments: never empty, and unique within one message (MsgKit refuses duplicates).
    /// </summary>
    internal sealed class AttachmentNames
    {
        private readonly HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public string Next(string fileName)
        {
            string name = (fileName ?? string.Empty).Trim();
            name = name.Substring(name.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            if (name.Length == 0)
            {
                name = "attachment";
            }
            string candidate = name;
            for (int n = 2; !used.Add(candidate); n++)
            {
                candidate = Path.GetFileNameWithoutExtension(name) + " (" + n + ")" + Path.GetExtension(name);
            }
            return candidate;
        }
    }
}
