// Stand-in for LumiSoft's MIME API (namespace MailEncoding here), which is not to be had: a tree of
// MIME entities that is read and written through MimeKit. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MailEncoding
{
    public enum MediaType_enum
    {
        Text_plain,
        Text_html,
        Multipart_mixed,
        Multipart_alternative,
        Application_octet_stream
    }

    public enum ContentDisposition_enum
    {
        NotSpecified,
        Inline,
        Attachment
    }

    public enum ContentTransferEncoding_enum
    {
        NotSpecified,
        QuotedPrintable,
        Base64
    }

    public class MailboxAddress
    {
        public MailboxAddress(string emailAddress) : this("", emailAddress)
        {
        }

        public MailboxAddress(string displayName, string emailAddress)
        {
            DisplayName = displayName;
            EmailAddress = emailAddress;
        }

        public string DisplayName { get; }

        public string EmailAddress { get; }
    }

    public class AddressList : List<object>
    {
    }

    public class MimeEntityCollection : List<MimeEntity>
    {
        public MimeEntity Add()
        {
            var entity = new MimeEntity();
            Add(entity);
            return entity;
        }
    }

    public class MimeEntity
    {
        public AddressList From { get; set; }
        public AddressList To { get; set; }
        public AddressList Cc { get; set; }
        public AddressList Bcc { get; set; }
        public DateTime Date { get; set; }
        public string Subject { get; set; }
        public MediaType_enum ContentType { get; set; } = MediaType_enum.Text_plain;
        public ContentDisposition_enum ContentDisposition { get; set; }
        public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }
        public string ContentDisposition_FileName { get; set; }
        public MimeEntityCollection ChildEntities { get; } = new MimeEntityCollection();
        public byte[] Data { get; set; }

        /// <summary>
        /// This stub always gives Base64 here, whatever ContentTransferEncoding is set, while
        /// LumiSoft encodes the data by the entity's own transfer encoding.
        /// </summary>
        public byte[] DataEncoded => Data == null ? null : Encoding.ASCII.GetBytes(Convert.ToBase64String(Data));

        /// <summary>
        /// This stub always reads and writes the text as UTF-8, while LumiSoft uses the charset
        /// named in the entity's content type.
        /// </summary>
        public string DataText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
            set { Data = Encoding.UTF8.GetBytes(value ?? ""); }
        }

        public void DataFromFile(string path)
        {
            Data = File.ReadAllBytes(path);
        }

        internal IEnumerable<MimeEntity> Walk()
        {
            return new[] { this }.Concat(ChildEntities.SelectMany(c => c.Walk()));
        }

        internal MimeKit.MimeEntity ToMimeKit()
        {
            if (ContentType == MediaType_enum.Multipart_mixed || ContentType == MediaType_enum.Multipart_alternative)
            {
                var multipart = new MimeKit.Multipart(ContentType == MediaType_enum.Multipart_mixed ? "mixed" : "alternative");
                foreach (MimeEntity child in ChildEntities)
                {
                    multipart.Add(child.ToMimeKit());
                }
                return multipart;
            }
            var part = new MimeKit.MimePart(ContentType == MediaType_enum.Application_octet_stream ? "application/octet-stream"
                : ContentType == MediaType_enum.Text_html ? "text/html" : "text/plain")
            {
                Content = new MimeKit.MimeContent(new MemoryStream(Data ?? new byte[0])),
                FileName = ContentDisposition_FileName
            };
            if (ContentDisposition != ContentDisposition_enum.NotSpecified)
            {
                part.ContentDisposition = new MimeKit.ContentDisposition(ContentDisposition == ContentDisposition_enum.Attachment ? "attachment" : "inline") { FileName = ContentDisposition_FileName };
            }
            if (ContentTransferEncoding == ContentTransferEncoding_enum.Base64)
                part.ContentTransferEncoding = MimeKit.ContentEncoding.Base64;
            else if (ContentTransferEncoding == ContentTransferEncoding_enum.QuotedPrintable)
                part.ContentTransferEncoding = MimeKit.ContentEncoding.QuotedPrintable;
            return part;
        }

        internal static MimeEntity FromMimeKit(MimeKit.MimeEntity source)
        {
            var entity = new MimeEntity { ContentDisposition_FileName = source.ContentDisposition?.FileName };
            if (source.ContentDisposition != null)
            {
                entity.ContentDisposition = source.ContentDisposition.IsAttachment ? ContentDisposition_enum.Attachment : ContentDisposition_enum.Inline;
            }
            if (source is MimeKit.Multipart multipart)
            {
                entity.ContentType = multipart.ContentType.MediaSubtype == "alternative" ? MediaType_enum.Multipart_alternative : MediaType_enum.Multipart_mixed;
                foreach (MimeKit.MimeEntity child in multipart)
                {
                    entity.ChildEntities.Add(FromMimeKit(child));
                }
            }
            else if (source is MimeKit.MimePart part)
            {
                // Every media type other than plain text and HTML becomes Application_octet_stream
                // in this stub, while LumiSoft keeps the entity's actual media type.
                entity.ContentType = part.ContentType.IsMimeType("text", "plain") ? MediaType_enum.Text_plain
                    : part.ContentType.IsMimeType("text", "html") ? MediaType_enum.Text_html : MediaType_enum.Application_octet_stream;
                entity.Data = part is MimeKit.TextPart text ? Encoding.UTF8.GetBytes(text.Text) : Decode(part);
            }
            return entity;
        }

        private static byte[] Decode(MimeKit.MimePart part)
        {
            var data = new MemoryStream();
            part.Content?.DecodeTo(data);
            return data.ToArray();
        }
    }

    public class Mime
    {
        public MimeEntity MainEntity { get; private set; } = new MimeEntity();

        public MimeEntity[] MimeEntities => MainEntity.Walk().ToArray();

        public MimeEntity[] Attachments => MimeEntities.Where(e => e.ContentDisposition == ContentDisposition_enum.Attachment).ToArray();

        public string BodyText => MimeEntities.FirstOrDefault(e => e.ContentType == MediaType_enum.Text_plain && e.ContentDisposition != ContentDisposition_enum.Attachment)?.DataText;

        public string BodyHtml => MimeEntities.FirstOrDefault(e => e.ContentType == MediaType_enum.Text_html && e.ContentDisposition != ContentDisposition_enum.Attachment)?.DataText;

        public static Mime Parse(string path)
        {
            MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(path);
            MimeEntity main = MimeEntity.FromMimeKit(message.Body);
            main.From = List(message.From);
            main.To = List(message.To);
            main.Cc = List(message.Cc);
            main.Bcc = List(message.Bcc);
            main.Subject = message.Subject;
            main.Date = message.Date.LocalDateTime;
            return new Mime { MainEntity = main };
        }

        public void ToFile(string path)
        {
            var message = new MimeKit.MimeMessage { Subject = MainEntity.Subject ?? "", Date = MainEntity.Date == default(DateTime) ? DateTime.Now : MainEntity.Date, Body = MainEntity.ToMimeKit() };
            Fill(message.From, MainEntity.From);
            Fill(message.To, MainEntity.To);
            Fill(message.Cc, MainEntity.Cc);
            Fill(message.Bcc, MainEntity.Bcc);
            message.WriteTo(path);
        }

        private static AddressList List(MimeKit.InternetAddressList source)
        {
            var list = new AddressList();
            list.AddRange(source.Mailboxes.Select(m => new MailboxAddress(m.Name ?? "", m.Address)));
            return list;
        }

        private static void Fill(MimeKit.InternetAddressList target, AddressList source)
        {
            foreach (MailboxAddress address in (source ?? new AddressList()).OfType<MailboxAddress>())
            {
                target.Add(new MimeKit.MailboxAddress(address.DisplayName ?? "", address.EmailAddress));
            }
        }
    }
}
