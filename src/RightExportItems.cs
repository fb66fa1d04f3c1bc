/*
 * Exports items read from an archive to a destination folder the user picks, as one PST file, as
 * separate message, contact, calendar, task or note files, or as a single mbox file. The caller
 * fills the public properties before showing the form. Load then builds an ArchiveReader from them
 * and a default list of every FileList index. The radio buttons set convertFormat and replace
 * ExportItemIndex, and Browse sets destination. The convert click starts LoadData on a
 * BackgroundWorker, which walks ExportItemIndex, fetches each item through the reader and writes
 * it with the Aspose.Email storage and save APIs. Every UI update from that worker is marshalled
 * back with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Aspose.Email.Storage.Pst; 
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;
using Aspose.Email;
using Aspose.Email.Calendar;
using BrightIdeasSoftware;
using SevenZip;
using System.Threading;
using MRG.Controls.UI;

namespace GardeLin
{
    public class RightExportItems : Form
    {
        #region private variable

        /// <summary>
        /// Designer container for non-visual components; Dispose releases it together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton pstButton;
        private RadioButton msgButton;
        private RadioButton mboxButton;
        private TextBox textBox2;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private LinkLabel linkLabel2;
        private Button browsePST;
        private Button ConvertBtn;
        private Button cancelBtn;
        private LinkLabel linkLabel3;
        private ProgressBar progressBar1;
        private Label label1;
        private FolderBrowserDialog folderBrowserDialog1;
        private LinkLabel pstStatus;
        private LinkLabel pstStatus2;
        private RadioButton htmlRbtn;
        private RadioButton mhtmlRbtn;
        private RadioButton emlRbtn;
        private GroupBox groupBox3;
        private RadioButton selectedItemsRbtn;
        private RadioButton allItemsRbtn;
        private RadioButton checkedItemsRbtn;
        private Panel searchIpcFolder;
        private LoadingCircle loadingCircle1;
        private Label label5;

        #endregion

        #region Varaiable
        /// <summary>
        /// Extension string that selects the export branch in LoadData. The format radio buttons
        /// set it, and it starts as ".pst". LoadData also accepts ".vcf", ".ics" and ".vcs" in its
        /// file branch.
        /// </summary>
        private string convertFormat;
        /// <summary>
        /// Stays empty until Browse succeeds, and the convert click refuses to start while it is
        /// empty. After Browse it names a freshly created timestamp subfolder and ends with a
        /// backslash.
        /// </summary>
        private string destination;
        /// <summary>
        /// Archive entries that ExportItemIndex points into. Its Count sets the progress bar
        /// maximum, and an empty list makes LoadData skip straight to the completion message.
        /// </summary>
        public List<SevenZip.ArchiveFileInfo> FileList { get; set; }
        /// <summary>
        /// Folder path of the exported items. LoadData strips brackets, '@', '/' and "%2f" from it
        /// and uses the result as the PST folder path or the output subfolder name.
        /// </summary>
        public string SelectedFolder { get; set; }
        /// <summary>
        /// Compared exactly with "KOLMTOPST" to decide whether the convert click shows its licence
        /// message. Compared in lower case with "full" to decide whether each export loop stops
        /// after 30 items.
        /// </summary>
        public string SoftwareAs { get; set; }
        /// <summary>
        /// Gives both the PST file name and, when not empty, the display name of the PST store.
        /// </summary>
        public string DestinationStoreName { get; set; }
        /// <summary>
        /// LoadData does nothing at all unless a file exists at this path.
        /// </summary>
        public string OLMFilePath { get; set; }
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// The cancel and closing handlers suspend this thread when its state reads Running. Any
        /// exception from that check is swallowed.
        /// </summary>
        Thread thread;
        ThreadStart ts;
        /// <summary>
        /// Reset to 0 on each convert click and set to 1 once the user confirms cancel.
        /// </summary>
        int convertClickCounter = 0;
        PersonalStorage pstFile;
        /// <summary>
        /// Open PST created or reopened by CreatePST. AddFolder and CreateArchivalHierarchy_Pst
        /// build folders in it, and ReleaseStore disposes it at the end of LoadData.
        /// </summary>
        PersonalStorage pstStore;
        /// <summary>
        /// Leaf PST folder that receives the items in the PST branch. CreateArchivalHierarchy_Pst
        /// sets it and also returns it.
        /// </summary>
        FolderInfo pstFolder;
        string State = "";
        int count = 0;
        string v_destFldrPath;
        string destFile;
        int pbCount = 0;
        string folderPath;
        StreamWriter file_sw;
        /// <summary>
        /// Reader built in the Load handler from the temp path, file info, folder info and zip
        /// properties. Every branch of LoadData fetches item details and builds message objects
        /// through it.
        /// </summary>
        ArchiveReader olm;

        #endregion

        #region Properties
        public List<Aspose.Email.Mapi.MapiMessage> tempMessageList { get; set; }
        /// <summary>
        /// Indices into FileList that LoadData exports, in list order. Load and the three scope
        /// radio handlers replace the whole list rather than editing it.
        /// </summary>
        public List<int> ExportItemIndex { get; set; }
        /// <summary>
        /// List view supplying the selected and checked rows for the scope radio buttons. It must
        /// be set before either of those buttons is used.
        /// </summary>
        public FastObjectListView objectListView1 { get; set; }
        /// <summary>
        /// Supplies pd_title, which is the caption of every message box this form shows.
        /// </summary>
        public Product ProductInfo { get; set; }
        /// <summary>
        /// This property, olmfileInfo and zipfile are handed to the ArchiveReader in the Load
        /// handler. Setting them after the form has loaded does not reach the reader.
        /// </summary>
        public List<OLMFolderInfo> olmfolderInfo { get; set; }
        public List<OLMFileInfo> olmfileInfo { get; set; }
        public SevenZipExtractor zipfile { get; set; }
        /// <summary>
        /// Passed to the reader, and also the scratch folder where the mbox branch writes each
        /// temporary .eml file.
        /// </summary>
        public string tempPath { get; set; }
        public string folderClass { get; set; }
        #endregion

        #region UI Information
        /// <summary>
        /// Standard form disposal: the designer components go only when disposing is true, then the
        /// base class releases the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The six format buttons share groupBox2 and the three scope
        /// buttons share groupBox3, so each group allows one choice. pstButton and allItemsRbtn
        /// start checked, and the wait panel searchIpcFolder stays hidden until an export begins.
        /// Every format and scope button, Browse, Convert, Cancel, Load and FormClosing are wired
        /// to handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RightExportItems));
            pstButton = new System.Windows.Forms.RadioButton();
            msgButton = new System.Windows.Forms.RadioButton();
            mboxButton = new System.Windows.Forms.RadioButton();
            textBox2 = new System.Windows.Forms.TextBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            mhtmlRbtn = new System.Windows.Forms.RadioButton();
            htmlRbtn = new System.Windows.Forms.RadioButton();
            emlRbtn = new System.Windows.Forms.RadioButton();
            groupBox1 = new System.Windows.Forms.GroupBox();
            browsePST = new System.Windows.Forms.Button();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            linkLabel3 = new System.Windows.Forms.LinkLabel();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            label1 = new System.Windows.Forms.Label();
            folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            pstStatus2 = new System.Windows.Forms.LinkLabel();
            pstStatus = new System.Windows.Forms.LinkLabel();
            checkedItemsRbtn = new System.Windows.Forms.RadioButton();
            allItemsRbtn = new System.Windows.Forms.RadioButton();
            selectedItemsRbtn = new System.Windows.Forms.RadioButton();
            ConvertBtn = new System.Windows.Forms.Button();
            cancelBtn = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            searchIpcFolder = new System.Windows.Forms.Panel();
            loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            label5 = new System.Windows.Forms.Label();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            searchIpcFolder.SuspendLayout();
            SuspendLayout();
            // 
            // pstButton
            // 
            pstButton.AutoSize = true;
            pstButton.Checked = true;
            pstButton.Location = new System.Drawing.Point(16, 25);
            pstButton.Name = "pstButton";
            pstButton.Size = new System.Drawing.Size(86, 17);
            pstButton.TabIndex = 0;
            pstButton.TabStop = true;
            pstButton.Text = ".pst File Type";
            pstButton.UseVisualStyleBackColor = true;
            pstButton.CheckedChanged += new System.EventHandler(this.PstButton_CheckedChanged);
            // 
            // msgButton
            // 
            msgButton.AutoSize = true;
            msgButton.Location = new System.Drawing.Point(188, 25);
            msgButton.Name = "msgButton";
            msgButton.Size = new System.Drawing.Size(89, 17);
            msgButton.TabIndex = 3;
            msgButton.Text = ".msg File Type";
            msgButton.UseVisualStyleBackColor = true;
            msgButton.CheckedChanged += new System.EventHandler(this.MsgButton_CheckedChanged);
            // 
            // mboxButton
            // 
            mboxButton.AutoSize = true;
            mboxButton.Location = new System.Drawing.Point(188, 57);
            mboxButton.Name = "mboxButton";
            mboxButton.Size = new System.Drawing.Size(96, 17);
            mboxButton.TabIndex = 5;
            mboxButton.Text = ".mbox File Type";
            mboxButton.UseVisualStyleBackColor = true;
            mboxButton.CheckedChanged += new System.EventHandler(this.MboxButton_CheckedChanged);
            // 
            // textBox2
            // 
            textBox2.Enabled = false;
            textBox2.Location = new System.Drawing.Point(10, 14);
            textBox2.Multiline = true;
            textBox2.Name = "textBox2";
            textBox2.Size = new System.Drawing.Size(373, 27);
            textBox2.TabIndex = 5;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(htmlRbtn);
            groupBox2.Controls.Add(mboxButton);
            groupBox2.Controls.Add(mhtmlRbtn);
            groupBox2.Controls.Add(pstButton);
            groupBox2.Controls.Add(emlRbtn);
            groupBox2.Controls.Add(msgButton);
            groupBox2.Location = new System.Drawing.Point(3, 149);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(470, 84);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            // 
            // mhtmlRbtn
            // 
            mhtmlRbtn.AutoSize = true;
            mhtmlRbtn.Location = new System.Drawing.Point(16, 57);
            mhtmlRbtn.Name = "mhtmlRbtn";
            mhtmlRbtn.Size = new System.Drawing.Size(94, 17);
            mhtmlRbtn.TabIndex = 4;
            mhtmlRbtn.Text = ".mhtml File Type";
            mhtmlRbtn.UseVisualStyleBackColor = true;
            mhtmlRbtn.CheckedChanged += new System.EventHandler(this.MhtmlRbtn_CheckedChanged);
            // 
            // htmlRbtn
            // 
            htmlRbtn.AutoSize = true;
            htmlRbtn.Location = new System.Drawing.Point(339, 57);
            htmlRbtn.Name = "htmlRbtn";
            htmlRbtn.Size = new System.Drawing.Size(95, 17);
            htmlRbtn.TabIndex = 6;
            htmlRbtn.Text = ".html File Type";
            htmlRbtn.UseVisualStyleBackColor = true;
            htmlRbtn.CheckedChanged += new System.EventHandler(this.HtmlRbtn_CheckedChanged);
            // 
            // emlRbtn
            // 
            emlRbtn.AutoSize = true;
            emlRbtn.Location = new System.Drawing.Point(339, 25);
            emlRbtn.Name = "emlRbtn";
            emlRbtn.Size = new System.Drawing.Size(87, 17);
            emlRbtn.TabIndex = 2;
            emlRbtn.Text = ".eml File Type";
            emlRbtn.UseVisualStyleBackColor = true;
            emlRbtn.CheckedChanged += new System.EventHandler(this.EmlRbtn_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(browsePST);
            groupBox1.Controls.Add(textBox2);
            groupBox1.Location = new System.Drawing.Point(3, 26);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(470, 48);
            groupBox1.TabIndex = 12;
            groupBox1.TabStop = false;
            // 
            // browsePST
            // 
            browsePST.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            browsePST.Location = new System.Drawing.Point(389, 14);
            browsePST.Name = "browsePST";
            browsePST.Size = new System.Drawing.Size(75, 27);
            browsePST.TabIndex = 6;
            browsePST.Text = "&Browse...";
            browsePST.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            browsePST.UseVisualStyleBackColor = true;
            browsePST.Click += new System.EventHandler(this.This_BrowsePST_Click);
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            linkLabel2.Location = new System.Drawing.Point(11, 12);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(91, 13);
            linkLabel2.TabIndex = 13;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Destination path :";
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            linkLabel3.Location = new System.Drawing.Point(9, 263);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(40, 13);
            linkLabel3.TabIndex = 16;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "Status :";
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(3, 390);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(470, 18);
            progressBar1.TabIndex = 17;
            // 
            // label1
            // 
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(9, 342);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(458, 35);
            label1.TabIndex = 18;
            // 
            // pstStatus2
            // 
            pstStatus2.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            pstStatus2.Location = new System.Drawing.Point(9, 303);
            pstStatus2.Name = "pstStatus2";
            pstStatus2.Size = new System.Drawing.Size(457, 23);
            pstStatus2.TabIndex = 19;
            pstStatus2.TabStop = true;
            pstStatus2.Text = "Pro";
            // 
            // pstStatus
            // 
            pstStatus.AutoSize = true;
            pstStatus.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            pstStatus.Location = new System.Drawing.Point(12, 137);
            pstStatus.Name = "pstStatus";
            pstStatus.Size = new System.Drawing.Size(82, 13);
            pstStatus.TabIndex = 20;
            pstStatus.TabStop = true;
            pstStatus.Text = "Export Option :";
            // 
            // checkedItemsRbtn
            // 
            checkedItemsRbtn.AutoSize = true;
            checkedItemsRbtn.Location = new System.Drawing.Point(334, 22);
            checkedItemsRbtn.Name = "checkedItemsRbtn";
            checkedItemsRbtn.Size = new System.Drawing.Size(129, 17);
            checkedItemsRbtn.TabIndex = 2;
            checkedItemsRbtn.TabStop = true;
            checkedItemsRbtn.Text = "Checked Items";
            checkedItemsRbtn.UseVisualStyleBackColor = true;
            checkedItemsRbtn.Visible = true;
            checkedItemsRbtn.CheckedChanged += new System.EventHandler(this.CheckedItemsRbtn_CheckedChanged);
            // 
            // allItemsRbtn
            // 
            allItemsRbtn.AutoSize = true;
            allItemsRbtn.Checked = true;
            allItemsRbtn.Location = new System.Drawing.Point(25, 22);
            allItemsRbtn.Name = "allItemsRbtn";
            allItemsRbtn.Size = new System.Drawing.Size(134, 17);
            allItemsRbtn.TabIndex = 1;
            allItemsRbtn.TabStop = true;
            allItemsRbtn.Text = "All Items";
            allItemsRbtn.UseVisualStyleBackColor = true;
            allItemsRbtn.CheckedChanged += new System.EventHandler(this.AllItemsRbtn_CheckedChanged);
            // 
            // selectedItemsRbtn
            // 
            selectedItemsRbtn.AutoSize = true;
            selectedItemsRbtn.Location = new System.Drawing.Point(170, 22);
            selectedItemsRbtn.Name = "selectedItemsRbtn";
            selectedItemsRbtn.Size = new System.Drawing.Size(146, 17);
            selectedItemsRbtn.TabIndex = 0;
            selectedItemsRbtn.Text = "Selected Items";
            selectedItemsRbtn.UseVisualStyleBackColor = true;
            selectedItemsRbtn.CheckedChanged += new System.EventHandler(this.SelectedItemsRbtn_CheckedChanged);
            // 
            // cancelBtn
            // 
            cancelBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            cancelBtn.Location = new System.Drawing.Point(252, 424);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(85, 32);
            cancelBtn.TabIndex = 15;
            cancelBtn.Text = "&Cancel";
            cancelBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += new System.EventHandler(this.This_cancelBtn_Click);
            // 
            // ConvertBtn
            // 
            ConvertBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ConvertBtn.Location = new System.Drawing.Point(138, 424);
            ConvertBtn.Name = "ConvertBtn";
            ConvertBtn.Size = new System.Drawing.Size(106, 32);
            ConvertBtn.TabIndex = 14;
            ConvertBtn.Text = "Start &Convert";
            ConvertBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            ConvertBtn.UseVisualStyleBackColor = true;
            ConvertBtn.Click += new System.EventHandler(this.This_converBtn_Click);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(checkedItemsRbtn);
            groupBox3.Controls.Add(allItemsRbtn);
            groupBox3.Controls.Add(selectedItemsRbtn);
            groupBox3.Location = new System.Drawing.Point(3, 80);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(470, 54);
            groupBox3.TabIndex = 21;
            groupBox3.TabStop = false;
            groupBox3.Text = "Export Options";
            // 
            // searchIpcFolder
            // 
            searchIpcFolder.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            searchIpcFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            searchIpcFolder.Controls.Add(loadingCircle1);
            searchIpcFolder.Controls.Add(label5);
            searchIpcFolder.Location = new System.Drawing.Point(252, 263);
            searchIpcFolder.Name = "searchIpcFolder";
            searchIpcFolder.Size = new System.Drawing.Size(214, 31);
            searchIpcFolder.TabIndex = 22;
            searchIpcFolder.Visible = false;
            // 
            // loadingCircle1
            // 
            loadingCircle1.Active = false;
            loadingCircle1.BackColor = System.Drawing.Color.Transparent;
            loadingCircle1.Color = System.Drawing.Color.DarkGray;
            loadingCircle1.ForeColor = System.Drawing.SystemColors.HotTrack;
            loadingCircle1.InnerCircleRadius = 5;
            loadingCircle1.Location = new System.Drawing.Point(0, 3);
            loadingCircle1.Name = "loadingCircle1";
            loadingCircle1.NumberSpoke = 12;
            loadingCircle1.OuterCircleRadius = 11;
            loadingCircle1.RotationSpeed = 80;
            loadingCircle1.Size = new System.Drawing.Size(37, 24);
            loadingCircle1.SpokeThickness = 2;
            loadingCircle1.StylePreset = LoadingCircle.StylePresets.MacOSX;
            loadingCircle1.TabIndex = 15;
            loadingCircle1.Text = "loadingCircle1";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(38, 7);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(157, 13);
            label5.TabIndex = 0;
            label5.Text = "Please wait...Search Folder...";
            // 
            // RightExportItems
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            ClientSize = new System.Drawing.Size(478, 466);
            Controls.Add(searchIpcFolder);
            Controls.Add(groupBox3);
            Controls.Add(pstStatus);
            Controls.Add(pstStatus2);
            Controls.Add(label1);
            Controls.Add(progressBar1);
            Controls.Add(linkLabel3);
            Controls.Add(cancelBtn);
            Controls.Add(ConvertBtn);
            Controls.Add(linkLabel2);
            Controls.Add(groupBox1);
            Controls.Add(groupBox2);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RightExportItems";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Export Options";
            Load += new System.EventHandler(this.Right_Export_Emails_Load);
            FormClosing += new FormClosingEventHandler(This_Close);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            searchIpcFolder.ResumeLayout(false);
            searchIpcFolder.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// pstButton.Checked is set in InitializeComponent before its CheckedChanged handler is
        /// attached, so that handler never runs at startup. Setting convertFormat here keeps the
        /// field in step with the button that starts checked.
        /// </summary>
        public RightExportItems()
        {
            convertFormat = ".pst";
            destination = "";
            InitializeComponent();
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, and none of the format handlers read
        /// Checked. Each one simply writes its own extension into convertFormat.
        /// </summary>
        private void PstButton_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".pst";
        }

        //convert button click event..
        private void This_converBtn_Click(object sender, EventArgs e)
        {
            // Errors raised while starting the export are shown by the outer catch. Errors inside
            // LoadData are handled there instead, because it runs on another thread.
            try
            {
                convertClickCounter = 0;
                // The export starts only while a format is set and the button still shows its
                // start caption. Any other state makes the button close the form.
                if (convertFormat != "" && ConvertBtn.Text == "Start &Convert")
                {
                    if (destination == "")
                    {
                        // destination is only filled by a successful Browse, so this check forces
                        // the user to pick a folder first.
                        MessageBox.Show("Please select destination path", ProductInfo.pd_title);
                        return;
                    }
                    // The message is only informational and the export still starts. The item
                    // limit itself is applied inside LoadData by comparing SoftwareAs with "full".
                    if (SoftwareAs != "KOLMTOPST")
                    {
                        MessageBox.Show("This is demo version. Please Purchase a license key.", ProductInfo.pd_title);
                    }

                    try
                    {
                        // The worker runs LoadData on a pool thread, so this handler returns at
                        // once. No completion handler is attached, and LoadData restores the UI
                        // itself when it finishes.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += LoadData;
                        worker.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {

                    }
                }
                else
                {
                    // Reached when the caption differs or no format is set; the form is closed
                    // without exporting.
                    this.Close();
                }
            }
            catch (Exception EX)
            {
                MessageBox.Show(EX.Message, ProductInfo.pd_title);
            }

        }

        /// <summary>
        /// Does the whole export on the worker thread. It disables Convert and shows the spinner,
        /// then branches on convertFormat to write PST, loose files or mbox. Afterwards it
        /// re-enables the UI, reports completion and opens destination in the shell, and
        /// ReleaseStore runs on both the normal and the exception path. If OLMFilePath does not
        /// exist, nothing happens and no message is shown.
        /// </summary>
        public void LoadData(object sender, DoWorkEventArgs doWorkEventArgs ){

            // The archive path is checked for existence only; the items themselves come from the
            // reader and FileList.
            if (File.Exists(OLMFilePath))
            {
                try
                {
                    // On the worker this is true, so Invoke runs the block on the UI thread and
                    // waits for it. The else branch covers a direct call from the UI thread.
                    if (ConvertBtn.InvokeRequired)
                    {
                        ConvertBtn.Invoke(new MethodInvoker(delegate {
                            ConvertBtn.Enabled = false;
                            this.searchIpcFolder.Visible = true;
                            this.loadingCircle1.Active = true;
                        }));
                    }
                    else
                    {
                        ConvertBtn.Enabled = false;
                        this.searchIpcFolder.Visible = true;
                        this.loadingCircle1.Active = true;
                    }
                    // An empty FileList skips every branch and goes straight to the completion
                    // message. A null FileList throws here into the outer catch, which only calls
                    // ReleaseStore.
                    if (FileList.Count > 0)
                    {
                        if (convertFormat == ".pst")
                        {
                            // getPSTPath picks a file name that does not exist yet when it can.
                            // CreatePST then creates or opens that file and sets pstStore, which
                            // the folder helpers below depend on.
                            CreatePST(getPSTPath(destination), DestinationStoreName);
                            try
                            {
                                // Brackets, '@', '/' and "%2f" are removed while backslashes are
                                // kept. For example "[Mail]\@Inbox%2fWork" becomes
                                // "Mail\InboxWork", a two-level path.
                                string ImportFolderPath = SelectedFolder;
                                ImportFolderPath = ImportFolderPath.Replace("[", "");
                                ImportFolderPath = ImportFolderPath.Replace("]", "");
                                ImportFolderPath = ImportFolderPath.Replace("@", "");
                                ImportFolderPath = ImportFolderPath.Replace("/", "");
                                ImportFolderPath = ImportFolderPath.Replace("%2f", "");

                                // AddFolder runs first so that missing folders are created with a
                                // container class. The hierarchy walk that follows then finds the
                                // same folders by name and only returns the leaf.
                                AddFolder(ImportFolderPath, "");

                                // Returns the leaf folder, which also lands in the pstFolder
                                // field, and every added item goes there.
                                pstFolder = CreateArchivalHierarchy_Pst(ImportFolderPath);

                                try
                                {

                                    // Emails keep counting across index entries. Each contact,
                                    // appointment, task and note list resets this to 0, so the
                                    // 30-item limit and the progress value restart per list.
                                    int messageCount = 0;
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            pstStatus2.Text = "";
                                            pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + ImportFolderPath + ">>";
                                            pstStatus2.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        pstStatus2.Text = "";
                                        pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + ImportFolderPath + ">>";
                                        pstStatus2.Refresh();
                                    }
                                    messageCount = 0;
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            // The bar is sized to the archive entry count plus 2.
                                            // For example, 100 entries give a maximum of 102, and
                                            // the progress value is the running item count.
                                            progressBar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressBar1.Maximum = FileList.Count + 2;
                                    }

                                    // Select and Export messages
                                    foreach (int index in ExportItemIndex)
                                    {
                                        // The reader turns each index into an info object whose
                                        // messagetype string selects a branch. Email infos
                                        // describe one message, while the other types carry a list
                                        // of items.
                                        OLMMessageInfo messageInfo;
                                        messageInfo = olm.GetMessageInfo(FileList, ExportItemIndex, index);

                                        // Any type other than the five tested strings is skipped
                                        // without a message.
                                        if (messageInfo.messagetype == "Email")
                                        {
                                            // Unless SoftwareAs is "full" in any case, the 31st
                                            // email stops the loop: counts 0 to 29 pass and 30
                                            // does not. This break leaves the whole foreach over
                                            // ExportItemIndex, whereas the same test in the list
                                            // branches only leaves that inner list.
                                            if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                            {
                                                break;
                                            }
                                            var messageObject = olm.GetMapiMessage(messageInfo);
                                            // The MAPI message is written straight into the target
                                            // folder of the open PST.
                                            pstFolder.AddMessage(messageObject);
                                            messageCount++;

                                            if (label1.InvokeRequired)
                                            {
                                                label1.Invoke(new MethodInvoker(delegate {
                                                    progressBar1.Value = messageCount;
                                                    if (messageObject.Subject != null)
                                                    {
                                                        label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                    }
                                                }));
                                            }
                                            else if (messageObject.Subject != null)
                                            {
                                                label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                            }
                                        }

                                        else if (messageInfo.messagetype == "Contact")
                                        {
                                            // Restarting the count also means the next email is
                                            // numbered from 0 again.
                                            messageCount = 0;
                                            if (label1.InvokeRequired)
                                            {
                                                label1.Invoke(new MethodInvoker(delegate {
                                                    // A contact list longer than the bar's maximum
                                                    // raises it to the size of that list; the bar never
                                                    // shrinks below the counts that later items reach.
                                                    progressBar1.Maximum = Math.Max(progressBar1.Maximum, messageInfo.ContactInfo?.Count ?? 0);
                                                }));
                                            }
                                            else
                                            {
                                                progressBar1.Maximum = Math.Max(progressBar1.Maximum, messageInfo.ContactInfo?.Count ?? 0);
                                            }

                                            // A null list counts as empty above and adds nothing
                                            // here.
                                            if (messageInfo.ContactInfo != null)
                                                foreach (var item in messageInfo.ContactInfo)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    // The reader builds a contact from the list item,
                                                    // and AddMapiMessageItem stores it in the same
                                                    // folder as the emails.
                                                    var messageObject = olm.GetContact(item);
                                                    pstFolder.AddMapiMessageItem(messageObject);
                                                    messageCount++;

                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressBar1.Value = messageCount;
                                                        label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                    }
                                                }
                                        }
                                        else if (messageInfo.messagetype == "Appointment")
                                        {
                                            // Appointments, tasks and notes follow the contact
                                            // pattern: the count restarts, a null list adds
                                            // nothing, and each list is cut at 30 items. The bar's
                                            // maximum is not changed for them.
                                            messageCount = 0;

                                            if (messageInfo.appointmentList != null)
                                            {
                                                foreach (var item in messageInfo.appointmentList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetAppointment(item);
                                                    pstFolder.AddMapiMessageItem(messageObject);
                                                    messageCount++;
                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Calendar -" + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressBar1.Value = messageCount;
                                                        label1.Text = "Processed Calendar -" + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                    }
                                                }
                                            }
                                        }
                                        else if (messageInfo.messagetype == "Task")
                                        {
                                            messageCount = 0;
                                            if (messageInfo.taskList != null)
                                            {
                                                foreach (var item in messageInfo.taskList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetTask(item);
                                                    pstFolder.AddMapiMessageItem(messageObject);
                                                    messageCount++;
                                                    if (label1.InvokeRequired)
                                                    {

                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Task -" + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressBar1.Value = messageCount;
                                                        label1.Text = "Processed Task -" + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                    }
                                                }
                                            }
                                        }
                                        else if (messageInfo.messagetype == "Note")
                                        {
                                            messageCount = 0;
                                            if (messageInfo.noteList != null)
                                            {
                                                foreach (var item in messageInfo.noteList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetNote(item);
                                                    pstFolder.AddMapiMessageItem(messageObject);
                                                    messageCount++;

                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Notes - " + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        progressBar1.Value = messageCount;
                                                        label1.Text = "Processed Notes - " + messageCount + " Subject:" + messageObject.Subject + ">>";
                                                    }
                                                }
                                            }
                                        }
                                        // Drops the reference to this entry's info before the next
                                        // index is read.
                                        messageInfo = null;
                                    }
                                }
                                catch (Exception EX)
                                {
                                    // Any exception inside the loop ends the loop for all
                                    // remaining indices. The message is shown on the UI thread,
                                    // and the completion steps still run afterwards.
                                    ConvertBtn.Invoke(new MethodInvoker(delegate { MessageBox.Show(EX.Message, ProductInfo.pd_title); }));
                                }

                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        else if (convertFormat == ".msg" || convertFormat == ".vcf" || convertFormat == ".ics" || convertFormat == ".vcs" || convertFormat == ".eml" || convertFormat == ".html" || convertFormat == ".mhtml")
                        {
                            // Stays empty if path cleaning fails; the outer catch then skips this
                            // branch silently.
                            String DestinationFolderPath = "";
                            try
                            {
                                string EmlFilePath = SelectedFolder;
                                EmlFilePath = EmlFilePath.Replace("[", "");
                                EmlFilePath = EmlFilePath.Replace("]", "");
                                EmlFilePath = EmlFilePath.Replace("@", "");
                                EmlFilePath = EmlFilePath.Replace("/", "");
                                EmlFilePath = EmlFilePath.Replace("%2f", "");

                                // Besides the bracket cleanup, RemoveInvalidPathCharacters also
                                // drops spaces, colons, angle brackets and "AM". The folder is
                                // created before any file is written into it.
                                DestinationFolderPath = destination + "\\" + RemoveInvalidPathCharacters(EmlFilePath);
                                System.IO.Directory.CreateDirectory(DestinationFolderPath);
                                try
                                {
                                    int messageCount = 0;
                                    // Files are numbered by their own count: messageCount restarts
                                    // with each contact list, so it cannot name them.
                                    int fileCount = 0;
                                    // The status text is set on the UI thread through the progress
                                    // bar's Invoke, because both controls belong to the same
                                    // thread.
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            pstStatus2.Text = "";
                                            pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + EmlFilePath + ">>";
                                            pstStatus2.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        pstStatus2.Text = "";
                                        pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + EmlFilePath + ">>";
                                        pstStatus2.Refresh();
                                    }

                                    messageCount = 0;
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            progressBar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressBar1.Maximum = FileList.Count + 2;
                                    }

                                    // Select and Export messages

                                    foreach (int index in ExportItemIndex)
                                    {
                                        OLMMessageInfo messageInfo;
                                        messageInfo = olm.GetMessageInfo(FileList, ExportItemIndex, index);
                                        if (messageInfo.messagetype == "Email")
                                        {
                                            if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                            {
                                                break;
                                            }
                                            var messageObject = olm.GetMapiMessage(messageInfo);

                                            // Each email becomes one file named by the running
                                            // file number, for example 0.msg, 1.msg, 2.msg. The
                                            // save format follows convertFormat, and a format
                                            // without a matching test writes nothing and leaves
                                            // messageCount unchanged.
                                            if (convertFormat == ".msg")
                                            {
                                                messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".msg");
                                                messageCount++;
                                            }
                                            else if (convertFormat == ".eml")
                                            {
                                                messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".eml", SaveOptions.DefaultEml);
                                                messageCount++;
                                            }
                                            else if (convertFormat == ".mhtml")
                                            {
                                                messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".mhtml", SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
                                                messageCount++;
                                            }
                                            else if (convertFormat == ".html")
                                            {
                                                messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".html", SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                                                messageCount++;
                                            }
                                            else if (convertFormat == ".vcs")
                                            {
                                                messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".mhtml", SaveOptions.CreateSaveOptions(MailMessageSaveType.MHtmlFormat));
                                                messageCount++;
                                            }

                                            if (label1.InvokeRequired)
                                            {
                                                label1.Invoke(new MethodInvoker(delegate {
                                                    progressBar1.Value = messageCount;
                                                    if (messageObject.Subject != null)
                                                    {
                                                        label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                    }
                                                }));
                                            }
                                            else if (messageObject.Subject != null)
                                            {
                                                label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                            }
                                        }

                                        else if (messageInfo.messagetype == "Contact")
                                        {
                                            // The contact branch raises the bar maximum as in the
                                            // PST branch, but resets messageCount only when a list
                                            // is present.
                                            if (label1.InvokeRequired)
                                            {
                                                label1.Invoke(new MethodInvoker(delegate {
                                                    progressBar1.Maximum = Math.Max(progressBar1.Maximum, messageInfo.ContactInfo?.Count ?? 0);
                                                }));
                                            }
                                            else
                                            {
                                                progressBar1.Maximum = Math.Max(progressBar1.Maximum, messageInfo.ContactInfo?.Count ?? 0);
                                            }

                                            if (messageInfo.ContactInfo != null)
                                            {
                                                messageCount = 0;
                                                foreach (var item in messageInfo.ContactInfo)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetContact(item);
                                                    // Contacts are saved only for .msg or .vcf. For any
                                                    // other format each contact is built but not
                                                    // written, the count stays at 0, and the whole list
                                                    // is walked.
                                                    if (convertFormat == ".msg")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".msg", ContactSaveFormat.MsgUnicode);
                                                        messageCount++;
                                                    }
                                                    else if (convertFormat == ".vcf")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".vcf", ContactSaveFormat.VCard);
                                                        messageCount++;
                                                    }

                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            // The try inside the invoked block swallows any
                                                            // error from setting the progress value or reading
                                                            // the subject, so one bad item does not stop the
                                                            // export.
                                                            try
                                                            {
                                                                progressBar1.Value = messageCount;
                                                                label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                            }
                                                            catch { }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                        }
                                                        catch { }

                                                    }
                                                }
                                            }
                                        }
                                        else if (messageInfo.messagetype == "Appointment")
                                        {

                                            // The appointment branch does not reset messageCount,
                                            // so the count continues from earlier items. For
                                            // example, after 20 emails a limited run writes only
                                            // 10 appointments, and only the .msg and .ics formats
                                            // write them at all.
                                            if (messageInfo.appointmentList != null)
                                            {
                                                foreach (var item in messageInfo.appointmentList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetAppointment(item);
                                                    if (convertFormat == ".msg")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".msg", AppointmentSaveFormat.Msg);
                                                        messageCount++;
                                                    }
                                                    else if (convertFormat == ".ics")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".ics", AppointmentSaveFormat.Ics);
                                                        messageCount++;
                                                    }
                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            try
                                                            {
                                                                progressBar1.Value = messageCount;
                                                                label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                            }
                                                            catch { }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {

                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                        else if (messageInfo.messagetype == "Task")
                                        {
                                            if (messageInfo.taskList != null)
                                            {
                                                foreach (var item in messageInfo.taskList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetTask(item);
                                                    // Tasks and notes are written only when the format
                                                    // is .msg; otherwise they are built and skipped
                                                    // without advancing the count.
                                                    if (convertFormat == ".msg")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".msg", TaskSaveFormat.Msg);
                                                        messageCount++;
                                                    }

                                                    if (label1.InvokeRequired)
                                                    {

                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            try
                                                            {
                                                                progressBar1.Value = messageCount;
                                                                label1.Text = "Processed Task -" + messageCount;
                                                            }
                                                            catch { }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Task -" + messageCount;
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                        else if (messageInfo.messagetype == "Note")
                                        {
                                            if (messageInfo.noteList != null)
                                            {
                                                foreach (var item in messageInfo.noteList)
                                                {
                                                    if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                                    {
                                                        break;
                                                    }
                                                    var messageObject = olm.GetNote(item);
                                                    if (convertFormat == ".msg")
                                                    {
                                                        messageObject.Save(DestinationFolderPath + "\\" + (fileCount++).ToString() + ".msg", NoteSaveFormat.Msg);
                                                        messageCount++;
                                                    }

                                                    if (label1.InvokeRequired)
                                                    {
                                                        label1.Invoke(new MethodInvoker(delegate {
                                                            try
                                                            {
                                                                progressBar1.Value = messageCount;
                                                                label1.Text = "Processed Notes - " + messageCount;
                                                            }
                                                            catch { }
                                                        }));
                                                    }
                                                    else
                                                    {
                                                        try
                                                        {
                                                            progressBar1.Value = messageCount;
                                                            label1.Text = "Processed Notes - " + messageCount;
                                                        }
                                                        catch { }

                                                    }
                                                }
                                            }
                                        }
                                        messageInfo = null;
                                    }
                                }
                                catch (Exception EX)
                                {
                                    ConvertBtn.Invoke(new MethodInvoker(delegate { MessageBox.Show(EX.Message, ProductInfo.pd_title); }));
                                }

                                // An empty destination folder is removed again.
                                try
                                {
                                    // GetFiles throws if the folder is gone, and the empty catch
                                    // then skips the cleanup.
                                    int fileCount = Directory.GetFiles(DestinationFolderPath, "*.*", SearchOption.AllDirectories).Length;
                                    if (fileCount == 0 && Directory.Exists(DestinationFolderPath))
                                    {
                                        Directory.Delete(DestinationFolderPath);
                                    }
                                }
                                catch { }

                            }
                            catch
                            {

                            }
                        }
                        else if (convertFormat == ".mbox")
                        {
                            // The mbox branch writes every exported email into one file through
                            // one writer, and the writer is disposed only after the loop.
                            String DestinationFolderPath = "";

                            MboxStorageWriter writer = null;
                            String mboxfilename = "";

                            try
                            {
                                string ImportFolderPath = SelectedFolder;
                                ImportFolderPath = ImportFolderPath.Replace("[", "");
                                ImportFolderPath = ImportFolderPath.Replace("]", "");
                                ImportFolderPath = ImportFolderPath.Replace("@", "");
                                ImportFolderPath = ImportFolderPath.Replace("/", "");
                                ImportFolderPath = ImportFolderPath.Replace("%2f", "");

                                DestinationFolderPath = destination + "\\" + ImportFolderPath;

                                System.IO.Directory.CreateDirectory(DestinationFolderPath);
                                // The mbox file is named after the last folder segment. For
                                // example, the cleaned path "Mail\Inbox" gives Inbox.mbox inside
                                // destination\Mail\Inbox.
                                String foldername = new System.IO.DirectoryInfo(DestinationFolderPath).Name;
                                mboxfilename = DestinationFolderPath + "\\" + foldername + ".mbox";
                                writer = new MboxrdStorageWriter(mboxfilename, false);

                                try
                                {
                                    int messageCount = 0;
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            pstStatus2.Text = "";
                                            pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + ImportFolderPath + ">>";
                                            pstStatus2.Refresh();
                                        }));
                                    }
                                    else
                                    {
                                        pstStatus2.Text = "";
                                        pstStatus2.Text = "Please wait..extracting folder and messages from archive.....<<" + ImportFolderPath + ">>";
                                        pstStatus2.Refresh();
                                    }
                                   
                                    messageCount = 0;
                                    if (progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate {
                                            progressBar1.Maximum = FileList.Count + 2;
                                        }));
                                    }
                                    else
                                    {
                                        progressBar1.Maximum = FileList.Count + 2;
                                    }

                                    // Select and Export messages
                                    foreach (int index in ExportItemIndex)
                                    {
                                        // This branch passes the archive entry and its file name
                                        // to the reader, while the other branches pass the index
                                        // list and position.
                                        var entry = FileList[index];
                                        OLMMessageInfo messageInfo;
                                        messageInfo = olm.GetMessageInfo(entry, entry.FileName);
                                        // Only emails reach the mbox file; contacts, appointments,
                                        // tasks and notes are skipped.
                                        if (messageInfo.messagetype == "Email")
                                        {
                                            if (SoftwareAs.ToLower() != "full" && messageCount > 29)
                                            {
                                                break;
                                            }
                                            try
                                            {
                                                var messageObject = olm.GetMapiMessage(messageInfo);
                                                // Each email goes through a temporary .eml file
                                                // named by the current count in tempPath. It is
                                                // reloaded as a MailMessage for the writer and then
                                                // deleted. A failure is swallowed, the count does
                                                // not advance, and the next email reuses the same
                                                // name.
                                                String tempnewfile = tempPath + "\\" + messageCount.ToString() + ".eml";
                                                messageObject.Save(tempnewfile, SaveOptions.DefaultEml);
                                                writer.WriteMessage(MailMessage.Load(tempnewfile));
                                                File.Delete(tempnewfile);
                                                messageCount++;

                                                if (label1.InvokeRequired)
                                                {
                                                    label1.Invoke(new MethodInvoker(delegate {
                                                        progressBar1.Value = messageCount;
                                                        if (messageObject.Subject != null)
                                                        {
                                                            label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                        }
                                                    }));
                                                }
                                                else if (messageObject.Subject != null)
                                                {
                                                    label1.Text = "Processed Messages -" + messageCount + " Subject:" + messageObject.Subject.ToString() + ">>";
                                                }
                                            }
                                            catch
                                            {

                                            }

                                        }
                                        messageInfo = null;
                                    }
                                }
                                catch {

                                }
                                // Disposing the writer finishes and releases the mbox file. An
                                // exception before the writer exists jumps to the outer catch and
                                // skips this call.
                                writer.Dispose();

                            }
                            catch
                            {

                            }


                        }
                    }
                    // The completion block re-enables Convert, clears the bar and status, hides
                    // the spinner and shows a message. It then opens destination with the shell.
                    // The modal message runs on the UI thread, so the worker waits until it is
                    // dismissed.
                    if ( ConvertBtn.InvokeRequired)
                    {
                        ConvertBtn.Invoke(new MethodInvoker(delegate {
                            ConvertBtn.Enabled = true;
                            progressBar1.Value = 0;
                            pstStatus2.Text = "";
                            this.searchIpcFolder.Visible = false;
                            this.loadingCircle1.Active = false;
                            label1.Text = "Processing Completed!";
                            MessageBox.Show("Processing Completed!", ProductInfo.pd_title);
                            System.Diagnostics.Process.Start(destination);
                        }));
                    }                       
                    else
                    {
                        ConvertBtn.Enabled = true;
                        progressBar1.Value = 0;
                        pstStatus2.Text = "";
                        this.searchIpcFolder.Visible = false;
                        this.loadingCircle1.Active = false;
                        label1.Text = "Processing Completed!";
                        MessageBox.Show("Processing Completed!", ProductInfo.pd_title);
                        System.Diagnostics.Process.Start(destination);
                    }
                        
                    // ReleaseStore swallows its own errors, so it is called for every format,
                    // including those that never opened a PST.
                    ReleaseStore();
                }
                catch (Exception EX)
                {
                    ReleaseStore();
                }

            }
        }

        /// <summary>
        /// Removes ':', '&lt;', '&gt;', '/', the text "*.*", the two letters "AM" wherever they
        /// occur, and every space. For example, "Sent Items" becomes "SentItems". Backslashes
        /// survive, so a nested path keeps its levels.
        /// </summary>
        private string RemoveInvalidPathCharacters(string folderPath)
        {
            folderPath = folderPath.Replace(":", "");
            folderPath = folderPath.Replace("<", "");
            folderPath = folderPath.Replace(">", "");
            folderPath = folderPath.Replace(":", "");
            folderPath = folderPath.Replace("/", "");
            // The match is case-sensitive and not limited to whole words, so "AM" is removed
            // wherever those capitals appear.
            folderPath = folderPath.Replace("AM", "");
            folderPath = folderPath.Replace("*.*", "");
            return folderPath.Replace(" ", string.Empty);
        }

        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            // The stream is opened for writing with FileMode.Create, which creates the file or
            // truncates an existing one. The method returns true only after the whole array is
            // written. Any exception, including a null array, is logged to the console and yields
            // false.
            try
            {
                // Open file for reading
                using (System.IO.FileStream _FileStream =
                   new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
                                            System.IO.FileAccess.Write))
                {
                    // Writes a block of bytes to this stream using data from
                    // a byte array.
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);

                    // close file stream
                    _FileStream.Close();
                }

                return true;
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}",
                                  _Exception.ToString());
            }

            // error occured, return false
            return false;
        }

        /// <summary>
        /// Walks the backslash-separated path under the store root and returns the deepest folder
        /// reached, also storing it in pstFolder. A part that fails is swallowed and the walk
        /// continues from the current parent. If the store is missing, the outer catch returns
        /// whatever pstFolder held before.
        /// </summary>
        private FolderInfo CreateArchivalHierarchy_Pst(string path)
        {
            try
            {
                // The path is split on backslashes, and each part is matched by display
                // name under the current folder. A part with no match is added as a new subfolder.
                // If two siblings share a name, the last one enumerated wins.
                string[] subFolders = path.Split('\\');
                // pstStore must already be open, so CreatePST has to run before this method.
                var currentFolder = pstStore.RootFolder;
                foreach (string subFolder in subFolders)
                {
                    if (pstStore != null)
                    {
                        try
                        {
                            var existingSubFolders = currentFolder.EnumerateFolders();
                            bool folderExists = false;
                            foreach (var existingSubFolder in existingSubFolders)
                            {
                                if (existingSubFolder.DisplayName == subFolder)
                                {
                                    folderExists = true;
                                    currentFolder = existingSubFolder;
                                }
                            }
                            // Folders added here get no container class, unlike the folders
                            // AddFolder creates.
                            if (!folderExists)
                            {
                                currentFolder = currentFolder.AddSubFolder(subFolder);
                            }
                        }
                        catch (Exception EX)
                        {

                        }
                    }
                }
                // Assigned only when the whole loop ran, so a failure at the root leaves the field
                // as it was.
                pstFolder = currentFolder;
            }
            catch (Exception EX)
            {
            }

            return pstFolder;
        }

        /// <summary>
        /// Creates a Unicode PST when the path is free, otherwise opens the existing file. The open
        /// store is kept in pstStore for the folder helpers and for ReleaseStore.
        /// </summary>
        public void CreatePST(string Path, string PSTStoreName)
        {
            if (File.Exists(Path) == false)
            {
                pstStore = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
            }
            else
            {
                pstStore = PersonalStorage.FromFile(Path, true);
            }
            // With an empty store name the store keeps its default display name and no predefined
            // folders are made.
            if (PSTStoreName != "")
            {
                pstStore.Store.ChangeDisplayName(PSTStoreName);
                // The predefined folders are created in order inside one try. If one throws, the
                // rest are skipped and the error is ignored.
                try
                {
                    pstStore.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    pstStore.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);
                    pstStore.CreatePredefinedFolder("Junk E-Mail", StandardIpmFolder.JunkEmail);
                    pstStore.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    pstStore.CreatePredefinedFolder("Deleted Items", StandardIpmFolder.DeletedItems);
                    pstStore.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts);
                    pstStore.CreatePredefinedFolder("Files", StandardIpmFolder.Notes);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Disposes the open PST. A null store or a second dispose throws into the empty catch, so
        /// callers may call this at any time.
        /// </summary>
        public void ReleaseStore()
        {
            try
            {
                pstStore.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps FolderType aliases to container class names, then walks the path from the root and
        /// creates each missing part with that class. It returns the root folder's full path, not
        /// the leaf. LoadData calls it with an empty type, so the class is picked from the name of
        /// the first missing part.
        /// </summary>
        public string AddFolder(string folderPath, string FolderType)
        {
            string[] subFolders = folderPath.Split('\\');

            // Aliases map as written: calendar names to IPF.Appointment, contact names to
            // IPF.Contact, task names to IPF.Task and note names to IPF.StickyNote.
            // "IPF.Imap.Journal" and the alias "Contact" map to IPF.Journal. Any other value
            // passes through unchanged.
            if (FolderType == "IPF.Imap.Calendar" || FolderType == "IPF.Note.OutlookHomepage" || FolderType == "Calendar")
            {
                FolderType = "IPF.Appointment";
            }
            else if (FolderType == "IPF.Imap.Contacts" || FolderType == "IPF.Contact.Recipient Cache")
            {
                FolderType = "IPF.Contact";
            }
            else if (FolderType == "IPF.Imap.Tasks" || FolderType == "Tasks")
            {
                FolderType = "IPF.Task";
            }
            else if (FolderType == "IPF.Imap.Notes" || FolderType == "Notes")
            {
                FolderType = "IPF.StickyNote";
            }
            else if (FolderType == "IPF.Imap.Journal" || FolderType == "Contact")
            {
                FolderType = "IPF.Journal";
            }

            // pstStore must already be open; a null store throws here before the loop.
            var currentFolder = pstStore.RootFolder;
            foreach (string subFolder in subFolders)
            {
                if (pstStore != null)
                {
                    try
                    {
                        var existingSubFolders = currentFolder.EnumerateFolders();
                        bool folderExists = false;
                        foreach (var existingSubFolder in existingSubFolders)
                        {
                            if (existingSubFolder.DisplayName == subFolder)
                            {
                                folderExists = true;
                                currentFolder = existingSubFolder;
                            }
                        }
                        if (!folderExists)
                        {
                            // The name-based choice is made once. For a new path "Contacts\Work",
                            // "Contacts" gets IPF.Contact and "Work" then reuses IPF.Contact,
                            // because FolderType is no longer empty.
                            if (FolderType == "")
                            {
                                if (subFolder == "Inbox")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Outbox")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Recoverable Items")
                                {
                                    FolderType = "IPF.Journal";
                                }
                                else if (subFolder == "Sent Items")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Junk E-Mail")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "IPF.Imap.Notes")
                                {
                                    FolderType = "IPF.StickyNote";
                                }
                                else if (subFolder == "Contacts")
                                {
                                    FolderType = "IPF.Contact";
                                }
                                else
                                {
                                    FolderType = "IPF.Note";
                                }
                            }
                            currentFolder = currentFolder.AddSubFolder(subFolder, FolderType);
                        }
                    }
                    catch (Exception EX)
                    {

                    }
                }
            }
            // The return value is the root folder's path, whatever path was added.
            return pstStore.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Reads the file as UTF-8, switching if a byte order mark names another encoding. It
        /// copies every character except NUL into the result, one character at a time, until the
        /// stream reports its end.
        /// </summary>
        private static string ReadAllText(string path)
        {
            StreamReader textStream;
            string value = "";
            char c;
            int i = 0;
            textStream = new StreamReader(path, System.Text.Encoding.UTF8, true);
            do
            {
                c = (char)textStream.Read();
                // NUL characters are skipped; every other character is appended unchanged.
                if (Convert.ToInt32(c) == 0x00) continue;
                else
                    value += c;
                i++;
            }
            while (!textStream.EndOfStream);

            textStream.Close();
            textStream.Dispose();
            return value;
        }

        /// <summary>
        /// Turns HTML into plain text in stages. Line breaks and tabs are flattened, head, script
        /// and style blocks are dropped, and layout tags become tabs, spaces or carriage returns.
        /// All remaining tags are stripped, then a few entities are mapped and other short ones
        /// dropped, and finally long runs of breaks and tabs are shortened.
        /// </summary>
        public static string ConvertHtmlToText(string source)
        {
            // Newlines become spaces first, so the greedy ".*" patterns below can span the whole
            // text. They match from the first opening tag to the last closing tag of the same
            // kind.
            string result = source.Replace("\r", " ");
            result = result.Replace("\n", " ");
            result = result.Replace("\t", string.Empty);

            result = Regex.Replace(result,
                                   @"( )+", " ");

            result = Regex.Replace(result, @"<( )*head([^>])*>", "<head>",
                         RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"(<( )*(/)( )*head( )*>)", "</head>",
                                    RegexOptions.IgnoreCase);

            // After the tags are normalised to "<head>" and "</head>", everything between the
            // first and last pair is removed, including the tags.
            result = Regex.Replace(result, "(<head>).*(</head>)", string.Empty,
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*script([^>])*>", "<script>",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"(<( )*(/)( )*script( )*>)", "</script>",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"(<script>).*(</script>)", string.Empty,
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*style([^>])*>", "<style>",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"(<( )*(/)( )*style( )*>)", "</style>",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, "(<style>).*(</style>)", string.Empty,
                                   RegexOptions.IgnoreCase);

            // Table cells become tabs. br and li become spaces, and div, tr and any tag whose name
            // starts with p become carriage returns.
            result = Regex.Replace(result, @"<( )*td([^>])*>", "\t",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*br( )*>", " ",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*li( )*>", " ",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*div([^>])*>", "\r",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*tr([^>])*>", "\r",
                                    RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"<( )*p([^>])*>", "\r",
                                   RegexOptions.IgnoreCase);

            // Every remaining tag is removed. A '<' with no later '>' stays in the text.
            result = Regex.Replace(result, @"<[^>]*>", string.Empty,
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&bull;", " * ",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&lsaquo;", "<",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&rsaquo;", ">",
                                   RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&trade;", "(tm)",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&frasl;", "/",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&copy;", "(c)",
                                   RegexOptions.IgnoreCase);

            result = Regex.Replace(result, @"&reg;", "(r)",
                                   RegexOptions.IgnoreCase);

            // Any other entity of 2 to 6 characters between '&' and ';' is removed without being
            // replaced. For example, "&amp;" and "&nbsp;" both vanish.
            result = Regex.Replace(result, @"&(.{2,6});", string.Empty,
                                   RegexOptions.IgnoreCase);

            // Each pass collapses the current run of breaks to one and of tabs to four, then
            // lengthens both runs by one. For example, three breaks become one and five tabs
            // become four on the first pass. The loop bound is re-read as the text shrinks.
            string breaks = "\r\r\r";
            string tabs = "\t\t\t\t\t";
            for (int i = 0; i < result.Length; i++)
            {
                result = result.Replace(breaks, "\r");
                result = result.Replace(tabs, "\t\t\t\t");
                breaks += "\r";
                tabs += "\t";
            }

            return result;
        }

        /// <summary>
        /// Replaces every tag with a space using a lazy match. For example, "a&lt;b&gt;c" becomes
        /// "a c".
        /// </summary>
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "<.*?>", " ", RegexOptions.Compiled);
        }
        /// <summary>
        /// Decodes Base64 and reads the bytes as UTF-8. Text that is not valid Base64 throws
        /// FormatException to the caller.
        /// </summary>
        private string DecodeFrom64(string encodedData)
        {
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.UTF8.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// A null cell yields an empty string. Anything else must be an object array whose first
        /// element is returned as text; another type or an empty array throws.
        /// </summary>
        private static string GetCellValue(object CellValue)
        {
            if (CellValue == null)
                return "";
            else
            {
                object[] lst = (object[])CellValue;
                return lst[0].ToString();

            }
        }



        /// <summary>
        /// Searches depth-first and returns the first node in pre-order whose FullPath equals the
        /// path. A child match is returned as soon as it is found, and null means no match at any
        /// depth.
        /// </summary>
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode foundNode = null;

            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                {
                    return node;
                }
                else if (node.Nodes.Count > 0)
                {
                    foundNode = GetNodeFromPath(node.Nodes, path);
                }

                if (foundNode != null)
                {
                    return foundNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns 0 for a null string, because the exception from reading Length is caught.
        /// </summary>
        private int getStringLength(string data)
        {
            int b = 0;
            try
            {
                b = data.Length;
            }
            catch
            { }
            return b;
        }
        #region EventHandler functions
        /// <summary>
        /// A successful pick creates a timestamped subfolder right away and makes it the
        /// destination. Cancelling the dialog leaves the earlier destination unchanged.
        /// </summary>
        private void This_BrowsePST_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // Show the FolderBrowserDialog.
            DialogResult result = fbd.ShowDialog();
            if (result == DialogResult.OK)
            {
                destination = fbd.SelectedPath;
                // The current time in the current culture has colons, spaces and backslashes
                // removed, while '/' and "AM" become '_'. For example, a month/day/year h:mm:ss AM
                // form becomes month_day_yearhmmss_.
                String datetoFolderPath = System.DateTime.Now.ToString();
                datetoFolderPath = datetoFolderPath.Replace(":", "");
                datetoFolderPath = datetoFolderPath.Replace(" ", "");
                datetoFolderPath = datetoFolderPath.Replace("\\", "");
                datetoFolderPath = datetoFolderPath.Replace("/", "_");
                datetoFolderPath = datetoFolderPath.Replace("AM", "_");
                destination = destination + "\\" + datetoFolderPath + "\\";

                System.IO.Directory.CreateDirectory(destination);
                textBox2.Text = destination;
            }
        }


        /// <summary>
        /// Builds destination plus the store name with ".pst". The parameter is not read; only the
        /// destination and DestinationStoreName fields shape the path.
        /// </summary>
        public string getPSTPath(string SelectedFolder)
        {
            String returned_str = "";
            returned_str = destination+"\\" + DestinationStoreName + ".pst";
            // When that file already exists, a timestamp is appended with colons, backslashes, '/'
            // and "AM" removed and spaces kept. This usually gives a new file for a second export
            // into the same folder.
            if (File.Exists(returned_str))
            {
                System.DateTime dateTime = System.DateTime.Now;
                String datetoFolderPath = dateTime.ToString();
                datetoFolderPath = datetoFolderPath.Replace(":", "");
                datetoFolderPath = datetoFolderPath.Replace("\\", "");
                datetoFolderPath = datetoFolderPath.Replace("/", "");
                datetoFolderPath = datetoFolderPath.Replace("AM", "");
                returned_str = destination + "\\" + DestinationStoreName + datetoFolderPath + ".pst"; 
            }
            return returned_str;
        }

        /// <summary>
        /// Like the PST handler, this runs on check and uncheck and writes its extension either
        /// way.
        /// </summary>
        private void MsgButton_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".msg";
        }

        private void MboxButton_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".mbox";
        }

        private void EmlRbtn_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".eml";
        }

        private void HtmlRbtn_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".html";
        }

        private void MhtmlRbtn_CheckedChanged(object sender, EventArgs e)
        {
            convertFormat = ".mhtml";
        }

        //cancel button click..
        private void This_cancelBtn_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms. After confirming, the handler flags the
            // cancel, suspends the tracked thread if it reads Running, swallows any error from
            // that, and closes the form.
            DialogResult result = MessageBox.Show("Are you sure to Cancel conversion process.. Converted files wil not save properly..!", "Export", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                convertClickCounter = 1;
                try
                {
                    // ThreadState is compared by its string name, so only a state of exactly
                    // Running matches.
                    if (thread.ThreadState.ToString() == (ThreadState.Running).ToString() && thread != null)
                    {
                        thread.Suspend();
                        ts = null;
                    }
                }                                
                catch
                {
                }
                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close, including the one the cancel button triggers. It repeats the
        /// suspend check and ignores any exception.
        /// </summary>
        private void This_Close(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (thread.ThreadState.ToString() == (ThreadState.Running).ToString() && thread != null)
                {
                    thread.Suspend();
                    ts = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wired to the "All Items" button: it resets the export list to every index in FileList.
        /// </summary>
        private void AllItemsRbtn_CheckedChanged(object sender, EventArgs e)
        {
            // FileList is enumerated only to count it, giving 0 to Count-1. For example, three
            // entries give [0, 1, 2]. A null FileList throws here, and the handler also runs when
            // the button is unchecked.
            List<int> allItems = new List<int>();
            int itemIndex = 0;
            foreach (ArchiveFileInfo fileInfo in FileList)
            {
                allItems.Add(itemIndex);
                itemIndex++;
            }
            ExportItemIndex = allItems;
        }

        /// <summary>
        /// Wired to the "Selected Items" button: it exports only the rows selected in the list view.
        /// Indices are view positions and are used directly as FileList indices.
        /// </summary>
        private void SelectedItemsRbtn_CheckedChanged(object sender, EventArgs e)
        {
            List<int> selectedItems = new List<int>();
            foreach (object selectedIndex in objectListView1.SelectedIndices)
            {
                // Each selected index is parsed back from its text form into an int.
                selectedItems.Add(int.Parse(selectedIndex.ToString()));
            }
            ExportItemIndex = selectedItems;
        }

        /// <summary>
        /// Builds the export list from the checked rows. Each row must be a clsMessageHeader, and
        /// its no field is used as the FileList index, so the order follows CheckedObjects.
        /// </summary>
        private void CheckedItemsRbtn_CheckedChanged(object sender, EventArgs e)
        {
            List<int> checkedItems = new List<int>();
            foreach (clsMessageHeader header in objectListView1.CheckedObjects)
            {
                // The field no is converted through its text form, so any value that does not
                // parse as an int throws.
                checkedItems.Add(int.Parse(header.no.ToString()));
            }
            ExportItemIndex = checkedItems;
        }
        #endregion

        /// <summary>
        /// Rebuilds the default all-items list because the All Items button starts checked without
        /// its handler having run. It then creates the reader that LoadData needs, so all archive
        /// properties must be set before the form is shown.
        /// </summary>
        private void Right_Export_Emails_Load(object sender, EventArgs e)
        {
            List<int> allItems = new List<int>();
            int itemIndex = 0;
            if (FileList != null)
            {
                foreach (ArchiveFileInfo a in FileList)
                {
                    allItems.Add(itemIndex);
                    itemIndex++;
                }
            }
            ExportItemIndex = allItems;

            // The reader is given the temp path, the file and folder info lists and the zip
            // extractor, in that order. Each call copies a property value as it stands at load
            // time.
            olm = new ArchiveReader();
            olm.SetTempPath(tempPath); 
            olm.SetFileInfo(olmfileInfo);
            olm.SetFolderInfo(olmfolderInfo);
            olm.SetZipFile(zipfile);
        }
    }
}
