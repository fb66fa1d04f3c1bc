/*
 * Tests the archive reader end to end on small ZIP archives built for each test. Open writes the
 * archive into the test's own temp folder, opens it with SevenZipExtractor and gives an
 * ArchiveReader the temp path, one OLMFileInfo per entry, a single Inbox folder record and the
 * extractor. Each test then uses GetMessageInfo to learn an entry's type and record lists, and the
 * Get methods to build Mapi items whose fields it asserts. xUnit creates a new instance for every
 * test, so the folder and the extractor belong to one test only, and Dispose releases both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Email.Mapi;
using SevenZip;
using Xunit;
using static GardeLin.Tests.OlmArchive;

namespace GardeLin.Tests
{
    /// <summary>
    /// The archive reader as the forms use it: set up on an opened archive, then an entry parsed
    /// and its records turned into Mapi items.
    /// </summary>
    public class ArchiveReaderTests : IDisposable
    {
        private const string Inbox = "Local/com.microsoft.__Messages/Inbox/";
        /// <summary>
        /// Runs for each test instance, so every test writes into a separate folder.
        /// </summary>
        private readonly string folder = TempFolder();
        /// <summary>
        /// Both fields stay null until Open runs, which is why Dispose uses a null-conditional
        /// call.
        /// </summary>
        private SevenZipExtractor zip;
        private ArchiveReader reader;

        public void Dispose()
        {
            // The extractor holds test.olm open inside the folder, so it has to be disposed before
            // the recursive delete can remove that file.
            zip?.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Mirrors how the forms set up the reader: it gets the entry list and folder list before
        /// the extractor, and the only folder record maps the Inbox archive path to the tree path
        /// Local\Inbox.
        /// </summary>
        private void Open(OlmArchive archive)
        {
            zip = new SevenZipExtractor(archive.Write(Path.Combine(folder, "test.olm")));
            // FolderPath is the name up to its last slash, so Local/Tasks/Tasks.xml gives
            // Local/Tasks, a directory entry ending in a slash gives its own name without that
            // slash, and a name with no slash gives an empty string.
            List<OLMFileInfo> files = zip.ArchiveFileData.Select(e => new OLMFileInfo
            {
                FileName = e.FileName,
                FolderPath = e.FileName.Contains("/") ? e.FileName.Substring(0, e.FileName.LastIndexOf('/')) : "",
                entry = e
            }).ToList();
            reader = new ArchiveReader();
            reader.SetTempPath(folder);
            reader.SetFileInfo(files);
            reader.SetFolderInfo(new List<OLMFolderInfo> { new OLMFolderInfo { FolderPath = Inbox.TrimEnd('/'), FolderTreePath = "Local\\Inbox" } });
            reader.SetZipFile(zip);
        }

        /// <summary>
        /// Finds the entry by its exact full name; First throws if no entry has that name, which
        /// fails the test early.
        /// </summary>
        private OLMMessageInfo Info(string name)
        {
            ArchiveFileInfo entry = zip.ArchiveFileData.First(e => e.FileName == name);
            return reader.GetMessageInfo(entry, entry.FileName);
        }

        /// <summary>
        /// The year is fixed and seconds are zero, which keeps the expected values short. DateTime
        /// equality compares ticks and ignores Kind, so the tests assert Kind separately where it
        /// matters.
        /// </summary>
        private static DateTime Utc(int month, int day, int hour, int minute)
        {
            return new DateTime(2019, month, day, hour, minute, 0, DateTimeKind.Utc);
        }

        [Fact]
        public void MailWithRecipientsHtmlBodyAndAttachment()
        {
            // The same HTML goes into both the plain body field and the HTML body field, so the
            // Body assertion shows how markup in the plain field is turned into text.
            string html = "<html><head><style>p{color:red}</style></head><body><p>Hello &amp; welcome</p><div>Line two<br>Line three</div></body></html>";
            // Includes a zero byte and 255 so the assertion shows the attachment bytes are copied
            // unchanged.
            byte[] data = { 1, 2, 3, 0, 255 };
            Open(new OlmArchive()
                .AddMail("Inbox", 0, Field("OPFMessageCopySubject", "Q1 report") + Field("OPFMessageCopyBody", html) + Field("OPFMessageCopyHTMLBody", html)
                    + Addresses("OPFMessageCopyFromAddresses", "Ann Lee", "ann@example.com") + Addresses("OPFMessageCopyToAddresses", "Bob", "bob@example.com")
                    + Addresses("OPFMessageCopyCCAddresses", "Cy", "cy@example.com") + Field("OPFMessageCopySentTime", "2019-03-04T10:11:12")
                    + Field("OPFMessageCopyReceivedTime", "2019-03-04T10:12:00") + Field("OPFMessageCopyMessageID", "AB12@example.com")
                    + "<OPFMessageCopyAttachmentList><messageAttachment OPFAttachmentName=\"report.pdf\" OPFAttachmentContentType=\"application/pdf\" OPFAttachmentURL=\""
                    + Inbox + "com.microsoft.__Attachments/AB12@example.com_0000\"/><messageAttachment OPFAttachmentName=\"lost.txt\" OPFAttachmentURL=\"\"/></OPFMessageCopyAttachmentList>")
                .Add(Inbox + "com.microsoft.__Attachments/AB12@example.com_0000", data));

            OLMMessageInfo info = Info(Inbox + "message_00000.xml");
            Assert.Equal("Email", info.messagetype);
            MapiMessage mail = reader.GetMapiMessage(info);
            Assert.Equal("Q1 report", mail.Subject);
            Assert.Equal("Ann Lee", mail.SenderName);
            Assert.Equal("ann@example.com", mail.SenderEmailAddress);
            // Recipients keep field order, To before CC, and each one carries its own recipient
            // type.
            Assert.Equal(new[] { "bob@example.com/MAPI_TO", "cy@example.com/MAPI_CC" }, mail.Recipients.Select(r => r.EmailAddress + "/" + r.RecipientType));
            // The sent time has no zone in the XML, and the assertion expects it to be taken as
            // UTC.
            Assert.Equal(new DateTime(2019, 3, 4, 10, 11, 12, DateTimeKind.Utc), mail.ClientSubmitTime);
            Assert.Equal(Utc(3, 4, 10, 12), mail.DeliveryTime);
            Assert.Equal(DateTimeKind.Utc, mail.DeliveryTime.Kind);
            Assert.Equal(html, mail.BodyHtml);
            // The style block is dropped, &amp; is decoded, and the div and br boundaries each
            // become a CRLF.
            Assert.Equal("Hello & welcome\r\nLine two\r\nLine three", mail.Body);
            Assert.Equal("AB12@example.com", mail.InternetMessageId);
            Assert.Equal(new[] { "report.pdf", "lost.txt" }, mail.Attachments.Select(a => a.FileName));
            Assert.Equal(data, mail.Attachments[0].BinaryData);
            // The second attachment has an empty URL; the assertions expect it to be kept by name,
            // with no bytes.
            Assert.Empty(mail.Attachments[1].BinaryData);
        }

        [Fact]
        public void ContactsFileGivesOneContactPerRecord()
        {
            // One address element is reused: once as the default address, and once more in the
            // list, where a second copy gets a changed address and a default flag of 0.
            string mail = "<contactEmailAddress OPFContactEmailAddressAddress=\"jane@acme.example\" OPFContactEmailAddressIsDefault=\"1\" OPFContactEmailAddressType=\"0\"/>";
            Open(new OlmArchive().Add("Local/Address Book/Contacts.xml", Part("contacts", "contact",
                Field("OPFContactCopyDisplayName", "Jane Doe") + Field("OPFContactCopyBusinessCompany", "Acme Ltd") + Field("OPFContactCopyBusinessStreetAddress", "1 High St")
                    + Field("OPFContactCopyBusinessCity", "London") + Field("OPFContactCopyBusinessCountry", "UK") + Field("OPFContactCopyNotes", "<html><body>Met <b>twice</b></body></html>")
                    + Field("OPFContactCopyBirthday", "1980-05-06T06:00:00") + "<OPFContactCopyDefaultEmailAddress>" + mail + "</OPFContactCopyDefaultEmailAddress>"
                    + "<OPFContactCopyEmailAddressList>" + mail + mail.Replace("jane@acme", "jd@home").Replace("\"1\"", "\"0\"") + "</OPFContactCopyEmailAddressList>",
                Field("OPFContactCopyFirstName", "Tom") + Field("OPFContactCopyLastName", "Roe") + Field("OPFContactCopyCellPhone", "+44 7700 900123"))));

            OLMMessageInfo info = Info("Local/Address Book/Contacts.xml");
            Assert.Equal("Contact", info.messagetype);
            // One XML file holding two contact records gives one message info whose ContactInfo
            // has two entries.
            Assert.Equal(2, info.ContactInfo.Count);
            // Index 1 of the first record's address list is the altered copy, so the list keeps
            // document order.
            Assert.Equal("jd@home.example", info.ContactInfo[0].OPFContactCopyEmailAddressList[1].OPFContactEmailAddressAddress);
            MapiContact jane = reader.GetContact(info.ContactInfo[0]);
            Assert.Equal("Jane Doe", jane.Subject);
            Assert.Equal("Acme Ltd", jane.CompanyName);
            // The street, city and country fields are joined with a comma and a space.
            Assert.Equal("1 High St, London, UK", jane.BusinessAddress);
            // HTML notes become plain text, with the bold tags removed.
            Assert.Equal("Met twice", jane.Notes);
            Assert.Equal(new DateTime(1980, 5, 6, 6, 0, 0, DateTimeKind.Utc), jane.Birthday);
            Assert.Equal(new[] { "jane@acme.example", "jd@home.example" }, jane.EmailAddresses);
            MapiContact tom = reader.GetContact(info.ContactInfo[1]);
            Assert.Equal("Tom Roe", tom.Subject);
            Assert.Equal("+44 7700 900123", tom.MobilePhone);
            // A record without any address list gives an empty collection, not null.
            Assert.Empty(tom.EmailAddresses);
        }

        [Fact]
        public void AppointmentTaskAndNote()
        {
            string description = "<html><body>Agenda<br>Budget</body></html>";
            Open(new OlmArchive()
                .Add("Local/Calendar/Calendar.xml", Part("appointments", "appointment", Field("OPFCalendarEventCopySummary", "Budget review")
                    + Field("OPFCalendarEventCopyLocation", "Room 2") + Field("OPFCalendarEventCopyStartTime", "2019-03-04T14:00:00")
                    + Field("OPFCalendarEventCopyEndTime", "2019-03-04T15:00:00") + Field("OPFCalendarEventCopyDescription", description)
                    + Field("OPFCalendarEventCopyUUID", "5B0C1E7A") + Field("OPFCalendarEventGetIsAllDayEvent", "1E0") + Field("OPFCalendarEventCopyReminderDelta", "9E2")
                    + "<OPFCalendarEventCopyAttendeeList><appointmentAttendee OPFCalendarAttendeeAddress=\"bob@example.com\" OPFCalendarAttendeeName=\"Bob\"/>"
                    + "<appointmentAttendee OPFCalendarAttendeeAddress=\"cy@example.com\"/></OPFCalendarEventCopyAttendeeList>"))
                .Add("Local/Tasks/Tasks.xml", Part("tasks", "task", Field("OPFTaskCopyName", "Send invoice") + Field("OPFTaskCopyNotePlain", "Use the template")
                    + Field("OPFTaskCopyDueDateTime", "2019-03-08T00:00:00") + Field("OPFTaskGetPriority", "1E0")))
                .Add("Local/Notes/Notes.xml", Part("notes", "note", Field("OPFNoteCopyTitle", "Office") + Field("OPFNoteCopyText", "<html><body>Door code 4711</body></html>")
                    + Field("OPFNoteCopyCreationDate", "2019-03-04T10:11:00") + Field("OPFNoteCopyModDate", "2019-03-04T10:12:00"))));

            OLMMessageInfo calendar = Info("Local/Calendar/Calendar.xml");
            Assert.Equal("Appointment", calendar.messagetype);
            AppointmentInfoData data = calendar.appointmentList.Single();
            // An attendee with a name is shown as name followed by the address in angle brackets,
            // one without a name as the bare address, and the items are joined by "; ".
            Assert.Equal("Bob <bob@example.com>; cy@example.com", reader.convertArrToString(data.OPFCalendarEventCopyAttendeeList));
            Assert.Equal("Agenda<br>Budget", reader.convertHTML(data.OPFCalendarEventCopyDescription));
            MapiCalendar appointment = reader.GetAppointment(data);
            Assert.Equal(new object[] { "Budget review", "Room 2", "5B0C1E7A", true, 15, "Agenda\r\nBudget" },
                new object[] { appointment.Subject, appointment.Location, appointment.Uid, appointment.IsAllDay, appointment.ReminderMinutes, appointment.Body });
            Assert.Equal(Utc(3, 4, 14, 0), appointment.StartDate);
            Assert.Equal(DateTimeKind.Utc, appointment.EndDate.Kind);
            Assert.Equal(2, appointment.Attendees.Count);

            OLMMessageInfo tasks = Info("Local/Tasks/Tasks.xml");
            Assert.Equal("Task", tasks.messagetype);
            MapiTask task = reader.GetTask(tasks.taskList.Single());
            // A task with no completion field gets a null CompletedDate, and the priority written
            // as 1E0 becomes 1.
            Assert.Equal(new object[] { "Send invoice", "Use the template", 1, null }, new object[] { task.Subject, task.Body, task.Priority, task.CompletedDate });
            Assert.Equal(Utc(3, 8, 0, 0), task.DueDate);
            Assert.Equal(DateTimeKind.Utc, task.DueDate.Value.Kind);

            OLMMessageInfo notes = Info("Local/Notes/Notes.xml");
            Assert.Equal("Note", notes.messagetype);
            MapiNote note = reader.GetNote(notes.noteList.Single());
            Assert.Equal(new object[] { "Office", "Door code 4711" }, new object[] { note.Subject, note.Body });
            // The note's creation and modification times both come out as UTC values.
            Assert.Equal(Utc(3, 4, 10, 11), note.CreationTime);
            Assert.Equal(Utc(3, 4, 10, 12), note.LastModificationTime);
            Assert.Equal(DateTimeKind.Utc, note.LastModificationTime.Kind);
        }

        /// <summary>
        /// Each entry here is a directory entry, an attachment payload, a cut-off XML file or a
        /// groups file, and GetMessageInfo must not give any of them a type that a caller acts on.
        /// </summary>
        [Fact]
        public void OtherEntriesGetATypeNoCallerTests()
        {
            Open(new OlmArchive()
                .Add(Inbox + "com.microsoft.__Attachments/", new byte[0])
                .Add(Inbox + "com.microsoft.__Attachments/AB12@example.com_0000", new byte[] { 0x89, 0x50, 0x4E, 0x47 })
                .Add(Inbox + "message_00000.xml", "<emails><email><OPFMessageCopySubject>cut")
                .Add("Local/Address Book/Groups.xml", Part("groups", "group", Field("OPFGroupCopyDisplayName", "Team"))));

            // Lists the singular item types and the folder-style names alike, so neither kind of
            // type may appear.
            string[] tested = { "Email", "Contact", "Appointment", "Task", "Note", "Mail", "Calendar", "Tasks", "Notes" };
            foreach (ArchiveFileInfo entry in zip.ArchiveFileData)
            {
                OLMMessageInfo info = reader.GetMessageInfo(entry, entry.FileName);
                Assert.DoesNotContain(info.messagetype, tested);
                // Whatever the type, the info keeps the name it was asked about.
                Assert.Equal(entry.FileName, info.FileName);
            }
        }
    }
}
