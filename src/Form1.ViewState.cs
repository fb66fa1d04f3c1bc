/*
 * Drives the main window's visible state: it sets the title from the activation check, switches
 * the three list columns' titles per item kind, shows or hides the loading indicators, and starts
 * background conversion once the browse dialog closes. Small nested holder classes each carry a
 * form reference plus one captured value, and their single method writes that value into the
 * form's controls. FolderTreeBuilder turns a separator-delimited folder path into nested tree
 * nodes, reusing nodes that exist and recording new ones in the form's folder list. Two plain data
 * classes for attachments and licence fields follow.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GardeLin
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Runs once before Form1 is first used, so PdName has a value from the string table before
    /// UpdateTitle replaces it with ProductInfo.pd_title.
    /// </summary>
    static Form1()
    {
      Form1.PdName = ResourceStrings.LookupTable.GetString(22802);
    }

    /// <summary>
    /// The [In] handle and out bool shape a call that reports through an out flag as well as a bool
    /// return value.
    /// </summary>
    private delegate bool IsWow64Delegate([In] IntPtr handle, out bool isWow64Process);

    /// <summary>
    /// Both branches set PdName to pd_title and build Text as PdName, a middle string and the
    /// version. They differ only in the string ids used for licenseStatus and the middle text. An
    /// exception shows a message box and leaves any fields assigned before it in place.
    /// </summary>
    private void UpdateTitle()
    {
      if (software_activation())
      {
        try
        {
          Form1.PdName = ProductInfo.pd_title;
          licenseStatus = ResourceStrings.LookupTable.GetString(2536);
          Text = Form1.PdName + ResourceStrings.LookupTable.GetString(7428) + ProductInfo.pd_version;
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, ProductInfo.pd_title);
        }
      }
      else
      {
        try
        {
          licenseStatus = ResourceStrings.LookupTable.GetString(7034);
          Form1.PdName = ProductInfo.pd_title;
          Text = Form1.PdName + ResourceStrings.LookupTable.GetString(22766) + ProductInfo.pd_version;
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message, ProductInfo.pd_title);
        }
      }
    }

    /// <summary>
    /// Without this list, the image indices that GetIconIndex gives to tree nodes would have no
    /// images to show.
    /// </summary>
    private void BindTreeImages()
    {
      this.folderTree.ImageList = this.treeImageList;
    }

    /// <summary>
    /// Does nothing, like the other OnFormClosed handlers below.
    /// </summary>
    private static void OnFormClosedIgnore(object sender, FormClosedEventArgs e)
    {
    }

    /// <summary>
    /// Matches EnableActionButtons: both switch the same three buttons together.
    /// </summary>
    private void DisableActionButtons()
    {
      this.openButton.Enabled = false;
      this.convertButton.Enabled = false;
      this.cancelButton.Enabled = false;
    }

    /// <summary>
    /// ExpandAll opens every loaded folder node so the whole tree shows once progress resets.
    /// </summary>
    private void ResetProgressUi()
    {
      this.progressBar.Value = 0;
      this.folderTree.ExpandAll();
      this.statusLabel.Visible = false;
      this.loadingPanel.Visible = false;
      this.loadingCircle.Active = false;
      this.infoLabel.Text = ResourceStrings.LookupTable.GetString(9912);
    }

    private void EnableActionButtons()
    {
      this.openButton.Enabled = true;
      this.convertButton.Enabled = true;
      this.cancelButton.Enabled = true;
    }

    /// <summary>
    /// Must be paired with EndTreeUpdate, because BeginUpdate stops the tree from repainting until
    /// EndUpdate is called.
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
    /// Disabling the tree keeps the selection from changing during a load. HideLoadingState
    /// reverses every step except the cleared list, which stays empty.
    /// </summary>
    private void ShowLoadingState()
    {
      this.folderTree.Enabled = false;
      this.fileListView2.ClearObjects();
      this.loadingPanel.Visible = true;
      this.loadingCircle.Active = true;
      this.cancelButton2.Visible = true;
    }

    /// <summary>
    /// The name, type and date columns are shared by all item kinds, so each Set...ColumnTitles
    /// method relabels the same three columns in place.
    /// </summary>
    private void SetMailColumnTitles()
    {
      this.nameColumn.Text = ResourceStrings.LookupTable.GetString(15912);
      this.typeColumn.Text = ResourceStrings.LookupTable.GetString(15940);
      this.dateColumn.Text = ResourceStrings.LookupTable.GetString(15958);
    }

    private void SetContactColumnTitles()
    {
      this.nameColumn.Text = ResourceStrings.LookupTable.GetString(16004);
      this.typeColumn.Text = ResourceStrings.LookupTable.GetString(16034);
      this.dateColumn.Text = ResourceStrings.LookupTable.GetString(16058);
    }

    /// <summary>
    /// The appointment, task and note lists reuse the mail list's third column title and differ
    /// only in the first two.
    /// </summary>
    private void SetAppointmentColumnTitles()
    {
      this.nameColumn.Text = ResourceStrings.LookupTable.GetString(16080);
      this.typeColumn.Text = ResourceStrings.LookupTable.GetString(16102);
      this.dateColumn.Text = ResourceStrings.LookupTable.GetString(15958);
    }

    private void SetTaskColumnTitles()
    {
      this.nameColumn.Text = ResourceStrings.LookupTable.GetString(16122);
      this.typeColumn.Text = ResourceStrings.LookupTable.GetString(4294);
      this.dateColumn.Text = ResourceStrings.LookupTable.GetString(15958);
    }

    private void SetNoteColumnTitles()
    {
      this.nameColumn.Text = ResourceStrings.LookupTable.GetString(16134);
      this.typeColumn.Text = ResourceStrings.LookupTable.GetString(16162);
      this.dateColumn.Text = ResourceStrings.LookupTable.GetString(15958);
    }

    private void HideLoadingState()
    {
      this.folderTree.Enabled = true;
      this.loadingPanel.Visible = false;
      this.loadingCircle.Active = false;
      this.cancelButton2.Visible = false;
    }

    private static void OnFormClosedNone(object sender, FormClosedEventArgs e)
    {
    }

    private static void OnFormClosedSkip(object sender, FormClosedEventArgs e)
    {
    }

    private static void OnFormClosedEmpty(object sender, FormClosedEventArgs e)
    {
    }

    private static void OnFormClosedDiscard(object sender, FormClosedEventArgs e)
    {
    }

    /// <summary>
    /// SetChecked needs checkedNode to be assigned first, for example by LoadingState.ShowRootNode
    /// through the shared checkContext.
    /// </summary>
    private sealed class NodeCheckState
    {
      public TreeNode checkedNode;
      public Form1 owner;

      public void SetChecked() => this.checkedNode.Checked = true;
    }

    /// <summary>
    /// ShowRootNode turns on the loading indicators and adds a root node whose key and text are
    /// both currentFilePath. It stores the node in the shared checkContext, so a later SetChecked
    /// call checks that root.
    /// </summary>
    private sealed class LoadingState
    {
      public Form1.NodeCheckState checkContext;
      public int imageIndex;

      public void ShowRootNode()
      {
        this.checkContext.owner.loadingPanel.Visible = true;
        this.checkContext.owner.loadingCircle.Active = true;
        this.checkContext.owner.infoLabel.Text = ResourceStrings.LookupTable.GetString(9848);
        this.checkContext.checkedNode = this.checkContext.owner.folderTree.Nodes.Add(this.checkContext.owner.currentFilePath, this.checkContext.owner.currentFilePath, this.imageIndex, this.imageIndex);
      }
    }

    /// <summary>
    /// error must be set before ShowErrorMessage runs, because only its Message reaches the status
    /// label.
    /// </summary>
    private sealed class ErrorState
    {
      public Exception error;
      public Form1 owner;

      public void ShowErrorMessage()
      {
        this.owner.statusLabel.Text = this.error.Message;
      }
    }

    /// <summary>
    /// Puts the archive entry's FileName on the status label.
    /// </summary>
    private sealed class EntryState
    {
      public SevenZip.ArchiveFileInfo fileInfo;
      public Form1 owner;

      public void ShowFileName()
      {
        this.owner.statusLabel.Text = this.fileInfo.FileName;
      }
    }

    /// <summary>
    /// currentPath and currentNode persist between calls and grow as segments are added. Example:
    /// with separator '/', "Inbox/Sub" gives the keys "Inbox/" and "Inbox/Sub/". Inbox is added
    /// under rootNode and Sub under Inbox, each new node is recorded in currentFolderList, and
    /// folderInfo ends up holding the Sub node.
    /// </summary>
    private sealed class FolderTreeBuilder
    {
      public TreeNode currentNode;
      public string currentPath;
      public Form1 owner;
      public TreeNode rootNode;
      public string folderPath;
      public char separator;
      public OLMFolderInfo folderInfo;

      public void BuildFolderTree()
      {
        this.owner.statusLabel.Text = this.folderPath;
        string[] strArray = this.folderPath.Split(this.separator);
        for (int index = 0; index < strArray.Length; ++index)
        {
          string file = strArray[index];
          // Skips the empty pieces from leading, trailing or doubled separators, so "/Inbox//Sub/"
          // builds the same nodes as "Inbox/Sub".
          if (file != "")
          {
            try
            {
              // Keys are cumulative paths ending in the separator, so two folders with the same
              // name under different parents get different keys.
              this.currentPath = this.currentPath + file + this.separator;
              // The search runs over rootNode's whole subtree (searchAllChildren true), so a
              // folder added on an earlier call is reused, not duplicated.
              TreeNode[] treeNodeArray = this.rootNode.Nodes.Find(this.currentPath, true);
              if (treeNodeArray.Length == 0)
              {
                // A null currentNode means no level has been placed yet, so the first new segment
                // attaches directly under rootNode.
                if (this.currentNode == null)
                {
                  int imageIndex = this.owner.GetIconIndex(file, file);
                  this.currentNode = this.rootNode.Nodes.Add(this.currentPath, file, imageIndex, imageIndex);
                  clsFolderList clsFolderList = new clsFolderList();
                  clsFolderList.FullPath = this.currentNode.FullPath;
                  clsFolderList.type = this.owner.GetFolderType(file);
                  clsFolderList.TreeNode = this.currentNode;
                  this.owner.currentFolderList.Add(clsFolderList);
                }
                else
                {
                  int imageIndex = this.owner.GetIconIndex(file, file);
                  this.currentNode = this.currentNode.Nodes.Add(this.currentPath, file, imageIndex, imageIndex);
                  clsFolderList clsFolderList = new clsFolderList();
                  clsFolderList.FullPath = this.currentNode.FullPath;
                  clsFolderList.type = this.owner.GetFolderType(file);
                  clsFolderList.TreeNode = this.currentNode;
                  this.owner.currentFolderList.Add(clsFolderList);
                }
              }
              else
                this.currentNode = treeNodeArray[0];
            }
            catch
            {
            }
          }
        }
        // If every segment was empty and currentNode started null, this assigns null.
        this.folderInfo.TreeNode = this.currentNode;
      }
    }

    /// <summary>
    /// OnDialogClosed returns at once when the dialog is null or was cancelled. Otherwise it copies
    /// the dialog's temp path and source data, clears the tree, marks conversion incomplete, runs
    /// OnConvertWork on a BackgroundWorker and shows a status message. Because dialog is set to
    /// null at the end, a second call returns early.
    /// </summary>
    private sealed class BrowseDialogClosedHandler
    {
      public BrowseLoadDialog dialog;
      public Form1 owner;

      public void OnDialogClosed(object sender, FormClosedEventArgs e)
      {
        if (this.dialog == null || this.dialog.CancelProcess)
          return;
        this.owner.tempDirectory = this.dialog.tempPath;
        this.owner.cKXXuTN2Qg = false;
        this.owner.sourceFileListData = this.dialog.sourceFileListData;
        // The tree is emptied before the worker starts, so the conversion rebuilds it from
        // nothing.
        this.owner.folderTree.Nodes.Clear();
        try
        {
          this.owner.ConversionComplete = false;
          try
          {
            // Only DoWork is attached, and it runs on a thread-pool thread. OnConvertWork is
            // therefore off the UI thread, and nothing here reacts to the worker finishing. A
            // failure to start is swallowed, but the status text below is still shown.
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(this.owner.OnConvertWork);
            backgroundWorker.RunWorkerAsync();
          }
          catch
          {
          }
          this.owner.statusLabel.Text = ResourceStrings.LookupTable.GetString(20808);
          this.owner.statusLabel.Visible = true;
          this.dialog = null;
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// This and the four SubjectStatus classes after it are identical: each copies header.szSubject
    /// to the status label.
    /// </summary>
    private sealed class SubjectStatusUpdate
    {
      public clsMessageHeader header;
      public Form1 owner;

      public void ShowSubject()
      {
        this.owner.statusLabel.Text = this.header.szSubject;
      }
    }

    private sealed class SubjectStatusRefresh
    {
      public clsMessageHeader header;
      public Form1 owner;

      public void ShowSubject()
      {
        this.owner.statusLabel.Text = this.header.szSubject;
      }
    }

    private sealed class SubjectStatusApply
    {
      public clsMessageHeader header;
      public Form1 owner;

      public void ShowSubject()
      {
        this.owner.statusLabel.Text = this.header.szSubject;
      }
    }

    private sealed class SubjectStatusShow
    {
      public clsMessageHeader header;
      public Form1 owner;

      public void ShowSubject()
      {
        this.owner.statusLabel.Text = this.header.szSubject;
      }
    }

    private sealed class SubjectStatusSet
    {
      public clsMessageHeader header;
      public Form1 owner;

      public void ShowSubject()
      {
        this.owner.statusLabel.Text = this.header.szSubject;
      }
    }

    /// <summary>
    /// Adds to fileListView, not fileListView2, using the image index that iconManager.AddFileIcon
    /// returns for filePath.
    /// </summary>
    private sealed class ListItemAdder
    {
      public string itemText;
      public string filePath;
      public Form1 owner;

      public void AddListItem()
      {
        this.owner.fileListView.Items.Add(this.itemText, this.owner.iconManager.AddFileIcon(this.filePath));
      }
    }
  }

  /// <summary>
  /// Holds a file name and a path as plain strings, with no checks on either.
  /// </summary>
  public class AttachmentList
  {
    private string fileNameValue;
    private string filePathValue;

    public string fileName
    {
      get => this.fileNameValue;
      set => this.fileNameValue = value;
    }

    public string filepath
    {
      get => this.filePathValue;
      set => this.filePathValue = value;
    }
  }

  /// <summary>
  /// Stores every licence field, dates included, as an unchecked string. Nothing here parses or
  /// validates them.
  /// </summary>
  public class Lisense
  {
    private string productValue;
    private string planValue;
    private string emailIdValue;
    private string machineIdValue;
    private string serialNoValue;
    private string startDateValue;
    private string expireDateValue;
    private string signatureValue;
    private string statusValue;
    private string offLineKeyValue;

    public string Product
    {
      get => this.productValue;
      set => this.productValue = value;
    }

    public string Plan
    {
      get => this.planValue;
      set => this.planValue = value;
    }

    public string email_id
    {
      get => this.emailIdValue;
      set => this.emailIdValue = value;
    }

    public string machine_id
    {
      get => this.machineIdValue;
      set => this.machineIdValue = value;
    }

    public string serial_no
    {
      get => this.serialNoValue;
      set => this.serialNoValue = value;
    }

    public string start_date
    {
      get => this.startDateValue;
      set => this.startDateValue = value;
    }

    public string expire_date
    {
      get => this.expireDateValue;
      set => this.expireDateValue = value;
    }

    public string signature
    {
      get => this.signatureValue;
      set => this.signatureValue = value;
    }

    public string STATUS
    {
      get => this.statusValue;
      set => this.statusValue = value;
    }

    public string OffLineKey
    {
      get => this.offLineKeyValue;
      set => this.offLineKeyValue = value;
    }
  }
}
