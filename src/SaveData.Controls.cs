/*
 * Gives the dialog's controls extra property names. Each name is a get/set pair that reads or
 * writes one declared field and holds no state of its own, so every name for a control reaches the
 * same object at any moment. Four fields answer to two names each: browseButton, cancelButton,
 * outputLink and statusLabel. The class also keeps the output format as text, a folder path field,
 * and a fixed lookup from export option text to tree key.
 */
namespace GardeLin
{
    /// <summary>
    /// Some controls of this dialog go by more than one name: the field that SaveData.Designer.cs
    /// declares, the name that InitializeControls creates it under, and the name that LoadData uses.
    /// Each property below is one control's other name for its declared field.
    /// </summary>
    public partial class SaveData
    {
        /// <summary>
        /// Reads outputPathTextBox on every call rather than keeping a copy, so the alias follows
        /// the field when it is replaced; setting txt_tran replaces the field itself.
        /// </summary>
        private System.Windows.Forms.TextBox txt_tran
        {
            get
            {
                return outputPathTextBox;
            }
            set
            {
                outputPathTextBox = value;
            }
        }

        /// <summary>
        /// groupBox1, groupBox2 and groupBox4 return sourceGroupBox, filterGroupBox and
        /// outputGroupBox in that order; match each one by the field it returns, not by its digit.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1
        {
            get
            {
                return sourceGroupBox;
            }
            set
            {
                sourceGroupBox = value;
            }
        }

        /// <summary>
        /// browseButton also answers to btnBrowse below. Both names give the same button, so a
        /// Click handler attached through one runs for that button whichever name later code uses.
        /// </summary>
        private System.Windows.Forms.Button btn_browse
        {
            get
            {
                return browseButton;
            }
            set
            {
                browseButton = value;
            }
        }

        private System.Windows.Forms.LinkLabel conversion_link
        {
            get
            {
                return helpLinkLabel;
            }
            set
            {
                helpLinkLabel = value;
            }
        }

        private System.Windows.Forms.ProgressBar pbProgressData
        {
            get
            {
                return progressBar;
            }
            set
            {
                progressBar = value;
            }
        }

        /// <summary>
        /// statusLabel has two aliases, this one and lblStatus. Text written through either shows
        /// on the one label, and the later write wins.
        /// </summary>
        private System.Windows.Forms.Label lblProgressStatus
        {
            get
            {
                return statusLabel;
            }
            set
            {
                statusLabel = value;
            }
        }

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogMail
        {
            get
            {
                return folderBrowserDialog;
            }
            set
            {
                folderBrowserDialog = value;
            }
        }

        /// <summary>
        /// outputLink has two aliases, this one and lblFolderStatus, both typed LinkLabel; either
        /// name reaches the same link.
        /// </summary>
        private System.Windows.Forms.LinkLabel link_ClickHereToView
        {
            get
            {
                return outputLink;
            }
            set
            {
                outputLink = value;
            }
        }

        /// <summary>
        /// Alias for folderTree; nodes added through either name land in the one tree.
        /// </summary>
        private System.Windows.Forms.TreeView folderTreeView
        {
            get
            {
                return folderTree;
            }
            set
            {
                folderTree = value;
            }
        }

        private System.Windows.Forms.ImageList imgListImages
        {
            get
            {
                return treeImageList;
            }
            set
            {
                treeImageList = value;
            }
        }

        private System.Windows.Forms.StatusStrip statusStrip2
        {
            get
            {
                return statusStrip;
            }
            set
            {
                statusStrip = value;
            }
        }

        private System.Windows.Forms.Panel panel1
        {
            get
            {
                return optionsPanel;
            }
            set
            {
                optionsPanel = value;
            }
        }

        /// <summary>
        /// checkBoxOverride returns autoNumberCheck, so a Checked test under this name reads that
        /// check box.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxOverride
        {
            get
            {
                return autoNumberCheck;
            }
            set
            {
                autoNumberCheck = value;
            }
        }

        private System.Windows.Forms.Label labelNoOfMails
        {
            get
            {
                return infoLabel;
            }
            set
            {
                infoLabel = value;
            }
        }

        private System.Windows.Forms.GroupBox groupBox2
        {
            get
            {
                return filterGroupBox;
            }
            set
            {
                filterGroupBox = value;
            }
        }

        private System.Windows.Forms.GroupBox groupBox4
        {
            get
            {
                return outputGroupBox;
            }
            set
            {
                outputGroupBox = value;
            }
        }

        /// <summary>
        /// The only alias typed from the MRG.Controls.UI library; it returns the loadingCircle
        /// field.
        /// </summary>
        private MRG.Controls.UI.LoadingCircle loadingCircle1
        {
            get
            {
                return loadingCircle;
            }
            set
            {
                loadingCircle = value;
            }
        }

