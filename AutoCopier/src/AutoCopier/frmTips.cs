using System;
using System.Windows.Forms;

namespace AutoCopier
{
    public partial class frmTips : Form
    {
        /// <summary>
        /// Set by the Help menu before Show. It is cleared again whenever the form is hidden.
        /// </summary>
        public bool LaunchedFromMenu = false;

        private frmMain parentForm;
        private int tipIndex = -1;
        private string[] tips = new string[]
        {
            "A rule watches a source folder and copies (or moves) the media files it finds there to a destination folder. Add one with the Add button on the tool bar.",
            "A file is picked up by a rule only when its name holds every one of the rule's keywords. The keywords are seeded from the rule's name and can be added or removed by hand.",
            "Test Process searches every enabled rule and lists the files it would copy in the activity pane, without copying anything.",
            "Process Now copies the files found straight away. The check timer in Settings does the same every few minutes.",
            "Double-click a file in the contents pane (or press Enter) to play it. Play Random picks a file for you.",
            "A file played past the percentage set in Settings is marked watched. Right-click a file to mark it watched or unwatched by hand.",
            "Turn on Use TVDB in Settings to link a rule to a TV series and see episode names, banners and missing episodes.",
            "Minimising hides AutoCopier to the tray. Click the tray icon to bring it back."
        };

        /// <summary>
        /// The form is built before frmMain reads its settings, so the check box is filled each
        /// time the form is shown rather than here.
        /// </summary>
        public frmTips(frmMain vParentForm)
        {
            this.InitializeComponent();
            this.parentForm = vParentForm;
            FormClosing += frmTips_FormClosing;
        }

        /// <summary>
        /// From the menu the next tip follows the last one seen; otherwise the first tip is shown.
        /// </summary>
        private void frmTips_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.cbShowTipOnStartup.Checked = this.parentForm.ShowTipOnStartup;
                if (!this.LaunchedFromMenu)
                {
                    this.tipIndex = -1;
                }
                this.showNextTip();
            }
            else
            {
                this.LaunchedFromMenu = false;
            }
        }

        /// <summary>
        /// The same instance is shown again and again, so it must never be disposed. Closing a
        /// ShowDialog form only hides it; a form opened with Show has its close cancelled and is
        /// hidden instead. (Ending a ShowDialog by Hide would leave frmMain disabled on Mono.)
        /// The check box is written back to the main form and saved.
        /// </summary>
        void frmTips_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.parentForm.ShowTipOnStartup = this.cbShowTipOnStartup.Checked;
            this.parentForm.SaveSettings();
            if (!this.Modal)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void showNextTip()
        {
            this.tipIndex = (this.tipIndex + 1) % this.tips.Length;
            this.lblTip.Text = this.tips[this.tipIndex];
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.showNextTip();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
