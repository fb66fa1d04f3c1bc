/*
 * Handles selection in a mail archive viewer's folder tree and message list. When a tree node is
 * chosen, selectedFolder walks the loaded sources and points the shared archiveReader at each
 * one's temp path, folder info, file info and zip file. It then matches the node's path against
 * that source's folder entries after stripping separators and ampersands from both. On a match,
 * the folder path is stored in pendingFolderPath and a BackgroundWorker runs bw_DoWork. When a
 * message row is chosen, its szTYPE picks a renderer, and the note, task and appointment renderers
 * write labelled HTML to outStr.html in tempDirectory and show it in previewBrowser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using BrightIdeasSoftware;
using SevenZip;
using Aspose.Email.Mapi;
using System.Security;
using System.Web;
using Aspose.Email;
using System.ComponentModel;
using System.Management;
using MarkupConverter;
using MRG.Controls.UI;
using System.Security.Permissions;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
namespace GardeLin
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Stops on the first source that has a matching folder, and leaves currentSource, the
		/// form's fields and the reader set to that source. With no match it runs through every
		/// source, so they end up set to the last one and matchedFolderPath stays empty. The inner
		/// break only leaves the folder loop, so bBreak is what stops the outer loop at the start
		/// of its next pass.
		/// </summary>
		void selectedFolder()
		{
			bool bBreak = false;
			TreeNode treeNode;
			string nodeRelPath;
		
			foreach (sourceFileList data in sourceFileListData)
			{
				if (bBreak)
				{
					break;
				}
				currentSource = data;
				currentFolderList = data.FolderList;
				// Each assignment inside an argument updates the form field and the reader
				// together. tempDirectory set here is the folder the preview renderers later write
				// outStr.html into.
				archiveReader.SetTempPath(tempDirectory = currentSource.tempPath);
				currentFilePath = currentSource.FilePath;
				archiveReader.SetFolderInfo(olmfolderInfo = currentSource.olmfolderInfo);
				archiveReader.SetFileInfo(olmfileInfo = currentSource.olmfileInfo);
				archiveReader.SetZipFile(archiveExtractor = currentSource.zipfile);

				cancelRequested = false;
				
				// The same selected node is tested against every source in turn; only the source
				// prefix that is stripped differs between passes.
				treeNode = this.folderTree.SelectedNode;
				nodeRelPath = "";
				matchedFolderPath = "";
				nodeRelPath = treeNode.FullPath;
				// Removes the source's file path plus a backslash. For example, a FullPath of
				// C:\m\a.olm\Inbox\Sub with FilePath C:\m\a.olm gives Inbox\Sub. If the result is
				// empty, matching is skipped for this source.
				nodeRelPath = nodeRelPath.Replace(currentSource.FilePath + "\\", "");
				if (nodeRelPath != "")
				{		
					foreach (OLMFolderInfo fInfo in currentSource.olmfolderInfo)
					{
						string checkPath = fInfo.FolderTreePath;
						// Both backslash literals below denote one backslash character. After
						// stripping, a stored path Inbox/Sub&Co becomes InboxSubCo, and so does
						// the node path Inbox\Sub&Co, so the two match.
						checkPath = checkPath.Replace("&", "");
						checkPath = checkPath.Replace("/", "");
						checkPath = checkPath.Replace(@"\", "");
						checkPath = checkPath.Replace("\\", "");
						// The node path is normalised again on every pass, but after the first
						// pass nothing is left for these replacements to remove.
						nodeRelPath = nodeRelPath.Replace("\\", "");
						nodeRelPath = nodeRelPath.Replace("&", "");
						nodeRelPath = nodeRelPath.Replace("/", "");
						nodeRelPath = nodeRelPath.Replace(@"\", "");
						if (nodeRelPath == checkPath)
						{
							// Keeps the folder entry's FolderPath, not the tree path, because that
							// value is what is handed on to the background worker.
							matchedFolderPath = fInfo.FolderPath;
							bBreak = true;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Ignores tree selections until ConversionComplete is set. Errors thrown while matching or
		/// starting the worker are shown in a message box instead of escaping the event.
		/// </summary>
		void OnFolderTreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				if (!ConversionComplete)
				{
					return;
				}
				try
				{
					cancelRequested = false;

					selectedFolder();

					// A worker is started only when a folder matched. pendingFolderPath carries
					// the folder to bw_DoWork, and a new worker is created for each matching
					// selection.
					if (matchedFolderPath != "")
					{
						pendingFolderPath = matchedFolderPath;
						System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
						bw.DoWork += new DoWorkEventHandler(bw_DoWork);
						bw.RunWorkerAsync();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(exp.Message);
			}
        }

        /// <summary>
        /// FileMode.Create replaces any existing file of that name. Returns true only after every
        /// byte is written and the stream is closed; any exception is written to the console and
        /// false is returned.
        /// </summary>
        bool SaveBytesToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				// Open file for writing
				System.IO.FileStream _FileStream =
				   new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
										System.IO.FileAccess.Write);
				// Writes a block of bytes to this stream using data from
				// a byte array.
				_FileStream.Write(_ByteArray, 0, _ByteArray.Length);

				// close file stream
				_FileStream.Close();

				return true;
			}
			catch (Exception _Exception)
			{
				Console.WriteLine("Exception caught in process: {0}",
								  _Exception.ToString());
			}
			// error occured, return false
			return false;
		}

		/// <summary>
		/// The input is passed straight to the converter's RTF-to-HTML method, and a new converter
		/// is created for each call.
		/// </summary>
		string ConvertRtfToHtml(string htmlString)
		{
			MarkupConverter.MarkupConverter mc = new MarkupConverter.MarkupConverter();

			return mc.ConvertRtfToHtml(htmlString);
		}

		/// <summary>
		/// Points the reader back at the folder info and zip file that selectedFolder last
		/// assigned, so the detail views read from the source currently shown.
		/// </summary>
		void OnMessageListSelectionChanged(object sender, EventArgs e)
		{
			archiveReader.SetFolderInfo(olmfolderInfo);
			archiveReader.SetZipFile(archiveExtractor);

			object row = fileListView2.SelectedObject;

			if (row == null) { return; }

			clsMessageHeader dr = (clsMessageHeader)row;

			// Types are compared by exact string. A row with any other type shows nothing and
			// leaves the previous preview in place.
			if (dr.szTYPE == "IPM.Contact.MOC.QuickContact")
			{
				ExportContactCard(dr);
			}
			else if (dr.szTYPE == "IPM.Note")
			{
				ShowMailDetails(dr);
			}
			else if (dr.szTYPE == "IPM.Appointment")
			{
				ShowAppointmentDetails(dr);
			}
			else if (dr.szTYPE == "IPM.Task")
			{
				ShowTaskDetails(dr);
			}
			else if (dr.szTYPE == "IPM.StickyNote")
			{
				ShowNoteDetails(dr);
			}
		}

		/// <summary>
		/// Each field is added only when it is non-null and non-empty, as its label, the value, a
		/// br tag and a line break. If noteData is null, no file is written and the preview does
		/// not change.
		/// </summary>
		private void ShowNoteDetails(clsMessageHeader dr)
		{
			NoteInfoData noteData = dr.noteInfoData;
			StringBuilder sb = new StringBuilder();
			string strData = "";
			if (noteData != null)
			{
				if (noteData.OPFNoteCopyCreationDate != null)
				{
					strData = "Created: "; 
					if (!string.IsNullOrEmpty(noteData.OPFNoteCopyCreationDate))
					{
						strData += System.Net.WebUtility.HtmlEncode(noteData.OPFNoteCopyCreationDate);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				if (noteData.OPFNoteCopyTitle != null)
				{
					strData = "Title: "; 
					if (!string.IsNullOrEmpty(noteData.OPFNoteCopyTitle))
					{
						strData += System.Net.WebUtility.HtmlEncode(noteData.OPFNoteCopyTitle);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				// The note text is appended without HTML encoding, so any markup in it is rendered
				// by the browser, while the date and title are encoded.
				if (noteData.OPFNoteCopyText != null)
				{
					strData = "Text: "; 
					if (!string.IsNullOrEmpty(noteData.OPFNoteCopyText))
					{
						strData += noteData.OPFNoteCopyText;
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
	
				// All three renderers write to the same file name, so each new preview overwrites
				// the last one in the current source's temp folder.
				string outFilePath = tempDirectory + @"\outStr.html";
				StreamWriter sw = new StreamWriter(outFilePath);
				string outFile = sb.ToString();
				sw.Write(outFile);
				sw.Close();
				// The browser is pointed at the file only after it exists on disk.
				if (File.Exists(outFilePath))
				{
					previewBrowser.Url = new System.Uri(outFilePath);
				}
			}
		}

		/// <summary>
		/// Uses the same pattern as the note view. Fields are added in a fixed order, and each is
		/// skipped when null or empty.
		/// </summary>
		private void ShowTaskDetails(clsMessageHeader dr)
		{
            TaskInfoData taskData = dr.taskInfoData;
			StringBuilder sb = new StringBuilder();
			string strData = "";
			if (taskData != null)
			{
				if (taskData.OPFTaskCopyReminderTime != null)
				{
					strData = "Reminder: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyReminderTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskCopyReminderTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				if (taskData.OPFTaskCopyCompletedDateTime != null)
				{
					strData = "Completed: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyCompletedDateTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskCopyCompletedDateTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				if (taskData.OPFTaskCopyName != null)
				{
					strData = "Name: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyName))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskCopyName);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				// The note is added raw so its markup renders. The plain note below is encoded,
				// and both appear when both are set.
				if (taskData.OPFTaskCopyNote != null)
				{
					strData = "Note: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyNote))
					{
						strData += taskData.OPFTaskCopyNote;
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				if (taskData.OPFTaskCopyNotePlain != null)
				{
					strData = "Note Plain: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyNotePlain))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskCopyNotePlain);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
					

				}
				if (taskData.OPFTaskCopyDueDateTime != null)
				{
					strData = "Due Date: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskCopyDueDateTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskCopyDueDateTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				if (taskData.OPFTaskGetPriority != null)
				{
					strData = "Priority: "; 
					if (!string.IsNullOrEmpty(taskData.OPFTaskGetPriority))
					{
						strData += System.Net.WebUtility.HtmlEncode(taskData.OPFTaskGetPriority);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
	
				string outFilePath = tempDirectory + @"\outStr.html";
				StreamWriter sw = new StreamWriter(outFilePath);
				string outFile = sb.ToString();
				sw.Write(outFile);
				sw.Close();
				if (File.Exists(outFilePath))
				{
					previewBrowser.Url = new System.Uri(outFilePath);
				}
			}
		}

		/// <summary>
		/// Uses the same per-field pattern, with two exceptions: the attendee list, and the
		/// description, which comes from one of two sources.
		/// </summary>
		private void ShowAppointmentDetails(clsMessageHeader dr)
		{
			AppointmentInfoData calData = dr.appointmentInfoData;
			StringBuilder sb = new StringBuilder();
			string strData = "";
			if (calData != null)
			{
				if (calData.InvitationsHaveBeenSent != null)
				{
					strData = "Invitation Sent: "; 
					if (!string.IsNullOrEmpty(calData.InvitationsHaveBeenSent))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.InvitationsHaveBeenSent);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}

				}
				// The attendee list is joined into one string by archiveReader.convertArrToString
				// before it is encoded. It is checked only for null, not for emptiness.
				if (calData.OPFCalendarEventCopyAttendeeList != null)
				{
					strData = "Attendee List: "; 
					if (calData.OPFCalendarEventCopyAttendeeList != null)
					{
						strData += System.Net.WebUtility.HtmlEncode(archiveReader.convertArrToString(calData.OPFCalendarEventCopyAttendeeList));
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyOrganizer != null)
				{
					strData = "Organizer: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyOrganizer))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyOrganizer);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyLocation != null)
				{
					strData = "Location: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyLocation))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyLocation);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventAllowNewTimeProposal != null)
				{
					strData = "NewTime Proposal Allowed: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventAllowNewTimeProposal))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventAllowNewTimeProposal);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyDismissTime != null)
				{
					strData = "Dismiss Time: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyDismissTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyDismissTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyEndTime != null)
				{
					strData = "End Time: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyEndTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyEndTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyEndTimeZone != null)
				{
					strData = "End Timezone: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyEndTimeZone))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyEndTimeZone);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyFreeBusyStatus != null)
				{
					strData = "Status: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyFreeBusyStatus))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyFreeBusyStatus);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyModDate != null)
				{
					strData = "Modified Date: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyModDate))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyModDate);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyReminderDelta != null)
				{
					strData = "Reminder Delta: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyReminderDelta))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyReminderDelta);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyStartTime != null)
				{
					strData = "Start: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyStartTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyStartTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyReminderTime != null)
				{
					strData = "Reminder Time: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyReminderTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyReminderTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopySummary != null)
				{
					strData = "Summary: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopySummary))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopySummary);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventCopyTravelTime != null)
				{
					strData = "Travel Time: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyTravelTime))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyTravelTime);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventGetAcceptStatus != null)
				{
					strData = "Accept Status: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventGetAcceptStatus))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventGetAcceptStatus);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				// The HTML description is passed through archiveReader.convertHTML. The plain
				// description is used only when the HTML one is null, so an empty but non-null
				// HTML description means no description line at all.
				if (calData.OPFCalendarEventCopyDescription != null)
				{
					strData = "Description: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyDescription))
					{
						strData += archiveReader.convertHTML(calData.OPFCalendarEventCopyDescription);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				else if (calData.OPFCalendarEventCopyDescriptionPlain != null)
				{
					strData = "Description: ";
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventCopyDescriptionPlain))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventCopyDescriptionPlain);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
				if (calData.OPFCalendarEventGetStartTimeZoneICSData != null)
				{
					strData = "TimezoneICSData: "; 
					if (!string.IsNullOrEmpty(calData.OPFCalendarEventGetStartTimeZoneICSData))
					{
						strData += System.Net.WebUtility.HtmlEncode(calData.OPFCalendarEventGetStartTimeZoneICSData);
						strData += "<br>";
						sb.Append(strData);
						sb.AppendLine();
					}
				}
	
				// The appointment page replaces whatever note or task page was written before,
				// because the file name is shared.
				string outFilePath = tempDirectory + @"\outStr.html";
				StreamWriter sw = new StreamWriter(outFilePath);
				string outFile = sb.ToString();
				sw.Write(outFile);
				sw.Close();
				if (File.Exists(outFilePath))
				{
					previewBrowser.Url = new System.Uri(outFilePath);
				}
			}
		}
	}
}
