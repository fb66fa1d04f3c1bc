// Stand-in for the Aspose.Email library (paid licence, not used), written for this program.
// This file: the e-mail message model and its MSG output (through MsgKit); the MIME outputs are in Mime.cs.
using System;
using System.Collections.Generic;
using System.IO;
using MsgKit;

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat { VCard, Msg, MsgUnicode }

    public enum TaskSaveFormat { Msg }

    public enum NoteSaveFormat { Msg }

    public enum MapiRecipientType { MAPI_TO, MAPI_CC, MAPI_BCC }

    /// <summary>
    /// An item that a PST folder can hold: a message, contact, appointment, task or note.
    /// </summary>
    public interface IMapiMessageItem
    {
        string Subject { get; }
    }

    public class MapiRecipient
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
        public MapiRecipientType RecipientType { get; set; }
    }

    /// <summary>
    /// An attachment. One with a <see cref="ContentId"/> is an inline part that the HTML body refers to as "cid:".
    /// </summary>
    public class MapiAttachment
    {
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public string ContentId { get; set; }
        public byte[] BinaryData { get; set; }
    }

    /// <summary>
    /// An e-mail message. Dates are UTC (an unspecified kind is read as UTC).
    /// </summary>
    public class MapiMessage : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public List<MapiRecipient> Recipients { get; } = new List<MapiRecipient>();
        public List<MapiRecipient> ReplyTo { get; } = new List<MapiRecipient>();

        /// <summary>The time the message was received.</summary>
        public DateTime DeliveryTime { get; set; }

        /// <summary>The time the message was sent.</summary>
        public DateTime ClientSubmitTime { get; set; }

        public string InternetMessageId { get; set; }

        /// <summary>The plain-text body.</summary>
        public string Body { get; set; }

        public string BodyHtml { get; set; }
        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();

        /// <summary>
        /// Saves the message as an Outlook MSG file.
        /// </summary>
        public void Save(string path)
        {
            using (var email = new MsgKit.Email(new Sender(SenderEmailAddress ?? string.Empty, SenderName ?? string.Empty), Subject ?? string.Empty))
            {
                foreach (MapiRecipient recipient in Recipients)
                {
                    string address = recipient.EmailAddress ?? string.Empty;
                    string name = recipient.DisplayName ?? string.Empty;
                    switch (recipient.RecipientType)
                    {
                        case MapiRecipientType.MAPI_CC:
                            email.Recipients.AddCc(address, name);
                            break;
                        case MapiRecipientType.MAPI_BCC:
                            email.Recipients.AddBcc(address, name);
                            break;
                        default:
                            email.Recipients.AddTo(address, name);
                            break;
                    }
                }
                foreach (MapiRecipient recipient in ReplyTo)
                {
                    email.ReplyToRecipients.AddTo(recipient.EmailAddress ?? string.Empty, recipient.DisplayName ?? string.Empty);
                }

                email.BodyText = Body ?? string.Empty;
                if (!string.IsNullOrEmpty(BodyHtml))
                {
                    email.BodyHtml = BodyHtml;
                }
                email.SentOn = UtcDates.First(ClientSubmitTime, DeliveryTime);
                email.ReceivedOn = UtcDates.First(DeliveryTime);
                if (!string.IsNullOrWhiteSpace(InternetMessageId))
                {
                    email.InternetMessageId = InternetMessageId.Trim();
                }

                var names = new AttachmentNames();
                foreach (MapiAttachment attachment in Attachments)
                {
                    bool inline = !string.IsNullOrEmpty(attachment.ContentId);
                    email.Attachments.Add(new MemoryStream(attachment.BinaryData ?? new byte[0]), names.Next(attachment.FileName),
                        -1, inline, inline ? attachment.ContentId.Trim('<', '>', ' ') : string.Empty);
                }
                email.Save(path);
            }
        }

        /// <summary>
        /// Saves the message as EML, EMLX, HTML or MHTML, as the options say.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            switch (options?.SaveType ?? MailMessageSaveType.EmlFormat)
            {
                case MailMessageSaveType.EmlxFormat:
                    MimeWriter.SaveEmlx(this, path);
                    break;
                case MailMessageSaveType.HtmlFormat:
                    MimeWriter.SaveHtml(this, path);
                    break;
                case MailMessageSaveType.MHtmlFormat:
                    MimeWriter.SaveMhtml(this, path);
                    break;
                default:
                    MimeWriter.SaveEml(this, path);
                    break;
            }
        }
    }
}
