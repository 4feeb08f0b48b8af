/*
 * Checks the main window: start-up through the program's entry point, the login dialog and its
 * saved fields, and the list comparing every object of the two sample databases. It also covers
 * the only-differences and case toggles and the refusal to open details for a sequence. Rows go
 * through Comparison, which prefixes each with its group header and sorts them, and are checked
 * against _Comparison or a part of it. Each test that connects uses a host name of its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SuperMap.RealEstate.ToolKits.OracleComparison.Tests.FormDriver;

namespace SuperMap.RealEstate.ToolKits.OracleComparison.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The comparison of the sample databases: group, name, current, target, difference.
        /// </summary>
        private static readonly string[] _Comparison =
        {
            "Table T_ARCHIVE|数据库无该对象|| red", "Table T_LOG||数据库无该对象| red", "Table T_ORDER|||列差异_列名不同 red",
            "Table T_PRODUCT|||列差异_类型不同 red", "Table T_SAME|||", "Table T_USER|||列差异_备注不同 red",
            "View V_ORDER|||SQL差异_创建语句不同 red", "View V_SAME|||", "View V_USER|||列差异_备注不同 red",
            "Procedure P_SAME|||", "Procedure P_SYNC|||SQL差异_创建语句不同 red", "Function F_TOTAL|||SQL差异_创建语句不同 red",
            "Sequence SEQ_LOG||数据库无该对象| red", "Sequence SEQ_ORDER|||", "Synonym SYN_ORDER|||", "Index PK_ORDER|||", "其他 TRG_ORDER|||",
        };

        /// <summary>
        /// Prefixing each row with its group header and sorting keeps the asserts independent of
        /// display order. Rows is rebuilt for every item and indexed by that item's position.
        /// </summary>
        private static string[] Comparison(Form main)
        {
            ListView _List = Find<ListView>(main, "listView1");
            return _List.Items.Cast<ListViewItem>().Select(i => i.Group.Header + " " + Rows(_List)[i.Index]).OrderBy(r => r).ToArray();
        }

        [Fact]
        public void MainWindowOpensDisabledUntilConnectedAndExitCloses()
        {
            string _Title = null;
            bool _ToolsEnabled = true;
            // The step is queued before the entry point runs, because the entry point shows the
            // main window and returns only when that window closes. The step records the title and
            // the three toolbar toggles, then exits.
            Answer(main =>
            {
                _Title = main.Text;
                _ToolsEnabled = ToolButton(main, "toolStripButtonRefesh").Enabled
                    || ToolButton(main, "toolStripButtonChecked").Enabled
                    || ToolButton(main, "toolStripButtonIgnoreCase").Enabled;
                ToolButton(main, "toolStripButtonExit").PerformClick();
            });
            typeof(frmMain).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "argument" } });

            Assert.Equal("Oracle 对比工具", _Title);
            Assert.False(_ToolsEnabled);
            // After Exit no form stays open.
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void LoginOpensBothSavesTheFieldsAndShowsThemNextTime()
        {
            using (frmMain _Main = OpenMain())
            {
                string _Follower = null;
                Answer(login =>
                {
                    // Typing the current user name copies it into the target user name field,
                    // which is read here before being overwritten.
                    FillLogin(login, "login-host", "dev2026", "prod2026");
                    Find<TextBox>(login, "textBoxUserName1").Text = "dev";
                    _Follower = Find<TextBox>(login, "textBoxUserName2").Text;
                    Find<TextBox>(login, "textBoxUserName2").Text = "prod";
                    Find<Button>(login, "buttonLogin").PerformClick();
                });
                ToolButton(_Main, "toolStripButtonLogin").PerformClick();
                Assert.Equal("dev", _Follower);
                // A successful login enables refresh and fills the comparison list.
                Assert.True(ToolButton(_Main, "toolStripButtonRefesh").Enabled);
                Assert.Contains("Table T_SAME|||", Comparison(_Main));

                string[] _Saved = null;
                Answer(login =>
                {
                    // Reopening the dialog shows the fields saved by the last login, passwords
                    // included.
                    _Saved = new[] { "IpAddress1", "IpAddress2", "Port1", "ServiceName2", "UserName1", "UserName2", "PassWord1", "PassWord2" }
                        .Select(n => Find<TextBox>(login, "textBox" + n).Text).ToArray();
                    Find<Button>(login, "buttonClose").PerformClick();
                });
                ToolButton(_Main, "toolStripButtonLogin").PerformClick();
                Assert.Equal(new[] { "login-host", "login-host", "1521", "orcl", "dev", "prod", "dev2026", "prod2026" }, _Saved);
                // Closing the dialog without logging in leaves refresh disabled again.
                Assert.False(ToolButton(_Main, "toolStripButtonRefesh").Enabled);
            }
        }

        [Fact]
        public void LoginWithAWrongPasswordWarnsUnderThatSideAndStaysOpen()
        {
            using (frmMain _Main = OpenMain())
            {
                string _Warning = null;
                bool _StillOpen = false;
                Answer(login =>
                {
                    // Each failed login shows one message box, so two answers are queued before
                    // the clicks, taken in order. The first answer also records the box's title.
                    Answer(box =>
                    {
                        _Warning = box.Text + ":" + MessageText(box);
                        Press(box, "OK");
                    }, box =>
                    {
                        _Warning += "|" + MessageText(box);
                        Press(box, "OK");
                    });
                    FillLogin(login, "wrong-host", "wrong", "prod2026");
                    Find<Button>(login, "buttonLogin").PerformClick();
                    FillLogin(login, "wrong-host", "dev2026", "wrong");
                    Find<Button>(login, "buttonLogin").PerformClick();
                    _StillOpen = login.Visible;
                    Find<Button>(login, "buttonClose").PerformClick();
                });
                ToolButton(_Main, "toolStripButtonLogin").PerformClick();

                // Each message starts with a label for the side that failed, the current database
                // first and then the target, followed by the server's ORA-01017 error.
                Assert.Equal("警告:当前数据库\r\nORA-01017: invalid username/password; logon denied|目标数据库\r\nORA-01017: invalid username/password; logon denied", _Warning);
                Assert.True(_StillOpen);
                Assert.Empty(Find<ListView>(_Main, "listView1").Items);
            }
        }

        [Fact]
        public void CompareListsEveryObjectWithItsDifferenceAndRefreshReadsAgain()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "compare-host");
                Assert.Equal(_Comparison.OrderBy(r => r), Comparison(_Main));

                // The comment is set directly on the target database, PROD. Refresh then reads
                // both databases again, and T_USER no longer shows its comment difference.
                Execute("compare-host", "PROD", "prod2026", "comment on column t_user.name is '姓名'");
                ToolButton(_Main, "toolStripButtonRefesh").PerformClick();
                Assert.Contains("Table T_USER|||", Comparison(_Main));
            }
        }

        [Fact]
        public void OnlyDifferencesLeavesTheRedRows()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "only-host");
                // The toggle removes every row that has no difference.
                ToolButton(_Main, "toolStripButtonChecked").PerformClick();
                Assert.Equal(_Comparison.Where(r => r.EndsWith(" red")).OrderBy(r => r), Comparison(_Main));
            }
        }

        [Fact]
        public void CaseSensitiveShowsTableAndColumnNamesThroughTheConversionFile()
        {
            // The conversion file is written next to the program before the window is created.
            // Each line holds a kind (TableName or FieldName), a stored name and the name to show,
            // separated by tabs.
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpperLowerCaseConvert.txt"), "TableName\tT_ORDER\tOrders\nFieldName\tADDRESS\tAddress\nFieldName\tNAME\tName\n");
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "case-host");
                // With the case toggle on, T_ORDER is shown as Orders, so the row is
                // double-clicked by that text.
                ToolButton(_Main, "toolStripButtonIgnoreCase").PerformClick();
                string[] _Columns = null;
                Answer(details =>
                {
                    _Columns = Rows(Find<ListView>(details, "listView1")).Select(r => r.Split('|')[0]).ToArray();
                    Find<Button>(details, "buttonClose").PerformClick();
                });
                DoubleClick(Find<ListView>(_Main, "listView1"), "Orders");

                Assert.Contains("Table Orders|||列差异_列名不同 red", Comparison(_Main));
                // Only ADDRESS and NAME are renamed; the other columns keep their stored names.
                Assert.Equal(new[] { "Address", "CODE", "ID", "Name", "OLD_FLAG", "PRICE", "REMARK" }, _Columns);
            }
        }

        [Fact]
        public void SequenceHasNoDetails()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "sequence-host");
                string _Warning = null;
                // Double-clicking a sequence shows a message box instead of a details form, so the
                // answer only reads the box and closes it.
                Answer(box =>
                {
                    _Warning = MessageText(box);
                    Press(box, "OK");
                });
                DoubleClick(Find<ListView>(_Main, "listView1"), "SEQ_ORDER");
                Assert.Equal("Sequence暂不支持详细列表！", _Warning);
            }
        }
    }
}
