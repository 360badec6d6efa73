using System;
using System.Windows.Forms;

namespace MDMS;

public class CurrencyTextBox : TextBox
{
    /// <summary>
    /// Filters keystrokes to digits, control keys and one decimal point; pasted text is not checked
    /// here, so Text can still hold other characters.
    /// </summary>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        // Allow control characters (e.g., Backspace)
        if (char.IsControl(e.KeyChar))
        {
            base.OnKeyPress(e);
            return;
        }

        // Allow digits
        if (char.IsDigit(e.KeyChar))
        {
            // Prevent input beyond 2 decimal places
            if (Text.IndexOf('.') is int decimalPos && decimalPos >= 0 && SelectionStart > decimalPos && Text.Substring(decimalPos + 1).Length >= 2 && SelectionLength == 0)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
            return;
        }

        // Allow a single decimal point, with at most 2 digits after it
        if (e.KeyChar == '.' && Text.Contains(".") is false && Text.Length - SelectionStart - SelectionLength <= 2)
        {
            base.OnKeyPress(e);
            return;
        }
        // Any other character, including a second point or a minus sign, is swallowed.
        e.Handled = true;
    }
}
