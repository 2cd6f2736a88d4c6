// Stand-in for Aspose.Email's personal storage (.pst/.ost) and mbox writer; see Aspose.Email.cs.
// A store here is a file of this stand-in's own plain format, not a real PST or OST: a first line
// naming the format, then records appended one after another, so the file grows as items are added:
//   F <tab> id <tab> parent id <tab> container class <tab> display name      a folder
//   N <tab> id <tab> display name                                             a folder renamed
//   M <tab> id <tab> folder id <tab> byte count, then that many bytes of MIME  a message
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;
using MimeKit;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        SentItems,
        DeletedItems,
        Tasks,
        Notes,
        Contacts,
        Journal
    }

    public class MessageInfo
    {
        internal MessageInfo(string entryId, byte[] data)
        {
            EntryId = entryId;
            Data = data;
        }

        public string EntryId { get; }

        internal byte[] Data { get; }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
    }

    public class FolderInfo
    {
        private readonly PersonalStorage storage;

        internal FolderInfo(PersonalStorage storage, string entryId, string parentId, string containerClass, string displayName)
        {
            this.storage = storage;
            EntryId = entryId;
            ParentId = parentId;
            ContainerClass = containerClass;
            DisplayName = displayName;
        }

        public string EntryId { get; }

        internal string ParentId { get; }

        public string ContainerClass { get; }

        public string DisplayName { get; private set; }

        public int ContentCount => storage.Messages.Count(m => m.Item1 == EntryId);

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return storage.Folders.Where(f => f.ParentId == EntryId).ToList();
        }

        public MessageInfoCollection GetContents()
        {
            var contents = new MessageInfoCollection();
            contents.AddRange(storage.Messages.Where(m => m.Item1 == EntryId).Select(m => m.Item2));
            return contents;
        }

        /// <summary>The display names from the top folder down to this one, joined with "\".</summary>
        public string RetrieveFullPath()
        {
            FolderInfo parent = storage.Folders.FirstOrDefault(f => f.EntryId == ParentId);
            if (parent == null)
            {
                return "";
            }
            string parentPath = parent.RetrieveFullPath();
            return parentPath == "" ? DisplayName : parentPath + "\\" + DisplayName;
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, ContainerClass);
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            return storage.AddFolder(EntryId, containerClass, name);
        }

        public void AddMessage(MapiMessage message)
        {
            storage.AddMessage(EntryId, message);
        }

        public void ChangeDisplayName(string name)
        {
            DisplayName = name;
            storage.Append("N\t" + EntryId + "\t" + name + "\n", null);
        }
    }

    public class PersonalStorage : IDisposable
    {
        private const string FormatLine = "PersonalStorage stand-in store 1";
        private FileStream writer;
        internal readonly List<FolderInfo> Folders = new List<FolderInfo>();
        internal readonly List<Tuple<string, MessageInfo>> Messages = new List<Tuple<string, MessageInfo>>();

        private PersonalStorage()
        {
        }

        public FolderInfo RootFolder => Folders[0];

        public FolderInfo Store => RootFolder;

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            var storage = new PersonalStorage { writer = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read) };
            storage.Append(FormatLine + "\n", null);
            storage.AddFolder("", "IPF.Note", Path.GetFileNameWithoutExtension(path));
            return storage;
        }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        /// <summary>Reads the whole store; a writable one takes new items at its end.</summary>
        public static PersonalStorage FromFile(string path, bool writable)
        {
            var storage = new PersonalStorage();
            byte[] data = File.ReadAllBytes(path);
            int position = 0;
            if (ReadLine(data, ref position) != FormatLine)
            {
                throw new InvalidDataException("The file is not a mailbox store: " + path);
            }
            while (position < data.Length)
            {
                string[] fields = ReadLine(data, ref position).Split('\t');
                if (fields[0] == "F")
                {
                    storage.Folders.Add(new FolderInfo(storage, fields[1], fields[2], fields[3], fields[4]));
                }
                else if (fields[0] == "N")
                {
                    storage.Folders.First(f => f.EntryId == fields[1]).ChangeDisplayName(fields[2]);
                }
                else if (fields[0] == "M")
                {
                    int length = int.Parse(fields[3]);
                    byte[] mime = new byte[length];
                    Array.Copy(data, position, mime, 0, length);
                    position += length + 1;
                    storage.Messages.Add(Tuple.Create(fields[2], new MessageInfo(fields[1], mime)));
                }
                else
                {
                    throw new InvalidDataException("The mailbox store is damaged: " + path);
                }
            }
            if (writable)
            {
                storage.writer = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read);
            }
            return storage;
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
        {
            FolderInfo existing = RootFolder.EnumerateFolders().FirstOrDefault(f => f.DisplayName == name);
            if (existing != null)
            {
                return existing;
            }
            string containerClass = folder == StandardIpmFolder.Tasks ? "IPF.Task"
                : folder == StandardIpmFolder.Notes ? "IPF.StickyNote"
                : folder == StandardIpmFolder.Contacts ? "IPF.Contact"
                : folder == StandardIpmFolder.Journal ? "IPF.Journal" : "IPF.Note";
            return RootFolder.AddSubFolder(name, containerClass);
        }

        public FolderInfo GetFolderById(string entryId)
        {
            return Folders.First(f => f.EntryId == entryId);
        }

        /// <summary>
        /// An extracted message here always comes back with no flags set, because the read flag is
        /// not carried through its MIME form; Aspose.Email returns the flags stored with the item.
        /// </summary>
        public MapiMessage ExtractMessage(MessageInfo info)
        {
            return MapiMessage.FromMime(MimeMessage.Load(new MemoryStream(info.Data)));
        }

        public void Dispose()
        {
            writer?.Dispose();
            writer = null;
        }

        internal FolderInfo AddFolder(string parentId, string containerClass, string name)
        {
            var folder = new FolderInfo(this, (Folders.Count + 1).ToString(), parentId, containerClass, name);
            Folders.Add(folder);
            Append("F\t" + folder.EntryId + "\t" + parentId + "\t" + containerClass + "\t" + name + "\n", null);
            return folder;
        }

        internal void AddMessage(string folderId, MapiMessage message)
        {
            var data = new MemoryStream();
            message.ToMime().WriteTo(data);
            var info = new MessageInfo((Messages.Count + 1).ToString(), data.ToArray());
            Messages.Add(Tuple.Create(folderId, info));
            Append("M\t" + info.EntryId + "\t" + folderId + "\t" + info.Data.Length + "\n", info.Data);
        }

        /// <summary>Writes a record at the store's end; a store read without write access keeps it in memory.</summary>
        internal void Append(string line, byte[] data)
        {
            if (writer == null)
            {
                return;
            }
            byte[] head = Encoding.UTF8.GetBytes(line);
            writer.Write(head, 0, head.Length);
            if (data != null)
            {
                writer.Write(data, 0, data.Length);
                writer.WriteByte((byte)'\n');
            }
            writer.Flush();
        }

        private static string ReadLine(byte[] data, ref int position)
        {
            int end = Array.IndexOf(data, (byte)'\n', position);
            if (end < 0)
            {
                end = data.Length;
            }
            string line = Encoding.UTF8.GetString(data, position, end - position);
            position = end + 1;
            return line;
        }
    }
}

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>Writes messages one after another into an mbox file.</summary>
    public class MboxStorageWriter : IDisposable
    {
        private readonly FileStream file;

        public MboxStorageWriter(string path, bool leaveOpen)
        {
            file = File.Create(path);
        }

        public virtual void WriteMessage(MailMessage message)
        {
            var data = new MemoryStream();
            message.Mime.WriteTo(new FormatOptions { NewLineFormat = NewLineFormat.Unix }, data);
            string sender = message.Mime.From.Mailboxes.Select(m => m.Address).FirstOrDefault() ?? "MAILER-DAEMON";
            var text = new StringBuilder("From " + sender + " " + message.Mime.Date.UtcDateTime.ToString("ddd MMM d HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\n");
            foreach (string line in Encoding.GetEncoding(28591).GetString(data.ToArray()).Split('\n'))
            {
                // mboxrd: a body line that reads "From " after any number of ">" gets one ">" more.
                text.Append(line.TrimStart('>').StartsWith("From ") ? ">" + line : line).Append('\n');
            }
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text.Append('\n').ToString());
            file.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            file.Dispose();
        }
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        public MboxrdStorageWriter(string path, bool leaveOpen) : base(path, leaveOpen)
        {
        }
    }
}
