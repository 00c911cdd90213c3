using System.Windows.Forms;

namespace AutoCopier
{
    public partial class frmLoading : Form
    {
        /// <summary>
        /// Skin is internal, so this constructor is too. The colours are taken from the skin
        /// once; the splash lives only while frmMain loads.
        /// </summary>
        internal frmLoading(Skin vSkin)
        {
            this.InitializeComponent();
            this.BackColor = vSkin.ColourMainBackground;
            this.lblTitle.ForeColor = vSkin.ColourTextHeading;
            this.lblStep.ForeColor = vSkin.ColourText;
        }

        /// <summary>
        /// Called while the UI thread is busy building frmMain, so the form is repainted at once
        /// instead of waiting for the message loop. Refresh alone paints only the form itself on
        /// Mono; DoEvents lets the labels and the first showing of the window paint too.
        /// </summary>
        public void RefreshScreen(string vText, int vPercent)
        {
            this.lblStep.Text = vText;
            this.pbProgress.Value = vPercent;
            this.Refresh();
            Application.DoEvents();
        }
    }
}
