/*
 * A dialog whose Shorten builds a GET request from the three shortener values stored in the
 * registry plus the escaped long URL. It puts the reply into the read-only short-URL box and
 * copies it to the clipboard. A WebException is logged through the shared Logger and turned into a
 * message for the user; any other exception is not caught here.
 */
using System;
using System.Net;
using System.Windows.Forms;
using ListLeaker;
using ScheduleSend.Utils;

namespace ScheduleSend.UI
{
    /// <summary>
    /// Shortens a URL through the registered shortener service and copies the short URL.
    /// </summary>
    public class DlgUrlShortener : Form
    {
        public DlgUrlShortener()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbLongUrl = FrmChunkScheduling.AddRow(this, "Long URL:", 12, new TextBox { Width = 250 });
            this.btnShorten = FrmChunkScheduling.AddRow(this, "", 42, new Button { Text = "Shorten" });
            this.btnShorten.Click += new EventHandler(this.btnShorten_Click);
            this.tbShortUrl = FrmChunkScheduling.AddRow(this, "Short URL:", 72, new TextBox { Width = 250, ReadOnly = true });
            this.AcceptButton = this.btnShorten;
            this.ClientSize = new System.Drawing.Size(400, 110);
            this.Text = "Shorten Url";
            this.ResumeLayout(false);
        }

        private TextBox tbLongUrl;
        private Button btnShorten;
        internal TextBox tbShortUrl;

        private void btnShorten_Click(object sender, EventArgs e)
        {
            if (!FrmChunkScheduling.IsChosen(tbLongUrl.Text, "Please enter the URL to shorten!"))
                return;

            MessageBox.Show(Shorten(tbLongUrl.Text.Trim()));
        }

        /// <summary>
        /// Asks the service for the short URL, shows it and copies it to the clipboard; returns what
        /// the user is told.
        /// </summary>
        internal string Shorten(string longUrl)
        {
            // The stored service address is used as is, and the query string is appended directly
            // after it. Username, password and long URL are each percent-escaped, so an ampersand
            // in the long URL cannot split the query.
            var request = RegistryHelper.GetString("ShortenerUrl")
                + "?username=" + Uri.EscapeDataString(RegistryHelper.GetString("ShortenerUsername"))
                + "&password=" + Uri.EscapeDataString(RegistryHelper.GetString("ShortenerPassword"))
                + "&action=shorturl&format=simple&url=" + Uri.EscapeDataString(longUrl);
            try
            {
                using (var client = new WebClient())
                {
                    // The whole reply body, trimmed, is taken as the short URL.
                    tbShortUrl.Text = client.DownloadString(request).Trim();
                }

                Clipboard.SetText(tbShortUrl.Text);
                return "Short URL is copied to Clipboard!";
            }
            catch (WebException ex)
            {
                SingletonBase<Logger>.Instance.LogError(ex);
                // Response is null when no HTTP reply arrived, for example on a connection
                // failure. That case, like any status other than 403, gives the "can't be reached"
                // message.
                var response = ex.Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.Forbidden)
                    return "The shortener refused the username or password!";

                return "The shortener service can't be reached!";
            }
        }
    }
}
