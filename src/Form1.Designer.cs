// SKELETON
namespace GardeLin
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.WebBrowser previewBrowser;
        private Paravit.FastObjectListView fileListView2;
        private Paravit.OLVColumn nameColumn;
        private Paravit.OLVColumn typeColumn;
        private Paravit.OLVColumn EmbropPTHT;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripButton convertButton;
        private System.Windows.Forms.ToolStripButton cancelButton;
        private System.Windows.Forms.Button cancelButton2;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Panel eWTrun30qi;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label infoLabel;
        private IconManager iconManager;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
