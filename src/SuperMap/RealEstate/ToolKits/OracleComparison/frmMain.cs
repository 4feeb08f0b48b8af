/*
 * Compares the schemas of two Oracle connections and shows the differences as a grouped list.
 * Login sets both connection strings, then ListSchema loads each side's data dictionary views into
 * a DataSet through GetDataSetSchema and fills one row per distinct object name and type. It marks
 * missing objects, column differences (CheckTableColumn) and differing view or procedure text in
 * red. The two DataSets stay cached in fields until the next rebuild, and the double-click detail
 * view reads them, so ListSchema must have run first. The Refresh, only-differences and case
 * buttons all rebuild the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SuperMap.RealEstate.Data;
using SuperMap.RealEstate.Launcher_WinForm;
using SuperMap.RealEstate.ToolKits.CodeGenerator.References;
using SuperMap.RealEstate.Windows.Forms;

namespace SuperMap.RealEstate.ToolKits.OracleComparison
{
    public partial class frmMain : FormModule
    {
        /// <summary>
        /// Both helpers start with the same argument; they only become distinct databases once
        /// login assigns separate connection strings.
        /// </summary>
        private DataBaseHelper _DataBaseSource = new Data.DataBaseHelper("OracleComparison");
        private DataBaseHelper _DataBaseTarget = new Data.DataBaseHelper("OracleComparison");
        /// <summary>
        /// Name-conversion tables copied at login; GetDataSetSchema reads column 0 as the name to
        /// match (case-insensitively) and column 1 as its replacement.
        /// </summary>
        private DataTable _ConvertTable_TableName;
        private DataTable _ConvertTable_FieldName;
        /// <summary>
        /// Cached schema of each side, rebuilt by every ListSchema call. Tables are, by index,
        /// user_objects, reduced columns (table_name, column_name, data_type, comments),
        /// user_source and user_views; the last two are also looked up by name.
        /// </summary>
        private DataSet _DataSetSource;
        private DataSet _DataSetTarget;

        /// <summary>
        /// Both constructors hand their arguments to the FormModule base and then build the
        /// designer controls.
        /// </summary>
        public frmMain(String ModuleGuid, string UserName = "", String Password = "") : base(ModuleGuid, UserName, Password)
        {
            InitializeComponent();
        }

        public frmMain(String ModuleGuid, string[] args) : base(ModuleGuid, args)
        {
            InitializeComponent();
        }

        private void toolStripButtonLogin_Click(object sender, EventArgs e)
        {
            // Refresh is disabled first, so a cancelled dialog leaves it, and through the last two
            // lines the compare buttons too, disabled even after an earlier successful login.
            this.toolStripButtonRefesh.Enabled = false;
            using (frmLogin _frmLogin = new frmLogin())
            {
                if (_frmLogin.ShowDialog() == DialogResult.OK)
                {
                    // Each helper is closed before its connection string is replaced, so no
                    // connection to the old database stays open.
                    _DataBaseSource.Close();
                    _DataBaseSource.ConnectionString = _frmLogin.SourceConectString;
                    _DataBaseTarget.Close();
                    _DataBaseTarget.ConnectionString = _frmLogin.TargetConectString;
                    using(UpperLowerCaseConvert _UpperLowerCaseConvert = new UpperLowerCaseConvert())
                    {
                        // Copies are kept so the tables stay usable after the converter is
                        // disposed at the end of the using block.
                        _ConvertTable_TableName = _UpperLowerCaseConvert.ConvertTable_TableName.Copy();
                        _ConvertTable_FieldName = _UpperLowerCaseConvert.ConvertTable_FieldName.Copy();
                    }
                    // If this throws, the exception leaves the handler and Refresh stays disabled.
                    ListSchema();
                    this.toolStripButtonRefesh.Enabled = true;
                }
            }
            // The two compare buttons follow Refresh, so they are usable only after a successful
            // load.
            this.toolStripButtonChecked.Enabled = this.toolStripButtonRefesh.Enabled;
            this.toolStripButtonIgnoreCase.Enabled = this.toolStripButtonRefesh.Enabled;
        }

        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Rebuilds the whole list from both databases; every toolbar change goes through here, so
        /// the list never reflects an old filter.
        /// </summary>
        private void ListSchema()
        {
            listView1.Items.Clear();
            this._DataSetSource = GetDataSetSchema(_DataBaseSource);
            this._DataSetTarget = GetDataSetSchema(_DataBaseTarget);

            // Merging two key-less tables just appends rows; the distinct projection below then
            // keeps one row per (object_name, object_type) pair present on either side.
            DataTable _DataTable = this._DataSetSource.Tables[0].Copy();
            _DataTable.Merge(this._DataSetTarget.Tables[0].Copy());
            _DataTable.DefaultView.Sort = "object_name asc";

            _DataTable = _DataTable.DefaultView.ToTable(true, "object_name", "object_type");
            foreach (DataRow _DataRow in _DataTable.Rows)
            {
                ListViewItem _ListViewItem = new ListViewItem();
                _ListViewItem.Text = _DataRow["object_name"].ToString();
                // Inserting at index 0 reverses the sorted order, so names A, B, C end up listed
                // C, B, A.
                listView1.Items.Insert(0, _ListViewItem);
                // Subitem 1 (source) and subitem 2 (target) start as the missing-object text and
                // are cleared to empty when a row with the same name and type is found on that
                // side.
                _ListViewItem.SubItems.Add("数据库无该对象");
                foreach (DataRow _DataRowSource in this._DataSetSource.Tables[0].Rows)
                {
                    if (_DataRowSource["object_name"].ToString() == _DataRow["object_name"].ToString() && _DataRowSource["object_type"].ToString() == _DataRow["object_type"].ToString())
                    {
                        _ListViewItem.SubItems[1].Text = "";
                        break;
                    }
                }
                _ListViewItem.SubItems.Add("数据库无该对象");
                foreach (DataRow _DataRowTarget in this._DataSetTarget.Tables[0].Rows)
                {
                    if (_DataRowTarget["object_name"].ToString() == _DataRow["object_name"].ToString() && _DataRowTarget["object_type"].ToString() == _DataRow["object_type"].ToString())
                    {
                        _ListViewItem.SubItems[2].Text = "";
                        break;
                    }
                }
                // Every merged row came from at least one side, so the two texts differ exactly
                // when the object exists on only one side, and they are equal only when both sides
                // have it.
                if (_ListViewItem.SubItems[1].Text != _ListViewItem.SubItems[2].Text)
                {
                    _ListViewItem.BackColor = Color.Red;
                    _ListViewItem.ForeColor = Color.White;
                }
                // Subitem 3 holds the difference description; empty means no difference was found.
                _ListViewItem.SubItems.Add("");
                switch (_DataRow["object_type"].ToString())
                {
                    case "TABLE":
                        _ListViewItem.Group = this.listView1.Groups[0];
                        if (_ListViewItem.SubItems[1].Text == _ListViewItem.SubItems[2].Text)
                        {
                            // Only compares columns when both sides have the table; a one-sided
                            // table is already marked red.
                            this.CheckTableColumn(_ListViewItem);
                        }                            
                        break;
                    case "VIEW":
                        _ListViewItem.Group = this.listView1.Groups[1];
                        if (_ListViewItem.SubItems[1].Text == _ListViewItem.SubItems[2].Text)
                        {
                            this.CheckTableColumn(_ListViewItem);
                        } 
                        // The SQL comparison runs only when the column check left no description.
                        // For a view missing on one side, GetViewSQLByName returns its fixed text
                        // for that side, so the texts differ and the row gets the SQL difference
                        // text.
                        if (String.IsNullOrEmpty(_ListViewItem.SubItems[3].Text))
                        {
                            string _SourceViewSQL = GetViewSQLByName(_DataSetSource.Tables["user_views"], _ListViewItem.Text);
                            string _TargetViewSQL = GetViewSQLByName(_DataSetTarget.Tables["user_views"], _ListViewItem.Text);
                            if (_SourceViewSQL != _TargetViewSQL)
                            {
                                _ListViewItem.SubItems[3].Text = "SQL差异_创建语句不同";
                                _ListViewItem.BackColor = Color.Red;
                                _ListViewItem.ForeColor = Color.White;
                            }
                        } 
                        break;
                    case "PROCEDURE":
                        _ListViewItem.Group = this.listView1.Groups[2];

                        // Both procedures and functions are compared by the full concatenated
                        // source text, only when the object exists on both sides.
                        if (_ListViewItem.SubItems[1].Text == _ListViewItem.SubItems[2].Text)
                        {
                            string _SourceProcedureSQL = GetObjectSQLByName(_DataSetSource.Tables["user_source"], _ListViewItem.Text, "PROCEDURE");
                            string _TargetProcedureSQL = GetObjectSQLByName(_DataSetTarget.Tables["user_source"], _ListViewItem.Text, "PROCEDURE");
                            if (_SourceProcedureSQL != _TargetProcedureSQL)
                            {
                                _ListViewItem.SubItems[3].Text = "SQL差异_创建语句不同";
                                _ListViewItem.BackColor = Color.Red;
                                _ListViewItem.ForeColor = Color.White;
                            }
                        }
                        break;
                    case "FUNCTION":
                        _ListViewItem.Group = this.listView1.Groups[3];
                        if (_ListViewItem.SubItems[1].Text == _ListViewItem.SubItems[2].Text)
                        {
                            string _SourceFunctionSQL = GetObjectSQLByName(_DataSetSource.Tables["user_source"], _ListViewItem.Text, "FUNCTION");
                            string _TargetFunctionSQL = GetObjectSQLByName(_DataSetTarget.Tables["user_source"], _ListViewItem.Text, "FUNCTION");
                            if (_SourceFunctionSQL != _TargetFunctionSQL)
                            {
                                _ListViewItem.SubItems[3].Text = "SQL差异_创建语句不同";
                                _ListViewItem.BackColor = Color.Red;
                                _ListViewItem.ForeColor = Color.White;
                            }
                        }
                        break;
                    // Sequences, synonyms and indexes are only checked for existence; no further
                    // comparison is made.
                    case "SEQUENCE":
                        _ListViewItem.Group = this.listView1.Groups[4];
                        break;
                    case "SYNONYM":
                        _ListViewItem.Group = this.listView1.Groups[5];
                        break;
                    case "INDEX":
                        _ListViewItem.Group = this.listView1.Groups[6];
                        break;
                    default:
                        _ListViewItem.Group = this.listView1.Groups[7];
                        break;
                }
            }
            // Columns fit their content, the two presence columns get at least 80 pixels, and the
            // last column widens to fill the rest. Example: list width 756 gives 726 after
            // subtracting 30; with columns 120, 80, 80 this leaves 446, so a description column
            // narrower than 446 becomes 446.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            if (listView1.Columns[1].Width < 80)
            {
                listView1.Columns[1].Width = 80;
            }
            if (listView1.Columns[2].Width < 80)
            {
                listView1.Columns[2].Width = 80;
            }
            int _Width = listView1.Width - 30;
            for (int i = 0; i < listView1.Columns.Count - 1; i++)
            {
                _Width -= listView1.Columns[i].Width;
            }
            if (listView1.Columns[3].Width < _Width)
            {
                listView1.Columns[3].Width = _Width;
            }
            // With only-differences on, any row not coloured red is removed; walking backwards
            // keeps RemoveAt from shifting indexes not yet visited.
            if (this.toolStripButtonChecked.Checked)
            {
                for (int i = listView1.Items.Count - 1; i >= 0; i--)
                {
                    if (this.listView1.Items[i].BackColor != Color.Red)
                        this.listView1.Items.RemoveAt(i);
                }
            }

        }

        /// <summary>
        /// Joins all text rows for the upper-cased name and type in the order Select returns them;
        /// user_source is loaded ordered by line. With no rows the result is an empty string, so an
        /// object absent from user_source on both sides compares equal.
        /// </summary>
        internal static String GetObjectSQLByName(DataTable dataTable, String object_name, String object_type)
        {
            DataRow[] _DataRows = dataTable.Select("name='" + object_name.ToUpper() + "' and type='" + object_type.ToUpper() + "'");
            StringBuilder _StringBuilder = new StringBuilder();
            foreach (DataRow _DataRow in _DataRows)
            {
                _StringBuilder.Append(_DataRow["text"].ToString());
            }
            return _StringBuilder.ToString();
        }
        /// <summary>
        /// Returns a fixed message instead of SQL when the view matches zero rows or more than one;
        /// if both sides get that message they compare equal.
        /// </summary>
        internal static String GetViewSQLByName(DataTable dataTable, String table_name)
        {
            DataRow[] _DataRows = dataTable.Select("view_name='" + table_name.ToUpper() + "'");
            if (_DataRows.Length != 1)
            {
                return "获取视图SQL异常";
            }
            return _DataRows[0]["text"].ToString();
        }

        /// <summary>
        /// Stops at the first differing column and writes one description, checking in order name
        /// presence, data type (index 2), then comments (index 3). The indexes rely on the column
        /// order set by FixUser_Table_Columns.
        /// </summary>
        private void CheckTableColumn(ListViewItem _Item)
        {
            DataTable _DataTableSource = GetTableColumnByName(this._DataSetSource.Tables[1], _Item.Text);
            DataTable _DataTableTarget = GetTableColumnByName(this._DataSetTarget.Tables[1], _Item.Text);
            DataTable _DataTable = _DataTableSource.Copy();
            _DataTable.Merge(_DataTableTarget);
            _DataTable.DefaultView.Sort = "column_name asc";

            // The union of column names from both sides, so a column present on one side only is
            // still visited.
            _DataTable = _DataTable.DefaultView.ToTable(true, "column_name");
            foreach (DataRow _DataRow in _DataTable.Rows)
            {
                DataRow[] _DataRowsSource = _DataTableSource.Select("column_name='" + _DataRow[0].ToString() + "'", "data_type");
                DataRow[] _DataRowsTarget = _DataTableTarget.Select("column_name='" + _DataRow[0].ToString() + "'", "data_type");
                // A count other than one on either side (usually zero, meaning the column exists
                // on one side only) is reported as a column name difference.
                if (_DataRowsSource.Length != 1 || _DataRowsTarget.Length != 1)
                {
                    _Item.SubItems[3].Text = "列差异_列名不同";
                    _Item.BackColor = Color.Red;
                    _Item.ForeColor = Color.White;
                    return;
                }
                if (_DataRowsSource[0][2].ToString() != _DataRowsTarget[0][2].ToString())
                {
                    _Item.SubItems[3].Text = "列差异_类型不同";
                    _Item.BackColor = Color.Red;
                    _Item.ForeColor = Color.White;
                    return;
                }
                if (_DataRowsSource[0][3].ToString() != _DataRowsTarget[0][3].ToString())
                {
                    _Item.SubItems[3].Text = "列差异_备注不同";
                    _Item.BackColor = Color.Red;
                    _Item.ForeColor = Color.White;
                    return;
                }
            }
        }

        /// <summary>
        /// Clone gives an empty table with the same columns and name, so a table with no matching
        /// rows yields an empty table rather than an error. Rows come back sorted by column_name.
        /// </summary>
        internal static DataTable GetTableColumnByName(DataTable dataTable, String table_name)
        {
            DataRow[] _DataRows = dataTable.Select("table_name='" + table_name + "'", "column_name asc");
            DataTable _DataTable = dataTable.Clone();
            _DataRows.CopyToDataTable(_DataTable, LoadOption.PreserveChanges);
            return _DataTable;
        }

        /// <summary>
        /// Opens the connection, loads four dictionary queries in a fixed order that the rest of
        /// the form relies on by index, and closes the connection in finally on every exit path,
        /// including the early return.
        /// </summary>
        private DataSet GetDataSetSchema(DataBaseHelper DBHelper)
        {
            try
            {
                DBHelper.Open();
                string sqlstr = "";

                DataSet _DataSet = new DataSet();

                // LOB segments are left out of the object list, so they never appear as
                // differences.
                sqlstr = "select * from user_objects where object_type not in('LOB')";
                _DataSet.Tables.Add(GetDataTableSchema(DBHelper, sqlstr, "user_objects"));
                // The inner join keeps only columns that have a row in user_col_comments; the
                // comments value can still be null.
                sqlstr = "select a.table_name,a.column_name,a.data_type,a.data_precision,a.data_scale" +
                        ",a.data_length,b.comments "  + 
                        "from user_tab_columns a,user_col_comments b where a.table_name=b.table_name and a.column_name=b.column_name";
                DataTable _UserTablecolumns = GetDataTableSchema(DBHelper, sqlstr, "user_tab_columns");
                _UserTablecolumns = FixUser_Table_Columns(_UserTablecolumns);
                _DataSet.Tables.Add(_UserTablecolumns);
                sqlstr = "select * from user_source order by line";
                _DataSet.Tables.Add(GetDataTableSchema(DBHelper, sqlstr, "user_source"));
                sqlstr = "select * from user_views";
                _DataSet.Tables.Add(GetDataTableSchema(DBHelper, sqlstr, "user_views"));
                // Without the case button checked, names are compared exactly as the database
                // returns them.
                if (!this.toolStripButtonIgnoreCase.Checked)
                {
                    return _DataSet;
                }
                // For each conversion row, only the first matching object name is replaced
                // (break), but every matching table_name in the column table is replaced.
                // user_source and user_views are not renamed.
                foreach (DataRow NameRow in this._ConvertTable_TableName.Rows)
                {
                    foreach (DataRow _DataRowObjectName in _DataSet.Tables[0].Rows)
                    {
                        if (_DataRowObjectName["object_name"].ToString().ToUpper() == NameRow[0].ToString().ToUpper())
                        {
                            _DataRowObjectName["object_name"] = NameRow[1].ToString();
                            break;
                        }
                    }
                    foreach (DataRow _DataRowTableName in _DataSet.Tables[1].Rows)
                    {
                        if (_DataRowTableName["table_name"].ToString().ToUpper() == NameRow[0].ToString().ToUpper())
                        {
                            _DataRowTableName["table_name"] = NameRow[1].ToString();
                        }
                    }
                }
                // A field conversion applies to every column with that name in any table.
                foreach (DataRow NameRow in this._ConvertTable_FieldName.Rows)
                {
                    foreach (DataRow _DataRowTableName in _DataSet.Tables[1].Rows)
                    {
                        if (_DataRowTableName["column_name"].ToString().ToUpper() == NameRow[0].ToString().ToUpper())
                        {
                            _DataRowTableName["column_name"] = NameRow[1].ToString();
                        }
                    }
                }
                DBHelper.Close();
                return _DataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DBHelper.Close();
            }
        }

        /// <summary>
        /// Folds size information into data_type so one string comparison covers it: NUMBER with
        /// precision 10 and scale 2 becomes NUMBER(10,2), NUMBER with null precision stays NUMBER,
        /// VARCHAR2 with length 50 becomes VARCHAR2(50); other types are unchanged.
        /// </summary>
        private static DataTable FixUser_Table_Columns(DataTable _DataTable)
        {
            foreach (DataRow _DataRow in _DataTable.Rows)
            {
                switch (_DataRow["data_type"].ToString())
                {
                    case "NUMBER":
                        if (_DataRow["data_precision"] == System.DBNull.Value)
                        {
                            break;
                        }
                        _DataRow["data_type"] = _DataRow["data_type"].ToString()
                            + "(" + _DataRow["data_precision"].ToString()
                            + "," + _DataRow["data_scale"].ToString() + ")";
                        break;
                    case "VARCHAR2":
                    case "CHAR":
                        _DataRow["data_type"] = _DataRow["data_type"].ToString() + "(" + _DataRow["data_length"].ToString() + ")";
                        break;
                    default:
                        break;
                }
            }
            _DataTable.DefaultView.Sort = "column_name asc";

            // Projects to four distinct columns, sorted by column_name, so index 2 is data_type
            // and index 3 is comments for the callers.
            _DataTable = _DataTable.DefaultView.ToTable(true, "table_name", "column_name", "data_type", "comments");
            return _DataTable;
        }

        /// <summary>
        /// Renames the first result table so it can be looked up by name in the DataSet. The copy
        /// is returned because a DataTable already owned by one DataSet cannot be added to another.
        /// </summary>
        private static DataTable GetDataTableSchema(DataBaseHelper DBHelper, string sqlString, string tableName)
        {
            DataTable _DataTable = DBHelper.ExecuteDataSet(sqlString).Tables[0];
            _DataTable.TableName = tableName;
            return _DataTable.Copy();
        }

        /// <summary>
        /// Works only on a single selection. The group Tag picks the detail kind: "0" table
        /// columns, "1" view columns plus SQL, "2" procedure or function source; any other group
        /// shows a warning and returns without opening the dialog.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count != 1)
            {
                return;
            }
            ListViewItem _OriginalViewItem = this.listView1.SelectedItems[0];
            using (frmDetails _frmDetails = new frmDetails())
            {
                ListView _ListView = _frmDetails.ListTableViewDetails;
                _frmDetails.DBSource = this._DataBaseSource;
                _frmDetails.DBTarget = this._DataBaseTarget;
                _frmDetails.OnlyDifferent = this.toolStripButtonChecked.Checked;
                _frmDetails.Details_Name = _OriginalViewItem.Text;
                _frmDetails.DetailsType = _OriginalViewItem.Group.Tag.ToString();
                // Tells the dialog whether this row currently has a difference description.
                _frmDetails.IsExecutedSQL = !String.IsNullOrEmpty(_OriginalViewItem.SubItems[3].Text);
                switch (_frmDetails.DetailsType)
                {
                    case "0":
                        ListDetails_Table(_OriginalViewItem, _ListView);
                        break;
                    case "1":
                        ListDetails_Table(_OriginalViewItem, _ListView);
                        ListDetails_View(this._DataSetSource.Tables["user_views"], _OriginalViewItem.Text, _frmDetails.ListSQLDetails_Source);
                        ListDetails_View(this._DataSetTarget.Tables["user_views"], _OriginalViewItem.Text, _frmDetails.ListSQLDetails_Target);
                        break;
                    case "2":
                        // The group header ("Procedure" or "Function") serves as the object type;
                        // GetObjectSQLByName upper-cases it to match user_source.
                        ListDetails_ProcedureFunction(this._DataSetSource.Tables["user_source"], _OriginalViewItem.Text, _OriginalViewItem.Group.Header, _frmDetails.ListSQLDetails_Source);
                        ListDetails_ProcedureFunction(this._DataSetTarget.Tables["user_source"], _OriginalViewItem.Text, _OriginalViewItem.Group.Header, _frmDetails.ListSQLDetails_Target);
                        break;
                    default:
                        MessageBox.Show(_OriginalViewItem.Group.Header + "暂不支持详细列表！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }
                // A Yes result clears the description and colours the row as matching, without
                // reloading; an only-differences filter is not reapplied until the next rebuild.
                if (_frmDetails.ShowDialog() == DialogResult.Yes)
                {
                    _OriginalViewItem.SubItems[3].Text = "";
                    _OriginalViewItem.BackColor = Color.White;
                    _OriginalViewItem.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Splits the source on newline characters and adds one numbered row per line. Numbering
        /// starts after any rows already in the target list.
        /// </summary>
        private void ListDetails_ProcedureFunction(DataTable dataTable, String objectName, String objectType, ListView _ListView)
        {
            String _ProcedureSQL = GetObjectSQLByName(dataTable, objectName, objectType);
            String[] _ProcedureSQLs = _ProcedureSQL.Split('\n');
            foreach (String _Str in _ProcedureSQLs)
            {
                ListViewItem _ListViewItem2 = new ListViewItem();
                _ListViewItem2.Text = (_ListView.Items.Count + 1).ToString();
                _ListViewItem2.SubItems.Add(_Str);
                _ListView.Items.Add(_ListViewItem2);
            }
            _ListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Same line-per-row layout as for procedures; a missing or ambiguous view shows as a
        /// single row holding the fixed message.
        /// </summary>
        private void ListDetails_View(DataTable dataTable, String viewName, ListView _ListView)
        {
            String _ViewSQL = GetViewSQLByName(dataTable, viewName);
            String[] _ViewSQLs = _ViewSQL.Split('\n');
            foreach (String _Str in _ViewSQLs)
            {
                ListViewItem _ListViewItem2 = new ListViewItem();
                _ListViewItem2.Text = (_ListView.Items.Count + 1).ToString();
                _ListViewItem2.SubItems.Add(_Str);
                _ListView.Items.Add(_ListViewItem2);
            }
            _ListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Lists each column from either side with source type and comment, target type and
        /// comment, then an empty trailing subitem. Only the data types (subitems 1 and 3) decide
        /// the red colour; comments are shown but not compared here, and a column missing on one
        /// side compares an empty type against a real one, so it shows red.
        /// </summary>
        private void ListDetails_Table(ListViewItem _ListViewItem, ListView _ListView)
        {
            DataTable _DataTableSource = GetTableColumnByName(this._DataSetSource.Tables[1], _ListViewItem.Text);
            DataTable _DataTableTarget = GetTableColumnByName(this._DataSetTarget.Tables[1], _ListViewItem.Text);
            DataTable _DataTable = _DataTableSource.Copy();
            _DataTable.Merge(_DataTableTarget);
            _DataTable.DefaultView.Sort = "column_name asc";

            _DataTable = _DataTable.DefaultView.ToTable(true, "column_name");
            foreach (DataRow _DataRow in _DataTable.Rows)
            {
                ListViewItem _ListViewItem2 = new ListViewItem();
                _ListViewItem2.Text = _DataRow[0].ToString();

                DataRow[] _DataRowsSource = _DataTableSource.Select("column_name='" + _DataRow[0].ToString() + "'", "data_type");
                DataRow[] _DataRowsTarget = _DataTableTarget.Select("column_name='" + _DataRow[0].ToString() + "'", "data_type");
                if (_DataRowsSource.Length > 0)
                {
                    _ListViewItem2.SubItems.Add(_DataRowsSource[0][2].ToString());
                    _ListViewItem2.SubItems.Add(_DataRowsSource[0][3].ToString());
                }
                else
                {
                    _ListViewItem2.SubItems.Add("");
                    _ListViewItem2.SubItems.Add("");
                }
                if (_DataRowsTarget.Length > 0)
                {
                    _ListViewItem2.SubItems.Add(_DataRowsTarget[0][2].ToString());
                    _ListViewItem2.SubItems.Add(_DataRowsTarget[0][3].ToString());
                }
                else
                {
                    _ListViewItem2.SubItems.Add("");
                    _ListViewItem2.SubItems.Add("");
                }
                _ListViewItem2.SubItems.Add("");
                if (_ListViewItem2.SubItems[1].Text != _ListViewItem2.SubItems[3].Text)
                {
                    _ListViewItem2.BackColor = Color.Red;
                    _ListViewItem2.ForeColor = Color.White;
                }
                _ListView.Items.Add(_ListViewItem2);
            }
        }

        /// <summary>
        /// Reloads both schemas with the current connection strings and toolbar states.
        /// </summary>
        private void toolStripButtonRefesh_Click(object sender, EventArgs e)
        {
            this.ListSchema();
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when Click fires, so the rebuild sees the new
        /// filter state.
        /// </summary>
        private void toolStripButtonChecked_Click(object sender, EventArgs e)
        {
            this.ListSchema();
        }

        /// <summary>
        /// The new Checked state changes whether GetDataSetSchema applies the name conversion
        /// tables, so both schemas are reloaded.
        /// </summary>
        private void toolStripButtonIgnoreCase_Click(object sender, EventArgs e)
        {
            this.ListSchema();
        }

        /// <summary>
        /// Raised once through the designer-wired Load event, before the form is first shown.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            LauncherHelper.Close(1);
        } 
    }
}
