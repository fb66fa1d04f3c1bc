/*
 * Reads the chosen mailbox archives into the main window's folder tree and lists a chosen folder's
 * items. OnOpenClick shows BrowseLoadDialog, which opens one sourceFileList per archive, each with
 * its own temp folder and extractor. OnConvertWork then walks each source's entries off the UI
 * thread: it fills that source's olmfileInfo and olmfolderInfo lists and adds tree nodes through
 * Invoke. bw_DoWork turns the entries of pendingFolderPath into rows and a matching listedEntries
 * list, where a row's no is its index, so ShowMailDetails and the export dialog can reach the
 * entry behind a row. OnConvertClick waits for ConversionComplete before it opens SaveData, and
 * IconManager keeps one attachment image per extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using SevenZip;

namespace GardeLin
{
    /// <summary>
    /// The members that start and join the main window's jobs: opening archives into the folder
    /// tree, listing a folder's items, previewing an item, and starting the two export dialogs.
    /// </summary>
    public partial class Form1 : Form
    {
        private static string PdName;
        /// <summary>
        /// The archives from the browse dialog. OnConvertWork walks them in order, and
        /// OnConvertClick does nothing while this is null.
        /// </summary>
        private List<sourceFileList> sourceFileListData;
        /// <summary>
        /// The source OnConvertWork is handling. After its loop this is the last archive, and the
        /// export dialog and OnConvertClick's fallbacks read its lists.
        /// </summary>
        private sourceFileList currentSource;
        private List<clsFolderList> currentFolderList;
        /// <summary>
        /// A reader shared by bw_DoWork and ShowMailDetails; it turns an entry into an
        /// OLMMessageInfo and, for mail, a MapiMessage.
        /// </summary>
        private ArchiveReader archiveReader = new ArchiveReader();
        private string tempDirectory;
        private string currentFilePath;
        private List<OLMFolderInfo> olmfolderInfo;
        private List<OLMFileInfo> olmfileInfo;
        private SevenZipExtractor archiveExtractor;
        /// <summary>
        /// Set by OnStopListingClick. bw_DoWork checks it before each entry.
        /// </summary>
        private bool cancelRequested;
        /// <summary>
        /// OnExportItemsClick needs this to be non-null, and it looks this path up among
        /// currentSource's folders.
        /// </summary>
        private string matchedFolderPath;
        /// <summary>
        /// The archive folder whose entries bw_DoWork lists, compared exactly with each
        /// OLMFileInfo.FolderPath.
        /// </summary>
        private string pendingFolderPath;
        /// <summary>
        /// Set on the UI thread only after every archive has been read; it gates OnConvertClick.
        /// </summary>
        private bool ConversionComplete;
        private string licenseStatus;
        private Product ProductInfo = new Product();
        private bool cKXXuTN2Qg;

        /// <summary>
        /// The entry of each row of the item list, in list order, so an entry that holds several
        /// records stands once per record; a row's no is its index here.
        /// </summary>
        private List<ArchiveFileInfo> listedEntries = new List<ArchiveFileInfo>();

        public Form1()
        {
            // The designer's controls must exist before images are bound and column titles are set
            // on them.
            InitializeComponent();
            BindTreeImages();
            SetMailColumnTitles();
            UpdateTitle();
        }

        /// <summary>
        /// There is no licence key or licence server here, so the program runs in trial mode.
        /// </summary>
        private bool software_activation()
        {
            return false;
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            BrowseLoadDialog dialog = new BrowseLoadDialog();
            // The handler is given both the dialog and this window, so it can read the dialog's
            // results after the dialog closes.
            BrowseDialogClosedHandler handler = new BrowseDialogClosedHandler();
            handler.dialog = dialog;
            handler.owner = this;
            // This is subscribed before the modal ShowDialog call, so the handler runs on every
            // close, whether by Open or by Cancel.
            dialog.FormClosed += new FormClosedEventHandler(handler.OnDialogClosed);
            dialog.ShowDialog(this);
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnStopListingClick(object sender, EventArgs e)
        {
            // Only a flag: the listing worker stops at its next entry check, and the rows read so
            // far are still shown.
            cancelRequested = true;
        }

        /// <summary>
        /// Reads every opened archive in the background: each entry becomes an OLMFileInfo, each
        /// archive folder that holds items an OLMFolderInfo with its node under the file's root node.
        /// </summary>
        private void OnConvertWork(object sender, DoWorkEventArgs e)
        {
            Invoke(new MethodInvoker(delegate
            {
                // Invoke waits, so the old rows are gone before any entry of the new archives is
                // reported. The worker runs off the UI thread, so every control is touched through
                // Invoke or BeginInvoke.
                DisableActionButtons();
                // Newly opened archives start from empty lists: no row of an earlier one stays.
                listedEntries = new List<ArchiveFileInfo>();
                fileListView2.ClearObjects();
                SetMailColumnTitles();
                fileListView.Items.Clear();
            }));
            foreach (sourceFileList source in sourceFileListData)
            {
                // These shared fields point at the archive being read, so UI-thread callbacks and
                // later dialogs see this archive.
                currentSource = source;
                currentFilePath = source.FilePath;
                currentFolderList = source.FolderList;
                // checkState is passed to ShowRootNode and SetChecked, and its checkedNode is read
                // below as the parent of this archive's folders.
                NodeCheckState checkState = new NodeCheckState();
                checkState.owner = this;
                LoadingState loadingState = new LoadingState();
                loadingState.checkContext = checkState;
                // 10 is the same image index that GetIconIndex gives an ordinary folder.
                loadingState.imageIndex = 10;
                // Invoke waits for ShowRootNode, so whatever it leaves in checkState is in place
                // before the folder builders read checkState.checkedNode.
                Invoke(new MethodInvoker(loadingState.ShowRootNode));
                try
                {
                    foreach (ArchiveFileInfo entry in source.zipfile.ArchiveFileData)
                    {
                        EntryState entryState = new EntryState();
                        entryState.fileInfo = entry;
                        entryState.owner = this;
                        // BeginInvoke does not hold the worker back for each entry. It is queued
                        // before the directory test, so directory entries are shown too.
                        BeginInvoke(new MethodInvoker(entryState.ShowFileName));
                        if (entry.IsDirectory)
                        {
                            // Directories make no OLMFileInfo, because folders are derived from
                            // the paths of file entries.
                            continue;
                        }
                        // The folder is everything before the last '/': "Local/Mail/Inbox/a.xml"
                        // gives "Local/Mail/Inbox", and a name with no slash gives "".
                        int slash = entry.FileName.LastIndexOf('/');
                        OLMFileInfo fileInfo = new OLMFileInfo();
                        fileInfo.FolderPath = slash < 0 ? "" : entry.FileName.Substring(0, slash);
                        fileInfo.FileName = entry.FileName;
                        fileInfo.entry = entry;
                        source.olmfileInfo.Add(fileInfo);
                        // Adds a folder once per distinct path, found by a linear Find over the
                        // folders so far. It skips root-level entries and paths inside the
                        // attachments folder, so the tree shows only folders that hold items.
                        if (fileInfo.FolderPath != "" && !fileInfo.FolderPath.Contains("com.microsoft.__Attachments") && source.olmfolderInfo.Find(f => f.FolderPath == fileInfo.FolderPath) == null)
                        {
                            OLMFolderInfo folderInfo = new OLMFolderInfo();
                            folderInfo.FolderPath = fileInfo.FolderPath;
                            // The tree path removes every messages segment together with its
                            // leading slash and uses backslashes, so "Local/Mail/Inbox" becomes
                            // "Local\Mail\Inbox".
                            folderInfo.FolderTreePath = fileInfo.FolderPath.Replace("/com.microsoft.__Messages", "").Replace('/', '\\');
                            source.olmfolderInfo.Add(folderInfo);
                            FolderTreeBuilder builder = new FolderTreeBuilder();
                            builder.owner = this;
                            // Nodes are hung under this archive's own root node, so folders of
                            // different archives stay apart.
                            builder.rootNode = checkState.checkedNode;
                            builder.currentPath = "";
                            builder.folderPath = folderInfo.FolderTreePath;
                            builder.separator = '\\';
                            builder.folderInfo = folderInfo;
                            // Invoke waits, so the nodes for one folder exist before the next
                            // entry is handled.
                            Invoke(new MethodInvoker(builder.BuildFolderTree));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends reading of this archive only: its remaining entries are
                    // skipped, the next archive is still read, and SetChecked below still runs.
                    ErrorState errorState = new ErrorState();
                    errorState.error = ex;
                    errorState.owner = this;
                    Invoke(new MethodInvoker(errorState.ShowErrorMessage));
                }
                Invoke(new MethodInvoker(checkState.SetChecked));
            }
            // Runs once after all archives. ConversionComplete is set last, so OnConvertClick
            // proceeds only after the buttons are enabled again.
            Invoke(new MethodInvoker(delegate
            {
                ResetProgressUi();
                EnableActionButtons();
                ConversionComplete = true;
            }));
        }

        /// <summary>
        /// The type code of a folder, as SaveData.BuildTree and GetFolderLevel test it.
        /// </summary>
        private string GetFolderType(string name)
        {
            // The match is exact and case-sensitive, which is why both junk spellings are listed;
            // "inbox" in lower case gives "_Folder".
            switch (name)
            {
                case "Inbox":
                    return "_Inmail";
                case "Sent Items":
                    return "_Sentmail";
                case "Junk E-mail":
                case "Junk E-Mail":
                case "Junk":
                    return "_JunkMail";
                case "Calendar":
                    return "_Cal";
                case "Address Book":
                case "Contacts":
                    return "_Contact";
                case "Tasks":
                    return "_Task";
                case "Notes":
                    return "_Note";
                default:
                    return "_Folder";
            }
        }

        /// <summary>
        /// The tree image of a folder, with the indices that SaveData.GetFolderLevel uses.
        /// </summary>
        private int GetIconIndex(string name, string type)
        {
            // The type argument is looked up as a folder name: type "Inbox" gives "_Inmail" and so
            // 8. "_Task" has no case of its own and falls to the default.
            switch (GetFolderType(type))
            {
                case "_Inmail":
                    return 8;
                case "_Sentmail":
                    return 4;
                case "_JunkMail":
                    return 9;
                case "_Cal":
                    return 2;
                case "_Contact":
                    return 1;
                case "_Note":
                    return 7;
                default:
                    // "Deleted Items" is tested on name, and only when the type maps to none of
                    // the cases above; anything else gets 10.
                    return name == "Deleted Items" ? 6 : 10;
            }
        }

        /// <summary>
        /// Lists the items of pendingFolderPath's entries in fileListView2, with the column titles
        /// of the kind of item; cancelButton2 stops it between entries.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke waits, so the loading state shows before the first entry is read.
            Invoke(new MethodInvoker(ShowLoadingState));
            // Rows and entries are built locally and swapped in together at the end. The list is
            // never seen half-filled, and listedEntries stays in step with the rows shown.
            List<clsMessageHeader> rows = new List<clsMessageHeader>();
            List<ArchiveFileInfo> entries = new List<ArchiveFileInfo>();
            // The type of the last entry that added rows. It picks the column titles for all rows,
            // so a folder that mixes kinds gets a single set of titles.
            string kind = "";
            try
            {
                foreach (OLMFileInfo fileInfo in olmfileInfo)
                {
                    // Checked before each entry; the rows gathered so far are still shown.
                    if (cancelRequested)
                    {
                        break;
                    }
                    // The match is exact, so entries of subfolders, which have a longer
                    // FolderPath, are not listed.
                    if (fileInfo.FolderPath != pendingFolderPath)
                    {
                        continue;
                    }
                    OLMMessageInfo messageInfo = archiveReader.GetMessageInfo(fileInfo.entry, fileInfo.FileName);
                    // The row count before this entry, so the loop below numbers only the rows
                    // this entry adds.
                    int count = rows.Count;
                    if (messageInfo.messagetype == "Email")
                    {
                        MapiMessage message = archiveReader.GetMapiMessage(messageInfo);
                        clsMessageHeader header = new clsMessageHeader();
                        header.szTYPE = "IPM.Note";
                        header.szSubject = message.Subject;
                        // ?? falls back only on a null name; an empty name is kept.
                        header.szFrom = message.SenderName ?? message.SenderEmailAddress;
                        header.szDate = message.DeliveryTime.ToString();
                        rows.Add(header);
                    }
                    else if (messageInfo.messagetype == "Contact")
                    {
                        // One entry can hold many contacts. Each one becomes its own row, and all
                        // of them point at the same entry.
                        foreach (ContactInfoData contact in messageInfo.ContactInfo)
                        {
                            clsMessageHeader header = new clsMessageHeader();
                            header.szTYPE = "IPM.Contact.MOC.QuickContact";
                            header.szSubject = contact.OPFContactCopyDisplayName;
                            // The From column shows the contact's addresses, and the Date column
                            // shows the cell phone, or the business phone when there is none.
                            header.szFrom = TextFormatter.FormatAddressList(contact.OPFContactCopyEmailAddressList);
                            header.szDate = contact.OPFContactCopyCellPhone ?? contact.OPFContactCopyBusinessPhone;
                            header.contactInfoData = contact;
                            rows.Add(header);
                        }
                    }
                    else if (messageInfo.messagetype == "Appointment")
                    {
                        foreach (AppointmentInfoData appointment in messageInfo.appointmentList)
                        {
                            clsMessageHeader header = new clsMessageHeader();
                            header.szTYPE = "IPM.Appointment";
                            header.szSubject = appointment.OPFCalendarEventCopySummary;
                            // Here the columns carry location and start time; tasks and notes
                            // below reuse them for their own dates.
                            header.szFrom = appointment.OPFCalendarEventCopyLocation;
                            header.szDate = appointment.OPFCalendarEventCopyStartTime;
                            header.appointmentInfoData = appointment;
                            rows.Add(header);
                        }
                    }
                    else if (messageInfo.messagetype == "Task")
                    {
                        foreach (TaskInfoData task in messageInfo.taskList)
                        {
                            clsMessageHeader header = new clsMessageHeader();
                            header.szTYPE = "IPM.Task";
                            header.szSubject = task.OPFTaskCopyName;
                            header.szFrom = task.OPFTaskCopyDueDateTime;
                            header.szDate = task.OPFTaskCopyCompletedDateTime;
                            header.taskInfoData = task;
                            rows.Add(header);
                        }
                    }
                    else if (messageInfo.messagetype == "Note")
                    {
                        foreach (NoteInfoData note in messageInfo.noteList)
                        {
                            clsMessageHeader header = new clsMessageHeader();
                            header.szTYPE = "IPM.StickyNote";
                            header.szSubject = note.OPFNoteCopyTitle;
                            header.szFrom = note.OPFNoteCopyCreationDate;
                            header.szDate = note.OPFNoteCopyModDate;
                            header.noteInfoData = note;
                            rows.Add(header);
                        }
                    }
                    // Each new row's no is its position in the list, and its entry stands there.
                    for (int row = count; row < rows.Count; row++)
                    {
                        // Worked example: rows already hold 2 and this entry adds 3 contacts, so
                        // rows 2, 3 and 4 get no 2, 3 and 4, and entries gains this entry three
                        // times, keeping entries[i] as the entry of row i. An entry of any other
                        // type adds no rows and no entries.
                        rows[row].no = row;
                        entries.Add(fileInfo.entry);
                    }
                    if (rows.Count > count)
                    {
                        // Only an entry that added rows changes kind and the status. The status
                        // shows the last row added, without waiting.
                        kind = messageInfo.messagetype;
                        SubjectStatusUpdate status = new SubjectStatusUpdate();
                        status.header = rows[rows.Count - 1];
                        status.owner = this;
                        BeginInvoke(new MethodInvoker(status.ShowSubject));
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure ends the listing at this entry; the rows already gathered are still
                // shown below.
                ErrorState errorState = new ErrorState();
                errorState.error = ex;
                errorState.owner = this;
                Invoke(new MethodInvoker(errorState.ShowErrorMessage));
            }
            Invoke(new MethodInvoker(delegate
            {
                // Chosen after the loop from the last kind seen; with no rows at all, the mail
                // titles are used.
                if (kind == "Contact")
                    SetContactColumnTitles();
                else if (kind == "Appointment")
                    SetAppointmentColumnTitles();
                else if (kind == "Task")
                    SetTaskColumnTitles();
                else if (kind == "Note")
                    SetNoteColumnTitles();
                else
                    SetMailColumnTitles();
                // listedEntries and the rows are set in one UI-thread step, so indexing by a row's
                // no always meets that row's entry.
                listedEntries = entries;
                fileListView2.SetObjects(rows);
                HideLoadingState();
            }));
        }

        /// <summary>
        /// Shows a mail's headers and body in the preview pane, and its attachments, saved in the
        /// temp folder, in fileListView.
        /// </summary>
        private void ShowMailDetails(clsMessageHeader dr)
        {
            // The row's no indexes listedEntries, and the entry is read again from the archive for
            // the full message.
            ArchiveFileInfo entry = listedEntries[dr.no];
            MapiMessage message = archiveReader.GetMapiMessage(archiveReader.GetMessageInfo(entry, entry.FileName));
            List<string> to = new List<string>();
            List<string> cc = new List<string>();
            foreach (MapiRecipient recipient in message.Recipients)
            {
                // "Ann" with "a@x" gives "Ann <a@x>", and no display name gives "a@x". CC
                // recipients go on the Cc line; every other type goes on the To line.
                string text = string.IsNullOrEmpty(recipient.DisplayName) ? recipient.EmailAddress : recipient.DisplayName + " <" + recipient.EmailAddress + ">";
                (recipient.RecipientType == MapiRecipientType.MAPI_CC ? cc : to).Add(text);
            }
            StringBuilder sb = new StringBuilder();
            // Values are HTML-encoded because the page is written as HTML. <br> breaks lines in
            // the browser, while AppendLine only breaks lines in the file text.
            sb.Append("From: " + WebUtility.HtmlEncode(message.SenderName + " <" + message.SenderEmailAddress + ">") + "<br>");
            sb.AppendLine();
            sb.Append("To: " + WebUtility.HtmlEncode(string.Join("; ", to)) + "<br>");
            sb.AppendLine();
            // The Cc line appears only when there is at least one CC recipient.
            if (cc.Count > 0)
            {
                sb.Append("Cc: " + WebUtility.HtmlEncode(string.Join("; ", cc)) + "<br>");
                sb.AppendLine();
            }
            sb.Append("Date: " + WebUtility.HtmlEncode(message.DeliveryTime.ToString()) + "<br>");
            sb.AppendLine();
            sb.Append("Subject: " + WebUtility.HtmlEncode(message.Subject) + "<br><hr>");
            sb.AppendLine();
            // An HTML body is used as it is. A plain body is encoded inside <pre>, so its line
            // breaks stay and its text is not read as markup.
            sb.Append(string.IsNullOrEmpty(message.BodyHtml) ? "<pre>" + WebUtility.HtmlEncode(message.Body) + "</pre>" : message.BodyHtml);

            // Cleared so that the previous mail's attachments do not stay listed.
            fileListView.Items.Clear();
            foreach (MapiAttachment attachment in message.Attachments)
            {
                AttachmentList saved = new AttachmentList();
                saved.fileName = attachment.FileName;
                // Path.GetFileName keeps only the last part of the name, so the file always lands
                // directly in tempDirectory.
                saved.filepath = tempDirectory + "\\" + Path.GetFileName(attachment.FileName);
                // Only attachments that were saved get a row.
                if (SaveBytesToFile(saved.filepath, attachment.BinaryData))
                {
                    ListItemAdder adder = new ListItemAdder();
                    adder.itemText = saved.fileName;
                    adder.filePath = saved.filepath;
                    adder.owner = this;
                    adder.AddListItem();
                }
            }

            // The same file name is used each time, so each preview overwrites the previous page.
            string outFilePath = tempDirectory + @"\outStr.html";
            File.WriteAllText(outFilePath, sb.ToString());
            previewBrowser.Url = new Uri(outFilePath);
        }

        /// <summary>
        /// Opens the convert dialog on the opened archives.
        /// </summary>
        private void OnConvertClick(object sender, EventArgs e)
        {
            // With no archives opened, or reading not finished, the click does nothing.
            if (sourceFileListData == null || !ConversionComplete)
            {
                return;
            }
            using (SaveData saveData = new SaveData())
            {
                saveData.sourceFileListData = sourceFileListData;
                saveData.FolderList = currentFolderList;
                // Each field is used when it is set; otherwise the lists of currentSource, the
                // last archive read, are used.
                saveData.olmfolderInfo = olmfolderInfo ?? currentSource.olmfolderInfo;
                saveData.olmfileInfo = olmfileInfo ?? currentSource.olmfileInfo;
                saveData.zipfile = archiveExtractor ?? currentSource.zipfile;
                saveData.tempPath = tempDirectory;
                saveData.ProductData = ProductInfo;
                saveData.SoftwareAs = licenseStatus;
                saveData.ShowDialog(this);
            }
        }

        /// <summary>
        /// Opens the export dialog on the items of the listed folder.
        /// </summary>
        private void OnExportItemsClick(object sender, EventArgs e)
        {
            // Needs a listed folder and at least one row.
            if (matchedFolderPath == null || listedEntries.Count == 0)
            {
                return;
            }
            using (RightExportItems export = new RightExportItems())
            {
                // One item per row, so an entry that holds several records is passed once per
                // record.
                export.FileList = listedEntries;
                // The tree path of the listed folder, found among the current archive's folders.
                export.SelectedFolder = currentSource.olmfolderInfo.Find(f => f.FolderPath == matchedFolderPath).FolderTreePath;
                // "C:\mail\work.olm" gives "work".
                export.DestinationStoreName = Path.GetFileNameWithoutExtension(currentSource.FilePath);
                export.OLMFilePath = currentSource.FilePath;
                export.FolderList = currentFolderList;
                export.tempPath = tempDirectory;
                export.olmfileInfo = olmfileInfo;
                export.olmfolderInfo = olmfolderInfo;
                export.zipfile = archiveExtractor;
                export.ProductInfo = ProductInfo;
                export.SoftwareAs = licenseStatus;
                export.objectListView1 = fileListView2;
                export.ShowDialog(this);
            }
        }
    }

    /// <summary>
    /// The images of the attachment list: one per file type, keyed by extension.
    /// </summary>
    public class IconManager
    {
        /// <summary>
        /// Lower-cased extension to image index, so "a.PDF" and "b.pdf" share one image, and files
        /// without an extension share the "" key.
        /// </summary>
        private readonly Dictionary<string, int> indexByExtension = new Dictionary<string, int>();

        public ImageList Images { get; } = new ImageList();

        public int AddFileIcon(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLowerInvariant();
            int index;
            if (!indexByExtension.TryGetValue(extension, out index))
            {
                Image image;
                try
                {
                    // The icon is read from the file itself, so the first file of an extension
                    // decides the image for all later ones. If reading fails, an empty 16×16
                    // bitmap is cached in its place.
                    image = Icon.ExtractAssociatedIcon(filePath).ToBitmap();
                }
                catch (Exception)
                {
                    image = new Bitmap(16, 16);
                }
                Images.Images.Add(image);
                // Images are only ever appended, so the new image is at the last index.
                index = Images.Images.Count - 1;
                indexByExtension.Add(extension, index);
            }
            return index;
        }
    }

    /// <summary>
    /// Lets the user pick one or more .olm archives. On Open it hands back one sourceFileList per
    /// archive, each with its own temp folder under tempPath and its archive opened; closed any
    /// other way, CancelProcess stays true.
    /// </summary>
    public class BrowseLoadDialog : Form
    {
        private readonly ListBox fileList = new ListBox();

        /// <summary>
        /// Starts true, so any close other than a successful Open reports a cancel.
        /// </summary>
        public bool CancelProcess { get; set; } = true;
        public string tempPath { get; set; }
        public List<sourceFileList> sourceFileListData { get; set; }

        public BrowseLoadDialog()
        {
            Text = "Open Archives";
            ClientSize = new Size(480, 240);
            StartPosition = FormStartPosition.CenterParent;
            fileList.SetBounds(12, 12, 456, 180);
            Button addButton = new Button { Text = "Add...", Bounds = new Rectangle(12, 204, 90, 26) };
            Button openButton = new Button { Text = "Open", Bounds = new Rectangle(282, 204, 90, 26) };
            Button cancelButton = new Button { Text = "Cancel", Bounds = new Rectangle(378, 204, 90, 26) };
            addButton.Click += delegate { OnAddClick(); };
            openButton.Click += delegate { OnOpenFiles(); };
            cancelButton.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { fileList, addButton, openButton, cancelButton });
            // Enter runs Open, and Esc runs Cancel.
            AcceptButton = openButton;
            CancelButton = cancelButton;
        }

        private void OnAddClick()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Outlook for Mac archives (*.olm)|*.olm";
                // Chosen paths are appended as they are; a file added twice is opened twice.
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    fileList.Items.AddRange(dialog.FileNames);
                }
            }
        }

        private void OnOpenFiles()
        {
            // With no files listed, the dialog stays open.
            if (fileList.Items.Count == 0)
            {
                return;
            }
            // The folder name is the current time to the millisecond, so each Open gets a fresh
            // tree of folders.
            tempPath = Path.Combine(Path.GetTempPath(), "GardeLin", DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            List<sourceFileList> sources = new List<sourceFileList>();
            try
            {
                foreach (string path in fileList.Items)
                {
                    sourceFileList source = new sourceFileList();
                    source.FilePath = path;
                    // "work.olm" gives "work_OLMtoPSTConvert.pst".
                    source.FileName = Path.GetFileNameWithoutExtension(path) + "_OLMtoPSTConvert.pst";
                    // The prefix is the archive's position, 0, 1 and so on, so two archives named
                    // "work" in different folders get "0_work" and "1_work".
                    source.tempPath = Path.Combine(tempPath, sources.Count + "_" + Path.GetFileNameWithoutExtension(path));
                    Directory.CreateDirectory(source.tempPath);
                    source.zipfile = new SevenZipExtractor(path);
                    source.olmfolderInfo = new List<OLMFolderInfo>();
                    source.olmfileInfo = new List<OLMFileInfo>();
                    source.FolderList = new List<clsFolderList>();
                    sources.Add(source);
                }
            }
            catch (Exception ex)
            {
                // Any failure shows its message and keeps the dialog open; CancelProcess stays
                // true and sourceFileListData stays unchanged.
                MessageBox.Show(this, ex.Message, Text);
                return;
            }
            // Set only after every archive has opened, and before CancelProcess is cleared and the
            // dialog closes.
            sourceFileListData = sources;
            CancelProcess = false;
            Close();
        }
    }
}
