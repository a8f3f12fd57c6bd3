namespace ListLeaker
{
    public class RbnListLeaker : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RbnListLeaker()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.button1 = this.Factory.CreateRibbonButton();
            this.btnGHyperlink = this.Factory.CreateRibbonButton();
            this.btnBounce = this.Factory.CreateRibbonButton();
            this.btnFollowup = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.btnFilePrep = this.Factory.CreateRibbonButton();
            this.btnSMTPTexting = this.Factory.CreateRibbonButton();
            this.btnShortenUrl = this.Factory.CreateRibbonButton();
            this.btnAddCSV = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.ControlId.OfficeId = "TabMail";
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabMail";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.button1);
            this.group1.Items.Add(this.btnGHyperlink);
            this.group1.Items.Add(this.btnBounce);
            this.group1.Items.Add(this.btnFollowup);
            this.group1.Items.Add(this.menu1);
            this.group1.Items.Add(this.btnShortenUrl);
            this.group1.Items.Add(this.btnAddCSV);
            this.group1.Label = "List Leaker";
            this.group1.Name = "group1";
            // 
            // button1
            // 
            this.button1.Label = "List Leaker";
            this.button1.Name = "button1";
            this.button1.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button1_Click);
            // 
            // btnGHyperlink
            // 
            this.btnGHyperlink.Label = "Opt-In/Out";
            this.btnGHyperlink.Name = "btnGHyperlink";
            this.btnGHyperlink.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnGHyperlink_Click);
            // 
            // btnBounce
            // 
            this.btnBounce.Label = "Bounces";
            this.btnBounce.Name = "btnBounce";
            this.btnBounce.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnBounce_Click);
            // 
            // btnFollowup
            // 
            this.btnFollowup.Label = "Follow-up";
            this.btnFollowup.Name = "btnFollowup";
            this.btnFollowup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFollowup_Click);
            // 
            // menu1
            // 
            this.menu1.Items.Add(this.btnFilePrep);
            this.menu1.Items.Add(this.btnSMTPTexting);
            this.menu1.Label = "File Prep";
            this.menu1.Name = "menu1";
            // 
            // btnFilePrep
            // 
            this.btnFilePrep.Label = "Personalization";
            this.btnFilePrep.Name = "btnFilePrep";
            this.btnFilePrep.ShowImage = true;
            this.btnFilePrep.Visible = false;
            this.btnFilePrep.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnFilePrep_Click);
            // 
            // btnSMTPTexting
            // 
            this.btnSMTPTexting.Label = "Email Texting";
            this.btnSMTPTexting.Name = "btnSMTPTexting";
            this.btnSMTPTexting.ShowImage = true;
            this.btnSMTPTexting.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSMTPTexting_Click);
            // 
            // btnShortenUrl
            // 
            this.btnShortenUrl.Label = "Shorten Url";
            this.btnShortenUrl.Name = "btnShortenUrl";
            this.btnShortenUrl.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnShortenUrl_Click);
            // 
            // btnAddCSV
            // 
            this.btnAddCSV.Label = "Email Leaker";
            this.btnAddCSV.Name = "btnAddCSV";
            this.btnAddCSV.Visible = false;
            this.btnAddCSV.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAddCSV_Click);
            // 
            // RbnListLeaker
            // 
            this.Name = "RbnListLeaker";
            this.RibbonType = "Microsoft.Outlook.Explorer";
            this.Tabs.Add(this.tab1);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAddCSV;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFollowup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnGHyperlink;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnBounce;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnFilePrep;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSMTPTexting;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnShortenUrl;

        private void btnAddCSV_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new ListLeakerNewDesign())
            {
                form.ShowDialog();
            }
        }

        private void btnFollowup_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new Followup())
            {
                form.ShowDialog();
            }
        }

        private void btnGHyperlink_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new Registration())
            {
                form.ShowDialog();
            }
        }

        private void button1_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new FrmChunkScheduling())
            {
                form.ShowDialog();
            }
        }


        private void btnBounce_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new FrmBounces())
            {
                form.ShowDialog();
            }
        }

        private void btnFilePrep_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {

        }

        private void btnSMTPTexting_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            using (var form = new FrmSMTPTexting())
            {
                form.ShowDialog();
            }
        }

        private void btnShortenUrl_Click(object sender, Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs e)
        {
            try{
                 System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                ScheduleSend.Utils.RegistryHelper.CreateRegistryKey(null);
                
                var username = ScheduleSend.Utils.RegistryHelper.GetString("ShortenerUsername");
                var password = ScheduleSend.Utils.RegistryHelper.GetString("ShortenerPassword");

                var dialogResult = System.Windows.Forms.DialogResult.Cancel;

                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
                {
                    using (var dlgRegisterShortener = new ScheduleSend.UI.DlgRegisterShortener())
                    {
                        dialogResult = dlgRegisterShortener.ShowDialog();
                    }

                    if (dialogResult != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
           
                using (var shortenerForm = new ScheduleSend.UI.DlgUrlShortener())
                {
                    shortenerForm.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                SingletonBase<Logger>.Instance.LogError(ex);
            }
        }

    }
}
