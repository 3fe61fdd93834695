// Stand-in for the Outlook interop assembly: Outlook is a host program that cannot run here.
// It holds only what jalrara's OutlookHelper uses. Its data lives in the folder named by
// OUTLOOK_STANDIN_DIR (else "outlook" under the working directory): the contacts folder is read
// from contacts.tsv there, and each sent message is written as a file into its Outbox folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderContacts = 10 }

    public enum OlItemType { olMailItem = 0 }

    public interface _Application
    {
        NameSpace GetNamespace(string Type);
        object CreateItem(OlItemType ItemType);
    }

    public class Application : _Application
    {
        internal static string Folder
        {
            get { return Environment.GetEnvironmentVariable("OUTLOOK_STANDIN_DIR") ?? Path.Combine(Environment.CurrentDirectory, "outlook"); }
        }

        public NameSpace GetNamespace(string Type)
        {
            return new NameSpace();
        }

        public object CreateItem(OlItemType ItemType)
        {
            return new _MailItem();
        }
    }

    public class NameSpace
    {
        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return new MAPIFolder();
        }
    }

    public class MAPIFolder
    {
        /// <summary>
        /// contacts.tsv: a header row of ContactItem property names, then one contact a line;
        /// an empty cell is null. A line whose MessageClass is "IPM.DistList" is a distribution list.
        /// </summary>
        public Items Items
        {
            get
            {
                var items = new Items();
                string file = Path.Combine(Application.Folder, "contacts.tsv");
                if (!File.Exists(file))
                    return items;
                string[] lines = File.ReadAllLines(file);
                var columns = lines[0].Split('\t').Select(name => typeof(ContactItem).GetProperty(name)).ToArray();
                foreach (string line in lines.Skip(1).Where(l => l.Trim().Length > 0))
                {
                    var contact = new ContactItem();
                    string[] cells = line.Split('\t');
                    for (int c = 0; c < columns.Length && c < cells.Length; c++)
                        columns[c].SetValue(contact, cells[c] == "" ? null : cells[c], null);
                    items.List.Add(contact.MessageClass == "IPM.DistList" ? (object)new DistListItem() : contact);
                }
                return items;
            }
        }
    }

    public class Items
    {
        internal List<object> List = new List<object>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>1-based, as Outlook's collections are.</summary>
        public object this[object Index]
        {
            get { return List[(int)Index - 1]; }
        }
    }

    public class DistListItem
    {
    }

    public class ContactItem
    {
        public string MessageClass { get; set; }
        public string EntryID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string CompanyName { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string BusinessAddress { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
    }

    public class _MailItem
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// Writes the message into Outbox as one text file and copies each attached file beside it.
        /// </summary>
        public void Send()
        {
            string outbox = Path.Combine(Application.Folder, "Outbox");
            Directory.CreateDirectory(outbox);
            foreach (string file in Attachments.Files)
                File.Copy(file, Path.Combine(outbox, Path.GetFileName(file)), true);
            File.WriteAllLines(Path.Combine(outbox, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N") + ".txt"), new[]
            {
                "To: " + To,
                "Subject: " + Subject,
                "Body: " + Body,
                "HTMLBody: " + HTMLBody,
                "Attachments: " + string.Join(", ", Attachments.Files.Select(Path.GetFileName))
            });
        }
    }

    public class Attachments
    {
        internal List<string> Files = new List<string>();

        public void Add(object Source, object Type, object Position, object DisplayName)
        {
            Files.Add((string)Source);
        }
    }
}
