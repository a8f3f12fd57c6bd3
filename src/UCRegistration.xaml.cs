/*
 * Gives the add-in's registration panel its behaviour: the user picks a list CSV, then copies a
 * subscribe link for it or moves addresses from shared drop files into or out of that CSV. The
 * chosen file's name ties everything together: it is embedded in the link, and drop-file lines are
 * matched against it in their third '#'-separated field. Both drop files live in a "List Leaker"
 * folder under the roaming application-data directory and are rewritten without the consumed
 * lines. Every action except Browse first requires a chosen path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.IO;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ListLeaker
{
    public partial class UCRegistration : System.Windows.Controls.UserControl
    {
        public UCRegistration()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A COM object is created from a fixed class id and cast with 'as', so this field is null
        /// if the object is not an Outlook.Application.
        /// </summary>
        Outlook.Application olApplication = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"))) as Outlook.Application;
        public Form FormsWindow { get; set; }

        /// <summary>
        /// Assigned on each Generate click before the first account is read.
        /// </summary>
        Outlook.Accounts accounts;

        /// <summary>
        /// Fills the read-only path box, which the other handlers require to be non-blank.
        /// </summary>
        private void btnFileBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "File(*.csv)|*.csv";
            openFileDialog1.Title = "Open CSV File";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbfilepath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Builds a mailto link to the first mail account and puts it on the clipboard as both HTML
        /// and plain text.
        /// </summary>
        private void btnGenerate_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbfilepath.Text))
            {
                System.Windows.MessageBox.Show("Please select the email message file!", "Info");
                return;
            }

            try
            {
                // Outlook collections are 1-based, so accounts[1] below is the first configured
                // account; any COM failure falls to the catch.
                accounts = this.olApplication.Session.Accounts;

                // Uses the clipboard HTML layout: {0} fills both SourceURL and href, and {1} is
                // the visible link text.
                var hyperlinkFormat = "Version:0.9\r\nStartHTML:<<<<<<<1\r\nEndHTML:<<<<<<<2\r\nStartFragment:<<<<<<<3\r\nEndFragment:<<<<<<<4\r\nSourceURL: {0}\r\n<html>\r\n<body>\r\n<!--StartFragment-->\r\n<a href='{0}'>{1}</a>\r\n<!--EndFragment-->\r\n</body>\r\n</html>";
                // For a chosen file "news.csv" the target becomes "mailto:" plus the account
                // address plus "?subject=subscribe%23news.csv", so the subject is "subscribe#news.csv".
                var hyperlink = string.Format(hyperlinkFormat, "mailto:" + accounts[1].SmtpAddress + "?subject=" + Uri.EscapeDataString("subscribe#" + Path.GetFileName(tbfilepath.Text)), "Subscribe");

                System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
                dataObject.SetText(hyperlink, System.Windows.Forms.TextDataFormat.Html);
                dataObject.SetText("Subscribe");
                // Passing true keeps the data on the clipboard after the add-in exits.
                System.Windows.Clipboard.SetDataObject(dataObject, true);

                System.Windows.Forms.MessageBox.Show("HyperLink is copied to Clipboard!");
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Something went wrong!");
            }
        }


        private void btnLoadNewSubscriptions_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbfilepath.Text))
            {
                System.Windows.MessageBox.Show("Please select the email message file!", "Info");
                return;
            }

            LoadSubscriptions();
        }

        /// <summary>
        /// Moves addresses whose drop-file line names the chosen CSV into that CSV and removes
        /// those lines from Subscribe.csv; nothing happens, not even a message, while Subscribe.csv
        /// is empty.
        /// </summary>
        private void LoadSubscriptions()
        {
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(Path.Combine(appData, "List Leaker"));

            var dropFilePath = Path.Combine(appData, "List Leaker", "Subscribe.csv");

            // Append mode creates the file if it is missing, so the FileInfo length read below
            // does not fail.
            using (FileStream fs = new FileStream(dropFilePath, FileMode.Append, FileAccess.Write)) { }

            string dropcsvname = Path.GetFileName(tbfilepath.Text);

            List<string> newSubscribers = new List<string>();
            List<string> otherLines = new List<string>();

            long length = new System.IO.FileInfo(dropFilePath).Length;
            if (length != 0)
            {
                using (StreamReader reader = new StreamReader(dropFilePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Each line must hold at least two '#', or index 2 throws; for
                        // "addr#x#news.csv" with news.csv chosen, "addr" is collected and the line
                        // is not kept; a line for "oldnews.csv" is kept.
                        if (line.Split(new[] { '#' })[2].Trim().Equals(dropcsvname, StringComparison.OrdinalIgnoreCase))
                            newSubscribers.Add(line.Split(new[] { '#' })[0]);
                        else
                            otherLines.Add(line);
                    }
                }

                // The column count comes from the first line's comma-separated headers.
                int columnCount = 1;
                using (StreamReader csvReader = new StreamReader(tbfilepath.Text))
                {
                    //read headers
                    var firstline = csvReader.ReadLine();
                    var headers = (firstline ?? string.Empty).Split(',');
                    columnCount = headers.Count();
                }

                // Duplicates are judged against the text read before appending, as a
                // case-sensitive match of a whole comma-separated field.
                var csvText = System.IO.File.ReadAllText(tbfilepath.Text);
                int addedCount = 0;


                using (FileStream fs = new FileStream(tbfilepath.Text, FileMode.Append, FileAccess.Write))
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    foreach (var subscriber in newSubscribers)
                    {
                        if (!csvText.Split(new[] { '\r', '\n', ',' }).Any(field => field.Trim().Trim('"') == subscriber))
                        {
                            addedCount++;
                            var row = subscriber;

                            // The first new row starts on a line of its own.
                            if (addedCount == 1 && csvText.Length > 0 && !csvText.EndsWith("\n"))
                                writer.WriteLine();

                            // Pads each new row to the header width: with three headers, "addr" is
                            // written as "addr,,".
                            if (columnCount > 1)
                            {
                                for (int i = 1; i < columnCount; i++)
                                    row = row + ",";
                            }

                            writer.WriteLine(row);
                        }
                    }
                }

                // Overwrites Subscribe.csv with only the lines for other lists, once the chosen CSV
                // holds the new subscribers.
                using (StreamWriter writer = new StreamWriter(dropFilePath, false))
                {
                    foreach (var line in otherLines)
                    {
                        writer.WriteLine(line);
                    }
                }

                if (addedCount > 0)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} new subscriber(s) were added to {1}", addedCount, dropcsvname));
                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No new subscribers were found!");
                    return;
                }
            }
        }

        /// <summary>
        /// Same flow as loading, against Unsubscribe.csv, but it rewrites the chosen CSV without
        /// the matching rows.
        /// </summary>
        private void btnRemoveUnsubscribers_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbfilepath.Text))
            {
                System.Windows.MessageBox.Show("Please select the email message file!", "Info");
                return;
            }

            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            Directory.CreateDirectory(Path.Combine(appData, "List Leaker"));
            var dropFilePath = Path.Combine(appData, "List Leaker", "Unsubscribe.csv");

            using (FileStream fs = new FileStream(dropFilePath, FileMode.Append, FileAccess.Write)) { }

            string dropcsvname = Path.GetFileName(tbfilepath.Text);

            List<string> removeusers = new List<string>();
            List<string> otherLines = new List<string>();
            List<string> keptRows = new List<string>();

            long length = new System.IO.FileInfo(dropFilePath).Length;
            // As with loading, an empty drop file ends the click silently.
            if (length != 0)
            {
                using (StreamReader reader = new StreamReader(dropFilePath))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Lines with '#' take precedence; lines with neither '#' nor '-' go to
                        // neither list and vanish when the file is rewritten.
                        if (line.Contains("#"))
                        {
                            if (line.Split(new[] { '#' })[2].Trim().Equals(dropcsvname, StringComparison.OrdinalIgnoreCase))
                                removeusers.Add(line.Split(new[] { '#' })[0]);
                            else
                                otherLines.Add(line);
                        }
                        else if (line.Contains("-"))
                        {
                            // With '-' as separator the address is the first field, so it must not
                            // itself contain '-'.
                            if (line.Split(new[] { '-' })[2].Trim().Equals(dropcsvname, StringComparison.OrdinalIgnoreCase))
                                removeusers.Add(line.Split(new[] { '-' })[0]);
                            else
                                otherLines.Add(line);
                        }
                    }
                }

                int removedCount = 0;

                using (StreamReader reader = new StreamReader(tbfilepath.Text))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // A row is dropped when one of its comma-separated fields is, ignoring
                        // case, a collected non-blank address; removedCount counts rows, not addresses.
                        bool keepRow = true;

                        foreach (var address in removeusers)
                        {
                            if (address.Trim().Length > 0 && line.ToLower().Split(',').Any(field => field.Trim().Trim('"') == address.Trim().ToLower()))
                            {
                                keepRow = false;
                                removedCount++;
                                break;
                            }
                        }

                        if (keepRow)
                        {
                            keptRows.Add(line);
                        }
                    }
                }

                // The chosen CSV is replaced by the kept rows, header included unless a field of it
                // is a collected address; Unsubscribe.csv is rewritten only after that.
                using (StreamWriter writer = new StreamWriter(tbfilepath.Text, false))
                {
                    foreach (var line in keptRows)
                    {
                        writer.WriteLine(line);
                    }
                }

                using (StreamWriter writer = new StreamWriter(dropFilePath, false))
                {
                    foreach (var line in otherLines)
                    {
                        writer.WriteLine(line);
                    }
                }

                using (StreamWriter writer = new StreamWriter(dropFilePath, false))
                {
                    foreach (var line in otherLines)
                    {
                        writer.WriteLine(line);
                    }
                }

                if (removedCount > 0)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("{0} email(s) were removed from {1}", removedCount, dropcsvname));
                    return;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("No new emails were removed!");
                    return;
                }
            }
        }
    }
}
