using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;
using MDMS.Properties;
using System.Text.RegularExpressions;

namespace MDMS
{
	/// <summary>
	/// Popup window that gathers user selected options before calculating usage estimations.
	/// Options are # of years in date range, current read date, and adjustment factor
	/// Passes values to main window when calculations are initiated.
	/// </summary>
	public partial class FormEstimationSelection : Form
	{
		private bool calcAll;
		private int dropdownOffset = 4;

		public FormEstimationSelection(bool calcAll)
		{
			InitializeComponent();
			this.calcAll = calcAll;
		}

		/// <summary>
		/// Gets saved preferences and displays list of routes to select from
		/// </summary>
		private void FormEstimationSelection_Load(object sender, EventArgs e)
		{
			pnlRoutes.ShowAndSetup();
			// The dropdown index is the year count minus dropdownOffset, so index 0 is "Last 4
			// years"; a saved limit outside 4 to 6 gives an index the dropdown rejects.
			ddRange.SelectedIndex = Settings.Default.EstimateYearLimit - dropdownOffset;
			txtReadDate.Text = DateTime.Now.ToString("MM/dd/yyyy");
			txtAdjust.Text = Settings.Default.EstimateAdjFactor.ToString();
			// In view-only mode routes and read date are locked, and only the adjustment and range
			// can be saved with OK.
			if (!calcAll)
			{
				foreach (Control control in pnlRoutes.Controls)
				{
					if (control is CheckBox cb)
					{
						cb.Enabled = false;
					}
				}
				txtReadDate.Enabled = false;
				btnCalculate.Visible = false;
				btnOkay.Visible = true;
			}
		}

		/// <summary>
		/// Takes input from fields and saves them to be used when calculating
		///
		/// Should occur only when calcAll == True
		/// </summary>
		private void btnCalculate_Click(object sender, EventArgs e)
		{
			if (pnlRoutes.ErrorIfEmpty())
				return;

			// Takes the first number in the item text, so "Last 5 years" gives 5; item text must
			// keep its digits.
			int yearLimit = int.Parse(Regex.Match(ddRange.Text, @"\d+").Value);
			DateTime readDate = DateTime.Now;
			int adjFactor = 0;

			//verify date and cast to DateTime
			if (!DateTime.TryParse(txtReadDate.Text, out readDate) || readDate.Year <= 1995)
			{
				MessageBox.Show("Invalid Read Date!",
										"Error",
										MessageBoxButtons.OK,
										MessageBoxIcon.Exclamation);
				return;
			}
			//verify adjust factor and cast to int
			if (!int.TryParse(txtAdjust.Text, out adjFactor) || adjFactor < -50 || adjFactor > 50)
			{
				MessageBox.Show("Invalid Factor Adjustment!\nPlease enter a whole number between -50% and 50%",
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				txtAdjust.Text = "0";
				return;
			}

			// Saves the choices before the calculation runs, so they are kept even if no billing
			// owner is set.
			SaveEstimatePrefs(ddRange.SelectedIndex + dropdownOffset, adjFactor);
			// Turns the percentage into a multiplier, for example -10 gives 0.9 and 25 gives 1.25.
			float factor = 1 + (float)adjFactor / 100;
			// Calculation only happens when the owner is a FormBilling; otherwise the dialog just
			// closes.
			if (Owner is FormBilling billing)
			{
				billing.EstimateAll(pnlRoutes.GetSelectedRoutes(), readDate, yearLimit, factor);
			}
			this.Close();
		}

		/// <summary>
		/// only available when calcAll == false
		/// </summary>
		private void btnOkay_Click(object sender, EventArgs e)
		{
			int adjFactor = 0;
			//verify adjust factor and cast to int
			if (!int.TryParse(txtAdjust.Text, out adjFactor) || adjFactor < -50 || adjFactor > 50)
			{
				MessageBox.Show("Invalid Factor Adjustment!\nPlease enter a whole number between -50% and 50%",
					"Error",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				txtAdjust.Text = "0";
				return;
			}
			// Saves without calculating anything.
			SaveEstimatePrefs(ddRange.SelectedIndex + dropdownOffset, adjFactor);
			this.Close();
		}

		private void SaveEstimatePrefs(int yearLimit, int adjFactor)
		{
			Settings.Default.EstimateYearLimit = yearLimit;
			Settings.Default.EstimateAdjFactor = adjFactor;
			Settings.Default.Save();
		}
	}
}
