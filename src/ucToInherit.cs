/*
 * The base user control for action pages shown inside a frmActionTemplate. AddToParentForm stores
 * the hosting form in _frmParent. Derived pages such as ucCreateXMLSchema then use it to set the
 * help link, stop the marquee, read the run mode and close the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SSMSFather
{
    public class ucToInherit : UserControl
    {
        private IContainer components;
        protected frmActionTemplate _frmParent;

        public ucToInherit()
        {
            InitializeComponent();
        }

        public void AddToParentForm(frmActionTemplate frmParent)
        {
            _frmParent = frmParent;
        }

        private SqlDataReader GetUsersInDb(string szDbName)
        {
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
