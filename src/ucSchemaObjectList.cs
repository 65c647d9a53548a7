/*
 * An empty user control. InitializeComponent only creates the components container and sets font
 * scaling, and Dispose releases that container along with the control.
 */
using System.ComponentModel;

using System.Windows.Forms;

namespace SSMSFather
{
    public class ucSchemaObjectList : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public ucSchemaObjectList()
        {
            InitializeComponent();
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
