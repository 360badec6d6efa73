using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MDMS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MDMS.Tests
{
    /// <summary>
    /// A fresh database made from the schema in a temporary folder, filled with the sample data,
    /// plus reflection helpers to reach the forms' controls and handlers.
    /// </summary>
    public static class TestDb
    {
        public static string Folder { get; private set; }

        public static void Fresh(bool sample = true)
        {
            Folder = Path.Combine(Path.GetTempPath(), "mdms-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MDMS_DB_DIR", Folder);
            Environment.SetEnvironmentVariable("MDMS_QB_COMPANY_FILE", Path.Combine(Folder, "company.xml"));
            foreach (string field in new[] { "accountsTable", "rateTable" })
                typeof(DatabaseHelper).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(Transaction).GetField("rateUtilities", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            BillCycle.BillsTable = null;
            BillCycle.UsageTable = null;
            BillCycle.InvoiceTable = null;
            BillCycle.TransDict = null;
            BillCycle.MissingInvoices = null;
            Setting("BillCycle", 37);
            Setting("EstimateYearLimit", 4);
            Setting("EstimateAdjFactor", 0);
            foreach (string name in new[] { "ColumnOrder", "ColumnWidths", "HiddenColumns" })
                Setting(name, "");

            DatabaseHelper.QueryRowCount("SELECT COUNT(*) FROM ratesImport");   // creates the database from the schema
            if (sample)
                Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample_data.sql")));
        }

        /// <summary>
        /// Disposes every open form, then runs the finalizers while nothing draws: Mono's
        /// libgdiplus can free a font twice when font finalizers run beside drawing or at exit.
        /// </summary>
        public static void CloseForms()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList()) open.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public static void Exec(string sql)
        {
            using (var conn = new SqliteConnection($"Data Source={Path.Combine(Folder, "v2_MDMSDB.db")};Version=3;"))
            {
                conn.Open();
                using (var cmd = new SqliteCommand(sql, conn))
                    cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql)
        {
            using (var conn = new SqliteConnection($"Data Source={Path.Combine(Folder, "v2_MDMSDB.db")};Version=3;"))
            {
                conn.Open();
                using (var cmd = new SqliteCommand(sql, conn))
                    return cmd.ExecuteScalar();
            }
        }

        public static object Setting(string name, object value = null)
        {
            object settings = Type.GetType("MDMS.Properties.Settings, MDMS").GetProperty("Default").GetValue(null);
            PropertyInfo property = settings.GetType().GetProperty(name);
            if (value != null) property.SetValue(settings, value);
            return property.GetValue(settings);
        }

        public static T Get<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);

        public static void Set(object target, string name, object value) =>
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Runs an action that opens modal windows (message boxes, dialogs): each one is handed to
        /// handle, which must close it, while the action waits on it.
        /// </summary>
        public static void HandleDialogs(Action action, Action<Form> handle)
        {
            var open = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var handled = new HashSet<Form>();
            Exception error = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !open.Contains(f) && !handled.Contains(f)).ToList())
                    {
                        handled.Add(form);
                        // A failure closes the dialog, so that the action returns and the failure is reported
                        try { handle(form); }
                        catch (Exception failure) { error = error ?? failure; form.Close(); }
                    }
                };
                timer.Start();
                action();
            }
            // Closed dialogs are disposed here: left to the finalizer, an owned form fails in Mono
            foreach (Form form in handled) form.Dispose();
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Runs an action, answering each message box it shows; returns their texts.
        /// </summary>
        public static List<string> AnswerMessageBoxes(Action action, DialogResult answer = DialogResult.OK)
        {
            var texts = new List<string>();
            HandleDialogs(action, box => texts.Add(Answer(box, answer)));
            return texts;
        }

        /// <summary>
        /// Answers a message box; returns its caption and text.
        /// </summary>
        public static string Answer(Form box, DialogResult answer = DialogResult.OK)
        {
            string text = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
            box.DialogResult = answer;
            return text;
        }

        /// <summary>
        /// Answers an open or save file dialog with the given path.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => !c.Text.Contains("(*.")).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Gives a shown control's window the X input focus, as a user's click does under a window manager.
        /// </summary>
        public static void Focus(Control control)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XSetInputFocus(display, control.Handle, 2, IntPtr.Zero);    // RevertToParent, CurrentTime
            XCloseDisplay(display);
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks into a box, which then holds the X input focus, and types the text; waits out
        /// the filters' 200 ms delay.
        /// </summary>
        public static void ClickAndType(TextBox box, string text)
        {
            Focus(box);
            box.Focus();
            box.AppendText(text);
            WaitOutFilterDelay();
        }

        /// <summary>
        /// Handles events for 600 ms, longer than the filters' 200 ms delay.
        /// </summary>
        public static void WaitOutFilterDelay()
        {
            for (DateTime until = DateTime.Now.AddMilliseconds(600); DateTime.Now < until;) Application.DoEvents();
        }

        /// <summary>
        /// The FormBilling that the main window hosts in its Billing tab, with the focus on the main window.
        /// </summary>
        public static FormBilling HostedBilling()
        {
            var main = (FormMain)Shown(new FormMain());
            var tabs = Get<TabControl>(main, "tcTabs");
            tabs.SelectedIndex = 1;
            Focus(main);
            return tabs.TabPages[1].Controls.OfType<FormBilling>().Single();
        }

        /// <summary>
        /// Runs an action from inside the message loop that Application.Run starts, as the
        /// program's handlers run; rethrows what the action throws.
        /// </summary>
        public static void InMessageLoop(Action action)
        {
            var context = new ApplicationContext();
            Exception error = null;
            EventHandler run = null;
            run = (sender, args) =>
            {
                Application.Idle -= run;
                try { action(); }
                catch (Exception e) { error = e; }
                context.ExitThread();
            };
            Application.Idle += run;
            Application.Run(context);
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static Form Shown(Form form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
