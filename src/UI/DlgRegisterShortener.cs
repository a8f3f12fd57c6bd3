/*
 * A dialog with address, username and password boxes. OK runs SaveAccount and closes with
 * DialogResult.OK only if saving succeeded. Cancel closes with DialogResult.Cancel through the
 * form's CancelButton, and Enter triggers OK. DlgUrlShortener reads the same three registry values
 * back.
 */
using System;
using System.Windows.Forms;
using ListLeaker;
using ScheduleSend.Utils;

namespace ScheduleSend.UI
{
    /// <summary>
    /// Asks the URL shortener's address and account, and saves them in the add-in's registry key.
    /// </summary>
    public class DlgRegisterShortener : Form
    {
        public DlgRegisterShortener()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbUrl = FrmChunkScheduling.AddRow(this, "Service address:", 12, new TextBox { Width = 250 });
            this.tbUsername = FrmChunkScheduling.AddRow(this, "Username:", 42, new TextBox { Width = 250 });
            this.tbPassword = FrmChunkScheduling.AddRow(this, "Password:", 72, new TextBox { Width = 250, UseSystemPasswordChar = true });
            this.btnOK = FrmChunkScheduling.AddRow(this, "", 102, new Button { Text = "OK" });
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new Button { Text = "Cancel", Location = new System.Drawing.Point(215, 102), DialogResult = DialogResult.Cancel };
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 140);
            this.Text = "Register URL Shortener";
            this.ResumeLayout(false);
        }

        internal TextBox tbUrl;
        internal TextBox tbUsername;
        internal TextBox tbPassword;
        private Button btnOK;
        private Button btnCancel;

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!SaveAccount())
            {
                MessageBox.Show("Please enter the service address, username and password!", "Info");
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Saves nothing and returns false while a field is blank.
        /// </summary>
        internal bool SaveAccount()
        {
            // The password counts as missing only when it is empty, so a password made only of
            // spaces is accepted and stored untrimmed. The address and username are trimmed before
            // saving.
            if (string.IsNullOrWhiteSpace(tbUrl.Text) || string.IsNullOrWhiteSpace(tbUsername.Text) || string.IsNullOrEmpty(tbPassword.Text))
                return false;

            // Each value is written in its own call, and each call opens or creates the add-in's
            // key.
            RegistryHelper.SetString("ShortenerUrl", tbUrl.Text.Trim());
            RegistryHelper.SetString("ShortenerUsername", tbUsername.Text.Trim());
            RegistryHelper.SetString("ShortenerPassword", tbPassword.Text);
            return true;
        }
    }
}
