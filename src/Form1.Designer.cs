namespace GardeLin
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton openButton;
        private System.Windows.Forms.ToolStripButton convertButton;
        private System.Windows.Forms.ToolStripButton cancelButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.SplitContainer mainSplit;
        private System.Windows.Forms.SplitContainer itemSplit;
        private System.Windows.Forms.TreeView folderTree;
        private System.Windows.Forms.ImageList treeImageList;
        private BrightIdeasSoftware.FastObjectListView fileListView2;
        private BrightIdeasSoftware.OLVColumn nameColumn;
        private BrightIdeasSoftware.OLVColumn typeColumn;
        private BrightIdeasSoftware.OLVColumn dateColumn;
        private System.Windows.Forms.ContextMenuStrip itemMenu;
        private System.Windows.Forms.ToolStripMenuItem exportItemsMenuItem;
        private System.Windows.Forms.Button cancelButton2;
        private System.Windows.Forms.Panel loadingPanel;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.WebBrowser previewBrowser;
        private System.Windows.Forms.ListView fileListView;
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openButton = new System.Windows.Forms.ToolStripButton();
            this.convertButton = new System.Windows.Forms.ToolStripButton();
            this.cancelButton = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.itemSplit = new System.Windows.Forms.SplitContainer();
            this.folderTree = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.fileListView2 = new BrightIdeasSoftware.FastObjectListView();
            this.nameColumn = new BrightIdeasSoftware.OLVColumn();
            this.typeColumn = new BrightIdeasSoftware.OLVColumn();
            this.dateColumn = new BrightIdeasSoftware.OLVColumn();
            this.itemMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportItemsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelButton2 = new System.Windows.Forms.Button();
            this.loadingPanel = new System.Windows.Forms.Panel();
            this.loadingCircle = new MRG.Controls.UI.LoadingCircle();
            this.infoLabel = new System.Windows.Forms.Label();
            this.previewBrowser = new System.Windows.Forms.WebBrowser();
            this.fileListView = new System.Windows.Forms.ListView();
            this.iconManager = new IconManager();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.itemSplit.Panel1.SuspendLayout();
            this.itemSplit.Panel2.SuspendLayout();
            this.itemSplit.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openButton,
            this.convertButton,
            this.cancelButton});
            this.toolStrip.Name = "toolStrip";
            // 
            // openButton
            // 
            this.openButton.Name = "openButton";
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // convertButton
            // 
            this.convertButton.Name = "convertButton";
            this.convertButton.Text = "Convert";
            this.convertButton.Click += new System.EventHandler(this.OnConvertClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Text = "Exit";
            this.cancelButton.Click += new System.EventHandler(this.OnExitClick);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(150, 16);
            // 
            // mainSplit
            // 
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.Name = "mainSplit";
            this.mainSplit.Panel1.Controls.Add(this.folderTree);
            this.mainSplit.Panel2.Controls.Add(this.itemSplit);
            this.mainSplit.Size = new System.Drawing.Size(984, 586);
            this.mainSplit.SplitterDistance = 260;
            // 
            // folderTree
            // 
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.HideSelection = false;
            this.folderTree.Name = "folderTree";
            this.folderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnFolderTreeAfterSelect);
            // 
            // treeImageList
            // 
            this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // itemSplit
            // 
            this.itemSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemSplit.Name = "itemSplit";
            this.itemSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.itemSplit.Panel1.Controls.Add(this.fileListView2);
            this.itemSplit.Panel1.Controls.Add(this.loadingPanel);
            this.itemSplit.Panel2.Controls.Add(this.previewBrowser);
            this.itemSplit.Panel2.Controls.Add(this.fileListView);
            this.itemSplit.Size = new System.Drawing.Size(720, 586);
            this.itemSplit.SplitterDistance = 250;
            // 
            // fileListView2
            // 
            this.fileListView2.AllColumns.Add(this.nameColumn);
            this.fileListView2.AllColumns.Add(this.typeColumn);
            this.fileListView2.AllColumns.Add(this.dateColumn);
            this.fileListView2.CheckBoxes = true;
            this.fileListView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumn,
            this.typeColumn,
            this.dateColumn});
            this.fileListView2.ContextMenuStrip = this.itemMenu;
            this.fileListView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileListView2.FullRowSelect = true;
            this.fileListView2.HideSelection = false;
            this.fileListView2.Name = "fileListView2";
            this.fileListView2.View = System.Windows.Forms.View.Details;
            this.fileListView2.SelectedIndexChanged += new System.EventHandler(this.OnMessageListSelectionChanged);
            // 
            // nameColumn
            // 
            this.nameColumn.AspectName = "szSubject";
            this.nameColumn.Width = 300;
            // 
            // typeColumn
            // 
            this.typeColumn.AspectName = "szFrom";
            this.typeColumn.Width = 220;
            // 
            // dateColumn
            // 
            this.dateColumn.AspectName = "szDate";
            this.dateColumn.Width = 160;
            // 
            // itemMenu
            // 
            this.itemMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportItemsMenuItem});
            this.itemMenu.Name = "itemMenu";
            // 
            // exportItemsMenuItem
            // 
            this.exportItemsMenuItem.Name = "exportItemsMenuItem";
            this.exportItemsMenuItem.Text = "Export Items...";
            this.exportItemsMenuItem.Click += new System.EventHandler(this.OnExportItemsClick);
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.loadingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loadingPanel.Controls.Add(this.loadingCircle);
            this.loadingPanel.Controls.Add(this.infoLabel);
            this.loadingPanel.Controls.Add(this.cancelButton2);
            this.loadingPanel.Location = new System.Drawing.Point(430, 4);
            this.loadingPanel.Name = "loadingPanel";
            this.loadingPanel.Size = new System.Drawing.Size(286, 31);
            this.loadingPanel.Visible = false;
            // 
            // loadingCircle
            // 
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.Location = new System.Drawing.Point(0, 3);
            this.loadingCircle.Name = "loadingCircle";
            this.loadingCircle.Size = new System.Drawing.Size(37, 24);
            this.loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle.RotationSpeed = 80;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(38, 8);
            this.infoLabel.Name = "infoLabel";
            // 
            // cancelButton2
            // 
            this.cancelButton2.Location = new System.Drawing.Point(206, 3);
            this.cancelButton2.Name = "cancelButton2";
            this.cancelButton2.Size = new System.Drawing.Size(75, 23);
            this.cancelButton2.Text = "Stop";
            this.cancelButton2.Visible = false;
            this.cancelButton2.Click += new System.EventHandler(this.OnStopListingClick);
            // 
            // previewBrowser
            // 
            this.previewBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewBrowser.Name = "previewBrowser";
            // 
            // fileListView
            // 
            this.fileListView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new System.Drawing.Size(720, 60);
            this.fileListView.SmallImageList = this.iconManager.Images;
            this.fileListView.View = System.Windows.Forms.View.List;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 633);
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.itemSplit.Panel1.ResumeLayout(false);
            this.itemSplit.Panel2.ResumeLayout(false);
            this.itemSplit.ResumeLayout(false);
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
