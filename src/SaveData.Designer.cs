namespace GardeLin
{
    public partial class SaveData : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox outputPathTextBox;
        private System.Windows.Forms.GroupBox sourceGroupBox;
        private System.Windows.Forms.GroupBox outputGroupBox;
        private System.Windows.Forms.LinkLabel helpLinkLabel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.LinkLabel outputLink;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.RadioButton allDataRadioButton;
        private System.Windows.Forms.RadioButton contactsRadioButton;
        private System.Windows.Forms.RadioButton mailRadioButton;
        private System.Windows.Forms.RadioButton junkMailRadioButton;
        private System.Windows.Forms.RadioButton calendarRadioButton;
        private System.Windows.Forms.RadioButton fourthModeRadioButton;
        private System.Windows.Forms.LinkLabel supportLinkLabel;
        private System.Windows.Forms.RadioButton tasksRadioButton;
        private System.Windows.Forms.RadioButton notesRadioButton;
        private System.Windows.Forms.CheckBox autoNumberCheck;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.GroupBox dateRangeGroupBox;
        private System.Windows.Forms.Label mailCountLabel;
        private System.Windows.Forms.ComboBox mailCountComboBox;
        private System.Windows.Forms.CheckBox splitFilesCheckBox;
        private System.Windows.Forms.GroupBox dataKindGroupBox;
        private System.Windows.Forms.RadioButton secondCalendarRadioButton;
        private System.Windows.Forms.Panel loadingPanel;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label elapsedLabel;
        private System.Windows.Forms.GroupBox filterGroupBox;
        private System.Windows.Forms.CheckBox filterByDateCheckBox;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.DateTimePicker fromDatePicker;
        private System.Windows.Forms.DateTimePicker toDatePicker;
        private BrightIdeasSoftware.FastObjectListView exportOptionListView;
        private BrightIdeasSoftware.OLVColumn subjectColumn;
        private BrightIdeasSoftware.OLVColumn dateColumn;
        private string currentMode;

        private string outputFolder;

        private Mime mimeMessage;

        private System.Threading.Thread worker;

        private System.Threading.ThreadStart workerDelegate;

        private Aspose.Email.Storage.Pst.PersonalStorage sourceStorage;

        private Aspose.Email.Storage.Pst.PersonalStorage personalStorage;

        private Aspose.Email.Storage.Pst.FolderInfo currentFolder;

        private string searchText;

        private int fileCounter;

        private string exportFolderName;

        private string fileNameFilter;

        private string lastPstPath;

        private int cancelRequested;

        private int itemCounter;

        private string statusMessage;

        private System.IO.StreamWriter logWriter;

        private ArchiveReader activeExport;

        private bool isDragging;

        private System.Drawing.Point dragStartPoint;

        private System.Drawing.Point dragCurrentPoint;

        private System.Collections.Generic.List<System.Windows.Forms.TreeNode> allNodes;

        private System.Collections.Generic.List<ExportDataOption> exportOptions;

        private System.Windows.Forms.TreeView checkTree;

        private string searchText2;

        private string lastErrorMessage;

        private string sourceDirectory;

        private System.Collections.Generic.List<clsFolderList> pstFolderList;

        private Product activeProduct;

        private System.Collections.Generic.List<OLMFolderInfo> olmFolders;

        private System.Collections.Generic.List<OLMFileInfo> olmFiles;

        private SevenZip.SevenZipExtractor archive;

        private System.Collections.Generic.List<sourceFileList> sourceFiles;

        private string archiveName;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
