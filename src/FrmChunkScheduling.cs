using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ListLeaker
{
    /// <summary>
    /// Sends one message to a whole list a chunk at a time: each chunk's addresses go in BCC of one
    /// copy of the message, deferred to the first send time plus n times the minutes between chunks.
    /// </summary>
    public class FrmChunkScheduling : Form
    {
        public FrmChunkScheduling()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbMsgPath = AddPathRow(this, "Message file:", 12, MsgFilter, "Open Email Message");
            this.tbCsvPath = AddPathRow(this, "List CSV:", 42, CsvFilter, "Open CSV File");
            this.nudChunkSize = AddRow(this, "Chunk size:", 72, new NumericUpDown { Minimum = 1, Maximum = 100000, Value = 50 });
            this.dtpStart = AddRow(this, "First send:", 102, new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm", Value = DateTime.Now });
            this.nudInterval = AddRow(this, "Minutes between:", 132, new NumericUpDown { Maximum = 100000, Value = 60 });
            this.btnSchedule = AddRow(this, "", 162, new Button { Text = "Schedule" });
            this.btnSchedule.Click += new EventHandler(this.btnSchedule_Click);
            this.ClientSize = new System.Drawing.Size(480, 200);
            this.Text = "List Leaker";
            this.ResumeLayout(false);
        }

        internal const string MsgFilter = "Email Message(*.msg)|*.msg";
        internal const string CsvFilter = "File(*.csv)|*.csv";

        private TextBox tbMsgPath;
        private TextBox tbCsvPath;
        private NumericUpDown nudChunkSize;
        private DateTimePicker dtpStart;
        private NumericUpDown nudInterval;
        private Button btnSchedule;

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            if (!IsChosen(tbMsgPath.Text, "Please select the email message file!") || !IsChosen(tbCsvPath.Text, "Please select the list CSV file!"))
                return;

            MessageBox.Show(Schedule(tbMsgPath.Text, tbCsvPath.Text, (int)nudChunkSize.Value, dtpStart.Value, (int)nudInterval.Value));
        }

        internal static string Schedule(string msgPath, string csvPath, int chunkSize, DateTime start, int minutes)
        {
            var addresses = ReadList(csvPath);
            int count = 0;
            for (int i = 0; i < addresses.Count; i += chunkSize, count++)
            {
                var mail = (Outlook.MailItem)Globals.ThisAddIn.Application.CreateItemFromTemplate(msgPath);
                mail.BCC = string.Join(";", addresses.Skip(i).Take(chunkSize));
                mail.DeferredDeliveryTime = start.AddMinutes(count * minutes);
                mail.Send();
            }

            return string.Format("{0} message(s) were scheduled for {1} recipient(s)", count, addresses.Count);
        }

        /// <summary>
        /// A list's entries: the header line skipped, the first column, blank ones left out.
        /// </summary>
        internal static List<string> ReadList(string csvPath)
        {
            return File.ReadLines(csvPath).Skip(1).Select(line => line.Split(',')[0].Trim()).Where(entry => entry.Length > 0).ToList();
        }

        /// <summary>
        /// Places a label and the control at the given height of the form.
        /// </summary>
        internal static T AddRow<T>(Form form, string label, int top, T control) where T : Control
        {
            control.Location = new System.Drawing.Point(130, top);
            form.Controls.Add(new Label { Text = label, Location = new System.Drawing.Point(12, top + 3) });
            form.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Adds a labelled read-only path box with its Browse button; returns the box.
        /// </summary>
        internal static TextBox AddPathRow(Form form, string label, int top, string filter, string title)
        {
            var pathBox = AddRow(form, label, top, new TextBox { ReadOnly = true, Width = 250 });
            var btnBrowse = new Button { Text = "Browse", Location = new System.Drawing.Point(390, top - 2) };
            btnBrowse.Click += (sender, e) => Browse(pathBox, filter, title);
            form.Controls.Add(btnBrowse);
            return pathBox;
        }

        private static void Browse(TextBox pathBox, string filter, string title)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = filter;
            openFileDialog1.Title = title;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                pathBox.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Shows the Info message and returns false while the value is blank.
        /// </summary>
        internal static bool IsChosen(string value, string message)
        {
            if (!string.IsNullOrWhiteSpace(value))
                return true;

            MessageBox.Show(message, "Info");
            return false;
        }
    }
}
