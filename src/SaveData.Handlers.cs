/*
 * Drives a form that exports mail folders to PST files: it shows the source folders as a tree,
 * lets the user pick one kind of data, builds output paths and stops the worker thread on cancel
 * or close. BuildTree clears folderTree and rebuilds it from sourceFileListData, keeping only
 * folders whose type fits a mode key and giving each node an icon index from GetFolderLevel.
 * Choosing an export option sets currentMode and rebuilds the tree, so the tree always reflects
 * the last choice. ConverterForm.BeginLoading disables the input controls and shows the spinner,
 * and ShowExportComplete turns them back on. getPSTPath shares fileCounter and lastPstPath with
 * the rest of the class, so each call can change what the next one returns.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using System.Diagnostics;
using Aspose.Email;
using MRG.Controls.UI;
using System.Collections.Generic;
using System.Globalization;
using SevenZip;
using BrightIdeasSoftware;
using System.Xml.Linq;

namespace GardeLin
{
    public partial class SaveData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the full output path under outputFolder. With autoNumberCheck checked, each call
        /// strips the known suffixes from DestinationStoreName, adds "_split" plus the current
        /// fileCounter, and then increments the counter. For example, "Mail_OLMtoPSTConvert.pst"
        /// with fileCounter 1 gives "Mail_split1_OLMtoPSTConvert.pst" and leaves the counter at 2.
        /// Unchecked, the name is used as it is.
        /// </summary>
        public string getPSTPath(string SelectedFolder)
        {
            if (autoNumberCheck.Checked)//to create sepearte pst files
            {
                exportFolderName = DestinationStoreName;
                // The longer suffix is removed before ".pst". In the other order,
                // "_OLMtoPSTConvert" would stay in the name and be repeated when the suffix is
                // added back.
                exportFolderName = exportFolderName.Replace("_OLMtoPSTConvert.pst", "");
                exportFolderName = exportFolderName.Replace(".pst", "");
                exportFolderName = exportFolderName + "_split" + fileCounter.ToString() + "_OLMtoPSTConvert.pst";
                // The counter moves on even when the path built below is later replaced by the
                // timestamped one, so split numbers are never reused within one run.
                fileCounter++;
            }              
            else            
                exportFolderName = DestinationStoreName;            

            // The folder and the name are joined with a single backslash, e.g. outputFolder
            // "D:\Out" and "Mail.pst" give "D:\Out\Mail.pst"; a trailing backslash on outputFolder
            // would give a doubled separator.
            string destPath = outputFolder + "\\" + exportFolderName + "";

            // File.Exists is false for a directory with this name, so only an existing file
            // switches to the timestamped name.
            if (File.Exists(destPath))
            {
                string datenor;

                DateTime now = DateTime.Now;
                // DateTime.ToString uses the current culture, so its separators and layout vary by
                // machine; only ':', '/', '#' and spaces are handled below, and any other
                // separator stays in the file name.
                datenor = now.ToString();

                datenor = datenor.Replace(":", "");
                datenor = datenor.Replace("/", "");
                // Spaces become underscores so the stamp forms one unbroken token in the file
                // name.
                datenor = datenor.Replace(" ", "_");
                datenor = datenor.Replace("#", "");

                // The timestamp and the fixed suffix go after exportFolderName without its own
                // suffix, and this new path is not checked for existence again.
                destPath = outputFolder + "\\" + exportFolderName.Replace("_OLMtoPSTConvert.pst", "").Replace(".pst", "") + "" + datenor + "_OLMtoPSTConvert.pst";
            }

            // The path is kept in lastPstPath as well as returned, so the most recent choice stays
            // readable after the call, including the timestamped form.
            lastPstPath = destPath;

            return destPath;
        }

        /// <summary>
        /// Asks for confirmation first. On "No" nothing changes; on "Yes" it sets the cancel flag,
        /// tries to end a running worker, and closes the form.
        /// </summary>
        private void OnCancelClicked(object sender, System.EventArgs e)
        {

            var result =  MessageBox.Show("Are you sure to cancel the operation?", ProductData.pd_title ,MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // The flag is set before the thread check, so it holds even when the worker is not
                // ended below.
                cancelRequested = 1;
                try
                {
                    // ThreadState is a flags value. A thread that is also background, waiting or
                    // sleeping renders to a different string, so it is not ended here. Any
                    // exception is swallowed, so the form still closes.
                    if (worker.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && worker != null)
                    {
                        worker.Abort();
                        // Dropping the delegate reference goes with ending the thread, so the
                        // worker's entry point is not kept on the form after an abort.
                        workerDelegate = null;
                    }
                }
                catch
                {

                }

                // Close raises FormClosing, which repeats the check. A thread ended above is no
                // longer Running, so nothing happens twice.
                Close();
            }
        }
        /// <summary>
        /// Runs for every close, whether from OnCancelClicked, OnCloseClicked or the window's close
        /// box. e.Cancel is never set, so the form always closes, and the empty catch keeps a
        /// thread error from blocking that.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (worker.ThreadState.ToString() == System.Threading.ThreadState.Running.ToString() && worker != null)
                {
                    worker.Abort();
                    workerDelegate = null;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the image index used for a folder node (0 to 10; 10 when nothing matches). The
        /// first matching test wins, so name tests shadow later type tests. "Contacts" returns 10
        /// here and never reaches the test further down. A type containing "_Inmail-R" gets 6, not
        /// the Inbox branch's 8. Name comparisons and Contains
        /// are case-sensitive.
        /// </summary>
        private int GetFolderLevel(string chk_item, string type)
        {
            int valn = 0;

            // The product-name test comes first, so a folder named exactly like the product gets
            // index 0 even if its type would match a later test.
            if (chk_item == this.ProductName)
            {
                valn = 0;
            }
            else if (chk_item == "Yahoo" || chk_item == "Yahoo 2014 Calender")
            {
                valn = 3;
            }
            else if (chk_item == "Contacts" || chk_item == "OE 5&6 Contacts")
            {
                valn = 10;
            }
            else if (chk_item == "Journals")
            {
                valn = 9;
            }
            else if (chk_item == "Notes")
            {
                valn = 7;
            }
            else if (chk_item == "Outgoing")
            {
                valn = 5;
            }
            else if (chk_item == "Skype History")
            {
                valn = 10;
            }
            else if (chk_item == "Sent Items")
            {
                valn = 4;
            }
            else if (chk_item == "Calender" || type.Contains("_Cal") || type.Contains("_Cal"))
            {
                valn = 2;
            }
            else if (chk_item == "Contacts" || type.Contains("_Contact") || type.Contains("_Contact"))
            {
                valn = 1;
            }
            else if (chk_item == "Inbox" || (type.Contains("_Inmail") && !type.Contains("_Inmail-R")))
            {
                valn = 8;
            }
            else if (chk_item == "Deleted Items" || type.Contains("_Inmail-R") || type.Contains("_Sentmail"))
            {
                valn = 6;
            }
            else if (chk_item == "Drafts")
            {
                valn = 10;
            }
            else if (chk_item == "Junk" || chk_item == ResourceStrings.LookupTable.GetString(6090) || chk_item == ResourceStrings.LookupTable.GetString(4262) || type.Contains("JUNKMAL") || type.Contains("JUNKMAL"))
            {
                valn = 9;
            }
            else if (chk_item == "Journal")
            {
                valn = 10;
            }
            else if (chk_item == "Tasks")
            {
                valn = 10;
            }
            else if (chk_item == "Task")
            {
                valn = 10;
            }
            else
            {
                valn = 10;
            }
            return valn;
        }
        /// <summary>
        /// Rebuilds folderTree for one mode key: "ALL" keeps every folder, and "CAL", "CON",
        /// "MAIL", "SENTMAIL" and "JUNKEMAIL" keep only folders whose lowercased type contains
        /// "cal", "con", "inmail", "sentmail" or "junkmail". Any other key leaves only one root
        /// node per source file. The five filtered branches repeat the "ALL" path-walking logic, so
        /// a change to one must be copied to all six.
        /// </summary>
        private void BuildTree(string types)
        {
            char[] delimit = { '\\' };
            int resultposition=0;
            folderTree.Nodes.Clear();
        
            foreach (sourceFileList mp in sourceFileListData)
            {
                // Reset for each file so its root node gets icon 10, whatever the last folder of
                // the previous file used.
                resultposition = 10;

                // The FolderList field is overwritten for each file, so after the loop it holds
                // the last file's list; it is unchanged when sourceFileListData is empty.
                this.FolderList = mp.FolderList;

                string filename = mp.FilePath;
                TreeNode tnmain = folderTree.Nodes.Add(filename, filename, resultposition, resultposition);

                if (this.FolderList != null)
                {
                    foreach (clsFolderList clsfl in this.FolderList)
                    {
                        if (types == "ALL")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {

                                // Replace removes every occurrence of the file path, not only a
                                // leading one. For example, FilePath "C:\a.olm" and FullPath
                                // "C:\a.olm\Inbox\Sub" give "\Inbox\Sub", which splits into "",
                                // "Inbox" and "Sub", and the empty piece is skipped.
                                foldname = foldname.Replace(filename, "");

                                string[] pathname = foldname.Split(delimit);

                                foreach (string mpth in pathname)
                                {
                                    if (mpth != "")
                                    {
                                        // ptype grows into a path key: "Inbox\" and then
                                        // "Inbox\Sub\". Two folders with the same name under
                                        // different parents therefore get different keys and
                                        // different nodes.
                                        ptype = ptype + mpth + '\\';

                                        resultposition = GetFolderLevel(mpth, clsfl.type);

                                        // Find searches the whole subtree under this file's root,
                                        // so a parent folder shared by many entries is created
                                        // once and reused. Keys are only unique per root, so two
                                        // files with the same folder paths each get their own
                                        // nodes.
                                        TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                        if (foundNode.Length == 0)
                                        {
                                            // tn1 is null only for the first new segment of the
                                            // walk, so that segment hangs off the file's root;
                                            // later segments hang off the node made or found for
                                            // the previous segment.
                                            if (tn1 == null)
                                            {
                                                tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                // allNodes is not cleared in this method, so each
                                                // rebuild appends its new nodes after those from
                                                // earlier builds.
                                                allNodes.Add(tn1);

                                                // The folder entry ends up pointing at the node for
                                                // its deepest new segment, which is its full path.
                                                // If every segment already existed, the entry keeps
                                                // whatever node it held before.
                                                clsfl.TreeNode = tn1;
                                            }
                                            else
                                            {
                                                tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                allNodes.Add(tn1);

                                                clsfl.TreeNode = tn1;
                                            }
                                        }
                                        else
                                        {
                                            // Reusing the found node lets the next segment nest
                                            // under it instead of under the root.
                                            tn1 = foundNode[0];
                                        }

                                        // Each node on the path is expanded as it is passed, so
                                        // the branch leading to every kept folder is open.
                                        tn1.Expand();
                                    }
                                }

                            }
                        }
                        else if (types == "CAL")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {
                                // Only folders whose lowercased type contains "cal" are kept; for
                                // example, "_Cal" lowercases to "_cal" and matches.
                                if (clsfl.type.ToLower().Contains("cal"))
                                {
                                    foldname = foldname.Replace(filename, "");

                                    string[] pathname = foldname.Split(delimit);

                                    foreach (string mpth in pathname)
                                    {
                                        if (mpth != "")
                                        {
                                            ptype = ptype + mpth + '\\';

                                            resultposition = GetFolderLevel(mpth, clsfl.type);

                                            TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                            if (foundNode.Length == 0)
                                            {
                                                if (tn1 == null)
                                                {
                                                    tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                                else
                                                {
                                                    tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                            }
                                            else
                                            {
                                                tn1 = foundNode[0];
                                            }

                                            tn1.Expand();
                                        }
                                    }
                                }
                            }
                        }
                        else if (types == "CON")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {
                                // Only types containing "con" once lowercased are kept; any type
                                // with "con" anywhere in it passes, not only contact types.
                                if (clsfl.type.ToLower().Contains("con"))
                                {
                                    foldname = foldname.Replace(filename, "");

                                    string[] pathname = foldname.Split(delimit);

                                    foreach (string mpth in pathname)
                                    {
                                        if (mpth != "")
                                        {
                                            ptype = ptype + mpth + '\\';

                                            resultposition = GetFolderLevel(mpth, clsfl.type);

                                            TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                            if (foundNode.Length == 0)
                                            {
                                                if (tn1 == null)
                                                {
                                                    tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                                else
                                                {
                                                    tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                            }
                                            else
                                            {
                                                tn1 = foundNode[0];
                                            }

                                            tn1.Expand();
                                        }
                                    }
                                }
                            }
                        }
                        else if (types == "MAIL")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {
                                // Both "_Inmail" and "_Inmail-R" pass this test, because
                                // lowercasing "_Inmail-R" gives "_inmail-r", which still contains
                                // "inmail".
                                if (clsfl.type.ToLower().Contains("inmail"))
                                {
                                    foldname = foldname.Replace(filename, "");

                                    string[] pathname = foldname.Split(delimit);

                                    foreach (string mpth in pathname)
                                    {
                                        if (mpth != "")
                                        {
                                            ptype = ptype + mpth + '\\';

                                            resultposition = GetFolderLevel(mpth, clsfl.type);

                                            TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                            if (foundNode.Length == 0)
                                            {
                                                if (tn1 == null)
                                                {
                                                    tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                                else
                                                {
                                                    tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                            }
                                            else
                                            {
                                                tn1 = foundNode[0];
                                            }

                                            tn1.Expand();
                                        }
                                    }
                                }
                            }
                        }
                        else if (types == "SENTMAIL")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {
                                // Only types containing "sentmail" once lowercased are kept, e.g.
                                // "_Sentmail".
                                if (clsfl.type.ToLower().Contains("sentmail"))
                                {
                                    foldname = foldname.Replace(filename, "");

                                    string[] pathname = foldname.Split(delimit);

                                    foreach (string mpth in pathname)
                                    {
                                        if (mpth != "")
                                        {
                                            ptype = ptype + mpth + '\\';

                                            resultposition = GetFolderLevel(mpth, clsfl.type);

                                            TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                            if (foundNode.Length == 0)
                                            {
                                                if (tn1 == null)
                                                {
                                                    tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                                else
                                                {
                                                    tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                            }
                                            else
                                            {
                                                tn1 = foundNode[0];
                                            }

                                            tn1.Expand();
                                        }
                                    }
                                }
                            }
                        }
                        else if (types == "JUNKEMAIL")
                        {
                            string ptype = "";
                            TreeNode tn1 = null;

                            string foldname = clsfl.FullPath;

                            if (foldname != null)
                            {
                                // Only types whose lowercased text contains "junkmail" are kept
                                // here, which is a different string from the "JUNKMAL" tested in
                                // GetFolderLevel.
                                if (clsfl.type.ToLower().Contains("junkmail"))
                                {
                                    foldname = foldname.Replace(filename, "");

                                    string[] pathname = foldname.Split(delimit);

                                    foreach (string mpth in pathname)
                                    {
                                        if (mpth != "")
                                        {
                                            ptype = ptype + mpth + '\\';

                                            resultposition = GetFolderLevel(mpth, clsfl.type);

                                            TreeNode[] foundNode = tnmain.Nodes.Find(ptype, true);

                                            if (foundNode.Length == 0)
                                            {
                                                if (tn1 == null)
                                                {
                                                    tn1 = tnmain.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                                else
                                                {
                                                    tn1 = tn1.Nodes.Add(ptype, mpth, resultposition, resultposition);

                                                    allNodes.Add(tn1);

                                                    clsfl.TreeNode = tn1;
                                                }
                                            }
                                            else
                                            {
                                                tn1 = foundNode[0];
                                            }

                                            tn1.Expand();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only the root's own check box is set; a WinForms TreeView does not pass checks
                // down, so child nodes keep their own state.
                tnmain.Checked = true;
            }
        }
        private void OnCloseClicked(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets up the form in full-tree mode, creates and configures the archive reader, picks the
        /// default mail count, and fills the export option list with "All Data" as the first and
        /// pre-checked entry.
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            this.currentMode = "ALL";
            BuildTree("ALL");
            folderTree.ExpandAll();

            // Split output stays off until the all-data mode is chosen with allDataRadioButton checked.
            splitFilesCheckBox.Enabled = false;

            // A new reader is made for each load and given the form's temp path, file info, folder
            // info and zip file before any export can start.
            activeExport = new ArchiveReader();

            activeExport.SetTempPath(tempPath);
            activeExport.SetFileInfo(this.olmfileInfo);
            activeExport.SetFolderInfo(this.olmfolderInfo);
            activeExport.SetZipFile(this.zipfile);
            

            // FindString matches the start of an item's text without regard to case. If no item
            // starts with "1000 Mails" it returns -1, and SelectedIndex -1 leaves the combo with
            // no selection.
            int findIndex = mailCountComboBox.FindString("1000 Mails");
            mailCountComboBox.SelectedIndex = findIndex;
                        
            //dataoptions available to select destory OLM to PST converted file
            ExportDataOption edo = new ExportDataOption();
            // Only this first option starts checked; the ones added after it start unchecked.
            edo.exportcheck = true;
            edo.ExportOption = "All Data";
            edo.ExportDesc = "Exports Mail Messages, Accounts, Contacts (Multiple Folders), Appointments (Multiple Folders), Journals (Multiple Folders) and Tasks data.";
            exportOptions.Add(edo);


            edo = new ExportDataOption();
            edo.ExportOption = "Contact";
            edo.ExportDesc = "Only exports Contact data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Calendar";
            edo.ExportDesc = "Only exports Calendar data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Sent Mail";
            edo.ExportDesc = "Only exports Sent Mail data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Inbox Mail";
            edo.ExportDesc = "Only exports Inbox Mail data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Junk";
            edo.ExportDesc = "Only exports Junk Email data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Accounts";
            edo.ExportDesc = "Only exports Email Account data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Tasks";
            edo.ExportDesc = "Only exports Task data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Notes";
            edo.ExportDesc = "Only exports Note data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            edo.ExportOption = "Journal";
            edo.ExportDesc = "Only exports Journal data.";
            exportOptions.Add(edo);

            edo = new ExportDataOption();
            // The text and description of this last option come from the resource lookup, and they
            // are added in the same way as the fixed ones.
            edo.ExportOption = ResourceStrings.LookupTable.GetString(6840);
            edo.ExportDesc = ResourceStrings.LookupTable.GetString(6850);
            exportOptions.Add(edo);

            // The order of the Add calls is the display order, so index 0 selected below is "All
            // Data".
            exportOptionListView.AddObjects(exportOptions);

            exportOptionListView.SelectedIndex = 0;            
            
            // Mode and tree are set again after the list is filled, so the form ends in "ALL" with
            // a full tree whatever the selection above may have changed.
            this.currentMode = "ALL";

            BuildTree("ALL");

            folderTree.ExpandAll();
        }

        /// <summary>
        /// Unlike the other mode handlers, this one turns the date range on.
        /// </summary>
        private void OnContactsModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "CON";
            dateRangeGroupBox.Enabled = true;
        }

        private void OnMailModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "MAIL";
            dateRangeGroupBox.Enabled = false;
        }

        private void OnJunkMailModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "JUNKEMAIL";
            dateRangeGroupBox.Enabled = false;
        }

        private void OnCalendarModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "CAL";
            dateRangeGroupBox.Enabled = false;
        }

        /// <summary>
        /// The mode string for this choice comes from the resource lookup, so it matches one of
        /// BuildTree's keys only if the looked-up text does.
        /// </summary>
        private void OnFourthModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = ResourceStrings.LookupTable.GetString(3474);
            dateRangeGroupBox.Enabled = false;
        }

        private void OnAllModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "ALL";
            dateRangeGroupBox.Enabled = false;

            // The split option is only available while all data is chosen; every other case turns it
            // back off.
            if (allDataRadioButton.Checked)
            {
                splitFilesCheckBox.Enabled = true;
                return;
            }

            splitFilesCheckBox.Enabled = false;
        }

        private void OnTaskModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "TASK";
            dateRangeGroupBox.Enabled = false;
        }

        private void OnNoteModeChecked(object sender, System.EventArgs e)
        {
            this.currentMode = "NOTE";
            dateRangeGroupBox.Enabled = false;
        }

        /// <summary>
        /// Accepts empty text and any non-negative integer. Negative input such as "-5" takes the
        /// first branch. Text that is not a number, such as "abc" or "1000 Mails", makes Convert
        /// throw and takes the catch branch. Both branches show the same message, reset the text to
        /// "1000" and put focus back on the combo.
        /// </summary>
        private void OnSizeValidating(object sender, System.EventArgs e)
        {
            try
            {
                // The empty-text check comes first, so Convert is never called on empty text and
                // an empty box passes without a message.
                if (mailCountComboBox.Text != "" && Convert.ToInt32(mailCountComboBox.Text) < 0)
                {
                    MessageBox.Show("Please Enter Valid Value", "Error");
                    mailCountComboBox.Text = "1000";
                    mailCountComboBox.Focus();
                }
            }
            catch
            {
                MessageBox.Show("Please Enter Valid Value", "Error");
                mailCountComboBox.Text = "1000";
                mailCountComboBox.Focus();
            }           
        }

        private void OnStatusLabelClick(object sender, System.EventArgs e)
        {

        }

        private void OnDataKindGroupEnter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Does the same as OnCalendarModeChecked, so either event leaves the form in the same
        /// state.
        /// </summary>
        private void OnCalendarModeSelected(object sender, System.EventArgs e)
        {
            this.currentMode = "CAL";
            dateRangeGroupBox.Enabled = false;
        }

        /// <summary>
        /// Makes the check boxes act as a single choice: checking one row selects it and unchecks
        /// every other row. Unchecking a row does nothing here, so no row at all may end up
        /// checked.
        /// </summary>
        private void OnExportItemChecked(object sender, ItemCheckedEventArgs e)
        {
            OLVListItem clikedItem = e.Item as OLVListItem;

            if(clikedItem != null && e.Item.Checked)
            {
                exportOptionListView.SelectedItem = clikedItem;
                // The list holds every row object; the clicked row is removed from it so that
                // UncheckObjects clears only the others.
                var list =  ObjectListView.EnumerableToArray(exportOptionListView.Objects,true);
                list.Remove(clikedItem.RowObject);
                exportOptionListView.UncheckObjects(list);
            }
        }

        /// <summary>
        /// Keeps check and selection together: the selected row is checked and all others are
        /// unchecked, and then the option's text sets the mode and the tree.
        /// </summary>
        private void OnExportItemSelected(object sender, EventArgs e)
        {
            var selectedItem = exportOptionListView.SelectedItem;

            if (selectedItem != null)
            {
                // Checking the selected row here can also raise the item-checked handler, which
                // unchecks the same rows again, so the two handlers stay in step.
                selectedItem.Checked = true;

                var list = ObjectListView.EnumerableToArray(exportOptionListView.Objects, true);
                list.Remove(selectedItem.RowObject);
                exportOptionListView.UncheckObjects(list);
            }

            var itm = exportOptionListView.SelectedObject;

            // With nothing selected, the mode, tree and date range are left as they were.
            if (itm == null)
                return;

            ExportDataOption cell = (ExportDataOption)itm;

            // Sets the lowercased option text, e.g. "Inbox Mail" becomes "inbox mail". An option
            // that BuildTree has a key for narrows the tree, and so the export, to that kind of
            // data; any other option shows all folders.
            this.currentMode = cell.ExportOption.ToLower();
            string treeKey;
            BuildTree(TreeKeys.TryGetValue(this.currentMode, out treeKey) ? treeKey : "ALL");
            folderTree.ExpandAll();

            // "all data" is the lowercased text of the first option, and only that option turns
            // the date range on.
            if (this.currentMode == "all data")
            {
                dateRangeGroupBox.Enabled = true;
            }
            else
            {
                dateRangeGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// BeginTreeUpdate and EndTreeUpdate must be called in pairs; between them the tree does
        /// not repaint, so bulk node changes are drawn once when EndUpdate runs.
        /// </summary>
        private void BeginTreeUpdate()
        {
            this.folderTree.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            this.folderTree.EndUpdate();
        }

        /// <summary>
        /// Reverses BeginLoading: it turns the same four controls back on, resets progress, clears
        /// the outputLink text and hides the spinner. The date range ends up enabled even in modes
        /// whose handlers had turned it off.
        /// </summary>
        private void ShowExportComplete()
        {
            this.exportButton.Enabled = true;
            folderTree.Enabled = true;
            sourceGroupBox.Enabled = true;
            dateRangeGroupBox.Enabled = true;
            this.progressBar.Value = 0;
            this.outputLink.Text = "";
            loadingPanel.Visible = false;
            loadingCircle.Active = false;
            statusLabel.Text = "Finished";

            // The message box blocks until it is closed, so the output folder opens only after the
            // user confirms.
            MessageBox.Show("Finished", ProductData.pd_title);
            // Process.Start with a folder path lets the shell open it in a file window; a missing
            // or invalid folder makes this call throw.
            System.Diagnostics.Process.Start(outputFolder);
        }

        /// <summary>
        /// Holds the parsed mail limit and a link back to the owning form. Every member reads or
        /// changes the owner's controls, so owner must be set before any of them is used.
        /// </summary>
        private sealed class ConverterForm
        {
            public int ParsedLimit;
            public SaveData owner;
            /// <summary>
            /// The tuple is rebuilt on each access and gives the owner's outputLink, progressBar
            /// and statusLabel the names TitleLabel, ProgressBar and DetailLabel.
            /// </summary>
            public (Label TitleLabel, ProgressBar ProgressBar, Label DetailLabel) labelstatus => (owner.outputLink, owner.progressBar, owner.statusLabel);

            /// <summary>
            /// Disables the same four controls that ShowExportComplete enables again, so the user
            /// cannot change the source, the tree or the dates while work runs.
            /// </summary>
            public void BeginLoading()
            {
                owner.exportButton.Enabled = false;
                owner.folderTree.Enabled = false;
                owner.sourceGroupBox.Enabled = false;
                owner.dateRangeGroupBox.Enabled = false;
                // The limit is 0 when the combo text is empty or not a number.
                int.TryParse(owner.mailCountComboBox.Text, out ParsedLimit);
                // The spinner is shown after the limit is parsed. For example, combo text "1000"
                // gives 1000, while the default item text "1000 Mails" gives 0.
                owner.loadingPanel.Visible = true;
                owner.loadingCircle.Active = true;
            }
        }

        private sealed partial class FolderContext
        {
            public ConverterForm ParentForm;
            public string StatusSuffix;
        }
    }
}
