// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: mbox output in the mboxrd form, with LF line ends.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>
    /// Appends messages to an mbox file. Each message is preceded by a "From sender date" separator line and
    /// followed by a blank line; every body line that matches ^&gt;*From␠ gets one more '&gt;' (mboxrd quoting).
    /// </summary>
    public abstract class MboxStorageWriter : IDisposable
    {
        private static readonly byte[] FromPrefix = { (byte)'F', (byte)'r', (byte)'o', (byte)'m', (byte)' ' };
        private readonly Stream stream;
        private readonly bool leaveOpen;

        protected MboxStorageWriter(Stream stream, bool leaveOpen)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
            this.leaveOpen = leaveOpen;
        }

        public void WriteMessage(MailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }
            MimeMessage mime = message.Message;
            string sender = mime.From.Mailboxes.Select(m => m.Address).FirstOrDefault(a => !string.IsNullOrWhiteSpace(a))
                ?? mime.Sender?.Address;
            sender = string.IsNullOrWhiteSpace(sender) ? "MAILER-DAEMON" : sender.Replace(" ", string.Empty);
            // The separator carries the message date; without a usable one, the time of writing.
            DateTime date = mime.Headers.Contains(HeaderId.Date) && mime.Date.Year > 1970 ? mime.Date.UtcDateTime : DateTime.UtcNow;
            string separator = "From " + sender + " " + date.ToString("ddd MMM ", CultureInfo.InvariantCulture)
                + date.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2) + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture) + "\n";
            byte[] separatorBytes = Encoding.ASCII.GetBytes(separator);
            stream.Write(separatorBytes, 0, separatorBytes.Length);

            byte[] data;
            using (var buffer = new MemoryStream())
            {
                FormatOptions options = FormatOptions.Default.Clone();
                options.NewLineFormat = NewLineFormat.Unix;
                mime.WriteTo(options, buffer);
                data = buffer.ToArray();
            }
            int start = 0;
            while (start < data.Length)
            {
                int end = Array.IndexOf(data, (byte)'\n', start);
                int length = (end < 0 ? data.Length : end) - start;
                if (IsFromLine(data, start, length))
                {
                    stream.WriteByte((byte)'>');
                }
                stream.Write(data, start, length);
                stream.WriteByte((byte)'\n');
                start += length + 1;
            }
            stream.WriteByte((byte)'\n');
        }

        public void Dispose()
        {
            stream.Flush();
            if (!leaveOpen)
            {
                stream.Dispose();
            }
        }

        private static bool IsFromLine(byte[] data, int start, int length)
        {
            int i = start;
            while (i < start + length && data[i] == (byte)'>')
            {
                i++;
            }
            if (start + length - i < FromPrefix.Length)
            {
                return false;
            }
            for (int k = 0; k < FromPrefix.Length; k++)
            {
                if (data[i + k] != FromPrefix[k])
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// An mboxrd writer on a new file (an existing file is replaced), or on a stream.
    /// </summary>
    public class MboxrdStorageWriter : MboxStorageWriter
    {
        /// <param name="path">The mbox file to create.</param>
        /// <param name="leaveOpen">Kept for the callers; the writer owns the file it creates and closes it on Dispose.</param>
        public MboxrdStorageWriter(string path, bool leaveOpen)
            : base(File.Create(path), false)
        {
        }

        /// <param name="stream">Where the messages are written, from its current position.</param>
        /// <param name="leaveOpen">Whether Dispose leaves the stream open.</param>
        public MboxrdStorageWriter(Stream stream, bool leaveOpen)
            : base(stream, leaveOpen)
        {
        }
    }
}
