using System.Reflection;
using System.Windows.Forms;

namespace AutoCopier
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            this.InitializeComponent();
            this.lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Static so that the update check can send the user to the web site without the dialog.
        /// </summary>
        public static void OpenAppURL()
        {
            System.Diagnostics.Process.Start("http://www.talranex.com");
        }

        private void lnkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenAppURL();
        }
    }
}
