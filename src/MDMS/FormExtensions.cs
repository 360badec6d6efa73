using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
	public static class FormExtensions
	{
		public static void Center(this Form form, Form owner)
		{
			// With no owner, the start position is left as it is.
			if (owner == null)
			{
				return;
			}
			// The form opens over the middle of the owner's area on the screen.
			Rectangle area = owner.RectangleToScreen(owner.ClientRectangle);
			form.StartPosition = FormStartPosition.Manual;
			form.Location = new Point(area.Left + (area.Width - form.Width) / 2, area.Top + (area.Height - form.Height) / 2);
		}
	}
}
