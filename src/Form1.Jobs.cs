// SKELETON
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SevenZip;

namespace GardeLin
{
    public partial class Form1 : Form
    {
        private static string PdName;
        private List<sourceFileList> sourceFileListData;
        private sourceFileList currentSource;
        private List<clsFolderList> currentFolderList;
        private ArchiveReader archiveReader = new ArchiveReader();
        private string tempDirectory;
        private string currentFilePath;
        private List<OLMFolderInfo> olmfolderInfo;
        private List<OLMFileInfo> olmfileInfo;
        private SevenZipExtractor archiveExtractor;
        private bool cancelRequested;
        private string matchedFolderPath;
        private string pendingFolderPath;
        private bool ConversionComplete;
        private string licenseStatus;
        private Product ProductInfo = new Product();
        private bool cKXXuTN2Qg;

        public Form1()
        {
            InitializeComponent();
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e) { throw new NotImplementedException(); }
        private void OnConvertWork(object sender, DoWorkEventArgs e) { throw new NotImplementedException(); }
        private bool software_activation() { return false; }
        private int GetIconIndex(string name, string type) { throw new NotImplementedException(); }
        private string GetFolderType(string name) { throw new NotImplementedException(); }
        private void ShowMailDetails(clsMessageHeader dr) { throw new NotImplementedException(); }
    }

    public class IconManager
    {
        public int AddFileIcon(string filePath) { throw new NotImplementedException(); }
    }

    public class BrowseLoadDialog : Form
    {
        public bool CancelProcess { get; set; }
        public string tempPath { get; set; }
        public List<sourceFileList> sourceFileListData { get; set; }
    }
}
