/*
 * Shows an expiry notice as a single link label; clicking it starts iexplore.exe with the site
 * named in the label.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SSMSFather
{
    public class ucExpired : ucToInherit
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel linkLabel1;

        public ucExpired()
        {
            InitializeComponent();
        }

        
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The browser executable is named outright, so the system's default browser is not
            // used.
            System.Diagnostics.Process.Start("iexplore.exe", "www.VelvaVia.co.uk");
        }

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
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.Location = new System.Drawing.Point(18, 66);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(424, 13);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "SSMS++ Has Expired - to purchase a license please visit www.VelvaVia.co.uk";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ucExpired
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.linkLabel1);
            this.Name = "ucExpired";
            this.Size = new System.Drawing.Size(484, 362);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
