/*
 * Draws one coloured swatch and one caption for each legend entry, 28 pixels apart, and sizes the
 * window to fit the rows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    /// <summary>
    /// Explains the row and cell colours of the billing grids.
    /// </summary>
    public class FormLegend : Form
    {
        public FormLegend()
        {
            (Color Color, string Meaning)[] entries =
            {
                (UIConstants.ColorError, "Error: negative usage, or an upload row that was not matched"),
                (UIConstants.ColorEstimated, "Estimated reading"),
                (UIConstants.ColorInaccurate, "Usage far from its predicted usage"),
                (UIConstants.ColorModified, "Changed by hand"),
                (UIConstants.ColorUnread, "No reading yet (double-click ESTIMATE to estimate it)"),
                (UIConstants.ColorZero, "Zero usage, or an inactive account"),
            };

            int y = 12;
            foreach (var entry in entries)
            {
                Controls.Add(new Panel { BackColor = entry.Color, BorderStyle = BorderStyle.FixedSingle, Location = new Point(12, y), Size = new Size(20, 20) });
                Controls.Add(new Label { Text = entry.Meaning, Location = new Point(40, y + 3), AutoSize = true });
                y += 28;
            }

            this.Text = "Legend";
            this.Name = "FormLegend";
            // The height comes from the final y, so adding an entry to the array grows the window
            // without other changes.
            this.ClientSize = new Size(420, y + 6);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        }
    }
}
