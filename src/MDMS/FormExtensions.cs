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
			form.StartPosition = FormStartPosition.CenterScreen;
		}
	}
}
