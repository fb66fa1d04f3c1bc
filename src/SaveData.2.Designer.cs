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
            this.rbtngrp_langSelection = new System.Windows.Forms.GroupBox();
            this.rdbtn_korean = new System.Windows.Forms.RadioButton();
            this.radioForSpanish = new System.Windows.Forms.RadioButton();
            this.radio_pirimary = new System.Windows.Forms.RadioButton();
            this.rdbtn_turkish = new System.Windows.Forms.RadioButton();
            this.rdbtn_swedish = new System.Windows.Forms.RadioButton();
            this.rdBtn_Japan = new System.Windows.Forms.RadioButton();
            this.rdbtn_hindi = new System.Windows.Forms.RadioButton();
            this.rdbtn_Italian = new System.Windows.Forms.RadioButton();
            this.rdbtn_english = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_browse = new System.Windows.Forms.Button();
            this.conversion_link = new System.Windows.Forms.LinkLabel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnSaveChanges = new System.Windows.Forms.Button();
            this.pbProgressData = new System.Windows.Forms.ProgressBar();
            this.lblProgressStatus = new System.Windows.Forms.Label();
            this.folderBrowserDialogMail = new System.Windows.Forms.FolderBrowserDialog();
            this.link_ClickHereToView = new System.Windows.Forms.LinkLabel();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.imgListImages = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioActiveLink = new System.Windows.Forms.LinkLabel();
            this.checkBoxOverride = new System.Windows.Forms.CheckBox();
            this.labelNoOfMails = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxSubject = new System.Windows.Forms.CheckBox();
            this.comboBoxSubject = new System.Windows.Forms.ComboBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioProcessEMLS = new System.Windows.Forms.Panel();
            this.loadingCircle1 = new MRG.Controls.UI.LoadingCircle();
            this.label3 = new System.Windows.Forms.Label();
            this.filterRadioBtn = new System.Windows.Forms.GroupBox();
            this.checkBoxAdvFilter = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.olvFolderList = new BrightIdeasSoftware.FastObjectListView();
            this.FolderName = new BrightIdeasSoftware.OLVColumn();
            this.statusColumn = new BrightIdeasSoftware.OLVColumn();
            this.rbtngrp_langSelection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.radioProcessEMLS.SuspendLayout();
            this.filterRadioBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvFolderList)).BeginInit();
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
            // rbtngrp_langSelection
            // 
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_korean);
            this.rbtngrp_langSelection.Controls.Add(this.radioForSpanish);
            this.rbtngrp_langSelection.Controls.Add(this.radio_pirimary);
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_turkish);
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_swedish);
            this.rbtngrp_langSelection.Controls.Add(this.rdBtn_Japan);
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_hindi);
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_Italian);
            this.rbtngrp_langSelection.Controls.Add(this.rdbtn_english);
            this.rbtngrp_langSelection.Location = new System.Drawing.Point(367, 9);
            this.rbtngrp_langSelection.Name = ResourceStrings.LookupTable.GetString(20);
            this.rbtngrp_langSelection.Size = new System.Drawing.Size(51, 10);
            this.rbtngrp_langSelection.TabIndex = 7;
            this.rbtngrp_langSelection.TabStop = false;
            this.rbtngrp_langSelection.Visible = false;
            this.rbtngrp_langSelection.Enter += new System.EventHandler(this.OnFormatGroupEnter);
            // 
            // rdbtn_korean
            // 
            this.rdbtn_korean.AutoSize = true;
            this.rdbtn_korean.Location = new System.Drawing.Point(373, 50);
            this.rdbtn_korean.Name = ResourceStrings.LookupTable.GetString(42);
            this.rdbtn_korean.Size = new System.Drawing.Size(86, 17);
            this.rdbtn_korean.TabIndex = 9;
            this.rdbtn_korean.TabStop = true;
            this.rdbtn_korean.Text = ResourceStrings.LookupTable.GetString(70);
            this.rdbtn_korean.UseVisualStyleBackColor = true;
            this.rdbtn_korean.CheckedChanged += new System.EventHandler(this.OnContactsModeChecked);
            // 
            // radioForSpanish
            // 
            this.radioForSpanish.AutoSize = true;
            this.radioForSpanish.Location = new System.Drawing.Point(186, 81);
            this.radioForSpanish.Name = ResourceStrings.LookupTable.GetString(96);
            this.radioForSpanish.Size = new System.Drawing.Size(86, 17);
            this.radioForSpanish.TabIndex = 8;
            this.radioForSpanish.TabStop = true;
            this.radioForSpanish.Text = ResourceStrings.LookupTable.GetString(124);
            this.radioForSpanish.UseVisualStyleBackColor = true;
            this.radioForSpanish.CheckedChanged += new System.EventHandler(this.OnMailModeChecked);
            // 
            // radio_pirimary
            // 
            this.radio_pirimary.AutoSize = true;
            this.radio_pirimary.Location = new System.Drawing.Point(11, 82);
            this.radio_pirimary.Name = ResourceStrings.LookupTable.GetString(152);
            this.radio_pirimary.Size = new System.Drawing.Size(93, 17);
            this.radio_pirimary.TabIndex = 7;
            this.radio_pirimary.TabStop = true;
            this.radio_pirimary.Text = ResourceStrings.LookupTable.GetString(180);
            this.radio_pirimary.UseVisualStyleBackColor = true;
            this.radio_pirimary.CheckedChanged += new System.EventHandler(this.OnJunkMailModeChecked);
            // 
            // rdbtn_turkish
            // 
            this.rdbtn_turkish.AutoSize = true;
            this.rdbtn_turkish.Location = new System.Drawing.Point(373, 81);
            this.rdbtn_turkish.Name = ResourceStrings.LookupTable.GetString(210);
            this.rdbtn_turkish.Size = new System.Drawing.Size(96, 17);
            this.rdbtn_turkish.TabIndex = 6;
            this.rdbtn_turkish.TabStop = true;
            this.rdbtn_turkish.Text = ResourceStrings.LookupTable.GetString(238);
            this.rdbtn_turkish.UseVisualStyleBackColor = true;
            this.rdbtn_turkish.CheckedChanged += new System.EventHandler(this.OnCalendarModeChecked);
            // 
            // rdbtn_swedish
            // 
            this.rdbtn_swedish.AutoSize = true;
            this.rdbtn_swedish.Location = new System.Drawing.Point(373, 22);
            this.rdbtn_swedish.Name = ResourceStrings.LookupTable.GetString(266);
            this.rdbtn_swedish.Size = new System.Drawing.Size(94, 17);
            this.rdbtn_swedish.TabIndex = 5;
            this.rdbtn_swedish.TabStop = true;
            this.rdbtn_swedish.Text = ResourceStrings.LookupTable.GetString(294);
            this.rdbtn_swedish.UseVisualStyleBackColor = true;
            this.rdbtn_swedish.CheckedChanged += new System.EventHandler(this.OnFourthModeChecked);
            // 
            // rdBtn_Japan
            // 
            this.rdBtn_Japan.AutoSize = true;
            this.rdBtn_Japan.Location = new System.Drawing.Point(184, 50);
            this.rdBtn_Japan.Name = ResourceStrings.LookupTable.GetString(322);
            this.rdBtn_Japan.Size = new System.Drawing.Size(95, 17);
            this.rdBtn_Japan.TabIndex = 4;
            this.rdBtn_Japan.TabStop = true;
            this.rdBtn_Japan.Text = ResourceStrings.LookupTable.GetString(350);
            this.rdBtn_Japan.UseVisualStyleBackColor = true;
            this.rdBtn_Japan.CheckedChanged += new System.EventHandler(this.OnTaskModeChecked);
            // 
            // rdbtn_hindi
            // 
            this.rdbtn_hindi.AutoSize = true;
            this.rdbtn_hindi.Location = new System.Drawing.Point(11, 50);
            this.rdbtn_hindi.Name = ResourceStrings.LookupTable.GetString(378);
            this.rdbtn_hindi.Size = new System.Drawing.Size(89, 17);
            this.rdbtn_hindi.TabIndex = 3;
            this.rdbtn_hindi.TabStop = true;
            this.rdbtn_hindi.Text = ResourceStrings.LookupTable.GetString(406);
            this.rdbtn_hindi.UseVisualStyleBackColor = true;
            this.rdbtn_hindi.CheckedChanged += new System.EventHandler(this.OnNoteModeChecked);
            // 
            // rdbtn_Italian
            // 
            this.rdbtn_Italian.AutoSize = true;
            this.rdbtn_Italian.Location = new System.Drawing.Point(184, 20);
            this.rdbtn_Italian.Name = ResourceStrings.LookupTable.GetString(432);
            this.rdbtn_Italian.Size = new System.Drawing.Size(87, 17);
            this.rdbtn_Italian.TabIndex = 2;
            this.rdbtn_Italian.TabStop = true;
            this.rdbtn_Italian.Text = ResourceStrings.LookupTable.GetString(460);
            this.rdbtn_Italian.UseVisualStyleBackColor = true;
            this.rdbtn_Italian.CheckedChanged += new System.EventHandler(this.OnCalendarModeSelected);
            // 
            // rdbtn_english
            // 
            this.rdbtn_english.AutoSize = true;
            this.rdbtn_english.Checked = true;
            this.rdbtn_english.Location = new System.Drawing.Point(10, 19);
            this.rdbtn_english.Name = ResourceStrings.LookupTable.GetString(486);
            this.rdbtn_english.Size = new System.Drawing.Size(86, 17);
            this.rdbtn_english.TabIndex = 1;
            this.rdbtn_english.TabStop = true;
            this.rdbtn_english.Text = ResourceStrings.LookupTable.GetString(514);
            this.rdbtn_english.UseVisualStyleBackColor = true;
            this.rdbtn_english.CheckedChanged += new System.EventHandler(this.OnAllModeChecked);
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
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(267, 494);
            this.btnSearch.Name = ResourceStrings.LookupTable.GetString(670);
            this.btnSearch.Size = new System.Drawing.Size(120, 32);
            this.btnSearch.TabIndex = 14;
            this.btnSearch.Text = ResourceStrings.LookupTable.GetString(688);
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.OnExportClick);
            // 
            // btnSaveChanges
            // 
            this.btnSaveChanges.Location = new System.Drawing.Point(393, 494);
            this.btnSaveChanges.Name = ResourceStrings.LookupTable.GetString(714);
            this.btnSaveChanges.Size = new System.Drawing.Size(85, 32);
            this.btnSaveChanges.TabIndex = 15;
            this.btnSaveChanges.Text = ResourceStrings.LookupTable.GetString(732);
            this.btnSaveChanges.UseVisualStyleBackColor = true;
            this.btnSaveChanges.Click += new System.EventHandler(this.OnCancelClicked);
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
            // radioActiveLink
            // 
            this.radioActiveLink.AutoSize = true;
            this.radioActiveLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.radioActiveLink.Location = new System.Drawing.Point(211, 87);
            this.radioActiveLink.Name = ResourceStrings.LookupTable.GetString(1222);
            this.radioActiveLink.Size = new System.Drawing.Size(82, 13);
            this.radioActiveLink.TabIndex = 23;
            this.radioActiveLink.TabStop = true;
            this.radioActiveLink.Text = ResourceStrings.LookupTable.GetString(1246);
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
            this.groupBox2.Controls.Add(this.checkBoxSubject);
            this.groupBox2.Controls.Add(this.comboBoxSubject);
            this.groupBox2.Controls.Add(this.labelSubject);
            this.groupBox2.Controls.Add(this.checkBoxOverride);
            this.groupBox2.Controls.Add(this.labelNoOfMails);
            this.groupBox2.Location = new System.Drawing.Point(211, 250);
            this.groupBox2.Name = ResourceStrings.LookupTable.GetString(1342);
            this.groupBox2.Size = new System.Drawing.Size(478, 55);
            this.groupBox2.TabIndex = 27;
            this.groupBox2.TabStop = false;
            // 
            // checkBoxSubject
            // 
            this.checkBoxSubject.AutoSize = true;
            this.checkBoxSubject.Location = new System.Drawing.Point(287, 19);
            this.checkBoxSubject.Name = ResourceStrings.LookupTable.GetString(1364);
            this.checkBoxSubject.Size = new System.Drawing.Size(182, 17);
            this.checkBoxSubject.TabIndex = 4;
            this.checkBoxSubject.Text = ResourceStrings.LookupTable.GetString(1386);
            this.checkBoxSubject.UseVisualStyleBackColor = true;
            this.checkBoxSubject.Visible = false;
            // 
            // comboBoxSubject
            // 
            this.comboBoxSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubject.FormattingEnabled = true;
            this.comboBoxSubject.Items.AddRange(new object[] {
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
            this.comboBoxSubject.Location = new System.Drawing.Point(138, 23);
            this.comboBoxSubject.Name = ResourceStrings.LookupTable.GetString(1540);
            this.comboBoxSubject.Size = new System.Drawing.Size(60, 21);
            this.comboBoxSubject.TabIndex = 28;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(60, 27);
            this.labelSubject.Name = ResourceStrings.LookupTable.GetString(1568);
            this.labelSubject.Size = new System.Drawing.Size(76, 13);
            this.labelSubject.TabIndex = 27;
            this.labelSubject.Text = ResourceStrings.LookupTable.GetString(1584);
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
            // radioProcessEMLS
            // 
            this.radioProcessEMLS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.radioProcessEMLS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.radioProcessEMLS.Controls.Add(this.loadingCircle1);
            this.radioProcessEMLS.Controls.Add(this.label3);
            this.radioProcessEMLS.Location = new System.Drawing.Point(482, 495);
            this.radioProcessEMLS.Name = ResourceStrings.LookupTable.GetString(1670);
            this.radioProcessEMLS.Size = new System.Drawing.Size(214, 31);
            this.radioProcessEMLS.TabIndex = 20;
            this.radioProcessEMLS.Visible = false;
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
            // filterRadioBtn
            // 
            this.filterRadioBtn.Controls.Add(this.checkBoxAdvFilter);
            this.filterRadioBtn.Controls.Add(this.label2);
            this.filterRadioBtn.Controls.Add(this.label1);
            this.filterRadioBtn.Controls.Add(this.dateTimePicker1);
            this.filterRadioBtn.Controls.Add(this.dateTimePicker2);
            this.filterRadioBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.filterRadioBtn.Location = new System.Drawing.Point(210, 311);
            this.filterRadioBtn.Name = ResourceStrings.LookupTable.GetString(1830);
            this.filterRadioBtn.Size = new System.Drawing.Size(483, 60);
            this.filterRadioBtn.TabIndex = 30;
            this.filterRadioBtn.TabStop = false;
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
            // olvFolderList
            // 
            this.olvFolderList.AllColumns.Add(this.FolderName);
            this.olvFolderList.AllColumns.Add(this.statusColumn);
            this.olvFolderList.AllowColumnReorder = true;
            this.olvFolderList.AllowDrop = true;
            this.olvFolderList.CellEditUseWholeCell = false;
            this.olvFolderList.CheckBoxes = true;
            this.olvFolderList.CheckedAspectName = ResourceStrings.LookupTable.GetString(2056);
            this.olvFolderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.FolderName,
            this.statusColumn});
            this.olvFolderList.Cursor = System.Windows.Forms.Cursors.Default;
            this.olvFolderList.FullRowSelect = true;
            this.olvFolderList.GridLines = true;
            this.olvFolderList.HeaderUsesThemes = true;
            this.olvFolderList.HeaderWordWrap = true;
            this.olvFolderList.HideSelection = false;
            this.olvFolderList.HighlightBackgroundColor = System.Drawing.Color.Empty;
            this.olvFolderList.HighlightForegroundColor = System.Drawing.Color.Empty;
            this.olvFolderList.IncludeColumnHeadersInCopy = true;
            this.olvFolderList.Location = new System.Drawing.Point(212, 106);
            this.olvFolderList.Name = ResourceStrings.LookupTable.GetString(2082);
            this.olvFolderList.ShowGroups = false;
            this.olvFolderList.ShowImagesOnSubItems = true;
            this.olvFolderList.Size = new System.Drawing.Size(481, 137);
            this.olvFolderList.TabIndex = 31;
            this.olvFolderList.UseCompatibleStateImageBehavior = false;
            this.olvFolderList.UseSubItemCheckBoxes = true;
            this.olvFolderList.View = System.Windows.Forms.View.Details;
            this.olvFolderList.VirtualMode = true;
            this.olvFolderList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnExportItemChecked);
            this.olvFolderList.SelectedIndexChanged += new System.EventHandler(this.OnExportItemSelected);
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
            this.Controls.Add(this.olvFolderList);
            this.Controls.Add(this.filterRadioBtn);
            this.Controls.Add(this.radioProcessEMLS);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.radioActiveLink);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.pbProgressData);
            this.Controls.Add(this.btnSaveChanges);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.conversion_link);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rbtngrp_langSelection);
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
            this.rbtngrp_langSelection.ResumeLayout(false);
            this.rbtngrp_langSelection.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.radioProcessEMLS.ResumeLayout(false);
            this.radioProcessEMLS.PerformLayout();
            this.filterRadioBtn.ResumeLayout(false);
            this.filterRadioBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvFolderList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

#pragma warning restore
