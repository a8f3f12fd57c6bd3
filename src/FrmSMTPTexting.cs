/*
 * A form taking a numbers CSV, a gateway domain and a text. Once all three are non-blank,
 * SendTexts reads the CSV's first column through ReadList, sends one plain mail per usable number
 * with the text as its body, and returns how many it sent.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ListLeaker
{
    /// <summary>
    /// Texts each number of a CSV through a carrier's email-to-SMS gateway: one mail to
    /// digits@domain per number.
    /// </summary>
    public class FrmSMTPTexting : Form
    {
        public FrmSMTPTexting()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbCsvPath = FrmChunkScheduling.AddPathRow(this, "Numbers CSV:", 12, FrmChunkScheduling.CsvFilter, "Open CSV File");
            this.tbDomain = FrmChunkScheduling.AddRow(this, "Gateway domain:", 42, new TextBox { Width = 250 });
            this.tbText = FrmChunkScheduling.AddRow(this, "Text:", 72, new TextBox { Multiline = true, Width = 250, Height = 80 });
            this.btnSend = FrmChunkScheduling.AddRow(this, "", 162, new Button { Text = "Send" });
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            this.ClientSize = new System.Drawing.Size(480, 200);
            this.Text = "Email Texting";
            this.ResumeLayout(false);
        }

        private TextBox tbCsvPath;
        private TextBox tbDomain;
        private TextBox tbText;
        private Button btnSend;

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (!FrmChunkScheduling.IsChosen(tbCsvPath.Text, "Please select the numbers CSV file!") || !FrmChunkScheduling.IsChosen(tbDomain.Text, "Please enter the gateway domain!")
                || !FrmChunkScheduling.IsChosen(tbText.Text, "Please enter the text!"))
                return;

            // The domain is trimmed here, but the text is sent exactly as typed.
            MessageBox.Show(SendTexts(tbCsvPath.Text, tbDomain.Text.Trim(), tbText.Text));
        }

        internal static string SendTexts(string csvPath, string domain, string text)
        {
            int count = 0;
            foreach (var number in FrmChunkScheduling.ReadList(csvPath))
            {
                // Every non-digit is stripped, so "+1 (555) 010-0199" becomes 15550100199@domain,
                // and a leading plus goes too.
                var digits = new string(number.Where(char.IsDigit).ToArray());
                // An entry with no digits at all, such as a name, is skipped and not counted.
                if (digits.Length == 0)
                    continue;

                // This is a fresh item rather than one made from a template, so only To and Body
                // are set and there is no subject.
                var mail = (Outlook.MailItem)Globals.ThisAddIn.Application.CreateItem(Outlook.OlItemType.olMailItem);
                mail.To = digits + "@" + domain;
                mail.Body = text;
                mail.Send();
                count++;
            }

            return string.Format("{0} text(s) were sent", count);
        }
    }
}
