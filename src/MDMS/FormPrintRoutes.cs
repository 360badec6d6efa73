/*
 * Dialog that asks which routes and services to include, then renders and previews a route sheet
 * PDF. On load it reads the distinct UTILITY codes from utilityImport, lets the route panel set
 * itself up and builds one checkbox for each known service. Print Preview checks both selections,
 * hands the chosen routes to PrintableDoc, shows the preview and then closes the dialog.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace MDMS
{
    public partial class FormPrintRoutes : Form
    {
        /// <summary>
        /// Holds only the per-service boxes, not Select All; IsServiceEmpty and the Select All
        /// handler loop over this list.
        /// </summary>
        private List<CheckBox> serviceBoxes = new List<CheckBox>();

        public FormPrintRoutes()
        {
            InitializeComponent();
        }

        private void PrintRoutes_Load(object sender, EventArgs e)
        {
            List<string> services = new List<string>();
            // DISTINCT gives one entry per utility code, however many utility rows share it.
            string query = "SELECT DISTINCT UTILITY FROM utilityImport";

            using (SqlConnection conn = new SqlConnection(DatabaseHelper.connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        services.Add(reader["UTILITY"].ToString());
                }
                conn.Close();
            }

            pnlRouteBoxes.ShowAndSetup();

            ShowServiceBoxes(services);
        }

        private void ShowServiceBoxes(List<string> services)
        {
            int height = 25;

            // Clearing first means calling this again replaces the panel's boxes instead of
            // stacking new ones under the old.
            pnlServiceBoxes.Controls.Clear();

            // Select All and every service box start checked and disabled, so all listed services
            // are selected and the user cannot change that.
            CheckBox serviceBox = new CheckBox()
            {
                Name = "cbServiceAll",
                Text = "Select All",
                Height = height,
                Width = pnlServiceBoxes.Width,
                Location = new Point(0,0),
                Checked = true,
                Enabled = false
            };
            serviceBox.CheckedChanged += CbService_CheckedChanged;
            pnlServiceBoxes.Controls.Add(serviceBox);

            // Each box goes 25 pixels below the previous one: Select All at 0, then Water at 25
            // and Sewer at 50 when both codes are present, in the order the query returned them.
            int spot = height;
            foreach (var service in services)
            {
                string serviceName = "";
                switch (service)
                {
                    case "1WATER":
                        serviceName = "Water"; break;
                    case "2SEWER":
                        serviceName = "Sewer"; break;
                    default:
                        // Inside the switch, continue moves on to the next code, so any code other
                        // than 1WATER or 2SEWER gets no box.
                        continue;
                }

                serviceBox = new CheckBox()
                {
                    Name = "cb" + serviceName,
                    Text = serviceName,
                    Height = height,
                    Width = pnlServiceBoxes.Width,
                    Location = new Point(0, spot),
                    Checked = true,
                    Enabled = false
                };
                spot += height;
                serviceBox.CheckedChanged += CbService_CheckedChanged;

                serviceBoxes.Add(serviceBox);
                pnlServiceBoxes.Controls.Add(serviceBox);
            }
        }

        private void CbService_CheckedChanged(object sender, EventArgs e)
        {
            var senderBox = sender as CheckBox;

            // Only Select All acts here; changing a single service box does nothing in this
            // handler.
            if (senderBox.Name.Equals("cbServiceAll"))
            {
                if (senderBox.Checked)
                {
                    foreach (var box in serviceBoxes)
                        box.Checked = true;
                }
                else
                {
                    foreach (var box in serviceBoxes)
                        box.Checked = false;
                }
            }
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            // ErrorIfEmpty returns true when no route is chosen, after showing its own message.
            if (pnlRouteBoxes.ErrorIfEmpty())
                return;
            else if (IsServiceEmpty())
                MessageBox.Show("Must have at least one service selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                PrintableDoc doc = new PrintableDoc();
                doc.GenerateRouteSheet(pnlRouteBoxes.GetSelectedRoutes());
                // The preview is a modal dialog, so the Close below runs only after the user
                // closes the preview window.
                doc.Preview();

                this.Close();
            }
        }

        private bool IsServiceEmpty()
        {
            // Returns true both when every box is unchecked and when no box was created at all.
            foreach (var serviceBox in serviceBoxes)
            {
                if (serviceBox.Checked)
                    return false;
            }
            return true;
        }
    }
}
