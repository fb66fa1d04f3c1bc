// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: PersonalStorage. No served package writes Outlook PST files, so this stand-in keeps the store's
// name, its folder tree and a summary of each item, and saves them as UTF-8 text (LF line ends), NOT as a PST:
//
//   line 1:  GardeLin PST stand-in v1 - this is not a real Outlook PST file
//   S <TAB> store display name
//   F <TAB> folder id <TAB> parent id <TAB> container class <TAB> display name
//   I <TAB> folder id <TAB> message class <TAB> date 1 <TAB> date 2 <TAB> sender <TAB> subject <TAB> body
//
// The root folder has id 0 and no line of its own; folders follow in tree order (a parent before its children),
// each followed by its items. In every field a backslash is written as \\, a tab as \t, CR as \r and LF as \n.
// Dates are UTC, yyyy-MM-ddTHH:mm:ssZ, or empty. Per message class:
//   IPM.Note         date 1 sent, date 2 received, sender "Name <address>", body the text body (else the HTML)
//   IPM.Contact      date 1 birthday, sender the first e-mail address, subject the display name, body the notes
//   IPM.Appointment  date 1 start, date 2 end, sender the organizer
//   IPM.Task         date 1 start, date 2 due
//   IPM.StickyNote   date 1 created, date 2 last modified
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion { Unicode }

    public enum StandardIpmFolder { Inbox, Outbox, SentItems, DeletedItems, Drafts, Appointments, Contacts, Tasks, Notes, Journal, JunkEmail }

    /// <summary>
    /// The store itself; it carries the display name.
    /// </summary>
    public class MessageStore
    {
        private readonly PersonalStorage storage;

        internal MessageStore(PersonalStorage storage, string displayName)
        {
            this.storage = storage;
            DisplayName = displayName ?? string.Empty;
        }

        public string DisplayName { get; private set; }

        public void ChangeDisplayName(string name)
        {
            DisplayName = name ?? string.Empty;
            storage.Changed();
        }
    }

    /// <summary>
    /// A folder of the store: its name, container class, subfolders and items.
    /// </summary>
    public class FolderInfo
    {
        private readonly List<FolderInfo> folders = new List<FolderInfo>();

        private readonly PersonalStorage storage;

        internal FolderInfo(PersonalStorage storage, FolderInfo parent, string displayName, string containerClass)
        {
            this.storage = storage;
            Parent = parent;
            DisplayName = displayName ?? string.Empty;
            ContainerClass = containerClass ?? string.Empty;
        }

        public string DisplayName { get; }

        public string ContainerClass { get; }

        internal FolderInfo Parent { get; }

        internal List<StoredItem> Items { get; } = new List<StoredItem>();

        /// <summary>
        /// The direct subfolders (a snapshot, so folders may be added while enumerating).
        /// </summary>
        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return folders.ToArray();
        }

        /// <summary>
        /// Adds a mail folder (IPF.Note), or returns the subfolder that already has this name.
        /// </summary>
        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "IPF.Note");
        }

        /// <summary>
        /// Adds a folder with the container class as given, or returns the subfolder that already has this name.
        /// </summary>
        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A folder needs a name.", nameof(name));
            }
            FolderInfo existing = folders.LastOrDefault(f => f.DisplayName == name);
            if (existing != null)
            {
                return existing;
            }
            var folder = new FolderInfo(storage, this, name, containerClass);
            folders.Add(folder);
            storage.Changed();
            return folder;
        }

        /// <summary>
        /// The display names from the root down to this folder, each preceded by "\"; "\" for the root.
        /// </summary>
        public string RetrieveFullPath()
        {
            var names = new List<string>();
            for (FolderInfo folder = this; folder.Parent != null; folder = folder.Parent)
            {
                names.Insert(0, folder.DisplayName);
            }
            return "\\" + string.Join("\\", names);
        }

        public void AddMessage(MapiMessage message)
        {
            AddMapiMessageItem(message);
        }

        /// <summary>
        /// Adds a message (IPM.Note), contact (IPM.Contact), appointment (IPM.Appointment), task (IPM.Task)
        /// or note (IPM.StickyNote).
        /// </summary>
        public void AddMapiMessageItem(IMapiMessageItem item)
        {
            switch (item)
            {
                case null:
                    throw new ArgumentNullException(nameof(item));
                case MapiMessage message:
                    Items.Add(new StoredItem("IPM.Note", message.Subject,
                        Addresses.Display(message.SenderName, message.SenderEmailAddress),
                        UtcDates.First(message.ClientSubmitTime), UtcDates.First(message.DeliveryTime),
                        string.IsNullOrEmpty(message.Body) ? message.BodyHtml : message.Body));
                    break;
                case MapiContact contact:
                    Items.Add(new StoredItem("IPM.Contact", contact.Subject, contact.EmailAddresses.FirstOrDefault(),
                        UtcDates.First(contact.Birthday), null, contact.Notes));
                    break;
                case MapiCalendar calendar:
                    Items.Add(new StoredItem("IPM.Appointment", calendar.Subject, calendar.Organizer,
                        UtcDates.First(calendar.StartDate), UtcDates.First(calendar.EndDate), calendar.Body));
                    break;
                case MapiTask task:
                    Items.Add(new StoredItem("IPM.Task", task.Subject, null,
                        UtcDates.First(task.StartDate), UtcDates.First(task.DueDate), task.Body));
                    break;
                case MapiNote note:
                    Items.Add(new StoredItem("IPM.StickyNote", note.Subject, null,
                        UtcDates.First(note.CreationTime), UtcDates.First(note.LastModificationTime), note.Body));
                    break;
                default:
                    throw new ArgumentException("Unknown item type " + item.GetType().Name + ".", nameof(item));
            }
            storage.Changed();
        }
    }

    /// <summary>
    /// A stand-in for a PST file (see the top of this file for the file form). Like a PST file, the file holds what
    /// was added: a writable store writes it when it is created and again each time the store is renamed or a folder
    /// or an item is added.
    /// </summary>
    public class PersonalStorage : IDisposable
    {
        internal const string Signature = "GardeLin PST stand-in v1 - this is not a real Outlook PST file";
        private const string DateFormat = "yyyy-MM-dd'T'HH:mm:ss'Z'";
        private readonly string path;
        private bool writable;
        private bool disposed;

        private PersonalStorage(string path, bool writable, string displayName)
        {
            this.path = path;
            this.writable = writable;
            Store = new MessageStore(this, displayName);
            RootFolder = new FolderInfo(this, null, string.Empty, string.Empty);
        }

        public MessageStore Store { get; }

        public FolderInfo RootFolder { get; }

        /// <summary>
        /// Creates an empty store at the path (replacing any file there).
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var storage = new PersonalStorage(path, true, string.Empty);
            storage.Save();
            return storage;
        }

        /// <summary>
        /// Opens a store that this stand-in wrote. With <paramref name="writable"/> false, the file is never written.
        /// </summary>
        /// <exception cref="InvalidDataException">The file is not in the stand-in's form (for instance a real PST file).</exception>
        public static PersonalStorage FromFile(string path, bool writable)
        {
            string[] lines = File.ReadAllText(path, Encoding.UTF8).Split('\n');
            if (lines[0].TrimEnd('\r') != Signature)
            {
                string what = lines[0].StartsWith("!BDN", StringComparison.Ordinal) ? "a real Outlook PST file" : "not in the stand-in's form";
                throw new InvalidDataException("'" + path + "' is " + what + ". The PST stand-in can only reopen files it wrote itself"
                    + " (first line \"" + Signature + "\").");
            }

            var storage = new PersonalStorage(path, false, string.Empty);
            var folders = new Dictionary<int, FolderInfo> { { 0, storage.RootFolder } };
            for (int n = 1; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                if (line.Length == 0)
                {
                    continue;
                }
                string[] fields = line.Split('\t').Select(Unescape).ToArray();
                try
                {
                    switch (fields[0])
                    {
                        case "S":
                            storage.Store.ChangeDisplayName(fields[1]);
                            break;
                        case "F":
                            FolderInfo parent = folders[int.Parse(fields[2], CultureInfo.InvariantCulture)];
                            folders[int.Parse(fields[1], CultureInfo.InvariantCulture)] = parent.AddSubFolder(fields[4], fields[3]);
                            break;
                        case "I":
                            folders[int.Parse(fields[1], CultureInfo.InvariantCulture)].Items.Add(
                                new StoredItem(fields[2], fields[6], fields[5], ParseDate(fields[3]), ParseDate(fields[4]), fields[7]));
                            break;
                        default:
                            throw new FormatException("unknown record \"" + fields[0] + "\"");
                    }
                }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
                {
                    throw new InvalidDataException("'" + path + "', line " + (n + 1) + ": damaged PST stand-in record (" + e.Message + ").", e);
                }
            }
            storage.writable = writable;
            return storage;
        }

        /// <summary>
        /// Adds a top-level folder with the standard container class of the kind, or returns the one with that name.
        /// </summary>
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            string containerClass;
            switch (folder)
            {
                case StandardIpmFolder.Appointments:
                    containerClass = "IPF.Appointment";
                    break;
                case StandardIpmFolder.Contacts:
                    containerClass = "IPF.Contact";
                    break;
                case StandardIpmFolder.Tasks:
                    containerClass = "IPF.Task";
                    break;
                case StandardIpmFolder.Notes:
                    containerClass = "IPF.StickyNote";
                    break;
                case StandardIpmFolder.Journal:
                    containerClass = "IPF.Journal";
                    break;
                default:
                    containerClass = "IPF.Note";
                    break;
            }
            return RootFolder.AddSubFolder(name, containerClass);
        }

        /// <summary>
        /// Writes the store to its file (when it was opened writable).
        /// </summary>
        public void Dispose()
        {
            Changed();
            disposed = true;
        }

        internal void Changed()
        {
            if (!disposed && writable)
            {
                Save();
            }
        }

        private void Save()
        {
            var text = new StringBuilder();
            text.Append(Signature).Append('\n');
            text.Append("S\t").Append(Escape(Store.DisplayName)).Append('\n');
            int nextId = 1;
            WriteFolders(text, RootFolder, 0, ref nextId);
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        private static void WriteFolders(StringBuilder text, FolderInfo folder, int id, ref int nextId)
        {
            foreach (StoredItem item in folder.Items)
            {
                text.Append(string.Join("\t", new[]
                {
                    "I", id.ToString(CultureInfo.InvariantCulture), Escape(item.MessageClass),
                    FormatDate(item.Date1), FormatDate(item.Date2), Escape(item.Sender), Escape(item.Subject), Escape(item.Body),
                })).Append('\n');
            }
            foreach (FolderInfo child in folder.EnumerateFolders())
            {
                int childId = nextId++;
                text.Append(string.Join("\t", new[]
                {
                    "F", childId.ToString(CultureInfo.InvariantCulture), id.ToString(CultureInfo.InvariantCulture),
                    Escape(child.ContainerClass), Escape(child.DisplayName),
                })).Append('\n');
                WriteFolders(text, child, childId, ref nextId);
            }
        }

        private static string FormatDate(DateTime? date)
        {
            return date.HasValue ? date.Value.ToString(DateFormat, CultureInfo.InvariantCulture) : string.Empty;
        }

        private static DateTime? ParseDate(string text)
        {
            if (text.Length == 0)
            {
                return null;
            }
            return DateTime.ParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
        }

        private static string Escape(string value)
        {
            return (value ?? string.Empty).Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string value)
        {
            if (value.IndexOf('\\') < 0)
            {
                return value;
            }
            var text = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] != '\\' || i + 1 == value.Length)
                {
                    text.Append(value[i]);
                    continue;
                }
                char next = value[++i];
                text.Append(next == 't' ? '\t' : next == 'r' ? '\r' : next == 'n' ? '\n' : next);
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// What the stand-in keeps of an item.
    /// </summary>
    internal sealed class StoredItem
    {
        public StoredItem(string messageClass, string subject, string sender, DateTime? date1, DateTime? date2, string body)
        {
            MessageClass = messageClass;
            Subject = subject;
            Sender = sender;
            Date1 = date1;
            Date2 = date2;
            Body = body;
        }

        public string MessageClass { get; }
        public string Subject { get; }
        public string Sender { get; }
        public DateTime? Date1 { get; }
        public DateTime? Date2 { get; }
        public string Body { get; }
    }
}
