/*
 * Shows one read-only caption and box row for each entry of utility.Fields, in enumeration order
 * and 26 pixels apart; the window height follows the row count.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    /// <summary>
    /// Shows a utility's and its meter's details: every column that Service.GetUtilities reads.
    /// </summary>
    public class FormMeterInfo : Form
    {
        public FormMeterInfo(Utility utility)
        {
            int y = 12;
            foreach (var field in utility.Fields)
            {
                Controls.Add(new Label { Text = field.Key, Location = new Point(12, y + 3), Size = new Size(100, 20) });
                Controls.Add(new TextBox { Name = "txt" + field.Key, Text = field.Value, ReadOnly = true, Location = new Point(116, y), Size = new Size(200, 20) });
                y += 26;
            }

            // With no service the null-conditional leaves the address part of the title empty.
            this.Text = $"Meter {utility.MeterNo} - {utility.Service?.ServiceAddr}";
            this.Name = "FormMeterInfo";
            this.ClientSize = new Size(330, y + 8);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
