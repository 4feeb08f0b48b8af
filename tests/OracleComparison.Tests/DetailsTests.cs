/*
 * Exercises the details form that opens when a row of the main list is double-clicked. It covers
 * the column grid for tables, the statements written with either database as reference, running
 * and copying those statements, and the line-by-line SQL page for views and procedures. Each test
 * opens the main window, connects through the login dialog to a host name of its own, and opens
 * details through Details, whose step only reads controls into locals. The asserts run after
 * Details returns, once the details form has closed, so no step asserts inside the form's loop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SuperMap.RealEstate.ToolKits.OracleComparison.Tests.FormDriver;

namespace SuperMap.RealEstate.ToolKits.OracleComparison.Tests
{
    public class DetailsTests
    {
        /// <summary>
        /// T_ORDER's columns: name, current type and comment, target type and comment, SQL.
        /// </summary>
        private static readonly string[] _OrderColumns =
        {
            "ADDRESS|VARCHAR2(200)|收货地址||| red", "CODE|VARCHAR2(20)|订单号|VARCHAR2(40)|订单号| red", "ID|NUMBER(10,0)|编号|NUMBER(10,0)|编号|",
            "NAME|VARCHAR2(100)|订单名称|VARCHAR2(50)|订单名称| red", "OLD_FLAG|||CHAR(1)|旧标志| red", "PRICE|NUMBER(10,2)|金额|NUMBER(10,2)|金额|",
            "REMARK|VARCHAR2(500)|备注|VARCHAR2(500)|说明| red",
        };

        /// <summary>
        /// Opens the details of a row of the main list and runs the step on them before closing.
        /// </summary>
        private static void Details(Form main, string name, Action<Form> step)
        {
            // The step is queued before the double-click because the double-click returns only
            // after the details form it opens has closed. Clicking buttonClose from the step is
            // what lets Details return.
            Answer(details =>
            {
                step(details);
                Find<Button>(details, "buttonClose").PerformClick();
            });
            DoubleClick(Find<ListView>(main, "listView1"), name);
        }

        private static string[] Sql(Form details)
        {
            // Subitem 5 is a row's SQL column. Rows whose SQL is empty, such as ID and PRICE,
            // which match on both sides, are dropped, so the array holds one statement group per
            // differing column.
            return Find<ListView>(details, "listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[5].Text).Where(s => s.Length > 0).ToArray();
        }

        [Fact]
        public void TableDetailsListEveryColumnAndOnlyTheDifferencesWhenAsked()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "table-host");
                string[] _All = null, _Different = null;
                // The SQL field of every row is still empty here, as in _OrderColumns, since no
                // reference side has been chosen yet. Columns found on one side only, ADDRESS and
                // OLD_FLAG, have empty fields for the other side.
                Details(_Main, "T_ORDER", details => _All = Rows(Find<ListView>(details, "listView1")));
                // The main window's toggle also filters the details grid, so the second opening
                // lists only the red rows of T_ORDER, in the same order.
                ToolButton(_Main, "toolStripButtonChecked").PerformClick();
                Details(_Main, "T_ORDER", details => _Different = Rows(Find<ListView>(details, "listView1")));

                Assert.Equal(_OrderColumns, _All);
                Assert.Equal(_OrderColumns.Where(r => r.EndsWith(" red")), _Different);
            }
        }

        [Fact]
        public void EitherSideAsReferenceWritesItsStatementsAndCopySqlCopiesThem()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "write-host");
                string[] _Source = null, _Target = null, _Product = null;
                string _Copied = null;
                Details(_Main, "T_PRODUCT", details =>
                {
                    // Choosing a side fills the SQL column with statements that make the other
                    // database match it. ADDRESS, present only in the current database, is added
                    // with the source as reference and dropped with the target as reference.
                    Find<RadioButton>(details, "radioButtonSource").PerformClick();
                    _Product = Sql(details);
                    Find<RadioButton>(details, "radioButtonTarget").PerformClick();
                    _Product = _Product.Concat(Sql(details)).ToArray();
                });
                Details(_Main, "T_ORDER", details =>
                {
                    Find<RadioButton>(details, "radioButtonSource").PerformClick();
                    _Source = Sql(details);
                    Find<RadioButton>(details, "radioButtonTarget").PerformClick();
                    _Target = Sql(details);
                    // Copying shows a message box, so its answer is queued before the click, and
                    // the clipboard is read once the box has closed.
                    Answer(box => Press(box, "OK"));
                    Find<Button>(details, "buttonCopy").PerformClick();
                    _Copied = Clipboard.GetText();
                });

                // A narrowing change is not a plain modify. CODE going from VARCHAR2(40) to
                // VARCHAR2(20) is copied into code_123321, dropped, re-added with the new type and
                // copied back, then the temporary column is dropped and the comment set again.
                // NAME widening from 50 to 100 is a single modify. With the target as reference
                // the two columns swap these roles.
                Assert.Equal(new[]
                {
                    "alter table t_order add address varchar2(200);comment on column t_order.address is '收货地址'",
                    "alter table t_order add code_123321 varchar2(20);update t_order set code_123321 = code;alter table t_order drop column code;" +
                    "alter table t_order add code varchar2(20);update t_order set code = code_123321;alter table t_order drop column code_123321 ;" +
                    "comment on column t_order.code is '订单号'",
                    "alter table t_order modify name varchar2(100)",
                    "alter table t_order drop column old_flag",
                    "comment on column t_order.remark is '备注'",
                }, _Source);
                Assert.Equal(new[]
                {
                    "alter table t_order drop column address",
                    "alter table t_order modify code varchar2(40)",
                    "alter table t_order add name_123321 varchar2(50);update t_order set name_123321 = name;alter table t_order drop column name;" +
                    "alter table t_order add name varchar2(50);update t_order set name = name_123321;alter table t_order drop column name_123321 ;" +
                    "comment on column t_order.name is '订单名称'",
                    "alter table t_order add old_flag char(1);comment on column t_order.old_flag is '旧标志'",
                    "comment on column t_order.remark is '说明'",
                }, _Target);
                // The first statement in each direction adds price_123321 with the reference
                // side's type, number(10,2) or plain number. So PRICE goes through the temporary
                // column either way.
                Assert.Equal(new[] { "alter table t_product add price_123321 number(10,2)", "alter table t_product add price_123321 number" },
                    _Product.Select(s => s.Split(';')[0]));
                // The copy holds the statements of the side chosen last, the target. Each group is
                // split at ';' and every statement is followed by a line holding only '/', with
                // trailing spaces kept, as in 'drop column code_123321 '.
                Assert.Equal(string.Concat(_Target.SelectMany(s => s.Split(';')).Select(s => s + Environment.NewLine + "/" + Environment.NewLine)), _Copied);
            }
        }

        [Fact]
        public void RunningTheSqlChangesTheOtherDatabaseAndClearsTheRows()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "run-host");
                string[] _AfterOne = null, _AfterAll = null;
                Details(_Main, "T_ORDER", details =>
                {
                    ListView _Columns = Find<ListView>(details, "listView1");
                    Find<RadioButton>(details, "radioButtonSource").PerformClick();
                    // Running one column's statement first asks for confirmation and then reports
                    // the result, hence Yes and then OK, queued before the double-click on CODE
                    // that runs it.
                    Answer(box => Press(box, "Yes"), box => Press(box, "OK"));
                    DoubleClick(_Columns, "CODE");
                    // Only CODE stops being marked red, and the names of the rows still red are
                    // kept.
                    _AfterOne = Rows(_Columns).Where(r => r.EndsWith(" red")).Select(r => r.Split('|')[0]).ToArray();
                    Answer(box => Press(box, "Yes"), box => Press(box, "OK"));
                    // The table button runs all remaining statements after the same two boxes, and
                    // afterwards no row of the grid is red.
                    Find<Button>(details, "buttonExcuteSQL_Table").PerformClick();
                    _AfterAll = Rows(_Columns).Where(r => r.EndsWith(" red")).ToArray();
                });

                Assert.Equal(new[] { "ADDRESS", "NAME", "OLD_FLAG", "REMARK" }, _AfterOne);
                Assert.Empty(_AfterAll);
                ListView _List = Find<ListView>(_Main, "listView1");
                // The main list's T_ORDER row loses its difference at once, without a refresh.
                // Reading both databases again after refresh shows the other database really was
                // changed.
                Assert.Equal("T_ORDER|||", Rows(_List).Single(r => r.StartsWith("T_ORDER|")));
                ToolButton(_Main, "toolStripButtonRefesh").PerformClick();
                Assert.Equal("T_ORDER|||", Rows(_List).Single(r => r.StartsWith("T_ORDER|")));
            }
        }

        [Fact]
        public void SqlPageShowsBothSidesLineByLineAndMarksLinesWithoutATwin()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "sql-host");
                string[] _Source = null, _Target = null, _Procedure = null;
                int _Selected = -1;
                Details(_Main, "V_ORDER", details =>
                {
                    // listView2 holds the current database's lines and listView3 the target's,
                    // each row a line number and its text. No line is red before the button below.
                    ListView _SourceLines = Find<ListView>(details, "listView2"), _TargetLines = Find<ListView>(details, "listView3");
                    _Source = Rows(_SourceLines);
                    _Target = Rows(_TargetLines);
                    // On the SQL page, selecting line index 1 in one list and clicking it selects
                    // the line at the same index in the other list.
                    Find<TabControl>(details, "tabControl1").SelectedIndex = 1;
                    _SourceLines.Items[1].Selected = true;
                    Click(_SourceLines);
                    _Selected = _TargetLines.SelectedIndices.Cast<int>().Single();
                    // Going by the expected rows, buttonRemoveEmpty drops empty lines and breaks
                    // lines at commas into pieces indented by four spaces, so 'select id, name,
                    // code' becomes three lines. A line left with no equal line on the other side,
                    // such as ' where id > 0', is marked red.
                    Find<Button>(details, "buttonRemoveEmpty").PerformClick();
                    _Source = _Source.Concat(Rows(_SourceLines)).ToArray();
                    _Target = _Target.Concat(Rows(_TargetLines)).ToArray();
                });
                bool _Shown = false;
                Details(_Main, "P_SYNC", details =>
                {
                    ListView _SourceLines = Find<ListView>(details, "listView2"), _TargetLines = Find<ListView>(details, "listView3");
                    // For a procedure both line lists are visible without switching tabs.
                    _Shown = _SourceLines.Visible && _TargetLines.Visible;
                    _Procedure = Rows(_SourceLines).Concat(Rows(_TargetLines)).ToArray();
                    Find<Button>(details, "buttonRemoveEmpty").PerformClick();
                    // Target rows 3 and 4 after the button show that a comma inside quotes or
                    // after '--' does not split a line: the update breaks only after 'x, y',.
                    _Procedure = _Procedure.Concat(Rows(_TargetLines).Skip(2).Take(2)).ToArray();
                });

                Assert.Equal(new[]
                {
                    "1|select id,", "2|       name,", "3|       code", "4|  from t_order",
                    "1|    select id,", "2|    name,", "3|       code", "4|  from t_order",
                }, _Source);
                Assert.Equal(new[]
                {
                    "1|select id, name, code", "2|  from t_order", "3|", "4| where id > 0",
                    "1|    select id,", "2|    name,", "3|    code", "4|  from t_order", "5| where id > 0 red",
                }, _Target);
                Assert.Equal(1, _Selected);
                Assert.True(_Shown);
                Assert.Equal(new[]
                {
                    "1|procedure p_sync(p_id in number, p_name in varchar2) is", "2|begin", "3|  update t_order set name = p_name where id = p_id;",
                    "4|", "5|  commit;", "6|end;", "7|",
                    "1|procedure p_sync(p_id in number) is", "2|begin", "3|  update t_order set name = 'x, y', remark = null where id = p_id; -- keep, for now", "4|  commit;", "5|end;", "6|",
                    "3|    update t_order set name = 'x, y', red", "4|    remark = null where id = p_id; -- keep, for now red",
                }, _Procedure);
            }
        }

        [Fact]
        public void CurrentViewRunOnTheTargetGivesItTheSameTextAndComments()
        {
            using (frmMain _Main = OpenMain())
            {
                Connect(_Main, "view-host");
                string _Copied = null;
                Details(_Main, "V_USER", details =>
                {
                    // The SQL page is chosen before the button that runs the current database's
                    // view on the target.
                    Find<TabControl>(details, "tabControl1").SelectedIndex = 1;
                    // The first message box appears while the clipboard holds the statement to
                    // run, so the clipboard is read there. The second box reports the result.
                    Answer(box =>
                    {
                        _Copied = Clipboard.GetText();
                        Press(box, "OK");
                    }, box => Press(box, "OK"));
                    Find<Button>(details, "buttonExcuteSQL_Source").PerformClick();
                });

                // The statement's lines are joined with '\n', and the view name keeps its upper
                // case.
                Assert.Equal("create or replace view V_USER\nas\nselect id, name from t_user", _Copied);
                ToolButton(_Main, "toolStripButtonRefesh").PerformClick();
                // V_USER differed only in a column comment, so showing no difference after refresh
                // means the run carried the comments over too.
                Assert.Equal("V_USER|||", Rows(Find<ListView>(_Main, "listView1")).Single(r => r.StartsWith("V_USER|")));
            }
        }
    }
}
