/*
 * A progress window for a loop on the UI thread: the caller sets ItemCount, then CurrentIndex and
 * Status per item, and each setter redraws the window and pumps messages. Cancel only cancels the
 * shared token, so the caller's loop must check it.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace MDMS.SubForms
{
    /// <summary>
    /// Modeless progress window for a long loop on the UI thread: each update repaints it and lets
    /// the Cancel button through, which cancels the caller's token.
    /// </summary>
    public class FormProgressUpdate : Form
    {
        private readonly CancellationTokenSource cancelTokenSource;

        public FormProgressUpdate(string title, CancellationTokenSource cancelTokenSource)
        {
            InitializeComponent();
            this.Text = title;
            this.cancelTokenSource = cancelTokenSource;
        }

        public int ItemCount
        {
            get => pbProgress.Maximum;
            set
            {
                // Clamped to at least 1, so an empty job reads back ItemCount 1 and shows "0 of
                // 1".
                pbProgress.Maximum = Math.Max(value, 1);
                UpdateDisplay();
            }
        }

        public int CurrentIndex
        {
            get => pbProgress.Value;
            set
            {
                // ProgressBar throws when Value is outside its range, so the value is clamped;
                // with a maximum of 10, 12 shows 10. Set ItemCount first, since the clamp uses the
                // current maximum.
                pbProgress.Value = Math.Max(0, Math.Min(value, pbProgress.Maximum));
                UpdateDisplay();
            }
        }

        public string Status
        {
            get => lblStatus.Text;
            set
            {
                lblStatus.Text = value;
                UpdateDisplay();
            }
        }

        private void UpdateDisplay()
        {
            lblCount.Text = $"{pbProgress.Value} of {ItemCount}";
            Refresh();
            // The caller's loop holds the UI thread, so pending clicks (Cancel) are handled here.
            Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cancelTokenSource.Cancel();
            // Disabling the button stops repeated clicks while the caller's loop finishes.
            btnCancel.Enabled = false;
            lblStatus.Text = "Cancelling...";
        }

        #region DESIGN
        private void InitializeComponent()
        {
            this.lblStatus = new Label();
            this.lblCount = new Label();
            this.pbProgress = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // lblStatus
            //
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(400, 20);
            //
            // pbProgress
            //
            this.pbProgress.Location = new System.Drawing.Point(12, 38);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(400, 23);
            //
            // lblCount
            //
            this.lblCount.Location = new System.Drawing.Point(12, 70);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(200, 20);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(337, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // FormProgressUpdate
            //
            this.ClientSize = new System.Drawing.Size(424, 104);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormProgressUpdate";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private Label lblStatus;
        private Label lblCount;
        private ProgressBar pbProgress;
        private Button btnCancel;
        #endregion
    }
}
