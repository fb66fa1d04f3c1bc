// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: contacts, appointments, tasks and notes, saved as vCard 3.0, iCalendar or MSG (through MsgKit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Calendar;
using MsgKit;
using MsgKit.Enums;
using OpenMcdf;

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// A contact. Birthday is a UTC instant that stands for a local midnight.
    /// </summary>
    public class MapiContact : IMapiMessageItem
    {
        /// <summary>The display name ("file as").</summary>
        public string Subject { get; set; }

        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string NickName { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public List<string> EmailAddresses { get; } = new List<string>();
        public string BusinessPhone { get; set; }
        public string HomePhone { get; set; }
        public string MobilePhone { get; set; }
        public string BusinessFax { get; set; }

        /// <summary>The business address as one text (lines separated by line breaks).</summary>
        public string BusinessAddress { get; set; }

        /// <summary>The home address as one text (lines separated by line breaks).</summary>
        public string HomeAddress { get; set; }

        public string WebPage { get; set; }
        public string Notes { get; set; }
        public DateTime? Birthday { get; set; }

        /// <summary>
        /// Saves the contact as a vCard 3.0 file or as an Outlook MSG file (both MSG formats are Unicode).
        /// </summary>
        public void Save(string path, ContactSaveFormat format)
        {
            if (format == ContactSaveFormat.VCard)
            {
                SaveVCard(path);
            }
            else
            {
                SaveMsg(path);
            }
        }

        private string DisplayName()
        {
            if (!string.IsNullOrWhiteSpace(Subject))
            {
                return Subject.Trim();
            }
            string name = string.Join(" ", new[] { GivenName, MiddleName, Surname }).Trim();
            name = Regex.Replace(name, @"\s+", " ");
            if (name.Length > 0)
            {
                return name;
            }
            return !string.IsNullOrWhiteSpace(CompanyName) ? CompanyName.Trim() : EmailAddresses.Find(e => !string.IsNullOrWhiteSpace(e)) ?? string.Empty;
        }

        private void SaveVCard(string path)
        {
            var card = new ContentLineWriter();
            card.Line("BEGIN", "VCARD");
            card.Line("VERSION", "3.0");
            card.Line("FN", ContentLineWriter.Escape(DisplayName()));
            card.Line("N", ContentLineWriter.Escape(Surname) + ";" + ContentLineWriter.Escape(GivenName) + ";"
                + ContentLineWriter.Escape(MiddleName) + ";;");
            card.Text("NICKNAME", NickName);
            if (!string.IsNullOrWhiteSpace(CompanyName) || !string.IsNullOrWhiteSpace(Department))
            {
                string org = ContentLineWriter.Escape(CompanyName);
                if (!string.IsNullOrWhiteSpace(Department))
                {
                    org += ";" + ContentLineWriter.Escape(Department);
                }
                card.Line("ORG", org);
            }
            card.Text("TITLE", JobTitle);
            bool first = true;
            foreach (string email in EmailAddresses)
            {
                if (!string.IsNullOrWhiteSpace(email))
                {
                    card.Text(first ? "EMAIL;TYPE=INTERNET,PREF" : "EMAIL;TYPE=INTERNET", email.Trim());
                    first = false;
                }
            }
            card.Text("TEL;TYPE=WORK,VOICE", BusinessPhone);
            card.Text("TEL;TYPE=HOME,VOICE", HomePhone);
            card.Text("TEL;TYPE=CELL,VOICE", MobilePhone);
            card.Text("TEL;TYPE=WORK,FAX", BusinessFax);
            if (!string.IsNullOrWhiteSpace(BusinessAddress))
            {
                card.Line("ADR;TYPE=WORK", ";;" + ContentLineWriter.Escape(BusinessAddress.Trim()) + ";;;;");
            }
            if (!string.IsNullOrWhiteSpace(HomeAddress))
            {
                card.Line("ADR;TYPE=HOME", ";;" + ContentLineWriter.Escape(HomeAddress.Trim()) + ";;;;");
            }
            if (!string.IsNullOrWhiteSpace(WebPage))
            {
                card.Line("URL", WebPage.Trim());
            }
            card.Text("NOTE", Notes);
            if (UtcDates.IsSet(Birthday))
            {
                card.Line("BDAY", UtcDates.LocalDate(Birthday.Value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            card.Line("END", "VCARD");
            card.Save(path);
        }

        private void SaveMsg(string path)
        {
            using (var contact = new Contact(new Sender(string.Empty, string.Empty), DisplayName()))
            {
                contact.GivenName = GivenName;
                contact.MiddleName = MiddleName;
                contact.SurName = Surname;
                contact.NickName = NickName;
                contact.FileUnder = DisplayName();
                contact.Title = JobTitle;
                contact.DepartmentName = Department;
                if (!string.IsNullOrWhiteSpace(CompanyName))
                {
                    contact.CompanyMain = new ContactCompanyMain { Name = CompanyName };
                }
                var emails = EmailAddresses.FindAll(e => !string.IsNullOrWhiteSpace(e));
                if (emails.Count > 0)
                {
                    contact.Email1 = new Address(emails[0].Trim(), DisplayName());
                }
                if (emails.Count > 1)
                {
                    contact.Email2 = new Address(emails[1].Trim(), DisplayName());
                }
                if (emails.Count > 2)
                {
                    contact.Email3 = new Address(emails[2].Trim(), DisplayName());
                }
                contact.MobileTelephoneNumber = MobilePhone;
                contact.Business = new ContactBusiness { TelephoneNumber = BusinessPhone, FaxNumber = BusinessFax, HomePage = WebPage };
                contact.Work = new ContactWork { Address = BusinessAddress };
                contact.Home = new ContactHome { TelephoneNumber = HomePhone, Address = HomeAddress };
                if (UtcDates.IsSet(Birthday))
                {
                    contact.BirthDay = UtcDates.ToUtc(Birthday.Value);
                }
                contact.BodyText = Notes ?? string.Empty;
                contact.Save(path);
            }
        }
    }

    /// <summary>
    /// An appointment. Start and end are UTC; for an all-day event they stand for local midnights.
    /// </summary>
    public class MapiCalendar : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Body { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsAllDay { get; set; }

        /// <summary>The organizer as "Name &lt;address&gt;" or as an address.</summary>
        public string Organizer { get; set; }

        /// <summary>The attendees, each as "Name &lt;address&gt;" or as an address.</summary>
        public List<string> Attendees { get; } = new List<string>();

        public string Uid { get; set; }

        /// <summary>Minutes before the start for the reminder; 0 for none.</summary>
        public int ReminderMinutes { get; set; }

        /// <summary>
        /// Saves the appointment as an iCalendar (.ics) file or as an Outlook MSG file.
        /// </summary>
        /// <exception cref="InvalidOperationException">The appointment has no start date.</exception>
        public void Save(string path, AppointmentSaveFormat format)
        {
            if (!UtcDates.IsSet(StartDate))
            {
                throw new InvalidOperationException("The appointment \"" + Subject + "\" has no start date.");
            }
            if (format == AppointmentSaveFormat.Ics)
            {
                SaveIcs(path);
            }
            else
            {
                SaveMsg(path);
            }
        }

        private DateTime End()
        {
            return UtcDates.IsSet(EndDate) && EndDate >= StartDate ? EndDate : StartDate;
        }

        private void SaveIcs(string path)
        {
            var ics = new ContentLineWriter();
            ics.Line("BEGIN", "VCALENDAR");
            ics.Line("VERSION", "2.0");
            ics.Line("PRODID", "-//GardeLin//Aspose.Email stand-in//EN");
            ics.Line("BEGIN", "VEVENT");
            ics.Line("UID", ContentLineWriter.Escape(string.IsNullOrWhiteSpace(Uid) ? Guid.NewGuid().ToString().ToUpperInvariant() : Uid.Trim()));
            ics.Line("DTSTAMP", DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
            if (IsAllDay)
            {
                DateTime start = UtcDates.LocalDate(StartDate);
                DateTime end = UtcDates.LocalDate(End());
                if (end <= start)
                {
                    end = start.AddDays(1);
                }
                ics.Line("DTSTART;VALUE=DATE", start.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                ics.Line("DTEND;VALUE=DATE", end.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            else
            {
                ics.Line("DTSTART", UtcDates.ToUtc(StartDate).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
                ics.Line("DTEND", UtcDates.ToUtc(End()).ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
            }
            ics.Text("SUMMARY", Subject);
            ics.Text("LOCATION", Location);
            ics.Text("DESCRIPTION", Body);
            if (!string.IsNullOrWhiteSpace(Organizer))
            {
                ics.Line("ORGANIZER" + CalAddress(Organizer, out string uri), uri);
            }
            foreach (string attendee in Attendees)
            {
                if (!string.IsNullOrWhiteSpace(attendee))
                {
                    ics.Line("ATTENDEE;ROLE=REQ-PARTICIPANT" + CalAddress(attendee, out string uri), uri);
                }
            }
            if (ReminderMinutes > 0)
            {
                ics.Line("BEGIN", "VALARM");
                ics.Line("ACTION", "DISPLAY");
                ics.Text("DESCRIPTION", string.IsNullOrWhiteSpace(Subject) ? "Reminder" : Subject);
                ics.Line("TRIGGER", "-PT" + ReminderMinutes + "M");
                ics.Line("END", "VALARM");
            }
            ics.Line("END", "VEVENT");
            ics.Line("END", "VCALENDAR");
            ics.Save(path);
        }

        /// <summary>
        /// The ";CN=..." parameter (when there is a name) and the mailto: URI for an address text.
        /// </summary>
        private static string CalAddress(string text, out string uri)
        {
            Addresses.Split(text, out string name, out string address);
            uri = address.Length > 0 ? "mailto:" + address : "invalid:nomail";
            return name.Length > 0 ? ";CN=" + ContentLineWriter.Parameter(name) : string.Empty;
        }

        private void SaveMsg(string path)
        {
            Addresses.Split(Organizer, out string organizerName, out string organizerAddress);
            using (var appointment = new Appointment(new Sender(organizerAddress, organizerName), Subject ?? string.Empty))
            {
                foreach (string attendee in Attendees)
                {
                    Addresses.Split(attendee, out string name, out string address);
                    if (name.Length > 0 || address.Length > 0)
                    {
                        appointment.Recipients.AddTo(address, name);
                    }
                }
                appointment.Location = Location;
                appointment.AllDay = IsAllDay;
                if (IsAllDay)
                {
                    DateTime start = UtcDates.LocalDate(StartDate);
                    DateTime end = UtcDates.LocalDate(End());
                    appointment.MeetingStart = start;
                    appointment.MeetingEnd = end > start ? end : start.AddDays(1);
                }
                else
                {
                    appointment.MeetingStart = UtcDates.ToUtc(StartDate);
                    appointment.MeetingEnd = UtcDates.ToUtc(End());
                }
                appointment.BodyText = Body ?? string.Empty;
                appointment.Save(path);
            }
        }
    }

    /// <summary>
    /// A task. Dates are UTC.
    /// </summary>
    public class MapiTask : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }

        /// <summary>Set when the task is done.</summary>
        public DateTime? CompletedDate { get; set; }

        /// <summary>Priority on the Outlook for Mac scale: 1 and 2 high, 3 normal, 4 and 5 low; 0 when not given.</summary>
        public int Priority { get; set; }

        /// <summary>
        /// Saves the task as an Outlook MSG file.
        /// </summary>
        public void Save(string path, TaskSaveFormat format)
        {
            using (var task = new MsgKit.Task(new Sender(string.Empty, string.Empty), Subject ?? string.Empty))
            {
                if (UtcDates.IsSet(StartDate))
                {
                    task.StartDate = UtcDates.ToUtc(StartDate.Value);
                }
                if (UtcDates.IsSet(DueDate))
                {
                    task.DueDate = UtcDates.ToUtc(DueDate.Value);
                }
                bool done = UtcDates.IsSet(CompletedDate);
                task.Complete = done;
                task.Status = done ? MsgKit.Enums.TaskStatus.Completed : MsgKit.Enums.TaskStatus.NotStarted;
                task.PercentageComplete = done ? 1.0 : 0.0;
                task.Importance = Priority > 0 && Priority < 3 ? MessageImportance.IMPORTANCE_HIGH
                    : Priority > 3 ? MessageImportance.IMPORTANCE_LOW
                    : MessageImportance.IMPORTANCE_NORMAL;
                task.BodyText = Body ?? string.Empty;
                task.Save(path);
            }
        }
    }

    /// <summary>
    /// A note (Outlook "sticky note"). Dates are UTC.
    /// </summary>
    public class MapiNote : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }

        /// <summary>
        /// Saves the note as an Outlook MSG file of class IPM.StickyNote.
        /// </summary>
        public void Save(string path, NoteSaveFormat format)
        {
            using (var note = new MsgKit.Email(new Sender(string.Empty, string.Empty), Subject ?? string.Empty))
            {
                note.BodyText = Body ?? string.Empty;
                note.SentOn = UtcDates.First(CreationTime, LastModificationTime);
                note.Save(path);
            }
            StickyNoteClass(path);
        }

        /// <summary>
        /// MsgKit has no note type and always writes its own message class, so its e-mail is written and then
        /// the class is changed to IPM.StickyNote: the PR_MESSAGE_CLASS_W stream and its size in the property stream.
        /// </summary>
        private static void StickyNoteClass(string path)
        {
            const uint messageClassTag = 0x001A001F;
            byte[] value = Encoding.Unicode.GetBytes("IPM.StickyNote");
            using (RootStorage file = RootStorage.Open(path, FileMode.Open, FileAccess.ReadWrite, StorageModeFlags.None))
            {
                using (CfbStream stream = file.OpenStream("__substg1.0_" + messageClassTag.ToString("X8")))
                {
                    stream.SetLength(0);
                    stream.Write(value, 0, value.Length);
                }
                using (CfbStream properties = file.OpenStream("__properties_version1.0"))
                {
                    // The top-level property stream has a 32-byte header, then 16-byte entries: tag, flags, size (+ reserved).
                    var entries = new byte[properties.Length];
                    properties.Read(entries, 0, entries.Length);
                    for (int offset = 32; offset + 16 <= entries.Length; offset += 16)
                    {
                        if (BitConverter.ToUInt32(entries, offset) == messageClassTag)
                        {
                            byte[] size = BitConverter.GetBytes((uint)value.Length + 2);
                            properties.Position = offset + 8;
                            properties.Write(size, 0, size.Length);
                        }
                    }
                }
                file.Flush(false);
            }
        }
    }
}
