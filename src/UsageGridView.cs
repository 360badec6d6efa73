/*
 * A read-only grid with single full-row selection for usage rows. It trims UTILITY values for
 * display and shades sewer rows grey. After each data binding it hides the columns named in
 * HiddenColumns and renames several headers. The renaming expects the bound data to contain the
 * UTILITY, METER_NO, BILL_USAGE, PRIOR_READ, PRIOR_DATE, CUR_READ, CUR_DATE and TRAN_DATE columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MDMS;

public class UsageGridView : DataGridView
{
    private string[] hiddenColumns;

    [Category("Behavior")]
    [Description("A list of column names to automatically hide after data is loaded.")]
    public string[] HiddenColumns
    {
        get => hiddenColumns;
        set
        {
            hiddenColumns = value;
        }
    }

    public UsageGridView() : base()
    {
        Setup();
    }

    private void Setup()
    {
        AutoGenerateColumns = true;
        SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        MultiSelect = false;
        ReadOnly = true;
        RowHeadersVisible = false;
        AllowUserToResizeColumns = false;
        AllowUserToResizeRows = false;

        CellFormatting += UsageGridView_CellFormatting;
        DataBindingComplete += UsageGridView_DataBindingComplete;
    }

    private void UsageGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        if (Columns[e.ColumnIndex].Name == "UTILITY" && e.Value != null)
        {
            string value = e.Value.ToString();
            // Values longer than one character lose their first character. For example, ABC
            // displays as BC.
            if (value.Length > 1)
            {
                e.Value = value.Substring(1);
            }
            e.FormattingApplied = true;
        }
        // Change row background if sewer type
        if (Columns[e.ColumnIndex].Name == "UTILITY" && e.Value != null
            && e.Value.ToString().Equals("SEWER"))
        {
            // This check sees the value already trimmed above, so the stored value must be SEWER
            // with one extra leading character.
            Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
        }
    }

    private void UsageGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
        if (hiddenColumns != null)
        {
            foreach (string str in hiddenColumns)
            {
                // A name with no matching column yields null from the indexer and throws here, so
                // every hidden name must match a bound column.
                if (Columns[str].Visible)
                {
                    Columns[str].Visible = false;
                }
            }
        }

        // Each of these names must exist after binding, or the indexer returns null and the header
        // assignment throws.
        Columns["UTILITY"].HeaderText = "SERVICE";
        Columns["METER_NO"].HeaderText = "METER #";
        Columns["BILL_USAGE"].HeaderText = "USAGE";
        Columns["PRIOR_READ"].HeaderText = "PREV READ";
        Columns["PRIOR_DATE"].HeaderText = "PREV DATE";
        Columns["CUR_READ"].HeaderText = "CURR READ";
        Columns["CUR_DATE"].HeaderText = "CURR DATE";
        Columns["TRAN_DATE"].HeaderText = "TRAN DATE";
    }
}
