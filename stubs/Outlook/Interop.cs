/*
 * Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), which only Outlook itself
 * provides: the members that List Leaker calls, over a mail store of plain files in one folder:
 * account.txt holds the account's address, Inbox\*.msg are the received messages (read with
 * MsgReader) and Send writes each message readably to Sent\.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MsgReader.Outlook;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderInbox = 6 }

    public enum OlItemType { olMailItem = 0 }

    public class Explorer { }

    public class Inspector { }

    public class Application
    {
        public Application(string store)
        {
            Session = new NameSpace(store);
        }

        public NameSpace Session { get; }

        /// <summary>
        /// The item type is ignored and a MailItem is always returned, unlike Outlook, which
        /// creates the kind of item asked for.
        /// </summary>
        public object CreateItem(OlItemType itemType)
        {
            return new MailItem(Session.Store);
        }

        /// <summary>
        /// Only the subject and plain-text body are copied from the template. Outlook's item also
        /// keeps the template's recipients, formatted body and attachments.
        /// </summary>
        public object CreateItemFromTemplate(string templatePath)
        {
            using (var message = new Storage.Message(templatePath))
            {
                return new MailItem(Session.Store) { Subject = message.Subject, Body = message.BodyText };
            }
        }
    }

    public class NameSpace
    {
        internal readonly string Store;

        public NameSpace(string store)
        {
            Store = store;
        }

        public Accounts Accounts => new Accounts { new Account { SmtpAddress = File.ReadAllText(Path.Combine(Store, "account.txt")).Trim() } };

        /// <summary>
        /// The folder argument is ignored and the Inbox is always returned, unlike Outlook, which
        /// returns the folder asked for.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            return new MAPIFolder(Path.Combine(Store, "Inbox"));
        }
    }

    public class Account
    {
        public string SmtpAddress { get; set; }
    }

    /// <summary>Outlook's collections count from 1.</summary>
    public class Accounts : List<Account>
    {
        public new Account this[int index] => base[index - 1];
    }

    public class MAPIFolder
    {
        private readonly string path;

        public MAPIFolder(string path)
        {
            this.path = path;
        }

        public Items Items
        {
            get
            {
                var items = new Items();
                foreach (var file in Directory.GetFiles(path, "*.msg").OrderBy(f => f))
                {
                    using (var message = new Storage.Message(file))
                    {
                        if (message.Type.ToString().EndsWith("Report"))
                            items.Add(new ReportItem { Subject = message.Subject, Body = message.BodyText });
                        else
                            items.Add(new MailItem(null) { Subject = message.Subject, Body = message.BodyText, SenderEmailAddress = message.Sender?.Email });
                    }
                }
                return items;
            }
        }
    }

    public class Items : List<object> { }

    public class ReportItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public class MailItem
    {
        private readonly string store;

        public MailItem(string store)
        {
            this.store = store;
        }

        public string To { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string SenderEmailAddress { get; set; }

        /// <summary>Outlook's "none" is 1 January 4501.</summary>
        public DateTime DeferredDeliveryTime { get; set; } = new DateTime(4501, 1, 1);

        public void Send()
        {
            var sent = Directory.CreateDirectory(Path.Combine(store, "Sent")).FullName;
            var file = Path.Combine(sent, (Directory.GetFiles(sent).Length + 1).ToString("D4") + ".txt");
            File.WriteAllText(file, "To: " + To + "\nBCC: " + BCC + "\nSubject: " + Subject
                + "\nDeferredDeliveryTime: " + DeferredDeliveryTime.ToString("yyyy-MM-dd HH:mm") + "\n\n" + Body);
        }
    }
}
