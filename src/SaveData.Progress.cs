/*
 * Nested helper classes that write conversion progress to the ParentForm.labelstatus control: its
 * title label, its progress bar and its detail label. Three separate groups follow one pattern. A
 * folder context builds the title from its StatusSuffix. A batch object sets the bar's maximum
 * from an archive file list and holds the running FileIndex. Per-item contexts keep a reference to
 * that batch object, copy its FileIndex into the bar and show the current item's subject. Callers
 * must set the maximum before pushing values, and must advance FileIndex on the shared batch
 * object before each item call, because the item contexts read that field each time through their
 * reference.
 */
using System.Windows.Forms;
using MRG.Controls.UI;
using Aspose.Email.Mapi;
using System.Collections.Generic;
using SevenZip;
using System.Text;
using System.Globalization;
using System.Management;

namespace GardeLin
{
    public partial class SaveData : Form
    {

        private sealed partial class FolderContext
        {
            /// <summary>
            /// Builds the title as lookup 2996, then StatusSuffix, then lookup 3052, replacing the
            /// lookup 2962 text assigned just before. Refresh repaints the label at once instead of
            /// waiting for the message loop, so the new title shows even while a long conversion
            /// keeps the thread busy.
            /// </summary>
            public void ApplyHeaderStatus()
            {
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2962);
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2996) + StatusSuffix + ResourceStrings.LookupTable.GetString(3052);
                ParentForm.labelstatus.TitleLabel.Refresh();
            }
        }


        /// <summary>
        /// Holds the archive file list and the running FileIndex that the mail, contact,
        /// appointment, task and note contexts read when they move the progress bar.
        /// </summary>
        private sealed class ArchiveProgress
        {
            public FolderContext HeaderState;
            public ConverterForm ParentForm;
            public List<ArchiveFileInfo> ArchiveFiles;
            /// <summary>
            /// Current position; item contexts copy it into ProgressBar.Value, so it must stay
            /// within the bar's Minimum to Maximum range or the WinForms setter throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public int FileIndex;

            public void SetProgressMaximum()
            {
                // With 10 archive entries the maximum becomes 12, so FileIndex values up to 12
                // fit; a null ArchiveFiles throws here because nothing guards it.
                ParentForm.labelstatus.ProgressBar.Maximum = ArchiveFiles.Count + 2;
            }
        }


        private sealed class ContactImport
        {
            public ArchiveProgress ProgressState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public OLMMessageInfo MessageInfo;

            /// <summary>
            /// Resizes the bar to the contact count, so after this call item positions are measured
            /// against contacts rather than archive entries.
            /// </summary>
            public void SetContactMaximum()
            {
                ParentForm.labelstatus.ProgressBar.Maximum = MessageInfo.ContactInfo.Count;
            }

            public void SetAppointmentMaximum()
            {
                // A null MessageInfo or appointmentList, or any failure of the setter, is
                // swallowed and the previous Maximum stays in place.
                try
                {
                    ParentForm.labelstatus.ProgressBar.Maximum = MessageInfo.appointmentList.Count;
                }
                catch
                {
                }
            }
        }


        private sealed class MailImportContext
        {
            public ContactImport ImportState;
            public ArchiveProgress ArchiveState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public MapiMessage Message;

            public void ShowMessageProgress()
            {
                // The bar moves before the subject check, so it advances even for messages without
                // a subject; a FileIndex above Maximum throws here with no catch, and the label is
                // then left untouched.
                ParentForm.labelstatus.ProgressBar.Value = ArchiveState.FileIndex;
                // A null subject leaves the detail label showing the previous item's text.
                if (Message.Subject != null)
                {
                    // Concat turns the index into text: with FileIndex 5 and subject Invoice, the
                    // label reads lookup 3086, then 5, lookup 3120, Invoice and lookup 3052.
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), ArchiveState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Message.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }


        private sealed class ContactExport
        {
            public ContactImport ImportState;
            public ArchiveProgress ArchiveState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public MapiContact Contact;

            /// <summary>
            /// Same steps as the mail version, reading the contact's subject and using the same
            /// lookup prefix 3086.
            /// </summary>
            public void ShowContactProgress()
            {
                ParentForm.labelstatus.ProgressBar.Value = ArchiveState.FileIndex;
                if (Contact.Subject != null)
                {
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), ArchiveState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Contact.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }


        private sealed class AppointmentImportContext
        {
            public ContactImport ImportState;
            public ArchiveProgress ArchiveState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public MapiCalendar Calendar;

            public void ShowCalendarProgress()
            {
                // Unlike the mail and contact versions, failures from an out-of-range index or a
                // null Calendar are swallowed; because the bar is set first, an exception there
                // also skips the label update.
                try
                {
                    ParentForm.labelstatus.ProgressBar.Value = ArchiveState.FileIndex;
                    if (Calendar.Subject != null)
                    {
                        // Lookup 3298 leads the text here instead of 3086, so calendar items get
                        // their own prefix.
                        ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3298), ArchiveState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Calendar.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                    }
                }
                catch
                {
                }
            }
        }


        private sealed class TaskExport
        {
            public ContactImport ImportState;
            public ArchiveProgress ArchiveState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public MapiTask Task;

            public void ShowTaskProgress()
            {
                // No try block, so an index above Maximum or a null Task propagates to the caller.
                ParentForm.labelstatus.ProgressBar.Value = ArchiveState.FileIndex;
                if (Task.Subject != null)
                {
                    // Task items are prefixed with lookup 3352; the rest of the text follows the
                    // mail layout.
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3352), ArchiveState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Task.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }


        private sealed class NoteExport
        {
            public ContactImport ImportState;
            public ArchiveProgress ArchiveState;
            public FolderContext StatusHeader;
            public ConverterForm ParentForm;
            public MapiNote Note;

            public void ShowNoteProgress()
            {
                ParentForm.labelstatus.ProgressBar.Value = ArchiveState.FileIndex;
                if (Note.Subject != null)
                {
                    // Notes use lookup 3392 as the prefix, and the remaining parts match the other
                    // item methods.
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3392), ArchiveState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Note.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }


        /// <summary>
        /// Export counterpart of FolderContext; it carries its own form and suffix and writes the
        /// same title label in the same two steps, followed by a Refresh.
        /// </summary>
        private sealed class ExportFolderContext
        {
            public ConverterForm ParentForm;
            public string StatusSuffix;

            public void ApplyFooterStatus()
            {
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2962);
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2996) + StatusSuffix + ResourceStrings.LookupTable.GetString(3052);
                ParentForm.labelstatus.TitleLabel.Refresh();
            }
        }


        private sealed class ExportFolderBatchContext
        {
            public ExportFolderContext StatusFooter;
            public ConverterForm ParentForm;
            public List<ArchiveFileInfo> ArchiveFiles;
            public int FileIndex;

            public void SetProgressMaximum()
            {
                // Same count-plus-two rule as ArchiveProgress: 3 entries give a maximum of 5.
                ParentForm.labelstatus.ProgressBar.Maximum = ArchiveFiles.Count + 2;
            }

            /// <summary>
            /// Shows the raw index after lookup 3598, so FileIndex 7 gives lookup 3598 followed by
            /// 7. Errors are swallowed, and since the bar is set first, an out-of-range index
            /// leaves the label unchanged.
            /// </summary>
            public void ShowFileProgress()
            {
                try
                {
                    ParentForm.labelstatus.ProgressBar.Value = FileIndex;
                    ParentForm.labelstatus.DetailLabel.Text = ResourceStrings.LookupTable.GetString(3598) + FileIndex.ToString();
                }
                catch
                {
                }
            }

            /// <summary>
            /// Identical to ShowFileProgress except for the lookup 3664 prefix, which lets callers
            /// choose which wording a pass displays.
            /// </summary>
            public void ShowFileIndexProgress()
            {
                try
                {
                    ParentForm.labelstatus.ProgressBar.Value = FileIndex;
                    ParentForm.labelstatus.DetailLabel.Text = ResourceStrings.LookupTable.GetString(3664) + FileIndex.ToString();
                }
                catch
                {
                }
            }
        }


        private sealed class ContactCount
        {
            public ExportFolderBatchContext FileProgress;
            public ExportFolderContext StatusFooter;
            public ConverterForm ParentForm;
            public OLMMessageInfo MessageInfo;

            public void SetContactMaximum()
            {
                // Rescales the export bar to the contact count; a null MessageInfo or ContactInfo
                // throws to the caller.
                ParentForm.labelstatus.ProgressBar.Maximum = MessageInfo.ContactInfo.Count;
            }
        }


        private sealed class MailExportContext
        {
            public ContactCount ContactCountState;
            public ExportFolderBatchContext FileProgress;
            public ExportFolderContext StatusFooter;
            public ConverterForm ParentForm;
            public MapiMessage Message;

            public void ShowMessageProgress()
            {
                // Reads FileIndex from the shared ExportFolderBatchContext, so advancing that
                // object's field is what moves this bar.
                ParentForm.labelstatus.ProgressBar.Value = FileProgress.FileIndex;
                if (Message.Subject != null)
                {
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), FileProgress.FileIndex, ResourceStrings.LookupTable.GetString(3120), Message.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }


        private sealed class ContactExportContext
        {
            public ContactCount ContactCountState;
            public ExportFolderBatchContext FileProgress;
            public ExportFolderContext StatusFooter;
            public ConverterForm ParentForm;
            public MapiContact Contact;

            /// <summary>
            /// Has no subject null check: a null subject throws inside the try after the bar has
            /// already moved, so only the detail text is lost.
            /// </summary>
            public void ShowContactIndex()
            {
                try
                {
                    ParentForm.labelstatus.ProgressBar.Value = FileProgress.FileIndex;
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), FileProgress.FileIndex, ResourceStrings.LookupTable.GetString(3120), Contact.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
                catch
                {
                }
            }
        }


        private sealed class AppointmentExportContext
        {
            public ContactCount ContactCountState;
            public ExportFolderBatchContext FileProgress;
            public ExportFolderContext StatusFooter;
            public ConverterForm ParentForm;
            public MapiCalendar Calendar;

            public void ShowCalendarIndex()
            {
                try
                {
                    ParentForm.labelstatus.ProgressBar.Value = FileProgress.FileIndex;
                    // Appointments on this path reuse the 3086 prefix rather than the 3298 used by
                    // AppointmentImportContext.
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), FileProgress.FileIndex, ResourceStrings.LookupTable.GetString(3120), Calendar.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Third copy of the title pattern, used by the mbox group so it can hold its own suffix.
        /// </summary>
        private sealed class MboxFolderContext
        {
            public ConverterForm ParentForm;
            public string StatusSuffix;

            public void ApplyTitleStatus()
            {
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2962);
                ParentForm.labelstatus.TitleLabel.Text = ResourceStrings.LookupTable.GetString(2996) + StatusSuffix + ResourceStrings.LookupTable.GetString(3052);
                ParentForm.labelstatus.TitleLabel.Refresh();
            }
        }


        /// <summary>
        /// Plays the role of ArchiveProgress for the mbox group; MboxMessageContext reads its
        /// FileIndex.
        /// </summary>
        private sealed class ListProgress
        {
            public MboxFolderContext TitleState;
            public ConverterForm ParentForm;
            public List<ArchiveFileInfo> ArchiveFiles;
            public int FileIndex;

            public void SetProgressMaximum()
            {
                ParentForm.labelstatus.ProgressBar.Maximum = ArchiveFiles.Count + 2;
            }
        }


        private sealed class MboxMessageContext
        {
            public ListProgress ListProgressState;
            public MboxFolderContext TitleState;
            public ConverterForm ParentForm;
            public MapiMessage Message;

            public void ShowMessageListProgress()
            {
                // As with the other message methods there is no catch, so an index above the
                // maximum set by SetProgressMaximum throws before the subject is shown.
                ParentForm.labelstatus.ProgressBar.Value = ListProgressState.FileIndex;
                if (Message.Subject != null)
                {
                    ParentForm.labelstatus.DetailLabel.Text = string.Concat(new object[] { ResourceStrings.LookupTable.GetString(3086), ListProgressState.FileIndex, ResourceStrings.LookupTable.GetString(3120), Message.Subject.ToString(), ResourceStrings.LookupTable.GetString(3052) });
                }
            }
        }

    }

}
