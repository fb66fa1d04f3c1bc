// Stand-in for the Aspose.Email library (paid licence, not used here). SKELETON: signatures only; to be filled in.
using System;
using System.Collections.Generic;

namespace Aspose.Email
{
    public enum MailMessageSaveType { EmlFormat, EmlxFormat, HtmlFormat, MHtmlFormat }

    public class SaveOptions
    {
        public static SaveOptions DefaultEml { get { throw new NotImplementedException(); } }
        public static SaveOptions CreateSaveOptions(MailMessageSaveType type) { throw new NotImplementedException(); }
    }

    public class MailMessage
    {
        public static MailMessage Load(string path) { throw new NotImplementedException(); }
    }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat { Ics, Msg }
}

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat { VCard, Msg, MsgUnicode }
    public enum TaskSaveFormat { Msg }
    public enum NoteSaveFormat { Msg }
    public enum MapiRecipientType { MAPI_TO, MAPI_CC, MAPI_BCC }

    public interface IMapiMessageItem
    {
        string Subject { get; }
    }

    public class MapiRecipient
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
        public MapiRecipientType RecipientType { get; set; }
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public string ContentId { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public class MapiMessage : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public List<MapiRecipient> Recipients { get; } = new List<MapiRecipient>();
        public List<MapiRecipient> ReplyTo { get; } = new List<MapiRecipient>();
        public DateTime DeliveryTime { get; set; }
        public DateTime ClientSubmitTime { get; set; }
        public string InternetMessageId { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();
        public void Save(string path) { throw new NotImplementedException(); }
        public void Save(string path, SaveOptions options) { throw new NotImplementedException(); }
    }

    public class MapiContact : IMapiMessageItem
    {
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
        public string BusinessAddress { get; set; }
        public string HomeAddress { get; set; }
        public string WebPage { get; set; }
        public string Notes { get; set; }
        public DateTime? Birthday { get; set; }
        public void Save(string path, ContactSaveFormat format) { throw new NotImplementedException(); }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Body { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsAllDay { get; set; }
        public string Organizer { get; set; }
        public List<string> Attendees { get; } = new List<string>();
        public string Uid { get; set; }
        public int ReminderMinutes { get; set; }
        public void Save(string path, Aspose.Email.Calendar.AppointmentSaveFormat format) { throw new NotImplementedException(); }
    }

    public class MapiTask : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? CompletedDate { get; set; }
        public int Priority { get; set; }
        public void Save(string path, TaskSaveFormat format) { throw new NotImplementedException(); }
    }

    public class MapiNote : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastModificationTime { get; set; }
        public void Save(string path, NoteSaveFormat format) { throw new NotImplementedException(); }
    }
}

namespace Aspose.Email.Storage.Pst
{
    using Aspose.Email.Mapi;

    public enum FileFormatVersion { Unicode }
    public enum StandardIpmFolder { Inbox, Outbox, SentItems, DeletedItems, Drafts, Appointments, Contacts, Tasks, Notes, Journal }

    public class MessageStore
    {
        public void ChangeDisplayName(string name) { throw new NotImplementedException(); }
    }

    public class FolderInfo
    {
        public string DisplayName { get { throw new NotImplementedException(); } }
        public string ContainerClass { get { throw new NotImplementedException(); } }
        public IEnumerable<FolderInfo> EnumerateFolders() { throw new NotImplementedException(); }
        public FolderInfo AddSubFolder(string name) { throw new NotImplementedException(); }
        public FolderInfo AddSubFolder(string name, string containerClass) { throw new NotImplementedException(); }
        public string RetrieveFullPath() { throw new NotImplementedException(); }
        public void AddMessage(MapiMessage message) { throw new NotImplementedException(); }
        public void AddMapiMessageItem(IMapiMessageItem item) { throw new NotImplementedException(); }
    }

    public class PersonalStorage : IDisposable
    {
        public static PersonalStorage Create(string path, FileFormatVersion version) { throw new NotImplementedException(); }
        public static PersonalStorage FromFile(string path, bool writable) { throw new NotImplementedException(); }
        public MessageStore Store { get { throw new NotImplementedException(); } }
        public FolderInfo RootFolder { get { throw new NotImplementedException(); } }
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder) { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }
}

namespace Aspose.Email.Storage.Mbox
{
    public class MboxStorageWriter : IDisposable
    {
        public void WriteMessage(MailMessage message) { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string path, bool leaveOpen) { throw new NotImplementedException(); }
    }
}
