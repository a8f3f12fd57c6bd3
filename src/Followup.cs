/*
 * A form with pickers for a message file and a list CSV, whose button checks that both are chosen,
 * hands the paths to SendFollowup and shows the string it returns. SendFollowup works out who has
 * replied from the Inbox as it stands at that moment, and nothing is recorded between runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ListLeaker
{
    /// <summary>
    /// Sends a message once, in BCC, to the list's addresses from which the Inbox holds no message.
    /// </summary>
    public class Followup : Form
    {
        public Followup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbMsgPath = FrmChunkScheduling.AddPathRow(this, "Message file:", 12, FrmChunkScheduling.MsgFilter, "Open Email Message");
            this.tbCsvPath = FrmChunkScheduling.AddPathRow(this, "List CSV:", 42, FrmChunkScheduling.CsvFilter, "Open CSV File");
            this.btnSend = FrmChunkScheduling.AddRow(this, "", 72, new Button { Text = "Send Follow-up", Width = 150 });
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.ClientSize = new System.Drawing.Size(480, 110);
            this.Text = "Follow-up";
            this.ResumeLayout(false);
        }

        private TextBox tbMsgPath;
        private TextBox tbCsvPath;
        private Button btnSend;

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!FrmChunkScheduling.IsChosen(tbMsgPath.Text, "Please select the email message file!") || !FrmChunkScheduling.IsChosen(tbCsvPath.Text, "Please select the list CSV file!"))
                return;

            MessageBox.Show(SendFollowup(tbMsgPath.Text, tbCsvPath.Text));
        }

        internal static string SendFollowup(string msgPath, string csvPath)
        {
            var inbox = Globals.ThisAddIn.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items;
            var repliers = new HashSet<string>(inbox.OfType<Outlook.MailItem>().Select(mail => mail.SenderEmailAddress ?? ""), StringComparer.OrdinalIgnoreCase);
            var addresses = FrmChunkScheduling.ReadList(csvPath).Where(address => !repliers.Contains(address)).ToList();
            // When everyone has replied, no item is created from the template and nothing is sent.
            if (addresses.Count == 0)
                return "Everyone on the list has replied!";

            var followup = (Outlook.MailItem)Globals.ThisAddIn.Application.CreateItemFromTemplate(msgPath);
            // All remaining addresses go on one copy: with 300 left, a single mail carries 300
            // semicolon-separated BCC entries.
            followup.BCC = string.Join(";", addresses);
            followup.Send();
            return string.Format("Follow-up was sent to {0} recipient(s)", addresses.Count);
        }
    }
}
