// Stand-ins for SevenZipSharp, ObjectListView, LoadingCircle and MarkupConverter. SKELETON: signatures only; to be filled in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SevenZip
{
    public struct ArchiveFileInfo
    {
        public int Index { get; set; }
        public string FileName { get; set; }
        public ulong Size { get; set; }
        public bool IsDirectory { get; set; }
    }

    public class SevenZipExtractor : IDisposable
    {
        private readonly System.IO.Compression.ZipArchive zip;
        private readonly ReadOnlyCollection<ArchiveFileInfo> entries;

        public SevenZipExtractor(string archiveFullName)
        {
            FileName = archiveFullName;
            zip = System.IO.Compression.ZipFile.OpenRead(archiveFullName);
            List<ArchiveFileInfo> list = new List<ArchiveFileInfo>();
            for (int i = 0; i < zip.Entries.Count; i++)
            {
                System.IO.Compression.ZipArchiveEntry entry = zip.Entries[i];
                list.Add(new ArchiveFileInfo { Index = i, FileName = entry.FullName, Size = (ulong)entry.Length, IsDirectory = entry.FullName.EndsWith("/") });
            }
            entries = list.AsReadOnly();
        }

        public string FileName { get; }
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get { return entries; } }

        public void ExtractFile(int index, Stream stream)
        {
            lock (zip)
            {
                using (Stream source = zip.Entries[index].Open())
                {
                    source.CopyTo(stream);
                }
            }
        }

        public void Dispose() { zip.Dispose(); }
    }
}

namespace Paravit
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public int ButtonMaxWidth { get; set; }
        public bool Groupable { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public Color HeaderForeColor { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public object RowObject { get; set; }
    }

    public class ObjectListView : ListView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool CellEditUseWholeCell { get; set; }
        public string CheckedAspectName { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public IEnumerable Objects { get { throw new NotImplementedException(); } }
        public IList CheckedObjects { get { throw new NotImplementedException(); } }
        public object SelectedObject { get { throw new NotImplementedException(); } }
        public OLVListItem SelectedItem { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public int SelectedIndex { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public void SetObjects(IEnumerable objects) { throw new NotImplementedException(); }
        public void AddObjects(ICollection objects) { throw new NotImplementedException(); }
        public void ClearObjects() { throw new NotImplementedException(); }
        public void UncheckObjects(IEnumerable objects) { throw new NotImplementedException(); }
        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate) { throw new NotImplementedException(); }
    }

    public class FastObjectListView : ObjectListView
    {
    }
}

namespace MRG.Controls.UI
{
    public class LoadingCircle : Control
    {
        public enum StylePresets { MacOSX, Firefox, IE7, Custom }
        public LoadingCircle() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public bool Active { get; set; }
        public Color Color { get; set; }
        public int InnerCircleRadius { get; set; }
        public int OuterCircleRadius { get; set; }
        public int NumberSpoke { get; set; }
        public int RotationSpeed { get; set; }
        public int SpokeThickness { get; set; }
        public StylePresets StylePreset { get; set; }
    }
}

namespace MarkupConverter
{
    public class MarkupConverter1
    {
        public string ConvertRtfToHtml(string rtfText) { throw new NotImplementedException(); }
    }
}
