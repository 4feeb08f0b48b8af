/*
 * Shows the differences for one database object between a current database (DBSource) and a target
 * database (DBTarget), and turns them into SQL that can be copied or run. For tables, listView1
 * holds one row per column with the current and target type and description. Rows whose
 * descriptions differ are painted red, and choosing a reference side fills each red row's last
 * column with ';'-joined statements that make the other side match. Those statements are copied,
 * run one row at a time by double-click, or run for all red rows, and a row turns white once its
 * statements have run. For views and routines, listView2 and listView3 hold each side's definition
 * lines, which can be normalized, compared line by line and re-created on both databases;
 * DetailsType must hold an integer before the form is shown, since Shown parses it to decide which
 * tab stays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SuperMap.RealEstate.Data;

namespace SuperMap.RealEstate.ToolKits.OracleComparison
{
    public partial class frmDetails : Form
    {
        /// <summary>
        /// Set in frmDetails_Shown when at least one row of listView1 has a non-empty current type
        /// in column 1; _ExistTarget does the same for the target type in column 3.
        /// </summary>
        bool _ExistSource = false;
        bool _ExistTarget = false;

        /// <summary>
        /// All controls exist once InitializeComponent returns, so the list properties below return
        /// live controls from construction on and can be filled before the form is shown.
        /// </summary>
        public frmDetails()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 当前数据库
        /// </summary>
        public SuperMap.RealEstate.Data.DataBaseHelper DBSource { get; set; }
        /// <summary>
        /// 目标数据库
        /// </summary>
        public SuperMap.RealEstate.Data.DataBaseHelper DBTarget { get; set; }
        /// <summary>
        /// 比对的数据库类型，0=表，1=视图，大于1=存储过程或函数过程
        /// </summary>
        public string DetailsType { get; set; }
        /// <summary>
        /// 信息列表
        /// </summary>
        public ListView ListTableViewDetails
        {
            // The form never adds rows to listView1 itself. Rows need six subitems in the order of
            // the designer columns (name, current type, current description, target type, target
            // description, SQL), because Shown and the SQL builders index SubItems[1] to [5]
            // directly and fewer subitems would throw.
            get
            {
                return listView1;
            }
        }
        /// <summary>
        /// 视图或存储过程或函数过程
        /// </summary>
        public ListView ListSQLDetails_Source
        {
            // Each row holds a row number in column 0 and one line of the current definition in
            // column 1; only SubItems[1] is read.
            get
            {
                return listView2;
            }
        }
        /// <summary>
        /// 视图或存储过程或函数过程
        /// </summary>
        public ListView ListSQLDetails_Target
        {
            // Same layout as ListSQLDetails_Source, holding the target definition lines.
            get
            {
                return listView3;
            }
        }
        /// <summary>
        /// 是否执行过对比，false只查看比对结果，true能执行
        /// </summary>
        public bool IsExecutedSQL { get; set; }
        /// <summary>
        /// 仅列出差异
        /// </summary>
        public bool OnlyDifferent { get; set; }
        /// <summary>
        /// 表或视图或存储过程或函数过程 名称
        /// </summary>
        public string Details_Name { get; set; }

        #region 事件
        /// <summary>
        /// For tables, assigning DialogResult closes a modal form and tells the caller whether red
        /// rows remain: No if any row is still red, and Yes when every row either never differed or
        /// has been executed. Other types just close.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            if (DetailsType == "0")
            {
                for (int _Index = listView1.Items.Count - 1; _Index >= 0; _Index--)
                {
                    if (listView1.Items[_Index].BackColor == Color.Red)
                    {
                        DialogResult = DialogResult.No;
                        return;
                    }
                }
                DialogResult = DialogResult.Yes;
            }
            else
            {
                Close();
            }
        }
        /// <summary>
        /// 界面加载
        /// </summary>
        private void frmDetails_Shown(object sender, EventArgs e)
        {
            this.Text = Details_Name + "_详细信息";

            // Columns are first fitted to content. The type and description columns (indices 1 to
            // 4) then get a floor of 110 pixels so short or empty values stay readable, and the
            // SQL column takes the remaining width.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            //修改类型和描述列宽度，至少为110
            for (int _Index = 1; _Index <= 4; _Index++)
            {
                if (listView1.Columns[_Index].Width < 110)
                {
                    listView1.Columns[_Index].Width = 110;
                }
            }
            AutoResizeLastColumns(listView1);

            // Without IsExecutedSQL every mode, copy and execute control is disabled. Double-click
            // then runs nothing, because neither radio button starts checked and neither can be
            // checked.
            radioButtonSource.Enabled = IsExecutedSQL;
            radioButtonTarget.Enabled = IsExecutedSQL;
            buttonCopy.Enabled = IsExecutedSQL;

            buttonExcuteSQL_Table.Enabled = IsExecutedSQL;
            buttonExcuteSQL_Source.Enabled = IsExecutedSQL;
            buttonExcuteSQL_Target.Enabled = IsExecutedSQL;

            //差异行变色
            foreach (ListViewItem _Item in listView1.Items)
            {
                // Only the description columns decide the marking. A row whose types differ but
                // whose descriptions match stays white and later gets no SQL, since the builders
                // skip rows that are not red.
                if (_Item.SubItems[2].Text != _Item.SubItems[4].Text)
                {
                    _Item.BackColor = Color.Red;
                    _Item.ForeColor = Color.White;
                }
            }

            // Walks backwards so RemoveAt does not shift rows not yet visited. Each row feeds the
            // existence flags before it can be removed, and with OnlyDifferent only red rows
            // survive.
            for (int _Index = listView1.Items.Count - 1; _Index >= 0; _Index--)
            {
                if ((!_ExistSource) && (!string.IsNullOrEmpty(listView1.Items[_Index].SubItems[1].Text)))
                {
                    _ExistSource = true;
                }
                if ((!_ExistTarget) && (!string.IsNullOrEmpty(listView1.Items[_Index].SubItems[3].Text)))
                {
                    _ExistTarget = true;
                }

                //是否仅列出差异
                if (OnlyDifferent && listView1.Items[_Index].BackColor != Color.Red)
                {
                    listView1.Items.RemoveAt(_Index);
                }
            }

            //自动设置列宽
            AutoResizeLastColumns(listView2);
            AutoResizeLastColumns(listView3);

            //移除Tab页
            if (int.Parse(DetailsType) > 1)
            {
                tabControl1.TabPages.RemoveAt(0);//移除表页
                tabControl1.SelectedTab.Show();
            }
            else if (int.Parse(DetailsType) < 1)
            {
                tabControl1.TabPages.RemoveAt(1);
            }
        }
        /// <summary>
        /// 自动设置最后1列的列宽
        /// </summary>
        private void AutoResizeLastColumns(ListView listView)
        {
            listView.AutoResizeColumn(listView.Columns.Count - 1, ColumnHeaderAutoResizeStyle.ColumnContent);
            // Room left for the last column is the control width minus 30 spare pixels minus the
            // other columns. Example: width 772 with other columns 91+110+110+110+110 = 531 leaves
            // 772 − 30 − 531 = 211, so a narrower last column becomes 211 wide; if the others
            // already exceed the width, the value is negative and nothing changes.
            int _LastColumnWidth = listView.Width - 30;
            for (int _Index = 0; _Index < listView.Columns.Count - 1; _Index++)
            {
                _LastColumnWidth -= listView.Columns[_Index].Width;
            }
            if (listView.Columns[listView.Columns.Count - 1].Width < _LastColumnWidth)
            {
                listView.Columns[listView.Columns.Count - 1].Width = _LastColumnWidth;
            }
        }
        /// <summary>
        /// 以当前库为准
        /// </summary>
        private void radioButtonSource_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button being unchecked; returning then lets only
            // the newly chosen side rebuild the SQL column.
            if (!radioButtonSource.Checked)
            {
                return;
            }

            // Every row's SQL is cleared first so switching sides never leaves statements from the
            // other mode. Only red rows get new SQL, written to column 5 joined by ';', which copy
            // and execute later split on.
            foreach (ListViewItem _Item in listView1.Items)
            {
                _Item.SubItems[5].Text = "";

                if (_Item.BackColor != Color.Red)
                {
                    continue;
                }

                List<string> _SQLList = new List<string>();
                if (DetailsType == "0")
                {
                    // Type statements are built only for tables; for other types only the comment
                    // statement below can apply.
                    _SQLList = GetColumnSQLBySource(_Item);
                }

                // Only a non-empty current description is written, with single quotes doubled for
                // the SQL literal, so it's becomes 'it''s'. An emptied description produces no
                // statement.
                if (_Item.SubItems[2].Text != _Item.SubItems[4].Text && !string.IsNullOrEmpty(_Item.SubItems[2].Text))
                {
                    _SQLList.Add("comment on column " + Details_Name.ToLower() +
                        "." + _Item.Text.ToLower() + " is '" +
                        _Item.SubItems[2].Text.Replace("'", "''") + "'");
                }

                _Item.SubItems[5].Text = string.Join(";", _SQLList.ToArray());
            }
            AutoResizeLastColumns(listView1);
        }

        /// <summary>
        /// Builds the statements that change the target column to the current definition in column
        /// 1, and returns an empty list when both type texts are equal. A current type with an
        /// empty target adds the column, an empty current type drops it, and two different types
        /// either modify or rebuild the column.
        /// </summary>
        private List<string> GetColumnSQLBySource(ListViewItem _Item)
        {
            List<string> _SQLList = new List<string>();
            string[] _SourceArray;
            string[] _TargetArray;
            //是否需要重建字段
            bool _LengthFlag = false;

            if (_Item.SubItems[1].Text != _Item.SubItems[3].Text)
            {
                if (!string.IsNullOrEmpty(_Item.SubItems[1].Text))
                {
                    if (string.IsNullOrEmpty(_Item.SubItems[3].Text))
                    {
                        _SQLList.Add("alter table " + Details_Name.ToLower() +
                            " add " + _Item.Text.ToLower() + " " +
                            _Item.SubItems[1].Text.ToLower());
                    }
                    else
                    {
                        // A rebuild is the default. A plain modify is used only when the base
                        // types match, both carry a length and the current one is larger. Example:
                        // varchar2(100) against varchar2(50) gives 100 > 50 and one modify; number
                        // against varchar2(20) differs in base type and gets the rebuild.
                        _LengthFlag = true;

                        // Type texts are split on '(' after dropping ')': "varchar2(50)" gives
                        // ["varchar2","50"], and "number(10,2)" gives ["number","10,2"], which is
                        // read as 10.2 below. A type with no length, such as "number", gives one part.
                        _SourceArray = _Item.SubItems[1].Text.Replace(")", "").Split('(');
                        _TargetArray = _Item.SubItems[3].Text.Replace(")", "").Split('(');

                        //如果类型一致且当前库长度大于目标库长度，直接修改字段
                        if (_SourceArray[0] == _TargetArray[0] && _SourceArray.Length > 1 && _TargetArray.Length > 1 &&
                            double.Parse(_SourceArray[1].Replace(",", ".")) > double.Parse(_TargetArray[1].Replace(",", ".")))
                        {
                            _LengthFlag = false;
                        }

                        if (_LengthFlag)
                        {
                            // The rebuild keeps data through a temporary column named with a fixed
                            // suffix: add it with the new type, copy values in, drop the original,
                            // re-add it under its own name, copy back and drop the temporary. The
                            // comment is set again because the re-added column starts without one.
                            _SQLList.Add("alter table " + Details_Name.ToLower() + " add " +
                                _Item.Text.ToLower() + "_123321 " +
                                _Item.SubItems[1].Text.ToLower());//新增1个字段

                            _SQLList.Add("update " + Details_Name.ToLower() + " set " +
                                _Item.Text.ToLower() + "_123321 = " +
                                _Item.Text.ToLower());
                            _SQLList.Add("alter table " + Details_Name.ToLower() +
                                " drop column " + _Item.Text.ToLower());//删除老字段
                            _SQLList.Add("alter table " + Details_Name.ToLower() + " add " +
                                _Item.Text.ToLower() + " " +
                                _Item.SubItems[1].Text.ToLower());//再原名新增字段

                            _SQLList.Add("update " + Details_Name.ToLower() + " set " +
                                _Item.Text.ToLower() + " = " +
                                _Item.Text.ToLower() + "_123321");

                            _SQLList.Add("alter table " + Details_Name.ToLower() +
                                " drop column " + _Item.Text.ToLower() + "_123321 ");//删除新字段
                            _SQLList.Add("comment on column " + Details_Name.ToLower() +
                            "." + _Item.Text.ToLower() + " is '" +
                            _Item.SubItems[2].Text.Replace("'", "''") + "'");
                        }
                        else
                        {
                            _SQLList.Add("alter table " + Details_Name.ToLower() +
                                " modify " + _Item.Text.ToLower() + " " +
                                _Item.SubItems[1].Text.ToLower());
                        }
                    }
                }
                else
                {
                    // The current side has no type for this column, so the column is dropped from
                    // the target.
                    _SQLList.Add("alter table " + Details_Name.ToLower() +
                        " drop column " + _Item.Text.ToLower());
                }
            }
            return _SQLList;
        }

        /// <summary>
        /// 以目标库为准
        /// </summary>
        private void radioButtonTarget_CheckedChanged(object sender, EventArgs e)
        {
            // As in radioButtonSource_CheckedChanged, only the newly checked button rebuilds. Here
            // target columns 3 and 4 are the reference, and the statements are meant for the
            // current database.
            if (!radioButtonTarget.Checked)
            {
                return;
            }

            foreach (ListViewItem _Item in listView1.Items)
            {
                _Item.SubItems[5].Text = "";

                if (_Item.BackColor != Color.Red)
                {
                    continue;
                }

                List<string> _SQLList = new List<string>();
                //是否需要重建字段
                bool _LengthFlag = false;
                string[] _SourceArray, _TargetArray;

                if (_Item.SubItems[1].Text != _Item.SubItems[3].Text)
                {
                    // A target type with an empty current type adds the column to the current
                    // database; an empty target type drops it there.
                    if (!string.IsNullOrEmpty(_Item.SubItems[3].Text))
                    {
                        if (string.IsNullOrEmpty(_Item.SubItems[1].Text))
                        {
                            _SQLList.Add("alter table " + Details_Name.ToLower() +
                                " add " + _Item.Text.ToLower() + " " +
                                _Item.SubItems[3].Text.ToLower());
                        }
                        else
                        {
                            // Mirrors GetColumnSQLBySource with the target columns 3 and 4 as the
                            // reference. Here a plain modify is used only when the current length is
                            // smaller than the target length.
                            _LengthFlag = true;

                            _SourceArray = _Item.SubItems[1].Text.Replace(")", "").Split('(');
                            _TargetArray = _Item.SubItems[3].Text.Replace(")", "").Split('(');
                            //如果类型一致且当前库长度小于目标库长度，直接修改字段
                            if (_SourceArray[0] == _TargetArray[0] && _SourceArray.Length > 1 && _TargetArray.Length > 1 &&
                                double.Parse(_SourceArray[1].Replace(",", ".")) <
                                double.Parse(_TargetArray[1].Replace(",", ".")))
                            {
                                _LengthFlag = false;
                            }

                            if (_LengthFlag)
                            {
                                // Same temporary-column rebuild as GetColumnSQLBySource, using the
                                // target type and the target description.
                                _SQLList.Add("alter table " + Details_Name.ToLower() + " add " +
                                    _Item.Text.ToLower() + "_123321 " +
                                    _Item.SubItems[3].Text.ToLower());//新增1个字段

                                _SQLList.Add("update " + Details_Name.ToLower() + " set " +
                                    _Item.Text.ToLower() + "_123321 = " +
                                    _Item.Text.ToLower());
                                _SQLList.Add("alter table " + Details_Name.ToLower() +
                                    " drop column " + _Item.Text.ToLower());//删除老字段
                                _SQLList.Add("alter table " + Details_Name.ToLower() + " add " +
                                    _Item.Text.ToLower() + " " +
                                    _Item.SubItems[3].Text.ToLower());//再原名新增字段

                                _SQLList.Add("update " + Details_Name.ToLower() + " set " +
                                    _Item.Text.ToLower() + " = " +
                                    _Item.Text.ToLower() + "_123321");

                                _SQLList.Add("alter table " + Details_Name.ToLower() +
                                    " drop column " + _Item.Text.ToLower() + "_123321 ");//删除新字段
                                _SQLList.Add("comment on column " + Details_Name.ToLower() +
                                    "." + _Item.Text.ToLower() + " is '" +
                                    _Item.SubItems[4].Text.Replace("'", "''") + "'");
                            }
                            else
                            {
                                _SQLList.Add("alter table " + Details_Name.ToLower() +
                                    " modify " + _Item.Text.ToLower() + " " +
                                    _Item.SubItems[3].Text.ToLower());
                            }
                        }
                    }
                    else
                    {
                        _SQLList.Add("alter table " + Details_Name.ToLower() +
                            " drop column " + _Item.Text.ToLower());
                    }
                }

                // Only a non-empty target description is written, with single quotes doubled.
                if (_Item.SubItems[2].Text != _Item.SubItems[4].Text && !string.IsNullOrEmpty(_Item.SubItems[4].Text))
                {
                    _SQLList.Add("comment on column " + Details_Name.ToLower() +
                        "." + _Item.Text.ToLower() + " is '" +
                        _Item.SubItems[4].Text.Replace("'", "''") + "'");
                }

                _Item.SubItems[5].Text = string.Join(";", _SQLList.ToArray());
            }
            AutoResizeLastColumns(listView1);
        }

        /// <summary>
        /// 复制SQL
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Gathers the statements of red rows only, each on its own line followed by a line
            // holding only '/', the usual terminator that runs a statement in Oracle command-line
            // scripts.
            StringBuilder _PackageSql = new StringBuilder();
            string[] _AllSqlArray;
            foreach (ListViewItem _Item in listView1.Items)
            {
                if (_Item.BackColor != Color.Red)
                {
                    continue;
                }

                // A red row with an empty SQL column still splits into one empty string, adding an
                // empty line and a '/' line. The warning below therefore shows only when no row is
                // red.
                _AllSqlArray = _Item.SubItems[5].Text.Split(';');
                foreach (string _Sql in _AllSqlArray)
                {
                    _PackageSql.AppendLine(_Sql);
                    _PackageSql.AppendLine("/");
                }
            }
            // The clipboard is cleared before the empty check, so it ends up empty when there is
            // nothing to copy.
            Clipboard.Clear();
            if (_PackageSql.Length == 0)
            {
                MessageBox.Show("啥区别都没有，你想干什么？", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Clipboard.SetText(_PackageSql.ToString());

            MessageBox.Show("已复制到剪贴板，请慎重使用！确认您执行的是当前数据库还是目标数据库！\r\n" + _PackageSql.ToString());
        }
        /// <summary>
        /// 双击当前行执行SQL
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Runs the selected row only when exactly one row is selected, a side is chosen, and
            // the row is red and has SQL; any other case returns silently.
            if (listView1.SelectedItems.Count != 1)
            {
                return;
            }
            if (!radioButtonSource.Checked && !radioButtonTarget.Checked)
            {
                return;
            }

            ListViewItem _Item = listView1.SelectedItems[0];
            if (string.IsNullOrEmpty(_Item.SubItems[5].Text))
            {
                return;
            }

            if (_Item.BackColor != Color.Red)
            {
                return;
            }

            string[] _AllSqlArray = _Item.SubItems[5].Text.Split(';');

            // The checked side is the reference, so its SQL runs on the other database: with the
            // current side as reference it writes to DBTarget, and with the target side as
            // reference it writes to DBSource.
            if (radioButtonSource.Checked)
            {
                if (MessageBox.Show("你选择了“" + radioButtonSource.Text + "”,是否在“" +
                    radioButtonTarget.Text + "”执行如下SQL：\r\n" + _Item.SubItems[5].Text.Replace(";", "\r\n"), "警告",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }
                // The connection is closed in finally even when a statement throws; the exception
                // then leaves the row red and skips the success message.
                DBTarget.Open();

                try
                {
                    foreach (string _Sql in _AllSqlArray)
                    {
                        DBTarget.ExecuteNonQuery(_Sql, null, CommandType.Text);
                    }
                }
                finally
                {
                    DBTarget.Close();
                }
            }
            else
            {
                if (MessageBox.Show("你选择了“" + radioButtonTarget.Text + "”,是否在“" +
                    radioButtonSource.Text + "”执行如下SQL：\r\n" + _Item.SubItems[5].Text.Replace(";", "\r\n"), "警告",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }

                DBSource.Open();

                try
                {
                    foreach (string _Sql in _AllSqlArray)
                    {
                        DBSource.ExecuteNonQuery(_Sql, null, CommandType.Text);
                    }
                }
                finally
                {
                    DBSource.Close();
                }
            }

            // Whitening the row marks it resolved, which buttonClose_Click and the bulk run rely
            // on; double-clicking the row again then returns at the red check.
            _Item.BackColor = Color.White;
            _Item.ForeColor = Color.Black;

            MessageBox.Show("成功执行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 点击执行
        /// </summary>
        private void buttonExcuteSQL_Table_Click(object sender, EventArgs e)
        {
            // A side must be chosen, because it decides which database receives the statements.
            if (!radioButtonSource.Checked && !radioButtonTarget.Checked)
            {
                MessageBox.Show("选择当前库模式，还是目标库模式", "提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                return;
            }

            if (MessageBox.Show("慎用啊！小心啊！你想明白了没？\r\n还是双击某行，一个个执行？", "警告",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
            {
                return;
            }

            // Both connections are opened whichever side is chosen, though only one receives
            // statements; both are closed in finally.
            DBTarget.Open();
            DBSource.Open();
            int _Count = 0;
            string[] _AllSqlArray;
            try
            {
                // Each red row with SQL runs all its statements and is whitened right after. An
                // exception midway leaves earlier rows white and the failing and later rows red.
                foreach (ListViewItem _Item in listView1.Items)
                {
                    if (string.IsNullOrEmpty(_Item.SubItems[5].Text))
                    {
                        continue;
                    }

                    if (_Item.BackColor != Color.Red)
                    {
                        continue;
                    }

                    _AllSqlArray = _Item.SubItems[5].Text.Split(';');

                    foreach (string _Sql in _AllSqlArray)
                    {
                        if (radioButtonSource.Checked)
                        {
                            DBTarget.ExecuteNonQuery(_Sql, null, CommandType.Text);
                        }
                        else
                        {
                            DBSource.ExecuteNonQuery(_Sql, null, CommandType.Text);
                        }
                        // _Count counts executed statements, not rows; it stays 0 only when no red
                        // row had SQL.
                        _Count++;
                    }

                    _Item.BackColor = Color.White;
                    _Item.ForeColor = Color.Black;
                }
            }
            finally
            {
                DBTarget.Close();
                DBSource.Close();
            }

            if (_Count > 0)
            {
                MessageBox.Show("成功执行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("啥区别都没有，你想干什么？", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 当前库SQL列表的选中状态
        /// </summary>
        private void listView2_Click(object sender, EventArgs e)
        {
            // The two lists are aligned by row index, not by content. Clicking row n on one side
            // selects row n on the other when it exists, and HideSelection false keeps both
            // highlights visible.
            listView3.SelectedItems.Clear();
            if (listView2.SelectedItems.Count == 0)
            {
                return;
            }
            int _Index = listView2.SelectedItems[0].Index;
            if (_Index < listView3.Items.Count)
            {
                listView3.Items[_Index].Selected = true;
            }
            listView3.Refresh();
        }

        /// <summary>
        /// 目标库SQL列表的选中状态
        /// </summary>
        private void listView3_Click(object sender, EventArgs e)
        {
            listView2.SelectedItems.Clear();
            if (listView3.SelectedItems.Count == 0)
            {
                return;
            }
            int _Index = listView3.SelectedItems[0].Index;
            if (_Index < listView2.Items.Count)
            {
                listView2.Items[_Index].Selected = true;
            }
        }

        private void buttonExcuteSQL_Source_Click(object sender, EventArgs e)
        {
            if (listView2.Items.Count == 0)
            {
                MessageBox.Show("啥都没有，你想干什么？", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Comments are reapplied only for views (DetailsType "1"), using the current
            // descriptions in column 2 of listView1. The script from listView2 runs on DBTarget
            // first, then on DBSource.
            ExcuteSQLWithListView(DetailsType == "1" ? 2 : 0, listView2, DBTarget, DBSource);
        }

        private void buttonExcuteSQL_Target_Click(object sender, EventArgs e)
        {
            if (listView3.Items.Count == 0)
            {
                MessageBox.Show("啥都没有，你想干什么？", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Mirror of the source button: for views, comments come from the target descriptions
            // in column 4, and the script from listView3 runs on DBSource first, then on DBTarget.
            ExcuteSQLWithListView(DetailsType == "1" ? 4 : 0, listView3, DBSource, DBTarget);
        }

        /// <summary>
        /// Builds one create-or-replace script from column 1 of every row, joined with newlines.
        /// For views a header naming Details_Name is prepended; for other types only "create or
        /// replace " is, so the first listed line must continue the definition.
        /// </summary>
        private void ExcuteSQLWithListView(int CommentIndex, ListView listView,
            DataBaseHelper FirstDBHelper, DataBaseHelper SecondDBHelper)
        {
            StringBuilder _ViewSql = new StringBuilder();
            if (DetailsType == "1")
            {
                _ViewSql.Append("create or replace view " + Details_Name + "\n");
                _ViewSql.Append("as\n");
            }
            else
            {
                _ViewSql.Append("create or replace ");
            }
            List<string> _SQLList = new List<string>();
            foreach (ListViewItem _Item in listView.Items)
            {
                _SQLList.Add(_Item.SubItems[1].Text);
            }
            _ViewSql.Append(string.Join("\n", _SQLList.ToArray()));

            // The script goes to the clipboard before the confirmation, so it stays there even
            // when the user cancels.
            Clipboard.SetText(_ViewSql.ToString());

            if (MessageBox.Show("已复制到剪贴板，请慎重使用！点击[确认]，立即执行SQL！\r\n确认您执行的是当前数据库还是目标数据库！SQL语句，如下：\r\n" +
                _ViewSql.ToString(), "警告", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
                return;
            }

            // The first database is finished and closed before the second is opened; if the first
            // throws, the second is never touched.
            FirstDBHelper.Open();
            try
            {
                FirstDBHelper.ExecuteNonQuery(_ViewSql.ToString(), null, CommandType.Text);
                // With CommentIndex above 0, a comment statement follows for every row of
                // listView1, changed or not, taking the text from that column.
                if (CommentIndex > 0)
                {
                    foreach (ListViewItem _Item in listView1.Items)
                    {
                        FirstDBHelper.ExecuteNonQuery("comment on column " + Details_Name.ToLower() +
                        "." + _Item.Text.ToLower() + " is '" +
                        _Item.SubItems[CommentIndex].Text.Replace("'", "''") + "'", null, CommandType.Text);
                    }
                }
            }
            finally
            {
                FirstDBHelper.Close();
            }

            SecondDBHelper.Open();
            try
            {
                SecondDBHelper.ExecuteNonQuery(_ViewSql.ToString(), null, CommandType.Text);
                if (CommentIndex > 0)
                {
                    foreach (ListViewItem _Item in listView1.Items)
                    {
                        SecondDBHelper.ExecuteNonQuery("comment on column " + Details_Name.ToLower() +
                            "." + _Item.Text.ToLower() + " is '" +
                            _Item.SubItems[CommentIndex].Text.Replace("'", "''") + "'", null, CommandType.Text);
                    }
                }
            }
            finally
            {
                SecondDBHelper.Close();
            }


            MessageBox.Show("成功执行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 删除空行、自动分行
        /// </summary>
        private void buttonRemoveEmpty_Click(object sender, EventArgs e)
        {
            // Blank lines are removed and lines are split at commas outside literals and comments
            // before comparing, so both lists line up by content instead of by original layout.
            RemoveListViewEmptyItems(listView2);
            RemoveListViewEmptyItems(listView3);
            // Called in both directions so each list marks its own lines that the other list
            // lacks.
            CheckListViewItem(listView2, listView3);
            CheckListViewItem(listView3, listView2);
        }

        /// <summary>
        /// Paints every row of the first list red, then white if any row of the other list has the
        /// same trimmed text anywhere. Matching therefore ignores order, and one target line may
        /// match several source lines; the cost is rows times rows.
        /// </summary>
        private void CheckListViewItem(ListView sourcelistView, ListView targetlistView)
        {
            foreach (ListViewItem _Item in sourcelistView.Items)
            {
                _Item.BackColor = Color.Red;
                _Item.ForeColor = Color.White;
                foreach (ListViewItem _Item2 in targetlistView.Items)
                {
                    if (_Item.SubItems[1].Text.Trim() == _Item2.SubItems[1].Text.Trim())
                    {
                        _Item.BackColor = Color.White;
                        _Item.ForeColor = Color.Black;
                        break;
                    }
                }
            }
        }

        private void RemoveListViewEmptyItems(ListView listView)
        {
            string _OneLineString;
            // Runs backwards so that removing blank rows does not skip any.
            for (int _Index = listView.Items.Count - 1; _Index >= 0; _Index--)
            {
                _OneLineString = listView.Items[_Index].SubItems[1].Text;
                if (string.IsNullOrEmpty(_OneLineString.Trim()))
                {
                    listView.Items.RemoveAt(_Index);
                    continue;
                }

                // Only the row at index 0, when not blank, has runs of four spaces shrunk,
                // repeating until none is left: eight spaces become four and then two, and five
                // spaces become three.
                if (_Index == 0)
                {
                    while (_OneLineString.IndexOf("    ") > -1)
                    {
                        _OneLineString = _OneLineString.Replace("    ", "  ");
                    }
                }

                listView.Items[_Index].SubItems[1].Text = _OneLineString;
            }

            List<string> _SQLList = new List<string>();
            string[] _AllSqlArray;
            foreach (ListViewItem myItem in listView.Items)
            {
                // Each part between commas outside string literals and "--" comments becomes its own
                // line, indented by four spaces. Every part but the last keeps its trailing comma, so
                // joining the lines again yields the same list.
                _AllSqlArray = Regex.Split(myItem.SubItems[1].Text, "(?<=^(?:'[^']*'|-(?!-)|[^'-])*),");
                // Example: a, 'x,y', b -- c, d splits only at the first and second top-level
                // commas, giving "    a,", "    'x,y'," and "    b -- c, d". Parts that are empty
                // after trimming are skipped.
                if (_AllSqlArray.Length > 1)
                {
                    for (int i = 0; i < _AllSqlArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(_AllSqlArray[i].Trim()))
                        {
                            if (i < _AllSqlArray.Length - 1)
                            {
                                _SQLList.Add("    " + _AllSqlArray[i].Trim() + "," );
                            }
                            else
                            {
                                _SQLList.Add("    " + _AllSqlArray[i].Trim());
                            }
                        }
                    }
                }
                else
                {
                    // A line with no such comma is kept untrimmed.
                    _SQLList.Add(_AllSqlArray[0]);
                }
            }

            // Rows are rebuilt from scratch and renumbered from 1 in column 0, so any red or white
            // marking is lost until CheckListViewItem runs again.
            listView.Items.Clear();
            for (int i = 0; i < _SQLList.Count; i++)
            {
                listView.Items.Add((i + 1).ToString());
                listView.Items[i].SubItems.Add(_SQLList[i]);
            }
        }

        private void frmDetails_SizeChanged(object sender, EventArgs e)
        {
            // Keeps each list's last column filling its width after a resize.
            AutoResizeLastColumns(listView1);
            AutoResizeLastColumns(listView2);
            AutoResizeLastColumns(listView3);

            Point buttonRemoveEmptyLocation = buttonRemoveEmpty.Location;
            // buttonRemoveEmpty has no anchors, so it is re-centered on every resize and aligned
            // with the bottom-anchored execute button. Example: a tab page 784 wide and a button
            // 128 wide give X = 328.
            buttonRemoveEmptyLocation.X = (tabPage2.Width - buttonRemoveEmpty.Width) / 2;
            buttonRemoveEmptyLocation.Y = buttonExcuteSQL_Source.Location.Y;
            buttonRemoveEmpty.Location = buttonRemoveEmptyLocation;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Repeats the centering from frmDetails_SizeChanged whenever the selected tab changes.
            Point buttonRemoveEmptyLocation = buttonRemoveEmpty.Location;
            buttonRemoveEmptyLocation.X = (tabPage2.Width - buttonRemoveEmpty.Width) / 2;
            buttonRemoveEmptyLocation.Y = buttonExcuteSQL_Source.Location.Y;
            buttonRemoveEmpty.Location = buttonRemoveEmptyLocation;
        }
        #endregion
    }
}
