/*
 * Computes a bill from meter usage and a list of rate codes, and hosts the main window, which
 * embeds one child form in each tab. Invoice does all its work in its constructor: for each rate
 * it gets either a flat amount or a tiered charge through DatabaseHelper, adds it to Amount and
 * creates a Transaction for each charge. FormMain creates each tab's form the first time that tab
 * is selected, keeps it in a field and shows the same instance again on later visits. The Billing
 * tab first asks for a bill cycle when none is active.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MDMS
{
    public class Invoice
    {
        private decimal amount;
        /// <summary>
        /// Starts at zero and only grows as the constructor adds each charge, so after construction
        /// it is the invoice total.
        /// </summary>
        public decimal Amount { get => amount; set => amount = value; }

        public Invoice(string servId, string acctNo, string tranCode, string routeNo, DateTime tranDate, DateTime postDate, DateTime dueDate,
            List<string> utilityRates, string payType, string reference, int usage)
        {
            // Called once, before the loop, so it runs once per invoice and not once per rate.
            DatabaseHelper.GetRateTable();

            foreach (var rate in utilityRates)
            {
                // Used for a flat amount and for the usage charge of a metered rate; only the flat
                // codes IMP and SIP switch it to FLT.
                string rateType = "OVE";
                decimal ovdAmount = 0m;

                if (IsFlatRate(rate))
                {
                    // FRW and FRS are looked up with the extra key "01"; every other flat code
                    // uses the one-argument lookup.
                    if (rate == "FRW" || rate == "FRS")
                        ovdAmount = DatabaseHelper.GetRateAmount(rate, "01");
                    else
                        ovdAmount = DatabaseHelper.GetRateAmount(rate);

                    if (rate == "IMP" || rate == "SIP")
                        rateType = "FLT";
                }
                else
                {
                    // Element 0 is the base charge of tier 01 and element 1 the charge for usage
                    // above its allowance, both rounded to cents; the base charge is posted here
                    // as MIN.
                    decimal[] chargeAndOvd = CalcCharge(rate, usage);
                    ovdAmount = chargeAndOvd[1];

                    this.Amount += chargeAndOvd[0];
                    new Transaction(servId, acctNo, tranCode, routeNo, tranDate, postDate, dueDate,
                        rate, "MIN", chargeAndOvd[0], payType, reference);
                }

                // Every rate ends with this posting, so a flat rate yields one Transaction and a
                // metered rate two, MIN first.
                this.Amount += ovdAmount;
                new Transaction(servId, acctNo, tranCode, routeNo, tranDate, postDate, dueDate,
                    rate, rateType, ovdAmount, payType, reference);
            }
        }

        /// <summary>
        /// Tier 01 gives a base charge (index 0) and an allowance (index 2); tiers 001 and 002 are
        /// bands of a set size and tier 003 takes the rest, all priced per 1000. Example: usage
        /// 5000, allowance 2000, base 20 leaves 3000; tier 001 of 2000 at 4 adds 8 and leaves 1000;
        /// that is not above tier 002's size, so it is billed at tier 002's rate 5, adding 5,
        /// giving {20, 13}.
        /// </summary>
        private decimal[] CalcCharge(string rate, int usage)
        {
            int remUsage = usage;
            decimal[] rateData = DatabaseHelper.GetRateData(rate, "01");
            decimal[] amount = new decimal[2];

            // Usage at or below the allowance leaves remUsage zero or negative, so the usage
            // charge stays 0 and only the base charge is billed.
            remUsage -= (int)rateData[2];
            amount[0] = rateData[0];

            if (remUsage > 0)
            {
                rateData = DatabaseHelper.GetRateData(rate, "001");

                // Each test compares what is left after the earlier tiers with the current tier's
                // size; when it fits, the remainder is billed at the current tier's rate.
                if (remUsage > rateData[2])
                {
                    ApplyRate();

                    rateData = DatabaseHelper.GetRateData(rate, "002");

                    if (remUsage > rateData[2])
                    {
                        ApplyRate();

                        rateData = DatabaseHelper.GetRateData(rate, "003");

                        // Tier 003 bills all usage still left, with no upper limit.
                        ApplyLastRate();
                    }
                    else
                    {
                        ApplyLastRate();
                    }
                }
                else
                {
                    ApplyLastRate();
                }
            }

            amount[0] = Math.Round(amount[0], 2);
            amount[1] = Math.Round(amount[1], 2);

            return amount;

            // These local functions change remUsage and amount and read whichever tier rateData
            // holds at the moment, so rateData must be reassigned before each call.
            void ApplyRate()
            {
                remUsage -= (int)rateData[2];
                // Bills the whole band: a size of 2000 at a rate of 4 adds (2000 / 1000) * 4 = 8.
                amount[1] += (rateData[2] / 1000) * rateData[0];
            }

            void ApplyLastRate()
            {
                // The cast to decimal keeps fractions: 1500 left at rate 5 adds 7.5, not 5.
                amount[1] += ((decimal)remUsage / 1000) * rateData[0];
            }
        }

        private bool IsFlatRate(string rateCode)
        {
            List<string> flatRates = DatabaseHelper.GetFlatRates();
            // An exact, case-sensitive match of the code against the returned list.
            return flatRates.Contains(rateCode);
        }
    }

    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each stays null until its tab is first shown and then holds the one instance reused on
        /// every later visit.
        /// </summary>
        FormAccounts formAccounts = null;
        FormBilling formBilling = null;
        FormSettings formSettings = null;

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Docking overrides the designer's fixed location and size so the tabs fill the
            // window.
            this.tcTabs.Dock = DockStyle.Fill;
            // The form is kept in formAccounts, so selecting tab 0 again brings this one back.
            ShowFormInTab(formAccounts = new FormAccounts(), tcTabs.TabPages[0]);
        }

        private void ShowFormInTab(Form form, TabPage tabPage)
        {
            // The check keeps a form from being added twice when its tab is selected again; the
            // setup below runs only the first time.
            if (!tabPage.Controls.Contains(form))
            {
                // A form must stop being top-level before WinForms lets it be added to another
                // control's Controls collection.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Size = tabPage.ClientSize;

                tabPage.Controls.Add(form);

                form.Show();
            }

            // Runs on every visit so the embedded form sits above any other control on the page.
            form.BringToFront();
        }

        private void tcTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabControl tcSender = sender as TabControl;
            // The selected index is the page's position in tcTabs, 0 Accounts, 1 Billing, 2
            // Settings, as added in the designer.
            TabPage tpSender = tcSender.TabPages[tcSender.SelectedIndex];

            switch (tcSender.SelectedIndex)
            {
                case 0:
                    if (formAccounts == null)
                        formAccounts = new FormAccounts();
                    ShowFormInTab(formAccounts, tpSender);
                    break;
                case 1:
                    // -1 marks that no bill cycle is active; choosing Cancel breaks out, leaving
                    // the Billing tab selected without creating or showing its form.
                    if (Properties.Settings.Default.BillCycle == -1)
                    {
                        if (MessageBox.Show("No Bill Cycle active.\nA new one will be created.", "Bill Cycle", MessageBoxButtons.OKCancel) != DialogResult.OK)
                            break;
                        BillCycle.NewBillCycle();
                    }

                    if (formBilling == null)
                        formBilling = new FormBilling();
                    ShowFormInTab(formBilling, tpSender);
                    break;
                case 2:
                    if (formSettings == null)
                        formSettings = new FormSettings();
                    ShowFormInTab(formSettings, tpSender);
                    break;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Environment.Exit then ends the whole process with exit code 0, even if other threads
            // or windows are still running.
            Application.ExitThread();
            Environment.Exit(0);
        }
    }
}
