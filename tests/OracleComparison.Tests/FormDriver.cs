using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SuperMap.RealEstate.ToolKits.OracleComparison.Tests
{
    /// <summary>
    /// Drives the forms as a user would: finds controls by name, clicks them, and answers each modal
    /// form that opens, in turn, from a timer. Each test connects to a server address of its own,
    /// so that what one test runs on the stand-in's databases leaves the others' copies alone.
    /// </summary>
    static class FormDriver
    {
        /// <summary>
        /// What a step threw; its form is closed instead, so that no exception leaves a modal loop
        /// half run, and the main window reports it when it is disposed.
        /// </summary>
        private static Exception _Failure;

        /// <summary>
        /// The timers still waiting for a form; the main window stops them when it is disposed.
        /// </summary>
        private static readonly List<Timer> _Timers = new List<Timer>();

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static ToolStripButton ToolButton(Form form, string name)
        {
            return (ToolStripButton)Find<ToolStrip>(form, "toolStrip1").Items[name];
        }

        /// <summary>
        /// Runs each step on the next form that opens on top of the ones already open. A step that
        /// opens a modal form itself calls Answer for it first.
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            HashSet<Form> _Seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Queue<Action<Form>> _Steps = new Queue<Action<Form>>(steps);
            Timer _Timer = new Timer { Interval = 100 };
            _Timers.Add(_Timer);
            _Timer.Tick += delegate
            {
                Form _Top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !_Seen.Contains(f));
                if (_Top == null)
                {
                    return;
                }
                _Seen.Add(_Top);
                if (_Steps.Count == 1)
                {
                    _Timer.Dispose();
                    _Timers.Remove(_Timer);
                }
                try
                {
                    _Steps.Dequeue()(_Top);
                }
                catch (Exception ex)
                {
                    _Failure = _Failure ?? ex;
                    _Top.Close();
                }
            };
            _Timer.Start();
        }

        /// <summary>
        /// The text of a message box, which Mono draws rather than holding in a label.
        /// </summary>
        public static string MessageText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
        }

        /// <summary>
        /// Clicks a message box button by its text (OK, Cancel, Yes, No).
        /// </summary>
        public static void Press(Form box, string button)
        {
            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        public static void DoubleClick(ListView listView, string text)
        {
            listView.SelectedItems.Clear();
            listView.Items.Cast<ListViewItem>().Single(i => i.Text == text).Selected = true;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(listView, new object[] { EventArgs.Empty });
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Each row as "text|subitem|…", with " red" where it is marked as differing.
        /// </summary>
        public static string[] Rows(ListView listView)
        {
            return listView.Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)) + (i.BackColor == Color.Red ? " red" : ""))
                .ToArray();
        }

        /// <summary>
        /// The main window as Program.Main creates it, shown.
        /// </summary>
        public static frmMain OpenMain()
        {
            frmMain _Main = new frmMain("5384fd20-de86-4769-8a4f-5e07926d62a0", "", "");
            _Main.Disposed += delegate
            {
                _Timers.ForEach(t => t.Dispose());
                _Timers.Clear();
                Exception _Thrown = _Failure;
                _Failure = null;
                if (_Thrown != null)
                {
                    throw new InvalidOperationException("A step failed", _Thrown);
                }
            };
            _Main.Show();
            return _Main;
        }

        public static void FillLogin(Form login, string host, string password1, string password2)
        {
            foreach (string _Side in new[] { "1", "2" })
            {
                Find<TextBox>(login, "textBoxIpAddress" + _Side).Text = host;
                Find<TextBox>(login, "textBoxPort" + _Side).Text = "1521";
                Find<TextBox>(login, "textBoxServiceName" + _Side).Text = "orcl";
            }
            Find<TextBox>(login, "textBoxUserName1").Text = "DEV";
            Find<TextBox>(login, "textBoxUserName2").Text = "PROD";
            Find<TextBox>(login, "textBoxPassWord1").Text = password1;
            Find<TextBox>(login, "textBoxPassWord2").Text = password2;
        }

        /// <summary>
        /// Connects the main window to the sample databases DEV (current) and PROD (target) at the
        /// given address, through the login dialog.
        /// </summary>
        public static void Connect(Form main, string host)
        {
            Answer(login =>
            {
                FillLogin(login, host, "dev2026", "prod2026");
                Find<Button>(login, "buttonLogin").PerformClick();
            });
            ToolButton(main, "toolStripButtonLogin").PerformClick();
        }

        /// <summary>
        /// Runs a statement on a sample database directly through the stand-in provider.
        /// </summary>
        public static void Execute(string host, string user, string password, string sql)
        {
            using (DbConnection _Connection = DbProviderFactories.GetFactory("OracleStandIn").CreateConnection())
            {
                _Connection.ConnectionString = "Host=" + host + ";Service Name=orcl;User Id=" + user + ";Password=" + password;
                _Connection.Open();
                DbCommand _Command = _Connection.CreateCommand();
                _Command.CommandText = sql;
                _Command.ExecuteNonQuery();
            }
        }
    }
}
