/*
 * A settings window whose control handlers mostly pass each change straight to the owning main
 * form, which applies the new value. Only the tooltip toggle is handled locally. Closing the
 * window only hides it, so one instance and its control values persist for reuse.
 */
using System;
using System.Windows.Forms;

namespace AutoCopier
{
    public partial class frmSettings : Form
    {
        private frmMain parentForm;
        /// <summary>
        /// The handlers call into parentForm, which is assigned only after InitializeComponent has
        /// created and wired the controls.
        /// </summary>
        public frmSettings(frmMain vParentForm)
        {
            this.InitializeComponent();
            this.parentForm = vParentForm;
            FormClosing += frmSettings_FormClosing;
        }

        /// <summary>
        /// Cancelling the close and hiding keeps the form undisposed, so it can be shown again with
        /// its settings intact.
        /// </summary>
        void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        private void cbStartAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm.setStartAutomatically();
        }

        private void chkProcessStartup_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm.SetProcessStartupDisplay();
        }

        private void udHowOften_ValueChanged(object sender, EventArgs e)
        {
            this.parentForm.SetTimer();
        }

        private void tbPercentageWatched_Scroll(object sender, EventArgs e)
        {
            this.parentForm.setScrollPercentageWatched();
        }

        private void cbSkin_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.parentForm.setSkin();
        }

        private void cboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The main form's current DPI is passed along so that font resizing accounts for
            // screen scaling.
            this.parentForm.SetFontSizeAllControls(this.parentForm.GetDPI());
        }

        private void cbShowTooltips_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Active on the form's own ToolTip turns every tip on this window on or off at
            // once.
            this.toolTip1.Active = this.cbShowTooltips.Checked;
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            
        }

        private void cbUseTVDB_CheckedChanged(object sender, EventArgs e)
        {
            this.parentForm.setTVDB();
        }
    }
}
