/*
 * A user control for editing one message entry of a contract, with a message-type drop-down filled
 * by its owner and a sent-by drop-down holding three fixed choices. The owner calls
 * SetMessageTypes before reading any values, then uses GetMessageType and GetSender to read the
 * chosen type and a sender keyword. The Remove link passes this control back to the owning
 * ucSOCreateContract so it can be taken away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace SSMSFather
{
    public class ucContractMessageDetail : UserControl
    {
        private IContainer components;
        private ucSOCreateContract _parent;
        private ComboBox comboMessageType;
        private Label label1;
        private Label label2;
        private ComboBox comboSentBy;
        private LinkLabel linkLabelDeleteThis;

        public ucContractMessageDetail(ucSOCreateContract parent)
        {
            _parent = parent;
            InitializeComponent();
        }

        public void SetMessageTypes(List<string> types)
        {
            comboMessageType.Items.Clear();
            foreach (string str in types)
                comboMessageType.Items.Add(str);
            // An empty list makes this assignment throw, because index 0 would not exist. After
            // Clear the index is -1, so moving it to 0 also raises
            // comboMessageType_SelectedIndexChanged.
            comboMessageType.SelectedIndex = 0;
            comboSentBy.Enabled = false;
        }

        private void ucContractMessageDetail_Load(object sender, EventArgs e)
        {
        }

        public string GetMessageType()
        {
            // Needs SelectedIndex to be at least 0, so this only works once SetMessageTypes has
            // run.
            return comboMessageType.Items[comboMessageType.SelectedIndex].ToString();
        }

        public string GetSender()
        {
            // The indexes follow the Items order set in InitializeComponent. For example, picking
            // "Target" gives index 1, which returns "TARGET". With nothing picked, a SQL comment
            // marker is returned instead of a keyword.
            switch (comboSentBy.SelectedIndex)
            {
                case -1:
                    return "/*DEFAULT CHOSEN*/";
                case 0:
                    return "INITIATOR";
                case 1:
                    return "TARGET";
                case 2:
                    return "ANY";
                default:
                    return "/*UNKNOWN*/";
            }
        }

        private void linkLabelDeleteThis_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _parent.RemoveMessageDetails(this);
        }

        private void comboMessageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboSentBy.Enabled = true;
            // The sender choice is open for every type except the first entry, which is index 0.
            if (comboMessageType.SelectedIndex != 0)
                return;
            comboSentBy.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            comboMessageType = new ComboBox();
            label1 = new Label();
            label2 = new Label();
            comboSentBy = new ComboBox();
            linkLabelDeleteThis = new LinkLabel();
            SuspendLayout();
            comboMessageType.DropDownWidth = 500;
            comboMessageType.FormattingEnabled = true;
            comboMessageType.Location = new System.Drawing.Point(89, 0);
            comboMessageType.Name = "comboMessageType";
            comboMessageType.Size = new System.Drawing.Size(195, 21);
            comboMessageType.TabIndex = 0;
            comboMessageType.SelectedIndexChanged += new System.EventHandler(comboMessageType_SelectedIndexChanged);
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 13);
            label1.TabIndex = 1;
            label1.Text = "Message Type:";
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(36, 27);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(47, 13);
            label2.TabIndex = 2;
            label2.Text = "Sent By:";
            comboSentBy.FormattingEnabled = true;
            comboSentBy.Items.AddRange(new object[3]
            {
        "Initiator",
        "Target",
        "Any"
            });
            comboSentBy.Location = new System.Drawing.Point(89, 24);
            comboSentBy.Name = "comboSentBy";
            comboSentBy.Size = new System.Drawing.Size(88, 21);
            comboSentBy.TabIndex = 3;
            linkLabelDeleteThis.AutoSize = true;
            linkLabelDeleteThis.Location = new System.Drawing.Point(237, 45);
            linkLabelDeleteThis.Name = "linkLabelDeleteThis";
            linkLabelDeleteThis.Size = new System.Drawing.Size(47, 13);
            linkLabelDeleteThis.TabIndex = 4;
            linkLabelDeleteThis.TabStop = true;
            linkLabelDeleteThis.Text = "Remove";
            linkLabelDeleteThis.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelDeleteThis_LinkClicked);
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(linkLabelDeleteThis);
            Controls.Add(comboSentBy);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(comboMessageType);
            Name = "ucContractMessageDetail";
            Size = new System.Drawing.Size(298, 65);
            Load += new System.EventHandler(ucContractMessageDetail_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
