using System.Windows.Forms;

namespace SSMSFather
{
    /// <summary>
    /// A TextBox that takes digits only.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control keys (backspace, copy, paste) pass; any other non-digit is refused.
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