        /// <summary>
        /// label3 returns elapsedLabel, a separate field from the fromLabel and toLabel behind
        /// label1 and label2.
        /// </summary>
        private System.Windows.Forms.Label label3
        {
            get
            {
                return elapsedLabel;
            }
            set
            {
                elapsedLabel = value;
            }
        }

        /// <summary>
        /// checkBoxAdvFilter returns filterByDateCheckBox, and its Checked state is one value under
        /// either name.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxAdvFilter
        {
            get
            {
                return filterByDateCheckBox;
            }
            set
            {
                filterByDateCheckBox = value;
            }
        }

        /// <summary>
        /// label2 is toLabel and label1 below is fromLabel, so the digits run opposite to the
        /// from-to order. dateTimePicker1 and dateTimePicker2 are reversed in the same way.
        /// </summary>
        private System.Windows.Forms.Label label2
        {
            get
            {
                return toLabel;
            }
            set
            {
                toLabel = value;
            }
        }

        private System.Windows.Forms.Label label1
        {
            get
            {
                return fromLabel;
            }
            set
            {
                fromLabel = value;
            }
        }

        /// <summary>
        /// dateTimePicker1 is the end of the range (toDatePicker) and dateTimePicker2 is its start
        /// (fromDatePicker). Reading Value from the wrong one swaps the range bounds.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePicker1
        {
            get
            {
                return toDatePicker;
            }
            set
            {
                toDatePicker = value;
            }
        }

        private System.Windows.Forms.DateTimePicker dateTimePicker2
        {
            get
            {
                return fromDatePicker;
            }
            set
            {
                fromDatePicker = value;
            }
        }

        /// <summary>
        /// FolderName returns subjectColumn, so settings applied under FolderName land on that
        /// column.
        /// </summary>
        private BrightIdeasSoftware.OLVColumn FolderName
        {
            get
            {
                return subjectColumn;
            }
            set
            {
                subjectColumn = value;
            }
        }

        private BrightIdeasSoftware.OLVColumn statusColumn
        {
            get
            {
                return dateColumn;
            }
            set
            {
                dateColumn = value;
            }
        }

        /// <summary>
        /// btnConvert returns exportButton and is the only alias for that field.
        /// </summary>
        private System.Windows.Forms.Button btnConvert
        {
            get
            {
                return exportButton;
            }
            set
            {
                exportButton = value;
            }
        }

        private System.Windows.Forms.Button btnBrowse
        {
            get
            {
                return browseButton;
            }
            set
            {
                browseButton = value;
            }
        }

        /// <summary>
        /// cancelButton answers to both btnClose and btnBack below. Handlers added through both
        /// names pile up on one button, so each click runs all of them.
        /// </summary>
        private System.Windows.Forms.Button btnClose
        {
            get
            {
                return cancelButton;
            }
            set
            {
                cancelButton = value;
            }
        }

        private System.Windows.Forms.Button btnBack
        {
            get
            {
                return cancelButton;
            }
            set
            {
                cancelButton = value;
            }
        }

        /// <summary>
        /// pnlProcessing returns loadingPanel; setting Visible through either name shows or hides
        /// the same panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlProcessing
        {
            get
            {
                return loadingPanel;
            }
            set
            {
                loadingPanel = value;
            }
        }

        private System.Windows.Forms.LinkLabel lblFolderStatus
        {
            get
            {
                return outputLink;
            }
            set
            {
                outputLink = value;
            }
        }

        private System.Windows.Forms.Label lblStatus
        {
            get
            {
                return statusLabel;
            }
            set
            {
                statusLabel = value;
            }
        }

        /// <summary>
        /// chkSingleMbox returns splitFilesCheckBox and is the only alias for that field.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSingleMbox
        {
            get
            {
                return splitFilesCheckBox;
            }
            set
            {
                splitFilesCheckBox = value;
            }
        }

        /// <summary>
        /// The dialog offers no format choice (its only choice group, of data kinds, is hidden) and names its output
        /// "..._OLMtoPSTConvert.pst", so LoadData takes its PST branch.
        /// </summary>
        private string selectedFormat = "PST (Unicode)";

        private string OLMFolderPath;

        /// <summary>
        /// The BuildTree key of each export option that has one.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> TreeKeys = new System.Collections.Generic.Dictionary<string, string>
        {
            { "all data", "ALL" },
            { "contact", "CON" },
            { "calendar", "CAL" },
            { "sent mail", "SENTMAIL" },
            { "inbox mail", "MAIL" },
            { "junk", "JUNKEMAIL" },
        };
    }
}
