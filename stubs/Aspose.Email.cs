// Stand-in for Aspose.Email, which is not to be had here (it needs a paid licence). Only the members
// the program calls are here. A mailbox store is kept in a plain format of this stand-in's own (see
// PersonalStorage); .msg files are written through MsgKit, EML, EMLX, HTML and mbox through MimeKit,
// vCards and iCalendar files from the item's own fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Calendar;
using MimeKit;
using MimeKit.Text;

namespace Aspose.Email
{
    public enum MailMessageSaveType
    {
        EmlFormat,
        EmlxFormat,
        HtmlFormat
    }

    public class SaveOptions
    {
        internal MailMessageSaveType Type;

        public static SaveOptions DefaultEml => CreateSaveOptions(MailMessageSaveType.EmlFormat);

        public static SaveOptions DefaultHtml => CreateSaveOptions(MailMessageSaveType.HtmlFormat);

        public static SaveOptions CreateSaveOptions(MailMessageSaveType type)
        {
            return new SaveOptions { Type = type };
        }
    }

    /// <summary>A message in its MIME form.</summary>
    public class MailMessage
    {
        internal MailMessage(MimeMessage mime)
        {
            Mime = mime;
        }

        internal MimeMessage Mime { get; }
    }
}

namespace Aspose.Email.Calendar
{
    public enum AppointmentSaveFormat
    {
        Ics
    }
}

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// Only the read flag is defined in this stub; Aspose's MapiMessageFlags also has other flags,
    /// such as unsent and has-attachment.
    /// </summary>
    [Flags]
    public enum MapiMessageFlags
    {
        MSGFLAG_READ = 1
    }

    public enum MapiRecipientType
    {
        MAPI_TO = 1,
        MAPI_CC = 2,
        MAPI_BCC = 3
    }

    public enum BodyContentType
    {
        PlainText,
        Html,
        Rtf,
        Text = PlainText
    }

    public enum ContactSaveFormat
    {
        VCard
    }

    /// <summary>
    /// This class has no members in this stub, while Aspose's MailConversionOptions carries
    /// settings that steer the conversion.
    /// </summary>
    public class MailConversionOptions
    {
    }

    public class MapiRecipient
    {
        public string EmailAddress { get; set; }

        public string DisplayName { get; set; }

        public MapiRecipientType RecipientType { get; set; }
    }

    public class MapiRecipientCollection : List<MapiRecipient>
    {
        public void Add(string emailAddress, string displayName, MapiRecipientType recipientType)
        {
            Add(new MapiRecipient { EmailAddress = emailAddress, DisplayName = displayName, RecipientType = recipientType });
        }
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }

        public byte[] BinaryData { get; set; }

        public string Extension => Path.GetExtension(FileName);
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
        public void Add(string name, byte[] data)
        {
            Add(new MapiAttachment { FileName = name, BinaryData = data });
        }
    }

    public class MapiMessage
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string BodyHtml { get; set; }
        public BodyContentType BodyType { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderSmtpAddress { get; set; }
        public string SentRepresentingName { get; set; }
        public string SentRepresentingEmailAddress { get; set; }
        public DateTime DeliveryTime { get; set; }
        public DateTime ClientSubmitTime { get; set; }
        public string MessageClass { get; set; } = "IPM.Note";
        public string InternetMessageId { get; set; }
        public MapiMessageFlags Flags { get; private set; }
        public MapiRecipientCollection Recipients { get; } = new MapiRecipientCollection();
        public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

        public void SetMessageFlags(MapiMessageFlags flags)
        {
            Flags = flags;
        }

        public void SetBodyContent(string content, BodyContentType type)
        {
            BodyType = type;
            if (type == BodyContentType.Html)
            {
                BodyHtml = content;
            }
            else
            {
                Body = content;
            }
        }

        /// <summary>Contacts and appointments come back as their own item types.</summary>
        public MapiMessage ToMapiMessageItem()
        {
            // Only contact and appointment classes are recognised here; any other class, such as a
            // task or sticky note that Aspose turns into its own item type, comes back as this
            // same message.
            string messageClass = (MessageClass ?? "").ToLower();
            MapiMessage item = messageClass.StartsWith("ipm.contact") ? new MapiContact()
                : messageClass.StartsWith("ipm.appointment") ? new MapiCalendar() : null;
            if (item == null)
            {
                return this;
            }
            item.CopyFrom(this);
            return item;
        }

        /// <summary>
        /// The options argument is ignored in this stub, and the message is always built by ToMime,
        /// whereas Aspose applies the given conversion options.
        /// </summary>
        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            return new MailMessage(ToMime());
        }

        /// <summary>Writes an Outlook .msg file.</summary>
        public void Save(string path)
        {
            // Only the sender, recipients, bodies, times, message id and attachments are passed to
            // MsgKit here, so flags, message class and the sent-representing fields do not reach
            // the .msg file, while Aspose writes the message's own properties.
            var sender = new MsgKit.Sender(SenderEmailAddress ?? "", SenderName ?? "");
            using (var email = new MsgKit.Email(sender, Subject ?? ""))
            {
                foreach (MapiRecipient recipient in Recipients)
                {
                    if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                        email.Recipients.AddCc(recipient.EmailAddress, recipient.DisplayName);
                    else if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                        email.Recipients.AddBcc(recipient.EmailAddress, recipient.DisplayName);
                    else
                        email.Recipients.AddTo(recipient.EmailAddress, recipient.DisplayName);
                }
                email.BodyText = Body;
                email.BodyHtml = BodyHtml;
                email.SentOn = ClientSubmitTime;
                email.ReceivedOn = DeliveryTime;
                email.InternetMessageId = InternetMessageId;
                foreach (MapiAttachment attachment in Attachments)
                {
                    email.Attachments.Add(new MemoryStream(attachment.BinaryData), attachment.FileName);
                }
                email.Save(path);
            }
        }

        public void Save(string path, SaveOptions options)
        {
            MimeMessage mime = ToMime();
            if (options.Type == MailMessageSaveType.EmlFormat)
            {
                mime.WriteTo(path);
            }
            else if (options.Type == MailMessageSaveType.EmlxFormat)
            {
                // EMLX: the message's byte count on a line, the message, then a property list.
                var data = new MemoryStream();
                mime.WriteTo(data);
                using (var file = File.Create(path))
                {
                    byte[] head = Encoding.ASCII.GetBytes(data.Length + "\n");
                    file.Write(head, 0, head.Length);
                    data.WriteTo(file);
                    byte[] plist = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n\t<key>flags</key>\n\t<integer>" + ((Flags & MapiMessageFlags.MSGFLAG_READ) != 0 ? 1 : 0) + "</integer>\n</dict>\n</plist>\n");
                    file.Write(plist, 0, plist.Length);
                }
            }
            else
            {
                string body = mime.HtmlBody ?? new TextToHtml().Convert(mime.TextBody ?? "");
                var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + HtmlUtils.HtmlEncode(Subject ?? "") + "</title></head><body>\n<table>\n");
                foreach (var header in new[] { ("From", mime.From.ToString()), ("To", mime.To.ToString()), ("Cc", mime.Cc.ToString()), ("Date", mime.Date.ToString("R")), ("Subject", mime.Subject) })
                {
                    html.Append("<tr><td><b>" + header.Item1 + ":</b></td><td>" + HtmlUtils.HtmlEncode(header.Item2 ?? "") + "</td></tr>\n");
                }
                html.Append("</table>\n<hr/>\n" + body + "\n</body></html>\n");
                File.WriteAllText(path, html.ToString(), Encoding.UTF8);
            }
        }

        internal void CopyFrom(MapiMessage other)
        {
            Subject = other.Subject;
            Body = other.Body;
            BodyHtml = other.BodyHtml;
            BodyType = other.BodyType;
            SenderName = other.SenderName;
            SenderEmailAddress = other.SenderEmailAddress;
            SenderSmtpAddress = other.SenderSmtpAddress;
            DeliveryTime = other.DeliveryTime;
            ClientSubmitTime = other.ClientSubmitTime;
            MessageClass = other.MessageClass;
            InternetMessageId = other.InternetMessageId;
            Flags = other.Flags;
            Recipients.AddRange(other.Recipients);
            Attachments.AddRange(other.Attachments);
        }

        internal MimeMessage ToMime()
        {
            var mime = new MimeMessage();
            if (!string.IsNullOrEmpty(SenderEmailAddress))
            {
                mime.From.Add(new MailboxAddress(SenderName ?? "", SenderEmailAddress));
            }
            foreach (MapiRecipient recipient in Recipients)
            {
                var address = new MailboxAddress(recipient.DisplayName ?? "", recipient.EmailAddress ?? "");
                (recipient.RecipientType == MapiRecipientType.MAPI_CC ? mime.Cc
                    : recipient.RecipientType == MapiRecipientType.MAPI_BCC ? mime.Bcc : mime.To).Add(address);
            }
            mime.Subject = Subject ?? "";
            mime.Date = DeliveryTime;
            if (!string.IsNullOrEmpty(InternetMessageId))
            {
                mime.MessageId = InternetMessageId.Trim('<', '>');
            }
            mime.Headers.Add("X-Message-Class", MessageClass ?? "IPM.Note");
            var builder = new BodyBuilder { TextBody = Body, HtmlBody = BodyHtml };
            foreach (MapiAttachment attachment in Attachments)
            {
                builder.Attachments.Add(attachment.FileName, attachment.BinaryData);
            }
            mime.Body = builder.ToMessageBody();
            return mime;
        }

        internal static MapiMessage FromMime(MimeMessage mime)
        {
            var message = new MapiMessage
            {
                Subject = mime.Subject,
                Body = mime.TextBody,
                BodyHtml = mime.HtmlBody,
                BodyType = mime.HtmlBody != null ? BodyContentType.Html : BodyContentType.PlainText,
                DeliveryTime = mime.Date.LocalDateTime,
                ClientSubmitTime = mime.Date.LocalDateTime,
                MessageClass = mime.Headers["X-Message-Class"] ?? "IPM.Note",
                InternetMessageId = mime.MessageId
            };
            MailboxAddress sender = mime.From.Mailboxes.FirstOrDefault();
            if (sender != null)
            {
                message.SenderName = message.SentRepresentingName = sender.Name;
                message.SenderEmailAddress = message.SenderSmtpAddress = message.SentRepresentingEmailAddress = sender.Address;
            }
            foreach (var list in new[] { (mime.To, MapiRecipientType.MAPI_TO), (mime.Cc, MapiRecipientType.MAPI_CC), (mime.Bcc, MapiRecipientType.MAPI_BCC) })
            {
                foreach (MailboxAddress address in list.Item1.Mailboxes)
                {
                    message.Recipients.Add(address.Address, address.Name, list.Item2);
                }
            }
            foreach (MimePart part in mime.Attachments.OfType<MimePart>())
            {
                var data = new MemoryStream();
                part.Content.DecodeTo(data);
                message.Attachments.Add(part.FileName, data.ToArray());
            }
            return message;
        }

        /// <summary>Escapes a text value of a vCard or iCalendar line.</summary>
        internal static string EscapeValue(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r", "").Replace("\n", "\\n");
        }
    }

    /// <summary>A contact item: its subject is the name, its first recipient the e-mail address.</summary>
    public class MapiContact : MapiMessage
    {
        public void Save(string path, ContactSaveFormat format)
        {
            string email = Recipients.Count > 0 ? Recipients[0].EmailAddress : SenderEmailAddress;
            File.WriteAllText(path, "BEGIN:VCARD\r\nVERSION:3.0\r\nFN:" + EscapeValue(Subject) + "\r\nN:" + EscapeValue(Subject) + ";;;;\r\n"
                + (string.IsNullOrEmpty(email) ? "" : "EMAIL;TYPE=INTERNET:" + email + "\r\n")
                + (string.IsNullOrEmpty(Body) ? "" : "NOTE:" + EscapeValue(Body) + "\r\n") + "END:VCARD\r\n");
        }
    }

    /// <summary>An appointment item: it starts at its delivery time; its recipients attend.</summary>
    public class MapiCalendar : MapiMessage
    {
        public void Save(string path, AppointmentSaveFormat format)
        {
            var ics = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//CymeFen//EN\r\nBEGIN:VEVENT\r\n");
            ics.Append("UID:" + (string.IsNullOrEmpty(InternetMessageId) ? Guid.NewGuid().ToString() : InternetMessageId.Trim('<', '>')) + "\r\n");
            ics.Append("DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'") + "\r\n");
            ics.Append("DTSTART:" + DeliveryTime.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'") + "\r\n");
            ics.Append("SUMMARY:" + EscapeValue(Subject) + "\r\n");
            if (!string.IsNullOrEmpty(Body))
                ics.Append("DESCRIPTION:" + EscapeValue(Body) + "\r\n");
            if (!string.IsNullOrEmpty(SenderEmailAddress))
                ics.Append("ORGANIZER;CN=\"" + SenderName + "\":mailto:" + SenderEmailAddress + "\r\n");
            foreach (MapiRecipient recipient in Recipients)
                ics.Append("ATTENDEE;CN=\"" + recipient.DisplayName + "\":mailto:" + recipient.EmailAddress + "\r\n");
            // No DTEND or LOCATION line is written, because the item has no end time or location
            // here; Aspose's MapiCalendar has its own StartDate, EndDate and Location.
            ics.Append("END:VEVENT\r\nEND:VCALENDAR\r\n");
            File.WriteAllText(path, ics.ToString());
        }
    }
}
