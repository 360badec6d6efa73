/*
 * Collects readings typed by meter number. AddEntry loads the meter lookup on first use, checks
 * the trimmed meter number against it, and passes the meter's service ID and route to the owner's
 * AddRow. The count label re-reads the readings table after each add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    /// <summary>
    /// Lets the user type readings by meter number. Each entry is looked up in the meter data
    /// (service and route) and handed to the owning FormBilling's AddRow; an unknown meter is
    /// refused.
    /// </summary>
    public class FormManualEntry : Form
    {
        private readonly DataTable readings;
        /// <summary>
        /// Filled on the first AddEntry and kept for the life of the form, so meters added to the
        /// database later are not found.
        /// </summary>
        private Dictionary<string, List<string>> meterData;

        public FormManualEntry(DataTable readings)
        {
            InitializeComponent();
            this.readings = readings;
        }

        private void FormManualEntry_Load(object sender, EventArgs e)
        {
            txtDate.Text = DateTime.Now.ToString("MM/dd/yyyy");
            lblCount.Text = $"{readings.Rows.Count} readings";
        }

        /// <summary>
        /// Adds one reading; returns false, after telling the user, when the meter is unknown.
        /// </summary>
        public bool AddEntry(string meterNo, string reading, string date)
        {
            // [0]: SERV_STAT, [1]: SERV_ID, [2]: ROUTE_NO
            meterData ??= DatabaseHelper.QueryMeterData();
            // The trimmed number is used both for the lookup and for AddRow, so stray spaces
            // neither cause a miss nor get stored.
            meterNo = meterNo.Trim();
            if (!meterData.TryGetValue(meterNo, out List<string> meter))
            {
                MessageBox.Show($"Meter {meterNo} was not found.", "Meter Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            (Owner as FormBilling).AddRow(meter[1], meterNo, reading.Trim(), date.Trim(), meter[2]);
            lblCount.Text = $"{readings.Rows.Count} readings";
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The boxes are cleared only on success, so a refused meter number stays visible for
            // correction. Because AcceptButton is btnAdd, Enter adds the entry.
            if (AddEntry(txtMeter.Text, txtReading.Text, txtDate.Text))
            {
                txtMeter.Clear();
                txtReading.Clear();
            }
            txtMeter.Focus();
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region DESIGN
        private void InitializeComponent()
        {
            this.txtMeter = new TextBox();
            this.txtReading = new TextBox();
            this.txtDate = new TextBox();
            this.btnAdd = new Button();
            this.btnDone = new Button();
            this.lblCount = new Label();
            this.SuspendLayout();
            //
            // labels and boxes: meter number, reading, date
            //
            int x = 12;
            foreach (var (box, caption) in new[] { (txtMeter, "Meter #"), (txtReading, "Reading"), (txtDate, "Date") })
            {
                this.Controls.Add(new Label { Text = caption, Location = new Point(x, 12), AutoSize = true });
                box.Location = new Point(x, 32);
                box.Size = new Size(110, 20);
                this.Controls.Add(box);
                x += 120;
            }
            this.txtMeter.Name = "txtMeter";
            this.txtReading.Name = "txtReading";
            this.txtDate.Name = "txtDate";
            //
            // btnAdd
            //
            this.btnAdd.Location = new Point(372, 30);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 24);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            //
            // lblCount
            //
            this.lblCount.Location = new Point(12, 68);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(200, 20);
            //
            // btnDone
            //
            this.btnDone.Location = new Point(372, 64);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new Size(75, 24);
            this.btnDone.Text = "Done";
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            //
            // FormManualEntry
            //
            this.AcceptButton = this.btnAdd;
            this.ClientSize = new Size(460, 100);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnDone);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormManualEntry";
            this.Text = "Manual Entry";
            this.Load += new EventHandler(this.FormManualEntry_Load);
            this.ResumeLayout(false);
        }

        private TextBox txtMeter;
        private TextBox txtReading;
        private TextBox txtDate;
        private Button btnAdd;
        private Button btnDone;
        private Label lblCount;
        #endregion
    }
}
