/*
 * Implements a borderless form for picking folders and launching an export, and exposes its
 * working state through public properties that read and write private fields. The header mouse
 * handlers move the window. A tree check handler pushes a node's checked state down to its
 * descendants, and two lookups decide whether a folder is selected: one by full path in allNodes
 * and one against FolderList. The export click checks the output folder and then runs LoadData on
 * a BackgroundWorker. Static and private helpers cover a date range test, a ProgID probe with a
 * registry fallback, and directory deletion.
 */
using Aspose.Email;
using Aspose.Email.Mapi;
using Microsoft.Win32;
using MRG.Controls.UI;
using SevenZip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GardeLin
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// This property and those below only pass values through to private fields under different
        /// names, with no validation. Assigning a list or extractor stores the caller's reference,
        /// so later changes on either side are seen by both.
        /// </summary>
        public TreeView treeView
        {
            get
            {
                return checkTree;
            }
            set
            {
                checkTree = value;
            }
        }

        public string SoftwareAs
        {
            get
            {
                return searchText2;
            }
            set
            {
                searchText2 = value;
            }
        }

        public string DestinationStoreName
        {
            get
            {
                return lastErrorMessage;
            }
            set
            {
                lastErrorMessage = value;
            }
        }

        public string SourceOLMPath
        {
            get
            {
                return sourceDirectory;
            }
            set
            {
                sourceDirectory = value;
            }
        }

        public List<clsFolderList> FolderList
        {
            get
            {
                return pstFolderList;
            }
            set
            {
                pstFolderList = value;
            }
        }

        public Product ProductData
        {
            get
            {
                return activeProduct;
            }
            set
            {
                activeProduct = value;
            }
        }

        public List<OLMFolderInfo> olmfolderInfo
        {
            get
            {
                return olmFolders;
            }
            set
            {
                olmFolders = value;
            }
        }

        public List<OLMFileInfo> olmfileInfo
        {
            get
            {
                return olmFiles;
            }
            set
            {
                olmFiles = value;
            }
        }

        /// <summary>
        /// The setter stores the extractor reference as given and never disposes the one it
        /// replaces.
        /// </summary>
        public SevenZipExtractor zipfile
        {
            get
            {
                return archive;
            }
            set
            {
                archive = value;
            }
        }

        public List<sourceFileList> sourceFileListData
        {
            get
            {
                return sourceFiles;
            }
            set
            {
                sourceFiles = value;
            }
        }

        public string tempPath
        {
            get
            {
                return archiveName;
            }
            set
            {
                archiveName = value;
            }
        }

        public SaveData()
        {
            // Fields are set before InitializeControls, so allNodes and exportOptions already
            // exist as empty lists when control setup runs.
            currentMode = ResourceStrings.LookupTable.GetString(2300);
            searchText = "";
            dragCurrentPoint = new Point(0, 0);
            allNodes = new List<TreeNode>();
            exportOptions = new List<ExportDataOption>();
            InitializeControls();
        }

        private void OnHeaderMouseDown(object sender, MouseEventArgs e)
        {
            isDragging = true;
            // Saves where the mouse was grabbed relative to the control, so the window keeps that
            // offset while it is dragged.
            dragCurrentPoint = new Point(e.X, e.Y);
        }

        private void OnHeaderMouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        private void OnHeaderMouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point point = this.PointToScreen(e.Location);
                // Example: a grab at (10,5) with the cursor at screen point (300,200) gives a
                // window Location of (290,195).
                this.Location = new Point(point.X - dragCurrentPoint.X, point.Y - dragCurrentPoint.Y);
            }
        }

        private bool IsProgIdRegistered()
        {
            Type val = null;
            try
            {
                // The first attempt uses an unversioned ProgID. Only when it resolves to null does
                // the registry fallback run.
                val = Type.GetTypeFromProgID(ResourceStrings.LookupTable.GetString(2310), throwOnError: false);
                if (val == null)
                {
                    RegistryKey val2 = null;
                    try
                    {
                        val2 = Registry.CurrentUser.OpenSubKey(ResourceStrings.LookupTable.GetString(2352), writable: false);
                        if (val2 != null)
                        {
                            double num = 0.0;
                            double num2 = 0.0;
                            string[] subKeyNames = val2.GetSubKeyNames();
                            // Keeps the largest numeric subkey name, so subkeys 15.0 and 16.0 give
                            // 16. TryParse writes 0 on failure, which means non-numeric names and
                            // values of 0 or less never replace the running maximum.
                            foreach (string value in subKeyNames)
                            {
                                double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out num2);
                                if (num2 > num)
                                {
                                    num = num2;
                                }
                            }
                            val2.Close();
                            // If no subkey produced a positive number, num stays 0 and no
                            // versioned ProgID is tried.
                            if (num != 0.0)
                            {
                                // Builds a versioned ProgID from a prefix plus the formatted
                                // maximum, with one substring replaced. Formatting uses the
                                // current culture, and 16.0 formats as "16".
                                val = Type.GetTypeFromProgID(ResourceStrings.LookupTable.GetString(2406) + ((num).ToString()).Replace(ResourceStrings.LookupTable.GetString(2450), ResourceStrings.LookupTable.GetString(2456)), throwOnError: false);
                            }
                        }
                    }
                    catch
                    {
                        if (val2 != null)
                        {
                            val2.Close();
                            val2 = null;
                        }
                    }
                }
            }
            catch
            {
            }
            // Any exception in the outer block is swallowed, and the method then reports whether
            // either lookup produced a type.
            return !(val == null);
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every click, before any check, so a cancel from an earlier run does
                // not carry into the next one.
                cancelRequested = 0;
                
                // A null or empty output folder stops the click after a message, and no worker is
                // started.
                if (outputFolder == "" || outputFolder == null)
                {
                    MessageBox.Show(ResourceStrings.LookupTable.GetString(2462), ProductData.pd_title);
                    return;
                }
                
                
                     // The button text decides the action: one lookup string starts the export,
                     // and any other text closes the form.
                     if (exportButton.Text == ResourceStrings.LookupTable.GetString(688))
                     {
                         // A SoftwareAs value that does not match only triggers a message. The
                         // export still starts afterwards.
                         if (SoftwareAs != ResourceStrings.LookupTable.GetString(2536))
                         {
                             MessageBox.Show(ResourceStrings.LookupTable.GetString(2548), ProductData.pd_title);
                         }
                         try
                         {
                             BackgroundWorker backgroundWorker = new BackgroundWorker();
                             backgroundWorker.DoWork += LoadData;
                             // LoadData runs on a thread-pool thread. Exceptions it throws happen
                             // after this method has returned, so neither catch here sees them.
                             backgroundWorker.RunWorkerAsync();
                         }
                         catch (Exception)
                         {
                         }
                     }
                     else
                     {
                         Close();
                         return;
                     }
                }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ProductData.pd_title);
            }
        }

        private bool IsBetween(DateTime entry, DateTime sdate, DateTime edate)
        {
            // Both bounds are exclusive, so an entry equal to sdate or edate gives false.
            return  sdate < entry  && entry< edate;
        }

        private bool IsPathChecked(string folder_path)
        {
            bool result = false;
            // Only the first node whose FullPath matches is used: its Checked value is the answer
            // and later duplicates are never looked at. No match at all gives false.
            foreach (TreeNode node in allNodes)
            {
                if (node.FullPath == folder_path)
                {
                    if (node.Checked)
                    {
                        result = true;
                        break;
                    }
                    result = false;
                    break;
                }
            }
            return result;
        }

        private bool SetCheckedRecursive(TreeNode node,
            bool isChecked)
        {
            // A leaf returns immediately. For other nodes, every descendant gets isChecked through
            // depth-first recursion.
            if (node.Nodes.Count == 0)
            {
                return false;
            }
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                if (SetCheckedRecursive(child, isChecked))
                {
                    return true;
                }
            }
            return false;
        }

        private void OnTreeAfterCheck(object sender, TreeViewEventArgs e)
        {
            // The update calls are marshalled through folderTree.Invoke so they run on the thread
            // that owns that control, around the recursive changes.
            folderTree.Invoke(new MethodInvoker(BeginTreeUpdate));

            // Both branches pass the node's own Checked value down, so checking or unchecking a
            // parent brings its whole subtree into line.
            if (e.Node.Checked)
            {
                SetCheckedRecursive(e.Node, isChecked: true);
            }
            else
            {
                SetCheckedRecursive(e.Node, isChecked: false);
            }

            folderTree.Invoke(new MethodInvoker(EndTreeUpdate));
        }

        private List<ArchiveFileInfo> GetArchiveEntriesInFolder(string path)
        {
            // Entries keep their order from olmfileInfo, and foreach on a null olmfileInfo throws.
            List<ArchiveFileInfo> list = new List<ArchiveFileInfo>();
            foreach (OLMFileInfo item in olmfileInfo)
            {
                // Paths must match exactly, so an empty list comes back when nothing qualifies. The
                // reader tells items from the folder's other entries.
                if (path == item.FolderPath)
                {
                    list.Add(item.entry);
                }
            }
            return list;
        }

        /// <summary>
        /// Nodes are matched by FullPath, not by reference, and the listed node must itself be
        /// checked. A listed node that a narrower tree left out is skipped. A null list gives false.
        /// </summary>
        private bool IsNodeInFolderList(TreeNode node)
        {
            bool result = false;
            if (FolderList != null)
            {
                foreach (clsFolderList folderList1 in FolderList)
                {
                    if (folderList1.TreeNode.TreeView != null && node.FullPath == folderList1.TreeNode.FullPath && folderList1.TreeNode.Checked)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public static bool EraseDirectory(string folderPath, bool recursive)
        {
            try
            {
                // A missing directory gives false. This is the only case that returns false, apart
                // from an exception escaping the outer block.
                if (!Directory.Exists(folderPath))
                {
                    return false;
                }
                try
                {
                    // Each file deletion fails on its own without stopping the loop, so locked or
                    // read-only files stay in place.
                    string[] pathList = Directory.GetFiles(folderPath);
                    foreach (var pathFile in pathList)
                    {
                        try
                        {
                            File.Delete(pathFile);
                        }
                        catch (Exception)
                        {
                        }
                    }


                }
                catch (Exception)
                {
                }

                if (recursive)
                {
                    try
                    {
                        // Child directories are erased depth-first before the parent itself is
                        // deleted. Failures inside a child are swallowed and do not stop its
                        // siblings.
                        string[] droppedDirectoryList = Directory.GetDirectories(folderPath);
                        foreach (string folderpath in droppedDirectoryList)
                        {

                            try
                            {
                                EraseDirectory(folderpath, recursive);
                            }
                            catch (Exception)
                            {

                            }

                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    // Directory.Delete without the recursive flag throws when anything is left
                    // inside, and that exception is swallowed. The method therefore returns true
                    // even when the directory still exists, for example in a non-recursive call on
                    // a folder that has subfolders.
                    Directory.Delete(folderPath);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
