#pragma warning disable

using BrightIdeasSoftware;
using MRG.Controls.UI;
using System.Windows.Forms;

namespace GardeLin
{
    public partial class SaveData : Form
    {
        private void InitializeControls()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveData));
            this.txt_tran = new System.Windows.Forms.TextBox();
            this.dataKindGroupBox = new System.Windows.Forms.GroupBox();
            this.contactsRadioButton = new System.Windows.Forms.RadioButton();
            this.mailRadioButton = new System.Windows.Forms.RadioButton();
            this.junkMailRadioButton = new System.Windows.Forms.RadioButton();
            this.calendarRadioButton = new System.Windows.Forms.RadioButton();
            this.fourthModeRadioButton = new System.Windows.Forms.RadioButton();
            this.tasksRadioButton = new System.Windows.Forms.RadioButton();
            this.notesRadioButton = new System.Windows.Forms.RadioButton();
            this.secondCalendarRadioButton = new System.Windows.Forms.RadioButton();
            this.allDataRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.conversion_link = new System.Windows.Forms.LinkLabel();
            this.exportButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pbProgressData = new System.Windows.Forms.ProgressBar();
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.folderBrowserDialogMail = new System.Windows.Forms.FolderBrowserDialog();
            this.link_ClickHereToView = new System.Windows.Forms.LinkLabel();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.imgListImages = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.supportLinkLabel = new System.Windows.Forms.LinkLabel();
            this.checkBoxOverride = new System.Windows.Forms.CheckBox();
            this.labelNoOfMails = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.mailCountComboBox = new System.Windows.Forms.ComboBox();
            this.mailCountLabel = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.loadingPanel = new System.Windows.Forms.Panel();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.label3 = new System.Windows.Forms.Label();
            this.dateRangeGroupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxAdvFilter = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.exportOptionListView = new BrightIdeasSoftware.FastObjectListView();
            this.FolderName = new BrightIdeasSoftware.OLVColumn();
            this.statusColumn = new BrightIdeasSoftware.OLVColumn();
            this.dataKindGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            this.dateRangeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionListView)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_tran
            // 
            this.txt_tran.Enabled = false;
            this.txt_tran.Location = new System.Drawing.Point(11, 17);
            this.txt_tran.Multiline = true;
            this.txt_tran.Name = ResourceStrings.LookupTable.GetString(0);
            this.txt_tran.Size = new System.Drawing.Size(383, 24);
            this.txt_tran.TabIndex = 5;
            // 
            // dataKindGroupBox
            // 
            this.dataKindGroupBox.Controls.Add(this.contactsRadioButton);
            this.dataKindGroupBox.Controls.Add(this.mailRadioButton);
            this.dataKindGroupBox.Controls.Add(this.junkMailRadioButton);
            this.dataKindGroupBox.Controls.Add(this.calendarRadioButton);
            this.dataKindGroupBox.Controls.Add(this.fourthModeRadioButton);
            this.dataKindGroupBox.Controls.Add(this.tasksRadioButton);
            this.dataKindGroupBox.Controls.Add(this.notesRadioButton);
            this.dataKindGroupBox.Controls.Add(this.secondCalendarRadioButton);
            this.dataKindGroupBox.Controls.Add(this.allDataRadioButton);
            this.dataKindGroupBox.Location = new System.Drawing.Point(367, 9);
            this.dataKindGroupBox.Name = ResourceStrings.LookupTable.GetString(20);
            this.dataKindGroupBox.Size = new System.Drawing.Size(51, 10);
            this.dataKindGroupBox.TabIndex = 7;
            this.dataKindGroupBox.TabStop = false;
            this.dataKindGroupBox.Visible = false;
            this.dataKindGroupBox.Enter += new System.EventHandler(this.OnDataKindGroupEnter);
            // 
            // contactsRadioButton
            // 
            this.contactsRadioButton.AutoSize = true;
            this.contactsRadioButton.Location = new System.Drawing.Point(373, 50);
            this.contactsRadioButton.Name = ResourceStrings.LookupTable.GetString(42);
            this.contactsRadioButton.Size = new System.Drawing.Size(86, 17);
            this.contactsRadioButton.TabIndex = 9;
            this.contactsRadioButton.TabStop = true;
            this.contactsRadioButton.Text = ResourceStrings.LookupTable.GetString(70);
            this.contactsRadioButton.UseVisualStyleBackColor = true;
            this.contactsRadioButton.CheckedChanged += new System.EventHandler(this.OnContactsModeChecked);
            // 
            // mailRadioButton
            // 
            this.mailRadioButton.AutoSize = true;
            this.mailRadioButton.Location = new System.Drawing.Point(186, 81);
            this.mailRadioButton.Name = ResourceStrings.LookupTable.GetString(96);
            this.mailRadioButton.Size = new System.Drawing.Size(86, 17);
            this.mailRadioButton.TabIndex = 8;
            this.mailRadioButton.TabStop = true;
            this.mailRadioButton.Text = ResourceStrings.LookupTable.GetString(124);
            this.mailRadioButton.UseVisualStyleBackColor = true;
            this.mailRadioButton.CheckedChanged += new System.EventHandler(this.OnMailModeChecked);
            // 
            // junkMailRadioButton
            // 
            this.junkMailRadioButton.AutoSize = true;
            this.junkMailRadioButton.Location = new System.Drawing.Point(11, 82);
            this.junkMailRadioButton.Name = ResourceStrings.LookupTable.GetString(152);
            this.junkMailRadioButton.Size = new System.Drawing.Size(93, 17);
            this.junkMailRadioButton.TabIndex = 7;
            this.junkMailRadioButton.TabStop = true;
            this.junkMailRadioButton.Text = ResourceStrings.LookupTable.GetString(180);
            this.junkMailRadioButton.UseVisualStyleBackColor = true;
            this.junkMailRadioButton.CheckedChanged += new System.EventHandler(this.OnJunkMailModeChecked);
            // 
            // calendarRadioButton
            // 
            this.calendarRadioButton.AutoSize = true;
            this.calendarRadioButton.Location = new System.Drawing.Point(373, 81);
            this.calendarRadioButton.Name = ResourceStrings.LookupTable.GetString(210);
            this.calendarRadioButton.Size = new System.Drawing.Size(96, 17);
            this.calendarRadioButton.TabIndex = 6;
            this.calendarRadioButton.TabStop = true;
            this.calendarRadioButton.Text = ResourceStrings.LookupTable.GetString(238);
            this.calendarRadioButton.UseVisualStyleBackColor = true;
            this.calendarRadioButton.CheckedChanged += new System.EventHandler(this.OnCalendarModeChecked);
            // 
            // fourthModeRadioButton
            // 
            this.fourthModeRadioButton.AutoSize = true;
            this.fourthModeRadioButton.Location = new System.Drawing.Point(373, 22);
            this.fourthModeRadioButton.Name = ResourceStrings.LookupTable.GetString(266);
            this.fourthModeRadioButton.Size = new System.Drawing.Size(94, 17);
            this.fourthModeRadioButton.TabIndex = 5;
            this.fourthModeRadioButton.TabStop = true;
            this.fourthModeRadioButton.Text = ResourceStrings.LookupTable.GetString(294);
            this.fourthModeRadioButton.UseVisualStyleBackColor = true;
            this.fourthModeRadioButton.CheckedChanged += new System.EventHandler(this.OnFourthModeChecked);
            // 
            // tasksRadioButton
            // 
            this.tasksRadioButton.AutoSize = true;
            this.tasksRadioButton.Location = new System.Drawing.Point(184, 50);
            this.tasksRadioButton.Name = ResourceStrings.LookupTable.GetString(322);
            this.tasksRadioButton.Size = new System.Drawing.Size(95, 17);
            this.tasksRadioButton.TabIndex = 4;
            this.tasksRadioButton.TabStop = true;
            this.tasksRadioButton.Text = ResourceStrings.LookupTable.GetString(350);
            this.tasksRadioButton.UseVisualStyleBackColor = true;
            this.tasksRadioButton.CheckedChanged += new System.EventHandler(this.OnTaskModeChecked);
            // 
            // notesRadioButton
            // 
            this.notesRadioButton.AutoSize = true;
            this.notesRadioButton.Location = new System.Drawing.Point(11, 50);
            this.notesRadioButton.Name = ResourceStrings.LookupTable.GetString(378);
            this.notesRadioButton.Size = new System.Drawing.Size(89, 17);
            this.notesRadioButton.TabIndex = 3;
            this.notesRadioButton.TabStop = true;
            this.notesRadioButton.Text = ResourceStrings.LookupTable.GetString(406);
            this.notesRadioButton.UseVisualStyleBackColor = true;
            this.notesRadioButton.CheckedChanged += new System.EventHandler(this.OnNoteModeChecked);
            // 
            // secondCalendarRadioButton
            // 
            this.secondCalendarRadioButton.AutoSize = true;
            this.secondCalendarRadioButton.Location = new System.Drawing.Point(184, 20);
            this.secondCalendarRadioButton.Name = ResourceStrings.LookupTable.GetString(432);
            this.secondCalendarRadioButton.Size = new System.Drawing.Size(87, 17);
            this.secondCalendarRadioButton.TabIndex = 2;
            this.secondCalendarRadioButton.TabStop = true;
            this.secondCalendarRadioButton.Text = ResourceStrings.LookupTable.GetString(460);
            this.secondCalendarRadioButton.UseVisualStyleBackColor = true;
            this.secondCalendarRadioButton.CheckedChanged += new System.EventHandler(this.OnCalendarModeSelected);
            // 
            // allDataRadioButton
            // 
            this.allDataRadioButton.AutoSize = true;
            this.allDataRadioButton.Checked = true;
            this.allDataRadioButton.Location = new System.Drawing.Point(10, 19);
            this.allDataRadioButton.Name = ResourceStrings.LookupTable.GetString(486);
            this.allDataRadioButton.Size = new System.Drawing.Size(86, 17);
            this.allDataRadioButton.TabIndex = 1;
            this.allDataRadioButton.TabStop = true;
            this.allDataRadioButton.Text = ResourceStrings.LookupTable.GetString(514);
            this.allDataRadioButton.UseVisualStyleBackColor = true;
            this.allDataRadioButton.CheckedChanged += new System.EventHandler(this.OnAllModeChecked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_browse);
            this.groupBox1.Controls.Add(this.txt_tran);
            this.groupBox1.Location = new System.Drawing.Point(211, 28);
            this.groupBox1.Name = ResourceStrings.LookupTable.GetString(540);
            this.groupBox1.Size = new System.Drawing.Size(481, 52);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // btn_browse
            // 
            this.btn_browse.Location = new System.Drawing.Point(400, 14);
            this.btn_browse.Name = ResourceStrings.LookupTable.GetString(562);
            this.btn_browse.Size = new System.Drawing.Size(75, 27);
            this.btn_browse.TabIndex = 6;
            this.btn_browse.Text = ResourceStrings.LookupTable.GetString(580);
            this.btn_browse.UseVisualStyleBackColor = true;
            this.btn_browse.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // conversion_link
            // 
            this.conversion_link.AutoSize = true;
            this.conversion_link.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.conversion_link.Location = new System.Drawing.Point(211, 9);
            this.conversion_link.Name = ResourceStrings.LookupTable.GetString(596);
            this.conversion_link.Size = new System.Drawing.Size(119, 13);
            this.conversion_link.TabIndex = 13;
            this.conversion_link.TabStop = true;
            this.conversion_link.Text = ResourceStrings.LookupTable.GetString(620);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(267, 494);
            this.exportButton.Name = ResourceStrings.LookupTable.GetString(670);
            this.exportButton.Size = new System.Drawing.Size(120, 32);
            this.exportButton.TabIndex = 14;
            this.exportButton.Text = ResourceStrings.LookupTable.GetString(688);
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(393, 494);
            this.cancelButton.Name = ResourceStrings.LookupTable.GetString(714);
            this.cancelButton.Size = new System.Drawing.Size(85, 32);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = ResourceStrings.LookupTable.GetString(732);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // pbProgressData
            // 
            this.pbProgressData.Location = new System.Drawing.Point(211, 463);
            this.pbProgressData.Name = ResourceStrings.LookupTable.GetString(748);
            this.pbProgressData.Size = new System.Drawing.Size(484, 22);
            this.pbProgressData.TabIndex = 17;
            // 
            // lblProgressStatus
            // 
            this.lblProgressStatus.Font = new System.Drawing.Font(ResourceStrings.LookupTable.GetString(776), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressStatus.Location = new System.Drawing.Point(7, 51);
            this.lblProgressStatus.Name = ResourceStrings.LookupTable.GetString(788);
            this.lblProgressStatus.Size = new System.Drawing.Size(470, 22);
            this.lblProgressStatus.TabIndex = 18;
            this.lblProgressStatus.Click += new System.EventHandler(this.OnStatusLabelClick);
            // 
            // link_ClickHereToView
            // 
            this.link_ClickHereToView.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.link_ClickHereToView.Location = new System.Drawing.Point(7, 22);
            this.link_ClickHereToView.Name = ResourceStrings.LookupTable.GetString(804);
            this.link_ClickHereToView.Size = new System.Drawing.Size(470, 22);
            this.link_ClickHereToView.TabIndex = 19;
            this.link_ClickHereToView.TabStop = true;
            this.link_ClickHereToView.Text = ResourceStrings.LookupTable.GetString(828);
            // 
            // folderTreeView
            // 
            this.folderTreeView.CheckBoxes = true;
            this.folderTreeView.FullRowSelect = true;
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.imgListImages;
            this.folderTreeView.Location = new System.Drawing.Point(3, 3);
            this.folderTreeView.Name = ResourceStrings.LookupTable.GetString(838);
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(198, 527);
            this.folderTreeView.TabIndex = 20;
            this.folderTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeAfterCheck);
            // 
            // imgListImages
            // 
            this.imgListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(ResourceStrings.LookupTable.GetString(860))));
            this.imgListImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListImages.Images.SetKeyName(0, ResourceStrings.LookupTable.GetString(908));
            this.imgListImages.Images.SetKeyName(1, ResourceStrings.LookupTable.GetString(928));
            this.imgListImages.Images.SetKeyName(2, ResourceStrings.LookupTable.GetString(956));
            this.imgListImages.Images.SetKeyName(3, ResourceStrings.LookupTable.GetString(984));
            this.imgListImages.Images.SetKeyName(4, ResourceStrings.LookupTable.GetString(1010));
            this.imgListImages.Images.SetKeyName(5, ResourceStrings.LookupTable.GetString(1032));
            this.imgListImages.Images.SetKeyName(6, ResourceStrings.LookupTable.GetString(1054));
            this.imgListImages.Images.SetKeyName(7, ResourceStrings.LookupTable.GetString(1080));
            this.imgListImages.Images.SetKeyName(8, ResourceStrings.LookupTable.GetString(1108));
            this.imgListImages.Images.SetKeyName(9, ResourceStrings.LookupTable.GetString(1130));
            this.imgListImages.Images.SetKeyName(10, ResourceStrings.LookupTable.GetString(1150));
            // 
            // statusStrip2
            // 
            this.statusStrip2.Location = new System.Drawing.Point(0, 531);
            this.statusStrip2.Name = ResourceStrings.LookupTable.GetString(1178);
            this.statusStrip2.Size = new System.Drawing.Size(701, 22);
            this.statusStrip2.TabIndex = 21;
            this.statusStrip2.Text = ResourceStrings.LookupTable.GetString(1178);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Location = new System.Drawing.Point(204, 0);
            this.panel1.Name = ResourceStrings.LookupTable.GetString(1206);
            this.panel1.Size = new System.Drawing.Size(1, 529);
            this.panel1.TabIndex = 22;
            // 
            // supportLinkLabel
            // 
            this.supportLinkLabel.AutoSize = true;
            this.supportLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.supportLinkLabel.Location = new System.Drawing.Point(211, 87);
            this.supportLinkLabel.Name = ResourceStrings.LookupTable.GetString(1222);
            this.supportLinkLabel.Size = new System.Drawing.Size(82, 13);
            this.supportLinkLabel.TabIndex = 23;
            this.supportLinkLabel.TabStop = true;
            this.supportLinkLabel.Text = ResourceStrings.LookupTable.GetString(1246);
            // 
            // checkBoxOverride
            // 
            this.checkBoxOverride.AutoSize = true;
            this.checkBoxOverride.Location = new System.Drawing.Point(6, 0);
            this.checkBoxOverride.Name = ResourceStrings.LookupTable.GetString(1282);
            this.checkBoxOverride.Size = new System.Drawing.Size(70, 17);
            this.checkBoxOverride.TabIndex = 24;
            this.checkBoxOverride.Text = ResourceStrings.LookupTable.GetString(1296);
            this.checkBoxOverride.UseVisualStyleBackColor = true;
            // 
            // labelNoOfMails
            // 
            this.labelNoOfMails.AutoSize = true;
            this.labelNoOfMails.Location = new System.Drawing.Point(206, 27);
            this.labelNoOfMails.Name = ResourceStrings.LookupTable.GetString(1318);
            this.labelNoOfMails.Size = new System.Drawing.Size(22, 13);
            this.labelNoOfMails.TabIndex = 26;
            this.labelNoOfMails.Text = ResourceStrings.LookupTable.GetString(1334);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.splitFilesCheckBox);
            this.groupBox2.Controls.Add(this.mailCountComboBox);
            this.groupBox2.Controls.Add(this.mailCountLabel);
            this.groupBox2.Controls.Add(this.checkBoxOverride);
            this.groupBox2.Controls.Add(this.labelNoOfMails);
            this.groupBox2.Location = new System.Drawing.Point(211, 250);
            this.groupBox2.Name = ResourceStrings.LookupTable.GetString(1342);
            this.groupBox2.Size = new System.Drawing.Size(478, 55);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            // 
            // splitFilesCheckBox
            // 
            this.splitFilesCheckBox.AutoSize = true;
            this.splitFilesCheckBox.Location = new System.Drawing.Point(287, 19);
            this.splitFilesCheckBox.Name = ResourceStrings.LookupTable.GetString(1364);
            this.splitFilesCheckBox.Size = new System.Drawing.Size(182, 17);
            this.splitFilesCheckBox.TabIndex = 4;
            this.splitFilesCheckBox.Text = ResourceStrings.LookupTable.GetString(1386);
            this.splitFilesCheckBox.UseVisualStyleBackColor = true;
            this.splitFilesCheckBox.Visible = false;
            // 
            // mailCountComboBox
            // 
            this.mailCountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mailCountComboBox.FormattingEnabled = true;
            this.mailCountComboBox.Items.AddRange(new object[] {
            ResourceStrings.LookupTable.GetString(1454),
            ResourceStrings.LookupTable.GetString(1460),
            ResourceStrings.LookupTable.GetString(1466),
            ResourceStrings.LookupTable.GetString(1472),
            ResourceStrings.LookupTable.GetString(1478),
            ResourceStrings.LookupTable.GetString(1484),
            ResourceStrings.LookupTable.GetString(1490),
            ResourceStrings.LookupTable.GetString(1496),
            ResourceStrings.LookupTable.GetString(1502),
            ResourceStrings.LookupTable.GetString(1508),
            ResourceStrings.LookupTable.GetString(1516),
            ResourceStrings.LookupTable.GetString(1524),
            ResourceStrings.LookupTable.GetString(1532)});
            this.mailCountComboBox.Location = new System.Drawing.Point(138, 23);
            this.mailCountComboBox.Name = ResourceStrings.LookupTable.GetString(1540);
            this.mailCountComboBox.Size = new System.Drawing.Size(60, 21);
            this.mailCountComboBox.TabIndex = 28;
            // 
            // mailCountLabel
            // 
            this.mailCountLabel.AutoSize = true;
            this.mailCountLabel.Location = new System.Drawing.Point(60, 27);
            this.mailCountLabel.Name = ResourceStrings.LookupTable.GetString(1568);
            this.mailCountLabel.Size = new System.Drawing.Size(76, 13);
            this.mailCountLabel.TabIndex = 27;
            this.mailCountLabel.Text = ResourceStrings.LookupTable.GetString(1584);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.link_ClickHereToView);
            this.groupBox4.Controls.Add(this.lblProgressStatus);
            this.groupBox4.Location = new System.Drawing.Point(212, 375);
            this.groupBox4.Name = ResourceStrings.LookupTable.GetString(1618);
            this.groupBox4.Size = new System.Drawing.Size(484, 83);
            this.groupBox4.TabIndex = 29;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = ResourceStrings.LookupTable.GetString(1640);
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.loadingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loadingPanel.Controls.Add(this.loadingCircle1);
            this.loadingPanel.Controls.Add(this.label3);
            this.loadingPanel.Location = new System.Drawing.Point(482, 495);
            this.loadingPanel.Name = ResourceStrings.LookupTable.GetString(1670);
            this.loadingPanel.Size = new System.Drawing.Size(214, 31);
            this.loadingPanel.TabIndex = 20;
            this.loadingPanel.Visible = false;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle1.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new System.Drawing.Point(0, 3);
            this.loadingCircle1.Name = ResourceStrings.LookupTable.GetString(1702);
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 80;
            this.loadingCircle1.Size = new System.Drawing.Size(37, 24);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 15;
            this.loadingCircle1.Text = ResourceStrings.LookupTable.GetString(1702);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(40, 8);
            this.label3.Name = ResourceStrings.LookupTable.GetString(1732);
            this.label3.Size = new System.Drawing.Size(157, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = ResourceStrings.LookupTable.GetString(1762);
            // 
            // dateRangeGroupBox
            // 
            this.dateRangeGroupBox.Controls.Add(this.checkBoxAdvFilter);
            this.dateRangeGroupBox.Controls.Add(this.label2);
            this.dateRangeGroupBox.Controls.Add(this.label1);
            this.dateRangeGroupBox.Controls.Add(this.dateTimePicker1);
            this.dateRangeGroupBox.Controls.Add(this.dateTimePicker2);
            this.dateRangeGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dateRangeGroupBox.Location = new System.Drawing.Point(210, 311);
            this.dateRangeGroupBox.Name = ResourceStrings.LookupTable.GetString(1830);
            this.dateRangeGroupBox.Size = new System.Drawing.Size(483, 60);
            this.dateRangeGroupBox.TabIndex = 30;
            this.dateRangeGroupBox.TabStop = false;
            // 
            // checkBoxAdvFilter
            // 
            this.checkBoxAdvFilter.AutoSize = true;
            this.checkBoxAdvFilter.Location = new System.Drawing.Point(7, 0);
            this.checkBoxAdvFilter.Name = ResourceStrings.LookupTable.GetString(1852);
            this.checkBoxAdvFilter.Size = new System.Drawing.Size(108, 17);
            this.checkBoxAdvFilter.TabIndex = 4;
            this.checkBoxAdvFilter.Text = ResourceStrings.LookupTable.GetString(1874);
            this.checkBoxAdvFilter.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(238, 29);
            this.label2.Name = ResourceStrings.LookupTable.GetString(1912);
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = ResourceStrings.LookupTable.GetString(1928);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 29);
            this.label1.Name = ResourceStrings.LookupTable.GetString(1948);
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = ResourceStrings.LookupTable.GetString(1964);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(292, 26);
            this.dateTimePicker1.Name = ResourceStrings.LookupTable.GetString(1988);
            this.dateTimePicker1.Size = new System.Drawing.Size(185, 20);
            this.dateTimePicker1.TabIndex = 1;
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(55, 26);
            this.dateTimePicker2.Name = ResourceStrings.LookupTable.GetString(2022);
            this.dateTimePicker2.Size = new System.Drawing.Size(183, 20);
            this.dateTimePicker2.TabIndex = 0;
            // 
            // exportOptionListView
            // 
            this.exportOptionListView.AllColumns.Add(this.FolderName);
            this.exportOptionListView.AllColumns.Add(this.statusColumn);
            this.exportOptionListView.AllowColumnReorder = true;
            this.exportOptionListView.AllowDrop = true;
            this.exportOptionListView.CellEditUseWholeCell = false;
            this.exportOptionListView.CheckBoxes = true;
            this.exportOptionListView.CheckedAspectName = ResourceStrings.LookupTable.GetString(2056);
            this.exportOptionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FolderName,
            this.statusColumn});
            this.exportOptionListView.Cursor = System.Windows.Forms.Cursors.Default;
            this.exportOptionListView.FullRowSelect = true;
            this.exportOptionListView.GridLines = true;
            this.exportOptionListView.HeaderUsesThemes = true;
            this.exportOptionListView.HeaderWordWrap = true;
            this.exportOptionListView.HideSelection = false;
            this.exportOptionListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.exportOptionListView.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.exportOptionListView.IncludeColumnHeadersInCopy = true;
            this.exportOptionListView.Location = new System.Drawing.Point(212, 106);
            this.exportOptionListView.Name = ResourceStrings.LookupTable.GetString(2082);
            this.exportOptionListView.ShowGroups = false;
            this.exportOptionListView.ShowImagesOnSubItems = true;
            this.exportOptionListView.Size = new System.Drawing.Size(481, 137);
            this.exportOptionListView.TabIndex = 31;
            this.exportOptionListView.UseCompatibleStateImageBehavior = false;
            this.exportOptionListView.UseSubItemCheckBoxes = true;
            this.exportOptionListView.View = System.Windows.Forms.View.Details;
            this.exportOptionListView.VirtualMode = true;
            this.exportOptionListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnExportItemChecked);
            this.exportOptionListView.SelectedIndexChanged += new System.EventHandler(this.OnExportItemSelected);
            // 
            // FolderName
            // 
            this.FolderName.AspectName = ResourceStrings.LookupTable.GetString(2116);
            this.FolderName.ButtonMaxWidth = 222;
            this.FolderName.Groupable = false;
            this.FolderName.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            this.FolderName.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.FolderName.Text = ResourceStrings.LookupTable.GetString(2144);
            this.FolderName.Width = 100;
            // 
            // statusColumn
            // 
            this.statusColumn.AspectName = ResourceStrings.LookupTable.GetString(2174);
            this.statusColumn.FillsFreeSpace = true;
            this.statusColumn.Text = ResourceStrings.LookupTable.GetString(2198);
            this.statusColumn.Width = 160;
            // 
            // SaveData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(701, 553);
            this.Controls.Add(this.exportOptionListView);
            this.Controls.Add(this.dateRangeGroupBox);
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.supportLinkLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.pbProgressData);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.exportButton);
            this.Controls.Add(this.conversion_link);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dataKindGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.LookupTable.GetString(2224))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings.LookupTable.GetString(2248);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceStrings.LookupTable.GetString(2268);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.dataKindGroupBox.ResumeLayout(false);
            this.dataKindGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            this.dateRangeGroupBox.ResumeLayout(false);
            this.dateRangeGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportOptionListView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

#pragma warning restore
