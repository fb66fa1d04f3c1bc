// SKELETON: signatures only; to be filled in.
using System;
using System.Collections.Generic;
using Aspose.Email.Mapi;
using GardeLin;
using SevenZip;

namespace OVLMBNajrVvfIuqMaD
{
    public class ArchiveReader
    {
        public void SetTempPath(string tempPath) { throw new NotImplementedException(); }
        public void SetFileInfo(List<OLMFileInfo> fileInfo) { throw new NotImplementedException(); }
        public void SetFolderInfo(List<OLMFolderInfo> folderInfo) { throw new NotImplementedException(); }
        public void SetZipFile(SevenZipExtractor zipFile) { throw new NotImplementedException(); }
        public OLMMessageInfo GetMessageInfo(ArchiveFileInfo entry, string fileName) { throw new NotImplementedException(); }
        public MapiMessage GetMapiMessage(OLMMessageInfo messageInfo) { throw new NotImplementedException(); }
        public MapiContact GetContact(ContactInfoData contact) { throw new NotImplementedException(); }
        public MapiCalendar GetAppointment(AppointmentInfoData appointment) { throw new NotImplementedException(); }
        public MapiTask GetTask(TaskInfoData task) { throw new NotImplementedException(); }
        public MapiNote GetNote(NoteInfoData note) { throw new NotImplementedException(); }
        public string convertArrToString(string[] items) { throw new NotImplementedException(); }
        public string convertHTML(string html) { throw new NotImplementedException(); }
    }
}
