using System.Collections.Generic;
using System.Windows.Forms;
using SevenZip;

namespace GardeLin
{
    /// <summary>
    /// One folder of an opened archive. FolderPath is the archive folder that holds its entries
    /// ("Local/com.microsoft.__Messages/Inbox"); FolderTreePath is the path shown to the user, with
    /// "\" between the parts and the com.microsoft.__Messages part dropped ("Local\Inbox").
    /// </summary>
    public class OLMFolderInfo
    {
        public string FolderPath { get; set; }
        public string FolderTreePath { get; set; }
        public TreeNode TreeNode { get; set; }
    }

    /// <summary>
    /// One file entry of an opened archive: its archive folder, its full entry name and the entry.
    /// </summary>
    public class OLMFileInfo
    {
        public string FolderPath { get; set; }
        public string FileName { get; set; }
        public ArchiveFileInfo entry { get; set; }
    }

    /// <summary>
    /// What one archive entry holds. messagetype is "Email", "Contact", "Appointment", "Task" or
    /// "Note"; any other entry gets a type that no caller tests.
    /// </summary>
    public class OLMMessageInfo
    {
        public string messagetype { get; set; }
        public string FileName { get; set; }
        public System.Xml.Linq.XElement MessageElement { get; set; }
        public List<ContactInfoData> ContactInfo { get; set; }
        public List<AppointmentInfoData> appointmentList { get; set; }
        public List<TaskInfoData> taskList { get; set; }
        public List<NoteInfoData> noteList { get; set; }
    }

    /// <summary>
    /// An address of a contact, with the attributes of the archive's address element.
    /// </summary>
    public class OLMEmailAddress
    {
        public string OPFContactEmailAddressAddress { get; set; }
        public string OPFContactEmailAddressName { get; set; }
        public string OPFContactEmailAddressType { get; set; }
    }

    /// <summary>
    /// A folder node of the main window's tree, with the type code that GetFolderType gives it.
    /// </summary>
    public class clsFolderList
    {
        public string FullPath { get; set; }
        public string type { get; set; }
        public TreeNode TreeNode { get; set; }
    }

    /// <summary>
    /// One opened archive: where it is, its own temp folder, the reader's view of it and its tree.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string tempPath { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public List<clsFolderList> FolderList { get; set; }
    }

    /// <summary>
    /// A row of the main window's item list. no is the row's position in the list and in the
    /// listed entries, which hold each row's entry; szSubject, szFrom and szDate fill the columns.
    /// </summary>
    public class clsMessageHeader
    {
        public int no { get; set; }
        public string szTYPE { get; set; }
        public string szSubject { get; set; }
        public string szFrom { get; set; }
        public string szDate { get; set; }
        public ContactInfoData contactInfoData { get; set; }
        public AppointmentInfoData appointmentInfoData { get; set; }
        public TaskInfoData taskInfoData { get; set; }
        public NoteInfoData noteInfoData { get; set; }
    }

    /// <summary>
    /// The program's title and version, read from its own assembly attributes.
    /// </summary>
    public class Product
    {
        public string pd_title { get; set; }
        public string pd_version { get; set; }

        public Product()
        {
            System.Reflection.Assembly assembly = typeof(Product).Assembly;
            pd_title = ((System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(System.Reflection.AssemblyTitleAttribute))).Title;
            pd_version = assembly.GetName().Version.ToString();
        }
    }

    /// <summary>
    /// A row of the convert dialog's export option list.
    /// </summary>
    public class ExportDataOption
    {
        public bool exportcheck { get; set; }
        public string ExportOption { get; set; }
        public string ExportDesc { get; set; }
    }

    /// <summary>
    /// A note of the archive's Notes.xml, its fields named as the archive's elements.
    /// </summary>
    public class NoteInfoData
    {
        public string OPFNoteCopyTitle { get; set; }
        public string OPFNoteCopyText { get; set; }
        public string OPFNoteCopyCreationDate { get; set; }
        public string OPFNoteCopyModDate { get; set; }
    }

    /// <summary>
    /// A task of the archive's Tasks.xml, its fields named as the archive's elements.
    /// </summary>
    public class TaskInfoData
    {
        public string OPFTaskCopyName { get; set; }
        public string OPFTaskCopyStartDateTime { get; set; }
        public string OPFTaskCopyDueDateTime { get; set; }
        public string OPFTaskCopyCompletedDateTime { get; set; }
        public string OPFTaskCopyReminderTime { get; set; }
        public string OPFTaskCopyNote { get; set; }
        public string OPFTaskCopyNotePlain { get; set; }
        public string OPFTaskGetPriority { get; set; }
    }

    /// <summary>
    /// An event of the archive's Calendar.xml, its fields named as the archive's elements. The
    /// attendee list holds one "Name &lt;address&gt;" text per attendee.
    /// </summary>
    public class AppointmentInfoData
    {
        public string OPFCalendarEventCopySummary { get; set; }
        public string OPFCalendarEventCopyLocation { get; set; }
        public string OPFCalendarEventCopyOrganizer { get; set; }
        public string OPFCalendarEventCopyStartTime { get; set; }
        public string OPFCalendarEventCopyEndTime { get; set; }
        public string OPFCalendarEventCopyEndTimeZone { get; set; }
        public string OPFCalendarEventCopyDescription { get; set; }
        public string OPFCalendarEventCopyDescriptionPlain { get; set; }
        public string OPFCalendarEventCopyModDate { get; set; }
        public string OPFCalendarEventCopyReminderDelta { get; set; }
        public string OPFCalendarEventCopyReminderTime { get; set; }
        public string OPFCalendarEventCopyDismissTime { get; set; }
        public string OPFCalendarEventCopyFreeBusyStatus { get; set; }
        public string OPFCalendarEventCopyTravelTime { get; set; }
        public string OPFCalendarEventGetAcceptStatus { get; set; }
        public string OPFCalendarEventGetStartTimeZoneICSData { get; set; }
        public string OPFCalendarEventAllowNewTimeProposal { get; set; }
        public string InvitationsHaveBeenSent { get; set; }
        public string[] OPFCalendarEventCopyAttendeeList { get; set; }
        public string OPFCalendarEventCopyUUID { get; set; }
        public string OPFCalendarEventGetIsAllDayEvent { get; set; }
    }

    /// <summary>
    /// Text helpers of the contact card.
    /// </summary>
    public static class TextFormatter
    {
        /// <summary>
        /// "Name &lt;address&gt;" for each address (the address alone when it has no name), joined
        /// with "; ". A null list gives "".
        /// </summary>
        public static string FormatAddressList(List<OLMEmailAddress> addresses)
        {
            List<string> parts = new List<string>();
            if (addresses != null)
            {
                foreach (OLMEmailAddress address in addresses)
                {
                    if (string.IsNullOrEmpty(address.OPFContactEmailAddressName))
                        parts.Add(address.OPFContactEmailAddressAddress);
                    else
                        parts.Add(address.OPFContactEmailAddressName + " <" + address.OPFContactEmailAddressAddress + ">");
                }
            }
            return string.Join("; ", parts);
        }

        /// <summary>
        /// Keeps a card line on one line: line breaks and tabs become spaces.
        /// </summary>
        public static string CleanText(string text)
        {
            return text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').Replace('\t', ' ');
        }
    }
}
