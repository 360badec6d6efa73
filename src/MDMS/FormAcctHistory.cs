using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MDMS
{
    public partial class FormAcctHistory : Form
    {
        private Account acct;
        public FormAcctHistory(Account acct)
        {
            InitializeComponent();
            this.acct = acct;
        }
        private void AcctHistory_Load(object sender, EventArgs e)
        {
            // With no account or ID, the designer placeholder text stays on screen and the grid
            // stays empty.
            if (acct == null || string.IsNullOrEmpty(acct.ID))
            {
                return;
            }

            // account number and name
            lblAcctNo.Text = $"Account #: {acct.ID}";
            lblName.Text = $"{acct.Last} {acct.First}";

            // load the usage data for this account
            dgvHistory.DataSource = DatabaseHelper.QueryRecentUsage(acct.ID, 999);

            // display the utilities, rate code and meter numbers, and status
            DisplayServiceInfo();

            // adjust the history columns
            FormatHistory();
        }

        // fill the utility row with data
        private void DisplayServiceInfo()
        {
            // Hides every row panel and blanks both meter labels, so a row or meter left over from
            // designer text or an earlier load does not show.
            ClearServices();

            // get the utilities and service
            List<Utility> utilities = acct.GetUtilities();
            Service service = acct.GetService();

            // header information
            lblServiceAddr.Text = service.ServiceAddr;
            lblServiceId.Text = service.ServiceId;

            // Max of four utilities allowed
            int k = 0;
            // Utilities fill rows 1..4 in list order; a fifth utility finds no pnlRow5, so the
            // null lookups throw on use.
            foreach (Utility utility in utilities)
            {
                // meter numbers, we have a max of two meters allowed
                if (!string.IsNullOrEmpty(utility.MeterNo))
                {
                    // The first non-empty meter goes to slot 1, and a different one goes to slot
                    // 2. Later meters are dropped, so are repeats of meter 1.
                    if (lblMeterNo1.Text == "")
                    {
                        lblMeterNo1.Text = utility.MeterNo;
                    }
                    else if (lblMeterNo2.Text == "" && !lblMeterNo1.Text.Equals(utility.MeterNo))
                    {
                        lblMeterNo2.Text = utility.MeterNo;
                    }
                }

                // look up the controls of this row by name
                Panel row = Controls.Find($"pnlRow{k + 1}", true).FirstOrDefault() as Panel;
                Label lblUtil = Controls.Find($"lblUtility{k + 1}", true).FirstOrDefault() as Label;
                Label lblRate = Controls.Find($"lblRate{k + 1}", true).FirstOrDefault() as Label;
                PictureBox statusIcon = Controls.Find($"pbStatus{k + 1}", true).FirstOrDefault() as PictureBox;
                PictureBox serviceIcon = Controls.Find($"pbService{k + 1}", true).FirstOrDefault() as PictureBox;

                // set the data
                lblUtil.Text = utility.UtilityCode;
                lblRate.Text = utility.RateCode;
                // Only the exact, case-sensitive "ACTIVE" gets the status icon; any other value
                // gets the x icon.
                statusIcon.Image = utility.Status.Equals("ACTIVE") ? Properties.Resources.icons8_status_32 : Properties.Resources.icons8_x_32;
                serviceIcon.Image = utility.Icon;

                // make the row visible
                row.Visible = true;
                // The children are shown one by one because ClearServices only hid the row panels
                // inside pnlUtilities.
                foreach (Control control in row.Controls)
                {
                    control.Visible = true;
                }

                k++;
            }
        }

        // set all utility info to invisible
        private void ClearServices()
        {
            foreach (Control control in pnlUtilities.Controls)
            {
                control.Visible = false;
            }
            lblMeterNo1.Text = "";
            lblMeterNo2.Text = "";
        }

        // adjust the history grid
        private void FormatHistory()
        {
            // Every column gets the same fixed width, e.g. 8 columns × 113 = 904 px inside the 920
            // px grid.
            int w = 113;
            foreach(DataGridViewColumn column in dgvHistory.Columns)
            {
                column.Width = w;
            }
        }
    }
}
