/*
 * Turns entries of an archive opened through a SevenZipExtractor into Aspose Mapi items.
 * GetMessageInfo extracts an XML entry into memory and classifies it by its root element. An email
 * keeps its XML element for GetMapiMessage. Contact, event, task and note records are copied by
 * reflection into data objects, which GetContact, GetAppointment, GetTask and GetNote convert. The
 * extractor must be set before anything is read, and the file list set through SetFileInfo feeds a
 * lazily built name index that attachment reads use. HTML text is reduced to plain text by a fixed
 * chain of regular expressions in PlainText.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using SevenZip;

namespace GardeLin
{
    /// <summary>
    /// Reads the entries of an opened Outlook for Mac archive (.olm): tells what an entry holds
    /// (mail, contacts, events, tasks, notes) and turns its records into the Mapi* items that the
    /// export writes. The archive's dates are UTC and are returned as DateTimeKind.Utc.
    /// </summary>
    public class ArchiveReader
    {
        /// <summary>
        /// Matches only the opening form of a few common tags, followed by whitespace, '&gt;' or
        /// '/', so "&lt;b&gt;" and "&lt;br/&gt;" count as HTML while "a &lt; b" or "&lt;bold&gt;"
        /// do not.
        /// </summary>
        private static readonly Regex HtmlTag = new Regex(@"<(html|head|body|div|p|br|span|table|font|b|i|u|a|img|meta|style)[\s>/]", RegexOptions.IgnoreCase);
        /// <summary>
        /// Comments and whole head, style and script elements with their content; the lazy match
        /// stops at the first closing tag, \1 requires the same tag name, and Singleline lets the
        /// match span lines.
        /// </summary>
        private static readonly Regex HiddenParts = new Regex(@"<!--.*?-->|<(head|style|script)\b.*?</\1\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        /// <summary>
        /// Opening or closing block-level tags, which PlainText turns into line breaks.
        /// </summary>
        private static readonly Regex BlockTag = new Regex(@"</?(p|div|tr|li|h[1-6]|table|blockquote)\b[^>]*>", RegexOptions.IgnoreCase);
        /// <summary>
        /// Captures what follows the body tag up to its closing tag, or up to the end of the text
        /// when there is none.
        /// </summary>
        private static readonly Regex BodyPart = new Regex(@"<body\b[^>]*>(.*?)(</body\s*>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private string tempPath;
        private List<OLMFolderInfo> folderInfo;
        private List<OLMFileInfo> fileInfo;
        /// <summary>
        /// Built on the first attachment read from fileInfo; null means it must be rebuilt.
        /// </summary>
        private Dictionary<string, ArchiveFileInfo> entriesByName;
        /// <summary>
        /// Needed by ReadEntry, so it must be set before any entry or attachment is read.
        /// </summary>
        private SevenZipExtractor zip;

        public void SetTempPath(string tempPath)
        {
            this.tempPath = tempPath;
        }

        public void SetFileInfo(List<OLMFileInfo> fileInfo)
        {
            this.fileInfo = fileInfo;
            // Clearing the index makes the next attachment read rebuild it from the new list
            // instead of looking names up in the old one.
            entriesByName = null;
        }

        public void SetFolderInfo(List<OLMFolderInfo> folderInfo)
        {
            this.folderInfo = folderInfo;
        }

        public void SetZipFile(SevenZipExtractor zipFile)
        {
            zip = zipFile;
        }

        /// <summary>
        /// Parses one archive entry. Entries that are not a mail, contact, calendar, task or note
        /// part (directories, attachment data, other or broken XML) get the type "Other".
        /// </summary>
        public OLMMessageInfo GetMessageInfo(ArchiveFileInfo entry, string fileName)
        {
            OLMMessageInfo info = new OLMMessageInfo { messagetype = "Other", FileName = fileName };
            // Directories and non-XML names are returned without being extracted.
            if (entry.IsDirectory || entry.FileName == null || !entry.FileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                return info;
            XElement root;
            try
            {
                using (MemoryStream stream = new MemoryStream(ReadEntry(entry)))
                {
                    root = XDocument.Load(stream).Root;
                }
            }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is InvalidDataException)
            {
                return info;
            }
            // Only the local name is compared, so a namespace on the root does not matter; an
            // unknown root leaves the type Other.
            switch (root.Name.LocalName)
            {
                case "emails":
                    // Only the first email element is kept; an emails root without one stays
                    // Other.
                    info.MessageElement = root.Element("email");
                    if (info.MessageElement != null)
                        info.messagetype = "Email";
                    break;
                case "contacts":
                    info.messagetype = "Contact";
                    info.ContactInfo = Records<ContactInfoData>(root, "contact");
                    break;
                case "appointments":
                    info.messagetype = "Appointment";
                    info.appointmentList = Records<AppointmentInfoData>(root, "appointment");
                    break;
                case "tasks":
                    info.messagetype = "Task";
                    info.taskList = Records<TaskInfoData>(root, "task");
                    break;
                case "notes":
                    info.messagetype = "Note";
                    info.noteList = Records<NoteInfoData>(root, "note");
                    break;
            }
            return info;
        }

        /// <summary>
        /// Parses entries[index] for an export of the chosen positions of entries, where an entry
        /// that holds several records stands once per record, in record order, as the main window
        /// lists them. The entry is read at the first of its chosen positions, with only the chosen
        /// records, and is "Other" at its other positions, so each record is written once.
        /// </summary>
        public OLMMessageInfo GetMessageInfo(List<ArchiveFileInfo> entries, List<int> chosen, int index)
        {
            ArchiveFileInfo entry = entries[index];
            // The record number is the distance from the entry's first position, so all positions
            // of one entry must stand next to each other in record order.
            int first = entries.FindIndex(e => e.Index == entry.Index);
            // Example: an entry with three records at positions 4, 5 and 6 and chosen = [2, 5, 6]
            // gives first = 4 and records = [1, 2]; index 5 parses records 1 and 2, and index 6
            // returns Other. index must itself be in chosen, so records has at least one element,
            // and records[0] is the first position in chosen's order.
            List<int> records = chosen.Where(i => entries[i].Index == entry.Index).Select(i => i - first).ToList();
            if (records[0] != index - first)
                return new OLMMessageInfo { messagetype = "Other", FileName = entry.FileName };
            OLMMessageInfo info = GetMessageInfo(entry, entry.FileName);
            // For an email these lists are null and stay null, while the email element is kept
            // whole.
            info.ContactInfo = Chosen(info.ContactInfo, records);
            info.appointmentList = Chosen(info.appointmentList, records);
            info.taskList = Chosen(info.taskList, records);
            info.noteList = Chosen(info.noteList, records);
            return info;
        }

        private static List<T> Chosen<T>(List<T> records, List<int> positions)
        {
            // Positions past the end of the list are skipped, and a repeated position repeats its
            // record.
            return records == null ? null : positions.Where(p => p < records.Count).Select(p => records[p]).ToList();
        }

        public MapiMessage GetMapiMessage(OLMMessageInfo messageInfo)
        {
            MapiMessage message = new MapiMessage();
            XElement email = messageInfo.MessageElement;
            if (email == null)
                return message;
            message.Subject = Value(email, "OPFMessageCopySubject");
            // The first address in the sender list, else the first in the From list; with neither,
            // the sender fields stay unset.
            XElement sender = Addresses(email, "OPFMessageCopySenderAddress").Concat(Addresses(email, "OPFMessageCopyFromAddresses")).FirstOrDefault();
            if (sender != null)
            {
                message.SenderName = (string)sender.Attribute("OPFContactEmailAddressName");
                message.SenderEmailAddress = (string)sender.Attribute("OPFContactEmailAddressAddress");
            }
            AddRecipients(message.Recipients, email, "OPFMessageCopyToAddresses", MapiRecipientType.MAPI_TO);
            AddRecipients(message.Recipients, email, "OPFMessageCopyCCAddresses", MapiRecipientType.MAPI_CC);
            AddRecipients(message.Recipients, email, "OPFMessageCopyBCCAddresses", MapiRecipientType.MAPI_BCC);
            // Reply-to addresses go to their own list, so the recipient type has no effect on
            // where they appear.
            AddRecipients(message.ReplyTo, email, "OPFMessageCopyReplyToAddresses", MapiRecipientType.MAPI_TO);
            DateTime? sent = ParseDate(Value(email, "OPFMessageCopySentTime"));
            // Without a sent time, ClientSubmitTime stays at default(DateTime).
            message.ClientSubmitTime = sent ?? default(DateTime);
            // Falls back in order: received, sent, modification time, then default(DateTime).
            message.DeliveryTime = ParseDate(Value(email, "OPFMessageCopyReceivedTime")) ?? sent ?? ParseDate(Value(email, "OPFMessageCopyModDate")) ?? default(DateTime);
            string html = Value(email, "OPFMessageCopyHTMLBody");
            string body = Value(email, "OPFMessageCopyBody");
            // The HTML field wins when it holds HTML; a plain body that holds HTML is used
            // instead, and with neither BodyHtml is null.
            message.BodyHtml = IsHtml(html) ? html : IsHtml(body) ? body : null;
            // The plain body comes first; only when it is empty is the HTML field used, and either
            // one is stripped of markup when it holds HTML.
            message.Body = PlainText(body, html);
            message.InternetMessageId = Value(email, "OPFMessageCopyMessageID");
            // One attachment per child of the attachment list; its bytes come from the file-list
            // entry named by the URL attribute, empty when that entry is not listed.
            foreach (XElement part in Addresses(email, "OPFMessageCopyAttachmentList"))
            {
                message.Attachments.Add(new MapiAttachment
                {
                    FileName = (string)part.Attribute("OPFAttachmentName"),
                    MimeType = (string)part.Attribute("OPFAttachmentContentType"),
                    ContentId = (string)part.Attribute("OPFAttachmentContentID"),
                    BinaryData = ReadAttachment((string)part.Attribute("OPFAttachmentURL"))
                });
            }
            return message;
        }

        public MapiContact GetContact(ContactInfoData contact)
        {
            MapiContact result = new MapiContact
            {
                Subject = !string.IsNullOrEmpty(contact.OPFContactCopyDisplayName) ? contact.OPFContactCopyDisplayName : JoinParts(" ", contact.OPFContactCopyFirstName, contact.OPFContactCopyLastName),
                GivenName = contact.OPFContactCopyFirstName,
                MiddleName = contact.OPFContactCopyMiddleName,
                Surname = contact.OPFContactCopyLastName,
                NickName = contact.OPFContactCopyNickName,
                CompanyName = contact.OPFContactCopyBusinessCompany,
                JobTitle = contact.OPFContactCopyBusinessTitle,
                Department = contact.OPFContactCopyBusinessDepartment,
                BusinessPhone = contact.OPFContactCopyBusinessPhone,
                HomePhone = contact.OPFContactCopyHomePhone,
                MobilePhone = contact.OPFContactCopyCellPhone,
                BusinessFax = contact.OPFContactCopyBusinessFax,
                BusinessAddress = JoinParts(", ", contact.OPFContactCopyBusinessStreetAddress, contact.OPFContactCopyBusinessCity, contact.OPFContactCopyBusinessState, contact.OPFContactCopyBusinessZip, contact.OPFContactCopyBusinessCountry),
                HomeAddress = JoinParts(", ", contact.OPFContactCopyHomeStreetAddress, contact.OPFContactCopyHomeCity, contact.OPFContactCopyHomeState, contact.OPFContactCopyHomeZip, contact.OPFContactCopyHomeCountry),
                WebPage = !string.IsNullOrEmpty(contact.OPFContactCopyBusinessHomePage) ? contact.OPFContactCopyBusinessHomePage : contact.OPFContactCopyHomeWebPage,
                Notes = PlainText(contact.OPFContactCopyNotesPlain, contact.OPFContactCopyNotes),
                Birthday = ParseDate(contact.OPFContactCopyBirthday)
            };
            // The default address list comes first, so its spelling wins when another list repeats
            // the address.
            List<OLMEmailAddress>[] lists = { contact.OPFContactCopyDefaultEmailAddress, contact.OPFContactCopyEmailAddressList, contact.OPFContactCopyEmailAddressList1, contact.OPFContactCopyEmailAddressList2 };
            foreach (OLMEmailAddress address in lists.Where(l => l != null).SelectMany(l => l))
            {
                string text = address.OPFContactEmailAddressAddress;
                if (!string.IsNullOrEmpty(text) && !result.EmailAddresses.Contains(text, StringComparer.OrdinalIgnoreCase))
                    result.EmailAddresses.Add(text);
            }
            return result;
        }

        public MapiCalendar GetAppointment(AppointmentInfoData appointment)
        {
            MapiCalendar result = new MapiCalendar
            {
                Subject = appointment.OPFCalendarEventCopySummary,
                Location = appointment.OPFCalendarEventCopyLocation,
                StartDate = ParseDate(appointment.OPFCalendarEventCopyStartTime) ?? default(DateTime),
                EndDate = ParseDate(appointment.OPFCalendarEventCopyEndTime) ?? default(DateTime),
                Body = PlainText(appointment.OPFCalendarEventCopyDescriptionPlain, appointment.OPFCalendarEventCopyDescription),
                Organizer = appointment.OPFCalendarEventCopyOrganizer,
                Uid = appointment.OPFCalendarEventCopyUUID,
                IsAllDay = ParseNumber(appointment.OPFCalendarEventGetIsAllDayEvent) > 0,
                ReminderMinutes = (int)Math.Round((ParseNumber(appointment.OPFCalendarEventCopyReminderDelta) ?? 0) / 60)
            };
            if (appointment.OPFCalendarEventCopyAttendeeList != null)
                result.Attendees.AddRange(appointment.OPFCalendarEventCopyAttendeeList);
            return result;
        }

        /// <summary>
        /// Priority keeps the archive's scale: 1 to 5, 3 = normal (also when the field is absent).
        /// </summary>
        public MapiTask GetTask(TaskInfoData task)
        {
            return new MapiTask
            {
                Subject = task.OPFTaskCopyName,
                Body = PlainText(task.OPFTaskCopyNotePlain, task.OPFTaskCopyNote),
                StartDate = ParseDate(task.OPFTaskCopyStartDateTime),
                DueDate = ParseDate(task.OPFTaskCopyDueDateTime),
                CompletedDate = ParseDate(task.OPFTaskCopyCompletedDateTime),
                Priority = (int)Math.Round(ParseNumber(task.OPFTaskGetPriority) ?? 3)
            };
        }

        public MapiNote GetNote(NoteInfoData note)
        {
            // A note without a creation time gets default(DateTime), and the modification time
            // falls back to the creation time.
            DateTime created = ParseDate(note.OPFNoteCopyCreationDate) ?? default(DateTime);
            return new MapiNote
            {
                Subject = note.OPFNoteCopyTitle,
                Body = PlainText(note.OPFNoteCopyText),
                CreationTime = created,
                LastModificationTime = ParseDate(note.OPFNoteCopyModDate) ?? created
            };
        }

        public string convertArrToString(string[] items)
        {
            // Null gives an empty string; { "a", "b" } gives "a; b".
            return items == null ? "" : string.Join("; ", items);
        }

        /// <summary>
        /// The inner HTML of the body when the text is a full HTML document, else the text as is.
        /// </summary>
        public string convertHTML(string html)
        {
            if (string.IsNullOrEmpty(html))
                return "";
            Match body = BodyPart.Match(html);
            // "<html><head>..</head><body> Hi </body></html>" gives "Hi"; text without a body tag,
            // head included, is returned unchanged.
            return body.Success ? body.Groups[1].Value.Trim() : html;
        }

        /// <summary>
        /// The first non-empty text of the candidates; when it is HTML, its text: head, style,
        /// script and comments dropped, line breaks kept for br and block tags, entities decoded.
        /// </summary>
        private static string PlainText(params string[] candidates)
        {
            // When all candidates are null or empty, the result is null.
            string text = candidates.FirstOrDefault(c => !string.IsNullOrEmpty(c));
            if (!IsHtml(text))
                return text;
            text = HiddenParts.Replace(text, "");
            // Source line breaks are layout only and collapse into spaces; only br and block tags
            // make lines below.
            text = Regex.Replace(text, @"\s+", " ");
            // Block tags become a marker instead of a newline, so a run of adjacent block tags
            // later collapses into one break while each br stays a break of its own.
            text = BlockTag.Replace(text, "\u0001");
            text = Regex.Replace(text, @"<br\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            // Entities are decoded only after all tags are gone, so a decoded "&lt;" cannot be
            // removed as a tag; non-breaking spaces become plain spaces.
            text = WebUtility.HtmlDecode(Regex.Replace(text, @"<[^>]*>", "")).Replace('\u00A0', ' ');
            text = Regex.Replace(text, @"[ \t]*\u0001[\u0001 \t]*", "\n");
            text = Regex.Replace(text, @"[ \t]*\n[ \t]*", "\n");
            // At most one blank line is kept between paragraphs, so "<br><br><br>" gives two line
            // breaks.
            text = Regex.Replace(text, @"\n{3,}", "\n\n");
            // Trimming removes the breaks left at both ends, and the result uses Windows line
            // endings: the example above ends as "A\r\nB&C".
            return text.Trim().Replace("\n", "\r\n");
        }

        private static bool IsHtml(string text)
        {
            return !string.IsNullOrEmpty(text) && HtmlTag.IsMatch(text);
        }

        /// <summary>
        /// An archive date ("yyyy-MM-ddTHH:mm:ss", UTC) as a UTC DateTime; null when absent or unreadable.
        /// </summary>
        private static DateTime? ParseDate(string text)
        {
            DateTime date;
            // AssumeUniversal reads a time without a zone as UTC; AdjustToUniversal converts a
            // time with an offset, so 10:00 at +02:00 becomes 08:00 UTC, and the result has Kind
            // Utc.
            if (string.IsNullOrWhiteSpace(text) || !DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out date))
                return null;
            return date;
        }

        /// <summary>
        /// An archive number, possibly in scientific notation ("2.7E1"); null when absent or unreadable.
        /// </summary>
        private static double? ParseNumber(string text)
        {
            double number;
            // Float accepts a sign, a decimal point and an exponent but no thousands separator,
            // and the invariant culture needs '.' as the decimal point, so "1,5" gives null.
            if (string.IsNullOrWhiteSpace(text) || !double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return null;
            return number;
        }

        private static string JoinParts(string separator, params string[] parts)
        {
            // Blank parts are dropped and the others trimmed: (", ", " Main St ", null, "Town")
            // gives "Main St, Town", and only blanks give "".
            return string.Join(separator, parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }

        private static string Value(XElement record, string name)
        {
            XElement field = record.Element(name);
            // The element's value joins the text of all its descendants; a missing element gives
            // null.
            return field == null ? null : field.Value;
        }

        private static IEnumerable<XElement> Addresses(XElement record, string list)
        {
            XElement field = record.Element(list);
            // A missing list gives an empty sequence, so callers can loop without a null check.
            return field == null ? Enumerable.Empty<XElement>() : field.Elements();
        }

        private static void AddRecipients(List<MapiRecipient> target, XElement email, string list, MapiRecipientType type)
        {
            foreach (XElement address in Addresses(email, list))
            {
                string text = (string)address.Attribute("OPFContactEmailAddressAddress");
                string name = (string)address.Attribute("OPFContactEmailAddressName");
                // The display name falls back to the address; when the address attribute is
                // missing, both can be null.
                target.Add(new MapiRecipient { EmailAddress = text, DisplayName = string.IsNullOrEmpty(name) ? text : name, RecipientType = type });
            }
        }

        /// <summary>
        /// One T per record element; each child element sets the property of its name: a string
        /// gets the text, an address list one OLMEmailAddress per child, a string[] one
        /// "Name &lt;address&gt;" per attendee.
        /// </summary>
        private static List<T> Records<T>(XElement root, string recordName) where T : new()
        {
            List<T> records = new List<T>();
            foreach (XElement record in root.Elements(recordName))
            {
                T item = new T();
                foreach (XElement field in record.Elements())
                {
                    // The element name must match a public property name exactly, case included;
                    // unknown names, read-only properties and other property types are skipped.
                    PropertyInfo property = typeof(T).GetProperty(field.Name.LocalName);
                    if (property == null || !property.CanWrite)
                        continue;
                    if (property.PropertyType == typeof(string))
                    {
                        // A string field with child elements joins their texts: two children "A"
                        // and "B" give "A; B".
                        property.SetValue(item, field.HasElements ? string.Join("; ", field.Elements().Select(e => e.Value)) : field.Value);
                    }
                    else if (property.PropertyType == typeof(List<OLMEmailAddress>))
                    {
                        property.SetValue(item, field.Elements().Select(e => new OLMEmailAddress
                        {
                            OPFContactEmailAddressAddress = (string)e.Attribute("OPFContactEmailAddressAddress"),
                            OPFContactEmailAddressName = (string)e.Attribute("OPFContactEmailAddressName"),
                            OPFContactEmailAddressType = (string)e.Attribute("OPFContactEmailAddressType")
                        }).ToList());
                    }
                    else if (property.PropertyType == typeof(string[]))
                    {
                        property.SetValue(item, field.Elements().Select(e => Attendee((string)e.Attribute("OPFCalendarAttendeeName"), (string)e.Attribute("OPFCalendarAttendeeAddress"))).ToArray());
                    }
                }
                records.Add(item);
            }
            return records;
        }

        private static string Attendee(string name, string address)
        {
            return string.IsNullOrEmpty(name) ? address : name + " <" + address + ">";
        }

        private byte[] ReadEntry(ArchiveFileInfo entry)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The entry is extracted by its archive index, and all of it is held in memory.
                zip.ExtractFile(entry.Index, stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The bytes of the file-list entry named url; empty when the url is empty or not listed.
        /// </summary>
        private byte[] ReadAttachment(string url)
        {
            if (entriesByName == null)
            {
                entriesByName = new Dictionary<string, ArchiveFileInfo>();
                // Without a file list the index is empty, and it stays empty until SetFileInfo
                // clears it, so every attachment reads as empty bytes.
                foreach (OLMFileInfo file in fileInfo ?? new List<OLMFileInfo>())
                {
                    // Entries without a name are skipped, and on a repeated name the first entry
                    // wins.
                    if (file.FileName != null && !entriesByName.ContainsKey(file.FileName))
                        entriesByName.Add(file.FileName, file.entry);
                }
            }
            ArchiveFileInfo entry;
            // The URL must equal a listed file name exactly, case included, since the dictionary
            // uses the default comparer.
            if (string.IsNullOrEmpty(url) || !entriesByName.TryGetValue(url, out entry))
                return new byte[0];
            return ReadEntry(entry);
        }
    }
}
