/*
 * A form whose button passes a list CSV path to RemoveBounces and shows the summary it returns.
 * RemoveBounces scans each Inbox item and takes the bodies of the reports it recognises. It pulls
 * every address-shaped string out of those bodies, except the first account's own, and then
 * rewrites the CSV in place without the rows that contain any of them. The header line is checked
 * like any other row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ListLeaker
{
    /// <summary>
    /// Removes from a list CSV the rows of the addresses that the Inbox's delivery-failure reports
    /// name.
    /// </summary>
    public class FrmBounces : Form
    {
        public FrmBounces()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbCsvPath = FrmChunkScheduling.AddPathRow(this, "List CSV:", 12, FrmChunkScheduling.CsvFilter, "Open CSV File");
            this.btnRemoveBounces = FrmChunkScheduling.AddRow(this, "", 42, new Button { Text = "Remove Bounces", Width = 150 });
            this.btnRemoveBounces.Click += new EventHandler(this.btnRemoveBounces_Click);
            this.ClientSize = new System.Drawing.Size(480, 80);
            this.Text = "Bounces";
            this.ResumeLayout(false);
        }

        private TextBox tbCsvPath;
        private Button btnRemoveBounces;

        private void btnRemoveBounces_Click(object sender, EventArgs e)
        {
            if (!FrmChunkScheduling.IsChosen(tbCsvPath.Text, "Please select the list CSV file!"))
                return;

            MessageBox.Show(RemoveBounces(tbCsvPath.Text));
        }

        internal static string RemoveBounces(string csvPath)
        {
            var session = Globals.ThisAddIn.Application.Session;
            // Accounts counts from 1, so this is the session's first account. Its address is never
            // added to the bounced list.
            var ownAddress = session.Accounts[1].SmtpAddress;
            var bounced = new List<string>();

            foreach (object item in session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items)
            {
                // A delivery-failure report is a report item or a mail from a mailer-daemon or postmaster.
                var report = item as Outlook.ReportItem;
                var mail = item as Outlook.MailItem;
                // Any other item, such as a mail from an ordinary sender, gives null and is
                // skipped.
                string body = report != null ? report.Body
                    : mail != null && Regex.IsMatch(mail.SenderEmailAddress ?? "", "mailer-daemon|postmaster", RegexOptions.IgnoreCase) ? mail.Body
                    : null;
                if (body == null)
                    continue;

                foreach (Match address in Regex.Matches(body, @"[\w.+-]+@[\w-]+(\.[\w-]+)+"))
                {
                    if (!address.Value.Equals(ownAddress, StringComparison.OrdinalIgnoreCase))
                        bounced.Add(address.Value.ToLower());
                }
            }

            if (bounced.Count == 0)
                return "No bounced emails were found!";

            // A row goes when its lower-cased text contains a bounced address.
            var rows = File.ReadAllLines(csvPath);
            var kept = rows.Where(row => !bounced.Any(address => row.ToLower().Contains(address))).ToList();
            File.WriteAllLines(csvPath, kept);
            // The number reported counts rows dropped, not distinct addresses: two rows for one
            // bounced address count as 2.
            return string.Format("{0} email(s) were removed from {1}", rows.Length - kept.Count, Path.GetFileName(csvPath));
        }
    }
}
