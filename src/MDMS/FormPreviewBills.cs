/*
 * Previews a bill run in a grid and, on request, posts it. The constructor receives the bills
 * table and a date array; Load binds the table to dgvBills, formats it and colours the FLAG cells.
 * Binding completion copies the table into BillCycle.InvoiceTable, which the Post button's
 * validation later reads. Selecting a row builds that account's transaction grid from
 * BillCycle.TransDict and fills the detail labels, while Post checks customers through
 * QuickBooksHelper, saves usage and then sends invoices. Demo mode hides posting, history and
 * personal columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MDMS
{
  public partial class FormPreviewBills : Form
  {
    /// <summary>
    /// The bills shown in dgvBills; it is bound as-is, so sorting the grid changes the order of its
    /// default view.
    /// </summary>
    private readonly DataTable table;
    private readonly DateTime[] dates;
    /// <summary>
    /// Account of the last selected row; it stays empty until a row is selected, which is what
    /// btnHistory_Click tests for.
    /// </summary>
    private string selectAcctNo = "";
    /// <summary>
    /// Demo mode hides posting and history controls and skips the name and note lookups in the
    /// selection handler.
    /// </summary>
    private bool isDemo;

    public FormPreviewBills(DataTable table, DateTime[] dates, bool isDemo = false)
    {
      InitializeComponent();
      this.table = table;
      this.dates = dates;
      this.isDemo = isDemo;

      // Initialize all labels to be blank
      this.lblAcctNo.Text = "";
      // These clear the placeholder texts set in InitializeComponent so nothing shows before a row
      // is selected.
      this.lblServId.Text = "";
      this.rtbNotes.Text = "";
      this.lblTotal.Text = "";
      this.lblName.Text = "";
      this.txtPostDate.Clear();
      this.txtDueDate.Clear();
    }

    #region Event Methods

    private void FormPreviewBills_Load(object sender, EventArgs e)
    {
      // Setting DataSource raises DataBindingComplete, which stores the table in
      // BillCycle.InvoiceTable before any Post click can validate it.
      this.dgvBills.DataSource = this.table;
      FormatDgv();
      // Runs after FormatDgv's sort, so the colours land on the rows in their displayed order.
      MarkRows();
    }

    private void MarkRows()
    {
      // Only the values ESTIMATE and MODIFIED get a colour; any other value, or a null cell, keeps
      // the column default.
      foreach ( DataGridViewRow r in this.dgvBills.Rows )
        if ( r.Cells["FLAG"] != null && r.Cells["FLAG"].Value != null )
          if ( r.Cells["FLAG"].Value.ToString() == "ESTIMATE" )
            r.Cells["FLAG"].Style.BackColor = UIConstants.ColorEstimated;
          else if ( r.Cells["FLAG"].Value.ToString() == "MODIFIED" )
            r.Cells["FLAG"].Style.BackColor = UIConstants.ColorModified;
    }

    private void dgvBills_SelectionChanged(object sender, EventArgs e)
    {
      if ( this.dgvBills.SelectedRows.Count == 0 ) return;

      DataGridViewRow currentRow = this.dgvBills.SelectedRows[ 0 ];
      if ( currentRow.IsNewRow ) return;

      // On selection, retrieve row and show its account details and transactions
      if ( currentRow.DataBoundItem is DataRowView row )
      {
        string accNo = row[ "ACCT_NO" ].ToString();
        // This is set before the TransDict check, so History still works for an account with no
        // transactions.
        this.selectAcctNo = accNo; // Set selected row's Account Number

        // Accounts with no transaction entry clear every detail field and empty the transaction
        // grid instead of showing stale data.
        if ( !BillCycle.TransDict.ContainsKey( accNo ) )
        {
          // Reset visual data
          this.lblAcctNo.Text = "";
          this.lblServId.Text = "";
          this.rtbNotes.Text = "";
          this.lblTotal.Text = "";
          this.lblName.Text = "";
          this.txtPostDate.Clear();
          this.txtDueDate.Clear();

          // Reset transaction DGV
          this.dgvTransactions.DataSource = null;
          return;
        }

        // Transform dictionary to datatable for the transactions DGV
        DataTable invTable = BillCycle.TransDict[ accNo ][ 0 ].Table.Clone();
        // This loop stamps all rows of BillCycle.BillsTable, not only this account's, each time a
        // row is selected.
        foreach ( DataRow transRow in BillCycle.BillsTable.Rows )
        {
          // dates must hold at least three entries: [0] transaction date, [1] post date, [2] due
          // date, as FormCalcBills and Invoice order them. A shorter array throws here.
          transRow[ "POST_DATE" ] = this.dates[ 1 ];
          transRow[ "TRAN_DATE" ] = this.dates[ 0 ];
          transRow[ "DUE_DATE" ] = this.dates[ 2 ];
        }

        // ImportRow copies each row into invTable, so edits in the transaction grid do not touch
        // the rows held in TransDict.
        foreach ( DataRow tr in BillCycle.TransDict[ accNo ] )
          invTable.ImportRow( tr );

        // DataTable to DataSource for the transactions DGV
        this.dgvTransactions.DataSource = invTable;

        // Set UI settings for dgv transactions
        foreach ( DataGridViewColumn col in dgvTransactions.Columns )
        {
          // Only AMOUNT can be edited manually, all other fields are set automatically
          if ( col.Name != "AMOUNT" ) col.ReadOnly = true;
        }

        // Update Headers
        this.dgvTransactions.Columns[ "TRAN_CODE" ].HeaderText = "Type";
        // Each of these columns must exist in the transaction rows; an absent name gives a null
        // column and the property set throws.
        this.dgvTransactions.Columns[ "RATE_CODE" ].HeaderText = "Rate Code";
        this.dgvTransactions.Columns[ "DESC" ].HeaderText = "Desc";
        this.dgvTransactions.Columns[ "AMOUNT" ].HeaderText = "Amount";

        // Update Formatting
        dgvTransactions.Columns[ "AMOUNT" ].DefaultCellStyle.Format = "N2";

        // Hide columns, don't need to be shown
        dgvTransactions.Columns[ "POST_DATE" ].Visible = false;
        dgvTransactions.Columns[ "TRAN_DATE" ].Visible = false;
        dgvTransactions.Columns[ "DUE_DATE" ].Visible = false;
        dgvTransactions.Columns[ "SERV_ID" ].Visible = false;
        dgvTransactions.Columns[ "ACCT_NO" ].Visible = false;
        dgvTransactions.Columns[ "PAYTYPE" ].Visible = false;
        dgvTransactions.Columns[ "HOW_PAID" ].Visible = false;
        dgvTransactions.Columns[ "ROUTE_NO" ].Visible = false;

        // Update Labels/Textboxes/RichTextBoxes
        this.lblAcctNo.Text = accNo;
        this.lblServId.Text = row[ "SERV_ID" ].ToString();

        // An unparsable or null CHARGE leaves charge at 0, showing "Total: 0.00"; a value of 12.5
        // shows "Total: 12.50".
        decimal charge = 0;
        decimal.TryParse( row[ "CHARGE" ].ToString(), out charge );
        this.lblTotal.Text = "Total: " + charge.ToString( "F2" );

        // The box labelled Post Date shows dates[1], the value written to POST_DATE.
        this.txtPostDate.Text = this.dates[ 1 ].ToString( "MM/dd/yyyy" );
        this.txtDueDate.Text = this.dates[ 2 ].ToString( "MM/dd/yyyy" );

        // In demo mode the notes keep the text FormatDgv set and the name stays blank.
        if ( this.isDemo ) return;

        this.rtbNotes.Text = row[ "CUSTNOTE" ].ToString();
        this.lblName.Text = row[ "ReverseFullName" ].ToString();
      }
    }

    private void btnHistory_Click(object sender, EventArgs e)
    {
      if ( string.IsNullOrEmpty( selectAcctNo ) ) return;

      FormAcctHistory history = new FormAcctHistory( new Account( selectAcctNo ) );
      history.Center( this );
      history.Show( this );
    }

    private void btnPost_Click(object sender, EventArgs e)
    {
      // Posting stops quietly when the helper reports it is not ready.
      if ( !QuickBooksHelper.IsQuickBooksReady() ) return;

      // Check for Missing, Duplicate, or Inactive Accounts
      List<QuickBooksHelper.Customer> missingCustomers = CheckValidation();
      // A null list means the user chose No in CheckValidation; an empty list means no customer
      // was missing.
      if ( missingCustomers == null ) return; // Skip Sending Invoices, User Cancelled

      // Only names are kept, so the sending step sees missing customers by full name.
      BillCycle.MissingInvoices = missingCustomers.Select( c => c.FullName ).ToList();

      // Save BillCycle Usage To DB
      BillCycle.PostUsageTable();

      // Send to QuickBooks
      BillCycle.SendInvoicesToQuickBooks();
    }

    private void DraftInvoices()
    {
      // Called on every DataBindingComplete, including the one a sort raises; it stores a
      // reference to the same table each time.
      BillCycle.InvoiceTable = table;
    }

    private List<QuickBooksHelper.Customer> CheckValidation()
    {
      // Reads BillCycle.InvoiceTable, so DraftInvoices must already have run through data binding.
      List<QuickBooksHelper.Customer> missingAccounts = QuickBooksHelper.GetMissingCustomers( TableToCustomers( BillCycle.InvoiceTable ) );

      // If issues found, tell user and allow them to:
      // [1] Cancel and fix the issue, returning null
      // [2] Continue anyways
      if ( missingAccounts.Count > 0 )
      {
        string msg = "";
        // The message lists at most 16 customers; with 20 missing it shows 16 lines, then "...",
        // while the header still says 20.
        foreach ( QuickBooksHelper.Customer customer in missingAccounts.Take( 16 ) )
          msg += customer.FullName + " - " + customer.AcctNo + "\n";
        if ( missingAccounts.Count > 16 ) msg += "...\n";


        // Warn user that some accounts are missing
        DialogResult dr = MessageBox.Show( string.Format( "Failed to find {0} accounts:\n{1}\nPlease validate customers in settings.\nWould you like to continue anyway?", missingAccounts.Count, msg ),
            "Missing Accounts", MessageBoxButtons.YesNo, MessageBoxIcon.Error );

        if ( dr == DialogResult.No ) return null; // Skip Sending Invoices
      }

      return missingAccounts;
    }

    /// <summary>
    /// Convert Datatable to a List of QuickBooks.Customers
    /// </summary>
    private List<QuickBooksHelper.Customer> TableToCustomers(DataTable table)
    {
      List<QuickBooksHelper.Customer> list = new List<QuickBooksHelper.Customer>();

      // Each row must have FIRST, MIDDLE, LAST and ACCT_NO columns; a DBNull value becomes an
      // empty string through ToString.
      foreach ( DataRow row in table.Rows )
        list.Add( new QuickBooksHelper.Customer( row[ "FIRST" ].ToString(), row[ "MIDDLE" ].ToString(), row[ "LAST" ].ToString(), row[ "ACCT_NO" ].ToString(), null ) );

      return list;
    }

    private void dgvBills_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      // Remove leading 0 in Utility Column
      if ( this.dgvBills.Columns[ e.ColumnIndex ].Name == "UTILITY" && e.Value != null )
      {
        string utilCode = e.Value.ToString();
        // This drops the first character whatever it is: "01" shows as "1", while a
        // single-character code is left unchanged.
        if ( utilCode.Length > 1 ) e.Value = utilCode.Substring( 1 );

        // The cell value in the table is not changed; only the displayed text is.
        e.FormattingApplied = true;
      }
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // The button's text is Cancel; it clears BillCycle's tables before closing, so no posting
      // data survives the form.
      BillCycle.ClearTables();
      Close();
    }
    #endregion

    private void FormatDgv()
    {
      // With no rows no column is renamed or hidden, so an empty bill run shows raw column names.
      if ( this.dgvBills == null || this.dgvBills.Rows.Count < 1 ) return;

      // Headers
      this.dgvBills.Columns[ "ACCT_NO" ].HeaderText = "Account #";
      this.dgvBills.Columns[ "RATE_CODE" ].HeaderText = "Rate";
      // Headers set here apply in both demo and normal mode; the rest below the demo branch
      // applies only in normal mode.
      this.dgvBills.Columns[ "DATE" ].HeaderText = "New Date";
      this.dgvBills.Columns[ "DIFF" ].HeaderText = "Usage";
      this.dgvBills.Columns[ "FLAG" ].HeaderText = "Flag";
      this.dgvBills.Columns[ "CHARGE" ].HeaderText = "Charge";

      // Widths
      this.dgvBills.Columns[ "UTILITY" ].Width = 150;

      // Formats
      this.dgvBills.Columns[ "CHARGE" ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.dgvBills.Columns[ "CHARGE" ].DefaultCellStyle.Format = "N2";

      if ( isDemo )
      {
        this.dgvBills.Columns[ "SERV_ID" ].Visible = false;
        // This is a column default, so the cell colours MarkRows sets afterwards take precedence
        // over it.
        this.dgvBills.Columns[ "FLAG" ].DefaultCellStyle.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        this.rtbNotes.Text = "Demo Bills";

        this.btnPost.Visible = false;
        this.btnHistory.Visible = false;

        // Demo mode returns before personal columns are hidden and before sorting, so the demo
        // table need not contain those columns.
        return;
      }

      // Hide Columns
      foreach ( string s in new List<string> { "MASTER_MET", "READ_SEQ", "RowNum",
                "FIRST", "LAST", "MIDDLE", "ADDRESS1", "ADDRESS2", "CITY", "STATE", "ZIP",
                "H_PHONE", "W_PHONE", "CELL_PHONE", "CUSTNOTE", "NAME", "NUMBER", "PREDICTED" } )
        this.dgvBills.Columns[ s ].Visible = false;

      // Headers
      this.dgvBills.Columns[ "ReverseFullName" ].HeaderText = "Name";
      this.dgvBills.Columns[ "SERV_ID" ].HeaderText = "Serv ID";
      this.dgvBills.Columns[ "UTILITY" ].HeaderText = "Utility";
      this.dgvBills.Columns[ "ROUTE_NO" ].HeaderText = "Route";
      this.dgvBills.Columns[ "METER_NO" ].HeaderText = "Meter #";
      this.dgvBills.Columns[ "CUR_READ" ].HeaderText = "Prior Read";
      this.dgvBills.Columns[ "CUR_DATE" ].HeaderText = "Prior Date";
      this.dgvBills.Columns[ "READING" ].HeaderText = "New Read";

      // Widths
      this.dgvBills.Columns[ "ReverseFullName" ].Width = 150;
      // This overrides the width of 150 set above for all modes.
      this.dgvBills.Columns[ "UTILITY" ].Width = 75;
      this.dgvBills.Columns[ "RATE_CODE" ].Width = 50;
      this.dgvBills.Columns[ "ROUTE_NO" ].Width = 50;
      this.dgvBills.Columns[ "CUR_READ" ].Width = 75;
      this.dgvBills.Columns[ "CUR_DATE" ].Width = 75;
      this.dgvBills.Columns[ "READING" ].Width = 75;
      this.dgvBills.Columns[ "DATE" ].Width = 75;
      this.dgvBills.Columns[ "DIFF" ].Width = 50;
      this.dgvBills.Columns[ "CHARGE" ].Width = 75;

      // Column Order
      this.dgvBills.Columns[ "ReverseFullName" ].DisplayIndex = 0;

      // Alignment
      this.dgvBills.Columns[ "READING" ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
      this.dgvBills.Columns[ "CUR_READ" ].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

      // Sorting
      this.dgvBills.Sort( dgvBills.Columns[ "ACCT_NO" ], ListSortDirection.Ascending );
    }

    private void dgvBills_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
      DraftInvoices();
    }
  }

}
