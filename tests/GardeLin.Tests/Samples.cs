/*
 * Defines the sample content the tests check against. The Mail extension composes one message from
 * fixed sender and recipient parts plus the given subject, time and body. Standard chains these
 * calls with raw XML parts for contacts, calendar, tasks and notes. The Attachment constant serves
 * both as the attachment URL in the first Inbox mail and as the name of the entry holding its
 * bytes.
 */
using System.Text;

namespace GardeLin.Tests
{
    /// <summary>
    /// The small archive most tests open: mails in Inbox and Sent Items, two contacts, an
    /// appointment, a task and a note.
    /// </summary>
    public static class Samples
    {
        /// <summary>
        /// The same string is used as the OPFAttachmentURL and as the ZIP entry name; the
        /// attachment is found only while the two match.
        /// </summary>
        public const string Attachment = "Local/com.microsoft.__Messages/Inbox/com.microsoft.__Attachments/Q1.report@example.com_0000";

        public static OlmArchive Mail(this OlmArchive archive, string folder, int number, string subject, string sent, string body, string more = "")
        {
            return archive.AddMail(folder, number, more + OlmArchive.Field("OPFMessageCopySubject", subject)
                + OlmArchive.Addresses("OPFMessageCopySenderAddress", "Ann Lee", "ann@example.com")
                + OlmArchive.Addresses("OPFMessageCopyToAddresses", "Bob", "bob@example.com")
                + OlmArchive.Field("OPFMessageCopySentTime", sent) + OlmArchive.Field("OPFMessageCopyReceivedTime", sent)
                + OlmArchive.Field("OPFMessageCopyHTMLBody", "<html><body><p>" + body + "</p></body></html>")
                + OlmArchive.Field("OPFMessageCopyMessageID", subject.Replace(' ', '.') + "@example.com"));
        }

        public static OlmArchive Standard()
        {
            // Only Inbox message 0 carries an attachment list; MainWindowTests expects the single
            // attachment row "figures.csv" from it.
            return new OlmArchive()
                .Mail("Inbox", 0, "Q1 report", "2019-03-04T10:11:12", "See the figures.", "<OPFMessageCopyAttachmentList><messageAttachment OPFAttachmentName=\"figures.csv\" OPFAttachmentContentType=\"text/csv\" OPFAttachmentURL=\"" + Attachment + "\"/></OPFMessageCopyAttachmentList>")
                .Add(Attachment, "q,total\n1,42\n")
                .Mail("Inbox", 1, "Lunch", "2019-05-06T12:00:00", "At noon.")
                .Mail("Sent Items", 0, "Re: Lunch", "2019-05-06T12:30:00", "Fine.")
                .Add("Local/Address Book/Contacts.xml", "<contacts elementCount=\"2\">"
                    + Contact("Jane Doe", "jane@acme.example") + Contact("Max Roe", "max@acme.example") + "</contacts>")
                .Add("Local/Calendar/Calendar.xml", "<appointments elementCount=\"1\"><appointment>"
                    + OlmArchive.Field("OPFCalendarEventCopySummary", "Budget review") + OlmArchive.Field("OPFCalendarEventCopyLocation", "Room 2")
                    + OlmArchive.Field("OPFCalendarEventCopyStartTime", "2019-03-04T14:00:00") + OlmArchive.Field("OPFCalendarEventCopyEndTime", "2019-03-04T15:00:00")
                    + "</appointment></appointments>")
                .Add("Local/Tasks/Tasks.xml", "<tasks elementCount=\"1\"><task>" + OlmArchive.Field("OPFTaskCopyName", "Send invoice")
                    + OlmArchive.Field("OPFTaskCopyDueDateTime", "2019-03-08T00:00:00") + "</task></tasks>")
                .Add("Local/Notes/Notes.xml", "<notes elementCount=\"1\"><note>" + OlmArchive.Field("OPFNoteCopyTitle", "Office")
                    + OlmArchive.Field("OPFNoteCopyText", "<html><body>Door code 4711</body></html>") + "</note></notes>");
        }

        private static string Contact(string name, string address)
        {
            // One contact with one default address of type 0 and a cell phone; the display name is
            // what the list shows as the subject.
            return "<contact>" + OlmArchive.Field("OPFContactCopyDisplayName", name)
                + "<OPFContactCopyEmailAddressList><contactEmailAddress OPFContactEmailAddressAddress=\"" + address
                + "\" OPFContactEmailAddressIsDefault=\"1\" OPFContactEmailAddressType=\"0\"/></OPFContactCopyEmailAddressList>"
                + OlmArchive.Field("OPFContactCopyCellPhone", "+44 7700 900123") + "</contact>";
        }
    }
}
