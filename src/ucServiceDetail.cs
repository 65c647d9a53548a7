/*
 * One contract row inside a ucSOCreateService, with a combo of contract names and a Remove link.
 * Remove calls the parent's RemoveServiceDetails, and each selection change calls its
 * ServiceDetailsSet. One SetServiceDetails overload fills an enabled, unselected combo and marks
 * the row as added after creation. The other fills the combo, selects a given contract and locks
 * it.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace SSMSFather
{
    public class ucServiceDetail : UserControl
    {
        private ucSOCreateService _parent;
        /// <summary>
        /// Set to true by the one-argument SetServiceDetails and to false by the two-argument one;
        /// the parent can also change it through the property.
        /// </summary>
        private bool _bWasAddedAfterCreation = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboContract;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabelDeleteThis;

        public ucServiceDetail(ucSOCreateService parent)
        {
            _parent = parent;
            InitializeComponent();
        }

        public void SetServiceDetails(List<string> contracts)
        {
            _bWasAddedAfterCreation = true;

            comboContract.Items.Clear();

            foreach (string sz in contracts)
                comboContract.Items.Add(sz);
        }

        public void DisableCombo()
        {
            comboContract.Enabled = false;
        }

        public bool WasAddedAfterCreation
        {
            get { return _bWasAddedAfterCreation; }
            set { _bWasAddedAfterCreation = value; }
        }
        public void SetServiceDetails(List<string> contracts, string szToSet)
        {
            _bWasAddedAfterCreation = false;

            comboContract.Items.Clear();

            int iCount = 0;
            // Starting at 0 means a name that is not in the list falls back to the first contract.
            // The match is case-sensitive, and the last equal name wins.
            int iMatchIndex = 0;
            foreach (string sz in contracts)
            {
                comboContract.Items.Add(sz);
                if (sz == szToSet)
                    iMatchIndex = iCount;
                iCount++;
            }

            // Moving the index off the -1 left by Clear raises SelectedIndexChanged. The parent's
            // ServiceDetailsSet therefore runs for this row before the combo is disabled.
            comboContract.SelectedIndex = iMatchIndex;
            comboContract.Enabled = false;
        }

        public bool HasGotChosenContract()
        {
            return comboContract.SelectedIndex != -1;
        }

        private void ucServiceDetail_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Returns "" when nothing is chosen, which is the same case in which HasGotChosenContract
        /// returns false.
        /// </summary>
        public string GetContractName()
        {
            if (-1 == comboContract.SelectedIndex)
                return "";

            return comboContract.Items[comboContract.SelectedIndex].ToString();
        }

        private void linkLabelDeleteThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _parent.RemoveServiceDetails(this);
        }

        private void comboContract_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.ServiceDetailsSet(this);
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
            this.comboContract = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabelDeleteThis = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // comboContract
            // 
            this.comboContract.DropDownWidth = 500;
            this.comboContract.FormattingEnabled = true;
            this.comboContract.Location = new System.Drawing.Point(89, 0);
            this.comboContract.Name = "comboContract";
            this.comboContract.Size = new System.Drawing.Size(195, 21);
            this.comboContract.TabIndex = 0;
            this.comboContract.SelectedIndexChanged += new System.EventHandler(this.comboContract_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Contract:";
            // 
            // linkLabelDeleteThis
            // 
            this.linkLabelDeleteThis.AutoSize = true;
            this.linkLabelDeleteThis.Location = new System.Drawing.Point(237, 31);
            this.linkLabelDeleteThis.Name = "linkLabelDeleteThis";
            this.linkLabelDeleteThis.Size = new System.Drawing.Size(47, 13);
            this.linkLabelDeleteThis.TabIndex = 4;
            this.linkLabelDeleteThis.TabStop = true;
            this.linkLabelDeleteThis.Text = "Remove";
            this.linkLabelDeleteThis.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDeleteThis_LinkClicked);
            // 
            // ucServiceDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabelDeleteThis);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboContract);
            this.Name = "ucServiceDetail";
            this.Size = new System.Drawing.Size(298, 53);
            this.Load += new System.EventHandler(this.ucServiceDetail_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
