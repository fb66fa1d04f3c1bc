/*
 * Writes mail data into a PST store through Aspose.Email and provides helper routines for a save
 * form. CreatePST opens or creates the storage kept in the shared personalStorage field.
 * GetOrCreateFolder and AddFolder then walk backslash-separated paths from its root folder, adding
 * any level that is missing, and ReleaseStore disposes the storage when writing is done. The
 * folder methods read personalStorage.RootFolder, so CreatePST has to run first. Other helpers
 * clean file names, write bytes to disk, read text without NUL characters, flatten HTML to plain
 * text, and locate tree nodes by path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace GardeLin
{
	public partial class SaveData : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns the string length, or 0 when reading Length throws; a null text gives 0.
		/// </summary>
		private int GetLength(string text)
		{
			int length = 0;

			try
			{
				length = text.Length;
			    return length;
			}
			catch
			{
			}

			return length;
		}

		/// <summary>
		/// Strips the characters Windows rejects in file names, plus carriage returns; for example
		/// "a:b?.txt" becomes "ab.txt".
		/// </summary>
		private string RemoveInvalidFileNameChars(string fileName)
		{
			fileName = fileName.Replace("/", "");
			fileName = fileName.Replace("\\", "");
			fileName = fileName.Replace("*", "");
			fileName = fileName.Replace(":", "");
			fileName = fileName.Replace("?", "");
			fileName = fileName.Replace("<", "");
			fileName = fileName.Replace(">", "");
			fileName = fileName.Replace("|", "");
			fileName = fileName.Replace("\"", "");
			return fileName.Replace("\r", string.Empty);
		}

		/// <summary>
		/// FileMode.Create truncates an existing file. Returns true once every byte is written; on
		/// any exception it prints the exception to the console and returns false.
		/// </summary>
		public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
		{
			try
			{
				System.IO.FileStream fileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				fileStream.Write(_ByteArray, 0, _ByteArray.Length);
				fileStream.Close();

				return true;
			}
			catch (Exception e)
			{
				System.Console.WriteLine("Exception caught in process: {0}", e.ToString());
			}

			return false;
		}

		/// <summary>
		/// Walks each backslash-separated segment, matching child folders by DisplayName; if
		/// several children match, the last one enumerated wins. A segment with no match is added
		/// as a new subfolder and becomes the parent for the next segment. For "Inbox\Work", Inbox
		/// is found or added under the root, then Work under Inbox. The folder reached is stored in
		/// currentFolder and returned.
		/// </summary>
		private Aspose.Email.Storage.Pst.FolderInfo GetOrCreateFolder(string folderPath)
		{
			try
			{
				string[] array;
				int num;
				array = folderPath.Split('\\');

				Aspose.Email.Storage.Pst.FolderInfo folderInfo2;
				// When personalStorage is null this throws, and the outer catch returns whatever
				// currentFolder already held.
				Aspose.Email.Storage.Pst.FolderInfo folderInfo = personalStorage.RootFolder;
				string[] array2 = array;
				int num2 = array2.Length;
				num = 0;
				while (num < num2)
				{
					var item = array2[num];
					if (personalStorage != null)
					{
						// A failure on one segment is swallowed, and folderInfo stays at the last
						// level reached, so later segments are added beneath that level.
						try
						{
							IEnumerable<Aspose.Email.Storage.Pst.FolderInfo> folders = folderInfo.EnumerateFolders();

							bool flag = false;
							foreach (Aspose.Email.Storage.Pst.FolderInfo folder in folders)
							{
								if (folder.DisplayName == item)
								{
									flag = true;
									folderInfo = folder;
								}
							}

							if (!flag)
							{
								folderInfo = folderInfo.AddSubFolder(item);
							}
						}
						catch
						{
						}
					}

					num++;
				}
				folderInfo2 = folderInfo;
				currentFolder = folderInfo2;
			}
			catch
			{
			}

			return currentFolder;
		}

		/// <summary>
		/// The PSTStoreName argument is replaced by exportFolderName in both branches, so the
		/// caller's value never reaches the store.
		/// </summary>
		public void CreatePST(string Path, string PSTStoreName)
		{
			if (autoNumberCheck.Checked)
			{
				PSTStoreName = exportFolderName;
			}
			else
			{
				PSTStoreName = exportFolderName;
			}

			// A missing path gets a new Unicode-format PST; an existing file is opened through
			// FromFile with true as its second argument.
			if (!File.Exists(Path))
			{
				personalStorage = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
			}
			else
			{
				personalStorage = PersonalStorage.FromFile(Path, true);
			}

			if (PSTStoreName != "")
			{
				personalStorage.Store.ChangeDisplayName(PSTStoreName);

				// These predefined folders are created in this order inside a single try, so one
				// failure skips every folder listed after it.
				try
				{
					personalStorage.CreatePredefinedFolder("deleted items", Aspose.Email.Storage.Pst.StandardIpmFolder.DeletedItems);
					personalStorage.CreatePredefinedFolder("Drafts", Aspose.Email.Storage.Pst.StandardIpmFolder.Drafts);
					personalStorage.CreatePredefinedFolder("junk", Aspose.Email.Storage.Pst.StandardIpmFolder.JunkEmail);
					personalStorage.CreatePredefinedFolder("RSS", Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
					personalStorage.CreatePredefinedFolder("sent", Aspose.Email.Storage.Pst.StandardIpmFolder.SentItems);
					personalStorage.CreatePredefinedFolder("task", Aspose.Email.Storage.Pst.StandardIpmFolder.Tasks);
					personalStorage.CreatePredefinedFolder("Outbox", Aspose.Email.Storage.Pst.StandardIpmFolder.Outbox);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Disposes the storage and ignores any exception, including the one raised when no storage
		/// was ever opened.
		/// </summary>
		public void ReleaseStore()
		{
			try
			{
				personalStorage.Dispose();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Maps folder-type aliases to one name; for example, "SentItems" and "Sent" both become
		/// "Sent Mail". Types not listed pass through unchanged.
		/// </summary>
		public string AddFolder(string folderPath, string FolderType)
		{
			string[] array;
			int num;
			array = folderPath.Split('\\');

			if (FolderType == "Sent" || FolderType == "SentItems" || FolderType == "Sent Mail")
			{
				FolderType = "Sent Mail";
			}
			else if (FolderType == "Deleted" || FolderType == "Deleted Items")
			{
				FolderType = "Deleted Items";
			}
			else if (FolderType == "Outbox" || FolderType == "Inbox.Outbox")
			{
				FolderType = "Outbox";
			}
			else if (FolderType == "Drafts" || FolderType == "Draft")
			{
				FolderType = "Drafts";
			}
			else if (FolderType == "RSS" || FolderType == "Rss")
			{
				FolderType = "RSS";
			}

			// The path walk matches GetOrCreateFolder, but new subfolders receive FolderType as
			// their container class.
			Aspose.Email.Storage.Pst.FolderInfo folderInfo = personalStorage.RootFolder;

			string[] array2 = array;
			int num2 = array2.Length;
			num = 0;
			while (num < num2)
			{
				var item = array2[num];

				if (personalStorage != null)
				{
					try
					{
						IEnumerable<Aspose.Email.Storage.Pst.FolderInfo> folders = folderInfo.EnumerateFolders();

						bool flag = false;
						foreach (Aspose.Email.Storage.Pst.FolderInfo folder in folders)
						{
							if (folder.DisplayName == item)
							{
								flag = true;
								folderInfo = folder;
							}
						}

						if (!flag)
						{
							// Once an empty FolderType is set here, it is not reset, so every
							// later new segment in the same path reuses it. For "task\x", both
							// folders get "task".
							if (FolderType == "")
							{
								if (item == "deleted items")
								{
									FolderType = "deleted item";
								}
								else if (item == "junk")
								{
									FolderType = "Sent Mail";
								}
								else if (item == "RSS")
								{
									FolderType = "RSS";
								}
								else if (item == "Drafts")
								{
									FolderType = "Drafts";
								}
								else if (item == "sent")
								{
									FolderType = "Sent Mail";
								}
								else if (item == "RSS Feeds")
								{
									FolderType = "RSS";
								}
								else if (item == "task")
								{
									FolderType = "task";
								}
								else
								{
									FolderType = "deleted item";
								}
							}

							folderInfo = folderInfo.AddSubFolder(item, FolderType);
						}
					}
					catch
					{
					}
				}

				num++;
			}

			// Returns the root folder's full path, not the path of the folder just reached.
			return personalStorage.RootFolder.RetrieveFullPath();
		}
		private static string ReadFileText(string path)
		{
			StreamReader streamReader;
			string text2 = "";
			char Ch;
			int num2 = 0;
			// Passing true lets a byte-order mark override the UTF-8 default. Characters are read
			// one at a time, and every U+0000 is dropped.
			streamReader = new StreamReader(path, System.Text.Encoding.UTF8, true);
			while (!streamReader.EndOfStream)
			{
				Ch = (char)streamReader.Read();
				if (Convert.ToInt32(Ch) != 0)
				{
					text2 += Ch;
				}
				num2++;
			}
			streamReader.Close();
			streamReader.Dispose();
			return text2;
		}

		/// <summary>
		/// Newlines and tabs are removed first, so a block spread over several lines becomes one
		/// line. That lets the later non-Singleline .*? patterns match it whole.
		/// </summary>
		public static string ConvertHtmlToText(string source)
		{
			string text = source.Replace("\n", string.Empty);

			text = text.Replace("\r", string.Empty);
			text = text.Replace("\t", string.Empty);

			// Unlike the head and script patterns below, this style pattern matches
			// case-sensitively.
			text = Regex.Replace(text,
					 @"<style[^>]*?>.*?</style>",
					 string.Empty);

			text = Regex.Replace(text,
					 @"<head.*?(?=</head).</head>",
					 string.Empty,
					 RegexOptions.IgnoreCase);

			text = Regex.Replace(text,
					 @"<script.*?(?=</script).</script>",
					 string.Empty,
					 RegexOptions.IgnoreCase);

			// Removes comments, processing instructions, CDATA sections, conditional-comment
			// markers, DOCTYPE and other <! declarations.
			text = Regex.Replace(text, @"<!--(.|\s)*?-->|<\?(.+?)\?>|<\!\[CDATA\[(.|\s)*?]]>|<!?\[[a-zA-Z]+\]>|<!?\[endif\]>|<!DOCTYPE(.|\s)*?\[endif\]>|<!(.|\s)*?>", string.Empty,
					 RegexOptions.IgnoreCase);
			// Closing div tags become carriage returns, so the end of each block leaves a line
			// break in the text.
			text = Regex.Replace(text, @"</div>", "\r", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"</div>", "\r", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<div(.|\s)*?>(.|\s)*?</div>", string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"</div>(\s)*?<div(.|\s)*?>", "\r", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<div(.|\s)*?>", "\r", RegexOptions.IgnoreCase);

			// &nbsp; is dropped rather than turned into a space.
			text = Regex.Replace(text, @"&nbsp;", string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&lt;", "<", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&gt;", ">", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&line;", " ", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&Delta;", "Δ", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&middot;", "·", RegexOptions.IgnoreCase);

			text = Regex.Replace(text, @"&hellip;", "…", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&prime;", string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&lsquo;", string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&rsquo;", "’", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&ldquo;", "“", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&rdquo;", "”", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&laquo;", "«", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&raquo;", "»", RegexOptions.IgnoreCase);

			text = Regex.Replace(text, @"“", "“", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"”", "”", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&uarr;", "↑", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&asymp;", "≈", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&sup1;", string.Empty, RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&sup1;", "…", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&sup2;", "²", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&sup3;", "³", RegexOptions.IgnoreCase);
			// Only this entity is matched case-sensitively. "&Acirc;" therefore survives this line
			// and is turned into "Â" by the next one.
			text = Regex.Replace(text, @"&acirc;", "â", RegexOptions.None);
			text = Regex.Replace(text, @"&Acirc;", "Â", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"&euml;", "ë", RegexOptions.IgnoreCase);

			// Decodes numeric references one match at a time; "&#65;" and "&#x41;" both become
			// "A".
			text = Regex.Replace(text, @"&#x?[0-9a-fA-F]+;", m => System.Net.WebUtility.HtmlDecode(m.Value));
			var RemoveAsciiCounter = "&#8";
			var RemoveGreaterCounter = "&#6";
			// The first pass replaces leftover "&#8" and "&#6" sequences; each later pass searches
			// for those prefixes followed by one more newline or tab.
			for (int i = 0; i < text.Length; i++)
			{
				text = text.Replace(RemoveAsciiCounter, "…");
				text = text.Replace(RemoveGreaterCounter, "q");
				RemoveAsciiCounter += "\n";
				RemoveGreaterCounter += "\t";
			}

			return text;
		}

		public string RemoveSpecialCharacters(string str)
		{
			// Keeps only lowercase ASCII letters, digits and spaces, and also removes an "s" that
			// directly follows a quote; for example "It's ok!" becomes "t ok".
			return Regex.Replace(str, "(?:[^a-z0-9 ]|(?<=['\"])s)", string.Empty, RegexOptions.Compiled);
		}

		private string DecodeBase64(string encoded)
		{
			// Throws FormatException when the input is not valid base64; the decoded bytes are
			// read as UTF-8.
			byte[] bytes = Convert.FromBase64String(encoded);

			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		/// <summary>
		/// Expects an object array and returns its first element as text; null gives "".
		/// </summary>
		private static string GetFirstItemText(object items)
		{
			if (items != null)
			{
				return ((object[])items)[0].ToString();
			}

			return "";
		}

		/// <summary>
		/// Searches depth-first in pre-order and compares against TreeNode.FullPath, which joins
		/// the node labels with the tree's PathSeparator. It returns the first match, or null.
		/// </summary>
		public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
		{
			TreeNode finalNode = null;

			foreach (TreeNode childNode in nodes)
			{
				//If Node Path Found - Return It
				if (childNode.FullPath == path)
					return childNode;

				//Else Search Nodes Recurrsively
				if (childNode.Nodes.Count > 0)
					finalNode = GetNodeFromPath(childNode.Nodes, path);

				//If Found - Return, else continue iterating
				if (finalNode != null)
					return finalNode;
			}

			return null;
		}

		private void OnBrowseClick(object sender, System.EventArgs e)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult result = folderBrowserDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				outputFolder = folderBrowserDialog.SelectedPath;
				// The current time is formatted in the current culture, and slashes, colons and
				// backslashes are removed. Spaces are kept, and the result names a new subfolder
				// under the selected folder.
				string text2 = DateTime.Now.ToString();
				text2 = text2.Replace("/", "");
				text2 = text2.Replace(":", "");
				text2 = text2.Replace("\\", "");
				text2 = text2.Replace('\t'.ToString(), "_");
				text2 = text2.Replace('\r'.ToString(), "_");
				outputFolder = outputFolder + "\\" + text2 + "\\";
				// The stored path ends with a backslash; CreateDirectory also creates any missing
				// parent directories.
				Directory.CreateDirectory(outputFolder);
				outputPathTextBox.Text = outputFolder;
			}
		}
	}
}
