/*
 * A fixed-size form filled by an ElementHost that holds a UCRegistration, which gets a reference
 * back to this form through FormsWindow.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ListLeaker
{
    /// <summary>
    /// Hosts the WPF registration panel in a WinForms window.
    /// </summary>
    public class Registration : Form
    {
        public Registration()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.elementHost = new ElementHost();
            this.ucRegistration = new UCRegistration();
            this.SuspendLayout();

            this.ucRegistration.FormsWindow = this;
            this.elementHost.Dock = DockStyle.Fill;
            this.elementHost.Child = this.ucRegistration;

            this.ClientSize = new System.Drawing.Size(420, 120);
            this.Controls.Add(this.elementHost);
            this.Text = "Opt-In/Out";
            this.ResumeLayout(false);
        }

        private ElementHost elementHost;
        private UCRegistration ucRegistration;
    }
}
