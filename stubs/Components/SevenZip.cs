// Stand-in for the SevenZipSharp library (namespace SevenZip), written for this program.
// An .olm archive is a ZIP file, so System.IO.Compression reads it; only the members the
// program calls are here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;

namespace SevenZip
{
    /// <summary>
    /// One entry of an archive, as listed by <see cref="SevenZipExtractor.ArchiveFileData"/>.
    /// </summary>
    public struct ArchiveFileInfo
    {
        /// <summary>
        /// Position of the entry in the archive; the index that <see cref="SevenZipExtractor.ExtractFile"/> takes.
        /// </summary>
        public int Index { get; set; }
        public string FileName { get; set; }
        public ulong Size { get; set; }
        public bool IsDirectory { get; set; }
    }

    /// <summary>
    /// Opens a ZIP archive for reading and copies single entries out of it. Every entry is listed,
    /// also when two entries carry the same name.
    /// </summary>
    public class SevenZipExtractor : IDisposable
    {
        private readonly ZipArchive zip;
        private readonly ReadOnlyCollection<ArchiveFileInfo> entries;

        public SevenZipExtractor(string archiveFullName)
        {
            FileName = archiveFullName;
            zip = ZipFile.OpenRead(archiveFullName);
            try
            {
                List<ArchiveFileInfo> list = new List<ArchiveFileInfo>();
                for (int i = 0; i < zip.Entries.Count; i++)
                {
                    ZipArchiveEntry entry = zip.Entries[i];
                    list.Add(new ArchiveFileInfo
                    {
                        Index = i,
                        FileName = entry.FullName,
                        Size = (ulong)entry.Length,
                        IsDirectory = entry.FullName.EndsWith("/"),
                    });
                }
                entries = list.AsReadOnly();
            }
            catch
            {
                zip.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The path the archive was opened from.
        /// </summary>
        public string FileName { get; }

        /// <summary>
        /// All entries in archive order.
        /// </summary>
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData
        {
            get { return entries; }
        }

        /// <summary>
        /// Copies the uncompressed content of entry <paramref name="index"/> into
        /// <paramref name="stream"/>. Safe to call from several threads: the archive is read by
        /// one caller at a time.
        /// </summary>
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

        public void Dispose()
        {
            lock (zip)
            {
                zip.Dispose();
            }
        }
    }
}
