using System.Windows.Forms;

namespace AutoCopier
{
    public partial class frmTips : Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.cbShowTipOnStartup = new System.Windows.Forms.CheckBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblHeading.Location = new System.Drawing.Point(12, 12);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "Did you know...";
            // 
            // lblTip
            // 
            this.lblTip.Location = new System.Drawing.Point(14, 45);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(370, 80);
            this.lblTip.TabIndex = 1;
            // 
            // cbShowTipOnStartup
            // 
            this.cbShowTipOnStartup.AutoSize = true;
            this.cbShowTipOnStartup.Location = new System.Drawing.Point(14, 140);
            this.cbShowTipOnStartup.Name = "cbShowTipOnStartup";
            this.cbShowTipOnStartup.TabIndex = 2;
            this.cbShowTipOnStartup.Text = "Show tips on start-up";
            this.cbShowTipOnStartup.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(228, 136);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(309, 136);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmTips
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 172);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.cbShowTipOnStartup);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTips";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tips";
            this.VisibleChanged += new System.EventHandler(this.frmTips_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblHeading;
        private Label lblTip;
        private CheckBox cbShowTipOnStartup;
        private Button btnNext;
        private Button btnClose;
    }
}
