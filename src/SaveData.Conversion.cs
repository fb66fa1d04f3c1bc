/*
 * Converts the folders of Outlook for Mac OLM archive sources into the format picked on the form:
 * a PST store, loose per-item files, or mbox files. LoadData has the DoWorkEventHandler signature
 * and walks sourceFileListData. For each source it first loads that source's temp path, folder
 * list, file info and zip file into both activeExport and the form's own fields, and only then
 * reads any entry. Each archive entry is turned by activeExport.GetMessageInfo into an item whose
 * messagetype string picks the MAPI conversion, and its result is written out by the branch for
 * selectedFormat. Controls are touched inside Invoke whenever InvokeRequired says the call is off
 * the UI thread, and ReleaseStore closes each source's work. IsInsideFolder keeps mbox output
 * paths under outputFolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Calendar;
using Aspose.Email.Mapi;

namespace GardeLin
{
public partial class SaveData : Form
	{
		/// <summary>
		/// Tells whether path, once resolved, lies under basePath. Both paths go through
		/// GetFullPath, so relative parts and ".." segments are settled before the prefix test. For
		/// example, with basePath C:\Out the path C:\Out\..\Other resolves to C:\Other, which does
		/// not start with C:\Out\, so the result is false. basePath itself also gives false,
		/// because C:\Out lacks the trailing separator that the root has.
		/// </summary>
		private static bool IsInsideFolder(string basePath, string path)
		{
			// The added backslash makes the test stop at a folder boundary, so C:\Out does not
			// accept a sibling such as C:\OutOld\x. Case is ignored below, as Windows paths are.
			string root = System.IO.Path.GetFullPath(basePath + "\\");
			string full = System.IO.Path.GetFullPath(path);
			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Runs the whole conversion and sends each UI update back to the form's thread. Per-folder
		/// and per-item failures are swallowed by nested empty catches, so one bad folder or entry
		/// does not stop the run. Only an error that escapes them reaches the outer catch, which
		/// shows the message and enables the buttons again.
		/// </summary>
		public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
		{
			// With no source list nothing at all happens: the buttons stay as they were and no
			// message is shown.
			if (sourceFileListData != null)
			{
				// Set once every source is written, so that a later failure, such as opening the
				// destination folder, is not shown as an error.
				bool completed = false;
				try
				{
					// The count is 0 when the list's text is not a number.
					var loop1 = 1;
					// Both branches do the same work. Invoke is used only when the worker thread
					// calls, and the direct branch covers a call made on the UI thread itself.
					if (btnConvert.InvokeRequired)
					{
						btnConvert.Invoke(new MethodInvoker(delegate
						{
							btnConvert.Enabled = false;
							btnBrowse.Enabled = false;
							btnBack.Enabled = false;
							btnClose.Enabled = false;
							// The combo box is read inside the delegate so the control is only
							// touched on its own thread. Invoke waits for the delegate to finish,
							// so loop1, captured by the closure, already holds the parsed value
							// when Invoke returns.
							int.TryParse(mailCountComboBox.Text, out loop1);
							pnlProcessing.Visible = true;
							loadingCircle.Active = true;
						}));
					}
					else
					{
						btnConvert.Enabled = false;
						btnBrowse.Enabled = false;
						btnBack.Enabled = false;
						btnClose.Enabled = false;
						int.TryParse(mailCountComboBox.Text, out loop1);
						pnlProcessing.Visible = true;
						loadingCircle.Active = true;
					}

					// Every source overwrites the same shared fields (tempPath, olmfolderInfo,
					// olmfileInfo, zipfile, DestinationStoreName, FolderList). These fields and
					// activeExport must be set before the folder loop below reads entries, because
					// GetMessageInfo works against whatever source was set last.
					foreach (sourceFileList sourceFileLists in sourceFileListData)
					{
						// tempPath is a scratch folder. Each folder below erases and recreates it
						// before its entries are read.
						tempPath = sourceFileLists.tempPath;
						activeExport.SetTempPath(tempPath);
						activeExport.SetFolderInfo(sourceFileLists.olmfolderInfo);
						olmfolderInfo = sourceFileLists.olmfolderInfo;
						activeExport.SetFileInfo(sourceFileLists.olmfileInfo);
						olmfileInfo = sourceFileLists.olmfileInfo;
						activeExport.SetZipFile(sourceFileLists.zipfile);
						zipfile = sourceFileLists.zipfile;
						DestinationStoreName = sourceFileLists.FileName;
						FolderList = sourceFileLists.FolderList;
						// selectedFormat is matched as exact strings. A value that fits none of
						// the three branches writes nothing for the source, but ReleaseStore still
						// runs at the end of the iteration.
						if (selectedFormat == "PST (Unicode)")
						{
							// One store is created for each source, named by DestinationStoreName
							// under the path that getPSTPath builds from outputFolder. This must
							// happen before AddFolder and GetOrCreateFolder add anything to it.
							CreatePST(getPSTPath(outputFolder), DestinationStoreName);
							// Folders are visited in the order of the source's folder list. A
							// folder added earlier can therefore be found again by
							// GetOrCreateFolder when a later path names it.
							foreach (OLMFolderInfo folderInfo in olmfolderInfo)
							{
								try
								{
									// The node's checked state is refreshed from IsNodeInFolderList
									// before the test below relies on it.
									folderTree.Invoke(new MethodInvoker(delegate { folderInfo.TreeNode.Checked = IsNodeInFolderList(folderInfo.TreeNode); }));
									// Any failure in this try, including the Invoke, is swallowed.
									// The Checked test then runs on whatever state the node
									// already had.
									EraseDirectory(tempPath, true);
									System.IO.Directory.CreateDirectory(tempPath);
								}
								catch
								{
								}
								// Only checked folders are converted. Unchecked folders are still
								// visited, so their temp-folder reset above runs all the same.
								if (folderInfo.TreeNode.Checked)
								{
									try
									{
										string folderPath = folderInfo.FolderTreePath;
										// Well-known folder names are cut out of the tree path, so
										// their items go into the parent path. For example,
										// Mail\Inbox\Projects becomes Mail\Projects, and a path
										// that is only \Inbox becomes empty. Replace matches
										// anywhere in the string, not just whole segments.
										folderPath = folderPath.Replace("\\Sent Items", "");
										folderPath = folderPath.Replace("\\Inbox", "");
										folderPath = folderPath.Replace("\\Outbox", "");
										folderPath = folderPath.Replace("\\Junk E-Mail", "");
										folderPath = folderPath.Replace("\\Deleted Items", "");
										folderPath = folderPath.Replace("\\Drafts", "");
										folderPath = folderPath.Replace("\\Trash", "");
										// A folder whose path was only stripped names and is now
										// empty is skipped here.
										if (!string.IsNullOrEmpty(folderPath))
										{
											// Here the folder is added with an empty second
											// argument. The contact and calendar subfolders below
											// pass "Contact" and "Appointment" instead.
											AddFolder(folderPath, "");
											// All items of this folder are added to
											// currentFolder until a contact or appointment
											// entry switches it to a subfolder.
											currentFolder = GetOrCreateFolder(folderPath.ToString());
											try
											{
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														// The panel shows the stripped path, not the archive
														// path, so it names the folder as it will appear in
														// the output.
														lblFolderStatus.Text = "Progress...";
														lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
														lblFolderStatus.Refresh();
													}));
												}
												else
												{
													lblFolderStatus.Text = "Progress...";
													lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
													lblFolderStatus.Refresh();
												}
												// The folder's archive path, not the stripped tree
												// path, selects which archive entries belong to this
												// folder.
												OLMFolderPath = folderInfo.FolderPath;
												List<SevenZip.ArchiveFileInfo> archiveFiles = new List<SevenZip.ArchiveFileInfo>();
												archiveFiles = GetArchiveEntriesInFolder(OLMFolderPath);
												// loop2 counts the items handled in this folder. It
												// feeds both the status text and the 30-item limit
												// below, and each contact, appointment, task or note
												// entry sets it back to 0.
												int loop2 = 0;
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														// The maximum is the entry count plus two. The email
														// path here never sets Value, and a later contact or
														// appointment entry replaces this maximum with its
														// own list's count.
														progressBar.Maximum = archiveFiles.Count + 2;
													}));
												}
												else
												{
													progressBar.Maximum = archiveFiles.Count + 2;
												}

												foreach (SevenZip.ArchiveFileInfo archiveFile in archiveFiles)
												{
													// messagetype picks the handling for this entry. An
													// entry of any other type matches no branch and is
													// skipped without a count.
													OLMMessageInfo messageInfo = activeExport.GetMessageInfo(archiveFile, archiveFile.FileName);
													if (messageInfo.messagetype == "Email")
													{
														// Unless SoftwareAs reads "full version" in any
														// letter case, the check runs before each email.
														// Emails at loop2 0 through 29 pass, and at 30 the
														// break leaves the loop over all of this folder's
														// entries, not only the current email.
														if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
														{
															break;
														}
														MapiMessage mapiMessage;
														mapiMessage = activeExport.GetMapiMessage(messageInfo);
														// DateCond true means the message falls outside the
														// chosen range and is left out. With the filter box
														// unchecked every email is kept.
														bool DateCond = false;
														if (filterByDateCheckBox.Checked)
														{
															if (IsBetween(mapiMessage.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))
															{
																DateCond = false;
															}
															else
															{
																DateCond = true;
															}
														}
														if (!DateCond)
														{
															// Messages go into currentFolder, which may by now
															// be a Contacts or Calendar subfolder set by an
															// earlier entry of the same folder.
															currentFolder.AddMessage(mapiMessage);
														}
														// The counter goes up even for emails the date
														// filter left out. Filtered emails therefore count
														// toward the 30-item limit and the "Processed"
														// number.
														loop2 = loop2 + 1;

														// The status line is updated only when the message
														// has a subject, so subject-less messages leave the
														// previous text in place.
														if (lblStatus.InvokeRequired)
														{
															lblStatus.Invoke(new MethodInvoker(delegate
															{
																if (mapiMessage.Subject != null)
																{
																	lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
																}
															}));
														}
														else
														{
															if (mapiMessage.Subject != null)
															{
																lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
															}
														}
														// continue skips the type checks below, which only
														// contact, appointment, task and note entries need.
														continue;
													}
													if (messageInfo.messagetype == "Contact")
													{
														// Resetting here gives each contact entry its own
														// allowance of 30 under the limit. Any emails that
														// follow count on from this entry's total.
														loop2 = 0;
														if (messageInfo.ContactInfo != null)
														{
														if (lblStatus.InvokeRequired)
                                                        {
                                                            lblStatus.Invoke(new MethodInvoker(delegate
                                                            {
                                                                // The bar's range becomes this entry's contact
                                                                // count, so the Value = loop2 updates below stay
                                                                // within range.
                                                                progressBar.Maximum = messageInfo.ContactInfo.Count;
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            progressBar.Maximum = messageInfo.ContactInfo.Count;
                                                        }
															// The Contacts subfolder is made only when the
															// current folder is not already a contact folder, so
															// later contact entries of the same folder reuse it.
															// folderPath keeps the suffix: with Mail\Projects, a
															// contact entry moves to Mail\Projects\Contacts, and
															// a later appointment entry moves on to
															// Mail\Projects\Contacts\Calendar.
															if (currentFolder.ContainerClass != "IPF.Contact")
															{
																folderPath = folderPath + "\\Contacts";
																AddFolder(folderPath, "Contact");
																currentFolder = GetOrCreateFolder(folderPath.ToString());
															}
															foreach (ContactInfoData contactInfoData in messageInfo.ContactInfo)
															{
																// The limit break here leaves only this entry's
																// contact loop, so later archive entries in the
																// folder are still read.
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiContact eventsGetContact = activeExport.GetContact(contactInfoData);
																// Each contact is converted and added one at a time,
																// so the trial check above stops adding before the
																// 31st contact.
																currentFolder.AddMapiMessageItem(eventsGetContact);
																loop2 = loop2 + 1;
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        if (eventsGetContact.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetContact.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    progressBar.Value = loop2;
                                                                    if (eventsGetContact.Subject != null)
                                                                    {
                                                                        lblStatus.Text = "Processed " + loop2 + " : " + eventsGetContact.Subject.ToString() + "\r\n";
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Appointment")
													{
														// The Calendar subfolder is switched to before the
														// list is checked for null. An appointment entry
														// with no list still leaves currentFolder on the
														// Calendar folder for the rest of this folder.
														loop2 = 0;
														if (currentFolder.ContainerClass != "IPF.Appointment")
														{
															folderPath = folderPath + "\\Calendar";
															AddFolder(folderPath, "Appointment");
															currentFolder = GetOrCreateFolder(folderPath.ToString());
														}
														if (messageInfo.appointmentList != null)
														{
															if (lblStatus.InvokeRequired)
                                                            {
                                                                lblStatus.Invoke(new MethodInvoker(delegate
                                                                {
                                                                    // The try keeps a failing range update from ending
                                                                    // the appointment loop.
                                                                    try
                                                                    {
                                                                        progressBar.Maximum = messageInfo.appointmentList.Count;
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                try
                                                                {
                                                                    progressBar.Maximum = messageInfo.appointmentList.Count;
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
															// Appointments follow the same counting and limit as
															// contacts. Each one is converted by
															// activeExport.GetAppointment and added to the
															// Calendar folder.
															foreach (AppointmentInfoData appointmentInfoData in messageInfo.appointmentList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiCalendar eventsGetAppointment = activeExport.GetAppointment(appointmentInfoData);
																currentFolder.AddMapiMessageItem(eventsGetAppointment);
																loop2 = loop2 + 1;
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Errors while updating the bar or the label are
                                                                        // caught here, so the next appointment is still
                                                                        // added.
                                                                        try
                                                                        {
                                                                            progressBar.Value = loop2;
                                                                            if (eventsGetAppointment.Subject != null)
                                                                            {
                                                                                lblStatus.Text = "Processed " + loop2 + " : " + eventsGetAppointment.Subject.ToString() + "\r\n";
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        if (eventsGetAppointment.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetAppointment.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Task")
													{
														// Tasks get no subfolder of their own. They are
														// added to whichever folder currentFolder points at,
														// which may be a Contacts or Calendar folder made
														// earlier.
														loop2 = 0;
														if (messageInfo.taskList != null)
														{
															foreach (TaskInfoData taskInfoData in messageInfo.taskList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiTask eventsGetTask = activeExport.GetTask(taskInfoData);
																currentFolder.AddMapiMessageItem(eventsGetTask);
																loop2 = loop2 + 1;
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // ProgressBar throws when Value goes above Maximum,
                                                                        // and for tasks Maximum still holds the entry count
                                                                        // plus two or the last contact or appointment count.
                                                                        // For example, with Maximum 5 and eight tasks, Value
                                                                        // stays at 5 while the label still counts up to 8.
                                                                        progressBar.Value = Math.Min(loop2, progressBar.Maximum);
                                                                        if (eventsGetTask.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetTask.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    progressBar.Value = Math.Min(loop2, progressBar.Maximum);
                                                                    if (eventsGetTask.Subject != null)
                                                                    {
                                                                        lblStatus.Text = "Processed " + loop2 + " : " + eventsGetTask.Subject.ToString() + "\r\n";
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Note")
													{
														// Notes, like tasks, reset the counter and go into
														// the current folder without a subfolder switch.
														loop2 = 0;
														if (messageInfo.noteList != null)
														{
															foreach (NoteInfoData noteInfoData in messageInfo.noteList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiNote eventsGetNote = activeExport.GetNote(noteInfoData);
																currentFolder.AddMapiMessageItem(eventsGetNote);
																loop2 = loop2 + 1;
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // Value is clamped for the same reason as for tasks,
                                                                        // since Maximum was not set from the note count.
                                                                        progressBar.Value = Math.Min(loop2, progressBar.Maximum);
                                                                        if (eventsGetNote.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetNote.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    progressBar.Value = Math.Min(loop2, progressBar.Maximum);
                                                                    if (eventsGetNote.Subject != null)
                                                                    {
                                                                        lblStatus.Text = "Processed " + loop2 + " : " + eventsGetNote.Subject.ToString() + "\r\n";
                                                                    }
                                                                }
															}
														}
													}
												}
											}
											catch
											{
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (selectedFormat == "MBOX" || selectedFormat == "MBOX (Gmail)" || selectedFormat == "EML" || selectedFormat == "EMLX" || selectedFormat == "HTML" || selectedFormat == "MHTML" || selectedFormat == "All above")
						{
							foreach (OLMFolderInfo folderInfo in olmfolderInfo)
							{
								try
								{
									// As in the PST branch, the node's checked state is refreshed
									// before the test below reads it.
									folderTree.Invoke(new MethodInvoker(delegate { folderInfo.TreeNode.Checked = IsNodeInFolderList(folderInfo.TreeNode); }));
									EraseDirectory(tempPath, true);
									System.IO.Directory.CreateDirectory(tempPath);
								}
								catch
								{
								}
								if (folderInfo.TreeNode.Checked)
								{
									try
									{
										string folderPath = folderInfo.FolderTreePath;
										folderPath = folderPath.Replace("\\Sent Items", "");
										folderPath = folderPath.Replace("\\Inbox", "");
										folderPath = folderPath.Replace("\\Outbox", "");
										folderPath = folderPath.Replace("\\Junk E-Mail", "");
										folderPath = folderPath.Replace("\\Deleted Items", "");
										folderPath = folderPath.Replace("\\Drafts", "");
										folderPath = folderPath.Replace("\\Trash", "");
										// A folder is skipped when its archive path contains
										// "Calendar" (a case-sensitive substring test) or when its
										// stripped path is empty. The single & evaluates both
										// sides, which is harmless here.
										if (!folderInfo.FolderPath.Contains("Calendar") & !string.IsNullOrEmpty(folderPath))
										{

											// Each folder's files go into outputFolder joined with
											// the stripped path after RemoveInvalidFileNameChars.
											// Folders whose stripped paths agree write into the
											// same directory.
											string ResultPath = outputFolder + "\\" + RemoveInvalidFileNameChars(folderPath);
											System.IO.Directory.CreateDirectory(ResultPath);
											// Files are named on from the files already in the folder
											// (0, 1, 2 and so on), so folders that share an output folder,
											// and later entries, never reuse a name.
											int fileNumber = System.IO.Directory.GetFiles(ResultPath).Length;
											try
											{
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														lblFolderStatus.Text = "Progress...";
														lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
														lblFolderStatus.Refresh();
													}));
												}
												else
												{
													lblFolderStatus.Text = "Progress...";
													lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
													lblFolderStatus.Refresh();
												}
												OLMFolderPath = folderInfo.FolderPath;
												List<SevenZip.ArchiveFileInfo> archiveFiles = new List<SevenZip.ArchiveFileInfo>();
												archiveFiles = GetArchiveEntriesInFolder(OLMFolderPath);
												// Here loop2 goes up only when a file is written, so
												// emails left out by the date filter do not count
												// toward the limit.
												int loop2 = 0;
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														progressBar.Maximum = archiveFiles.Count + 2;
													}));
												}
												else
												{
													progressBar.Maximum = archiveFiles.Count + 2;
												}

												foreach (SevenZip.ArchiveFileInfo archiveFile in archiveFiles)
												{
													OLMMessageInfo messageInfo = activeExport.GetMessageInfo(archiveFile, archiveFile.FileName);
													if (messageInfo.messagetype == "Email")
													{
														// The limit break leaves the walk over all of this
														// folder's entries, so no later contact or
														// appointment entry is read once 30 emails were
														// saved.
														if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
														{
															break;
														}
														MapiMessage mapiMessage;
														mapiMessage = activeExport.GetMapiMessage(messageInfo);
														bool DateCond = false;
														if (filterByDateCheckBox.Checked)
														{
															if (IsBetween(mapiMessage.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))
															{
																DateCond = false;
															}
															else
															{
																DateCond = true;
															}
														}
														if (!DateCond)
														{
															// The extension and save options follow the format.
															// The MBOX choice uses Save's default options with
															// an .eml name, and EML asks for DefaultEml. For
															// MBOX (Gmail) and All above no email branch
															// matches, so the message is read but no file is
															// written and loop2 does not move.
															if (selectedFormat == "MBOX")
															{
																// Only a saved file uses a number, so excluded
																// messages use none.
																mapiMessage.Save(ResultPath + "\\" + (fileNumber++) + ".eml");
																loop2 = loop2 + 1;
															}
															else if (selectedFormat == "EML")
															{
																mapiMessage.Save(ResultPath + "\\" + (fileNumber++) + ".eml", SaveOptions.DefaultEml);
																loop2 = loop2 + 1;
															}
															else if (selectedFormat == "EMLX")
															{
																// EMLX, HTML and MHTML each build save options for
																// their own MailMessageSaveType, so the file
																// extension and the content type match.
																mapiMessage.Save(ResultPath + "\\" + (fileNumber++) + ".emlx", SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
																loop2 = loop2 + 1;
															}
															else if (selectedFormat == "HTML")
															{
																mapiMessage.Save(ResultPath + "\\" + (fileNumber++) + ".html", SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
																loop2 = loop2 + 1;
															}
															else if (selectedFormat == "MHTML")
															{
																mapiMessage.Save(ResultPath + "\\" + (fileNumber++) + ".mhtml", SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
																loop2 = loop2 + 1;
															}
														}

														// The label is refreshed for every email whether or
														// not it was saved, and shows the running count of
														// saved files.
														if (lblStatus.InvokeRequired)
                                                        {
                                                            lblStatus.Invoke(new MethodInvoker(delegate
                                                            {
                                                                if (mapiMessage.Subject != null)
                                                                {
                                                                    lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
                                                                }
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            if (mapiMessage.Subject != null)
                                                            {
                                                                lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
                                                            }
                                                        }
                                                        continue;
													}
													// Contacts stay in the email folder; this branch
													// makes no subfolder. MBOX writes vCard .vcf files
													// and MBOX (Gmail) writes .msg files. Under any
													// other format the contacts are read but not
													// written.
													if (messageInfo.messagetype == "Contact")
													{
														if (messageInfo.ContactInfo != null)
														{
														if (lblStatus.InvokeRequired)
                                                        {
                                                            lblStatus.Invoke(new MethodInvoker(delegate
                                                            {
                                                                progressBar.Maximum = messageInfo.ContactInfo.Count;
                                                            }));
                                                        }
                                                        else
                                                        {
                                                            progressBar.Maximum = messageInfo.ContactInfo.Count;
                                                        }
															// The counter restarts for each contact entry; file
															// names go on from fileNumber.
															loop2 = 0;
															foreach (ContactInfoData contactInfoData in messageInfo.ContactInfo)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiContact eventsGetContact = activeExport.GetContact(contactInfoData);
																// fileNumber rises only when a file is saved, so the
																// numbers on disk have no gaps.
																if (selectedFormat == "MBOX")
																{
																	eventsGetContact.Save(ResultPath + "\\" + (fileNumber++) + ".vcf", ContactSaveFormat.VCard);
																	loop2 = loop2 + 1;
																}
																else if (selectedFormat == "MBOX (Gmail)")
																{
																	eventsGetContact.Save(ResultPath + "\\" + (fileNumber++) + ".msg", ContactSaveFormat.Msg);
																	loop2 = loop2 + 1;
																}
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        // The try keeps a Value outside the range set above
                                                                        // from ending the contact loop.
                                                                        try
                                                                        {
                                                                            progressBar.Value = loop2;
                                                                            if (eventsGetContact.Subject != null)
                                                                            {
                                                                                lblStatus.Text = "Processed " + loop2 + " : " + eventsGetContact.Subject.ToString() + "\r\n";
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        if (eventsGetContact.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetContact.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Appointment")
													{
														// Appointments here come only from folders whose
														// archive path lacks "Calendar", since those folders
														// were skipped above. MBOX writes an .ical file in
														// ICS format and EML writes an .msg file. loop2 is
														// not reset, so the count goes on from the emails
														// already saved.
														if (messageInfo.appointmentList != null)
														{
															foreach (AppointmentInfoData appointmentInfoData in messageInfo.appointmentList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiCalendar eventsGetAppointment = activeExport.GetAppointment(appointmentInfoData);
																if (selectedFormat == "MBOX")
																{
																	eventsGetAppointment.Save(ResultPath + "\\" + (fileNumber++) + ".ical", AppointmentSaveFormat.Ics);
																	loop2 = loop2 + 1;
																}
																else if (selectedFormat == "EML")
																{
																	eventsGetAppointment.Save(ResultPath + "\\" + (fileNumber++) + ".msg", AppointmentSaveFormat.Msg);
																	loop2 = loop2 + 1;
																}
																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        try
                                                                        {
                                                                            // Maximum still holds the entry count plus two or
                                                                            // the last contact count, so this Value can fall
                                                                            // outside the range. The surrounding try swallows
                                                                            // that failure so the loop goes on.
                                                                            progressBar.Value = loop2;
                                                                            if (eventsGetAppointment.Subject != null)
                                                                            {
                                                                                lblStatus.Text = "Processed " + loop2 + " : " + eventsGetAppointment.Subject.ToString() + "\r\n";
                                                                            }
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        if (eventsGetAppointment.Subject != null)
                                                                        {
                                                                            lblStatus.Text = "Processed " + loop2 + " : " + eventsGetAppointment.Subject.ToString() + "\r\n";
                                                                        }
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Task")
													{
														if (messageInfo.taskList != null)
														{
															foreach (TaskInfoData taskInfoData in messageInfo.taskList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiTask eventsGetTask = activeExport.GetTask(taskInfoData);
																// Only the MBOX choice writes tasks, as .msg files.
																// Under other formats each task is converted but
																// nothing is saved.
																if (selectedFormat == "MBOX")
																{
																	eventsGetTask.Save(ResultPath + "\\" + (fileNumber++) + ".msg", TaskSaveFormat.Msg);
																	loop2 = loop2 + 1;
																}

																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        try
                                                                        {
                                                                            progressBar.Value = loop2;
                                                                            // The label counts tasks without a subject, unlike
                                                                            // the email and contact lines.
                                                                            lblStatus.Text = "Processed Task : " + loop2.ToString();
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        lblStatus.Text = "Processed Task : " + loop2.ToString();
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
															}
														}
													}
													else if (messageInfo.messagetype == "Note")
													{
														if (messageInfo.noteList != null)
														{
															foreach (NoteInfoData noteInfoData in messageInfo.noteList)
															{
																if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
																{
																	break;
																}
																MapiNote eventsGetNote = activeExport.GetNote(noteInfoData);
																// Notes, like tasks, are saved as .msg only under
																// the MBOX choice.
																if (selectedFormat == "MBOX")
																{
																	eventsGetNote.Save(ResultPath + "\\" + (fileNumber++) + ".msg", NoteSaveFormat.Msg);
																	loop2 = loop2 + 1;
																}

																if (lblStatus.InvokeRequired)
                                                                {
                                                                    lblStatus.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        try
                                                                        {
                                                                            progressBar.Value = loop2;
                                                                            lblStatus.Text = "Processed Note : " + loop2.ToString();
                                                                        }
                                                                        catch
                                                                        {
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    try
                                                                    {
                                                                        progressBar.Value = loop2;
                                                                        lblStatus.Text = "Processed Note : " + loop2.ToString();
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
															}
														}
													}
												}
											}
											catch
											{
											}
											// This runs after the entry loop even when that loop
											// failed, so a folder that got no files is removed.
											// fileCount also looks into subfolders, and
											// Directory.Delete without recursion fails on a folder
											// that still holds an empty subfolder; the catch below
											// absorbs that failure.
											try
											{
												// delete empty(without any file) directory
												int fileCount = System.IO.Directory.GetFiles(ResultPath, "*", System.IO.SearchOption.AllDirectories).Length;
												if (fileCount == 0)
												{
													if (System.IO.Directory.Exists(ResultPath))
													{
														System.IO.Directory.Delete(ResultPath);
													}
												}
											}
											catch
											{
											}
										}
									}
									catch
									{
									}
								}
							}
						}
						else if (selectedFormat == "MBOX (Normal)")
						{
							// In single mode this path is the writer's target, so everything goes
							// into a file called Mbox directly under outputFolder. The per-folder
							// value assigned later does not change that writer.
							string ResultPath = outputFolder + "\\" + "Mbox";
							Aspose.Email.Storage.Mbox.MboxrdStorageWriter mWriter = null;
							// Folders whose stripped paths meet write on into the same mbox file.
							List<string> mboxFiles = new List<string>();
							// The single writer is opened once before the folder loop and closed
							// after it at the end of this branch.
							if (chkSingleMbox.Checked)
							{
								mWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(ResultPath, false);
							}
							
							foreach (OLMFolderInfo folderInfo in olmfolderInfo)
							{
								try
								{
									// Unlike the other branches, checked state is not refreshed
									// from IsNodeInFolderList here. The node's current Checked
									// value is used as it is.
									EraseDirectory(tempPath, true);
									System.IO.Directory.CreateDirectory(tempPath);
								}
								catch
								{
								}
								if (folderInfo.TreeNode.Checked)
								{
									try
									{
										string folderPath = folderInfo.FolderTreePath;
										folderPath = folderPath.Replace("\\Sent Items", "");
										folderPath = folderPath.Replace("\\Inbox", "");
										folderPath = folderPath.Replace("\\Outbox", "");
										folderPath = folderPath.Replace("\\Junk E-Mail", "");
										folderPath = folderPath.Replace("\\Deleted Items", "");
										folderPath = folderPath.Replace("\\Drafts", "");
										folderPath = folderPath.Replace("\\Trash", "");
										// Uses the same Calendar and empty-path tests as the file
										// branch, so calendar folders give no mbox output.
										if (!folderInfo.FolderPath.Contains("Calendar") & !string.IsNullOrEmpty(folderPath))
										{
											// Unlike the file branch, the stripped path is joined
											// without removing invalid characters. The check below
											// therefore resolves it and skips, through continue,
											// any folder that would land outside outputFolder.
											string ResultPath2 = outputFolder + "\\" + folderPath;
											if (!IsInsideFolder(outputFolder, ResultPath2))
											{
												continue;
											}
											System.IO.Directory.CreateDirectory(ResultPath2);
											// The mbox is named after the last folder segment. For
											// example, Mail\Projects gives
											// outputFolder\Mail\Projects\Projects.mbox.
											string folderName = new System.IO.DirectoryInfo(ResultPath2).Name;
											ResultPath = ResultPath2 + "\\" + folderName + ".mbox";
											if (!chkSingleMbox.Checked)
											{
												// A path already written in this source is reopened
												// in Append mode, so folders whose stripped paths
												// agree add to one file rather than replace it.
												// mboxFiles is created anew for each source, so this
												// rule does not reach across sources.
												mWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(new System.IO.FileStream(ResultPath, mboxFiles.Contains(ResultPath) ? System.IO.FileMode.Append : System.IO.FileMode.Create), false);
												mboxFiles.Add(ResultPath);
											}
												
											try
											{
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														lblFolderStatus.Text = "Progress...";
														lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
														lblFolderStatus.Refresh();
													}));
												}
												else
												{
													lblFolderStatus.Text = "Progress...";
													lblFolderStatus.Text = "Extracting Emails from\r\n" + folderPath + "\r\n";
													lblFolderStatus.Refresh();
												}
												OLMFolderPath = folderInfo.FolderPath;
												List<SevenZip.ArchiveFileInfo> archiveFiles = new List<SevenZip.ArchiveFileInfo>();
												archiveFiles = GetArchiveEntriesInFolder(OLMFolderPath);
												int loop2 = 0;
												if (progressBar.InvokeRequired)
												{
													progressBar.Invoke(new MethodInvoker(delegate
													{
														progressBar.Maximum = archiveFiles.Count + 2;
													}));
												}
												else
												{
													progressBar.Maximum = archiveFiles.Count + 2;
												}

												foreach (SevenZip.ArchiveFileInfo archiveFile in archiveFiles)
												{
													OLMMessageInfo messageInfo = activeExport.GetMessageInfo(archiveFile, archiveFile.FileName);
													// Only email entries are written here. Contact,
													// appointment, task and note entries match nothing
													// and are passed over.
													if (messageInfo.messagetype == "Email")
													{
														// As in the other branches, the break at 30 ends the
														// walk over this folder's entries.
														if (SoftwareAs.ToLower() != "full version" && loop2 > 29)
														{
															break;
														}
														// Each email has its own try, so one message that
														// fails to convert or write is dropped and the next
														// is still read.
														try
														{
															MapiMessage mapiMessage;
															mapiMessage = activeExport.GetMapiMessage(messageInfo);
															bool DateCond = false;
															if (filterByDateCheckBox.Checked)
															{
																if (IsBetween(mapiMessage.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))
																{
																	DateCond = false;
																}
																else
																{
																	DateCond = true;
																}
															}
															if (!DateCond)
															{
																// WriteMessage takes a MailMessage, so the MAPI
																// message makes a round trip through a temporary EML
																// file in tempPath. loop2 keeps the temp name
																// different from any earlier email of this folder,
																// and the file is deleted once written.
																string sourceMessageClass = tempPath + "\\" + loop2 + ".eml";
																mapiMessage.Save(sourceMessageClass, SaveOptions.DefaultEml);
																mWriter.WriteMessage(MailMessage.Load(sourceMessageClass));
																System.IO.File.Delete(sourceMessageClass);
															}
															// The counter also rises for emails the date filter
															// left out. Those count toward the limit and the
															// status number but are not written.
															loop2 = loop2 + 1;
															if (lblStatus.InvokeRequired)
                                                            {
                                                                lblStatus.Invoke(new MethodInvoker(delegate
                                                                {
                                                                    if (mapiMessage.Subject != null)
                                                                    {
                                                                        lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
                                                                    }
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                if (mapiMessage.Subject != null)
                                                                {
                                                                    lblStatus.Text = "Processed " + loop2 + " : " + mapiMessage.Subject + "\r\n";
                                                                }
                                                            }
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
											// A per-folder writer is disposed after its folder,
											// even when the entry loop failed and was caught
											// above. That way the next folder can open the same
											// path again in Append mode.
											if (!chkSingleMbox.Checked)
											{
												mWriter.Dispose();
											}
										}
									}
									catch
									{
									}
								}
							}
							// The shared writer is disposed only after every folder of the source
							// has been written to it.
							if (chkSingleMbox.Checked)
							{
								mWriter.Dispose();
							}
						}
						// ReleaseStore runs after every source whatever the format, including the
						// PST store that CreatePST opened for it.
						ReleaseStore();
					}
					completed = true;
					if (btnConvert.InvokeRequired)
					{
						btnConvert.Invoke(new MethodInvoker(delegate
						{
							btnConvert.Enabled = true;
							btnClose.Enabled = true;
							btnBrowse.Enabled = true;
							btnBack.Enabled = true;
							// The bar is reset so that the next run starts from zero.
							progressBar.Value = 0;
							lblFolderStatus.Text = "";
							pnlProcessing.Visible = false;
							loadingCircle.Active = false;
							lblStatus.Text = "Completed!";
							// Invoke waits for the delegate, so the worker stays inside LoadData
							// until the message box is closed. The output folder opens only after
							// that, through the shell.
							System.Windows.Forms.MessageBox.Show("Completed!", ProductData.pd_title);
							System.Diagnostics.Process.Start(outputFolder);
						}));
					}
					else
					{
						btnConvert.Enabled = true;
						btnClose.Enabled = true;
						btnBrowse.Enabled = true;
						btnBack.Enabled = true;
						progressBar.Value = 0;
						lblFolderStatus.Text = "";
						pnlProcessing.Visible = false;
						loadingCircle.Active = false;
						lblStatus.Text = "Completed!";
						System.Windows.Forms.MessageBox.Show("Completed!", ProductData.pd_title);
						System.Diagnostics.Process.Start(outputFolder);
					}
				}
				catch (Exception ex)
				{
					// An error outside the inner catches is shown, and the controls come back.
					btnConvert.Invoke(new MethodInvoker(delegate
					{
						btnConvert.Enabled = true;
						btnClose.Enabled = true;
						btnBrowse.Enabled = true;
						btnBack.Enabled = true;
						pnlProcessing.Visible = false;
						loadingCircle.Active = false;
						if (!completed)
						{
							// GetBaseException gives the innermost exception, so the user sees the
							// root cause instead of a wrapper's message.
							System.Windows.Forms.MessageBox.Show(ex.GetBaseException().Message, ProductData.pd_title);
						}
					}));
				}
			}
		}
	}
}
