// Stand-in for the Oracle server: serves the databases of the files under data/, one file a
// database named <instance>.<user>.txt, each holding its password and its data dictionary.
// Each server address keeps its own copy in memory, so what runs lasts for that process and
// the files never change.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace OracleStandIn
{
    /// <summary>
    /// One database: its password and the data dictionary views that the program reads.
    /// </summary>
    internal class StandInDatabase
    {
        private static readonly Dictionary<string, string[]> _Files = new Dictionary<string, string[]>();
        private static readonly Dictionary<string, StandInDatabase> _Servers = new Dictionary<string, StandInDatabase>();

        private const RegexOptions _Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        private readonly DataSet _Dictionary = new DataSet();
        private string _Password;

        public string User { get; private set; }

        private StandInDatabase()
        {
            AddTable("user_objects", "object_name", "object_type");
            AddTable("user_tab_columns", "table_name", "column_name", "data_type", "#data_precision", "#data_scale", "#data_length");
            AddTable("user_col_comments", "table_name", "column_name", "comments");
            AddTable("user_source", "name", "type", "#line", "text");
            AddTable("user_views", "view_name", "text");
        }

        /// <summary>
        /// Adds an empty view; a name starting with # is a NUMBER column. Names are kept upper
        /// case, as Oracle reports them.
        /// </summary>
        private void AddTable(string name, params string[] columns)
        {
            DataTable _Table = _Dictionary.Tables.Add(name.ToUpperInvariant());
            foreach (string _Column in columns)
            {
                _Table.Columns.Add(_Column.TrimStart('#').ToUpperInvariant(), _Column.StartsWith("#") ? typeof(decimal) : typeof(string));
            }
        }

        /// <summary>
        /// Opens the database of the instance and user at the given address, as a logon does.
        /// </summary>
        public static StandInDatabase Logon(string host, string instance, string user, string password)
        {
            lock (_Servers)
            {
                string _Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OracleStandIn");
                string[] _Paths = Directory.GetFiles(_Folder, "*.txt");
                if (!_Paths.Any(p => Path.GetFileName(p).StartsWith(instance + ".", StringComparison.OrdinalIgnoreCase)))
                {
                    throw new StandInException("ORA-12514: TNS:listener does not currently know of service requested in connect descriptor");
                }
                string _Path = _Paths.FirstOrDefault(p => string.Equals(Path.GetFileName(p), instance + "." + user + ".txt", StringComparison.OrdinalIgnoreCase));
                StandInDatabase _Database = null;
                string _Key = (host + "|" + _Path).ToUpperInvariant();
                if (_Path != null && !_Servers.TryGetValue(_Key, out _Database))
                {
                    if (!_Files.ContainsKey(_Path))
                    {
                        _Files[_Path] = File.ReadAllLines(_Path);
                    }
                    _Database = Load(_Files[_Path]);
                    _Database.User = user.ToUpperInvariant();
                    _Servers[_Key] = _Database;
                }
                if (_Database == null || _Database._Password != password)
                {
                    throw new StandInException("ORA-01017: invalid username/password; logon denied");
                }
                return _Database;
            }
        }

        /// <summary>
        /// Reads a data file: "password" and its value, then a line "[view]" before the rows of
        /// each view, fields separated by tabs, an empty field for NULL, \n \t \\ as escapes, and
        /// lines starting with # as comments.
        /// </summary>
        private static StandInDatabase Load(string[] lines)
        {
            StandInDatabase _Database = new StandInDatabase();
            DataTable _Table = null;
            foreach (string _Line in lines)
            {
                if (_Line.Length == 0 || _Line.StartsWith("#"))
                {
                    continue;
                }
                if (_Line.StartsWith("["))
                {
                    _Table = _Database._Dictionary.Tables[_Line.Trim('[', ']')];
                    continue;
                }
                string[] _Fields = _Line.Split('\t');
                if (_Table == null)
                {
                    _Database._Password = _Fields[1];
                    continue;
                }
                DataRow _Row = _Table.NewRow();
                for (int i = 0; i < _Fields.Length; i++)
                {
                    string _Value = Regex.Replace(_Fields[i], @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
                    _Row[i] = _Value.Length == 0 ? DBNull.Value : _Table.Columns[i].DataType == typeof(decimal) ? (object)decimal.Parse(_Value, CultureInfo.InvariantCulture) : _Value;
                }
                _Table.Rows.Add(_Row);
            }
            return _Database;
        }

        private DataTable View(string name)
        {
            DataTable _Table = _Dictionary.Tables[name.ToUpperInvariant()];
            if (_Table == null)
            {
                throw new StandInException("ORA-00942: table or view does not exist");
            }
            return _Table;
        }

        private static StandInException InvalidIdentifier(string name)
        {
            return new StandInException("ORA-00904: \"" + name.ToUpperInvariant() + "\": invalid identifier");
        }

        #region 查询

        /// <summary>
        /// Evaluates a SELECT of the forms the program sends: a select list or *, one or more views
        /// with aliases, a where clause of = between columns or literals and not in (…) joined by
        /// and, and order by.
        /// </summary>
        public DataTable Query(string sql)
        {
            Match _Match = Regex.Match(sql.Trim(), @"^select\s+(.+?)\s+from\s+(.+?)(?:\s+where\s+(.+?))?(?:\s+order\s+by\s+(.+?))?;?$", _Options);
            if (!_Match.Success)
            {
                throw new StandInException("ORA-00900: invalid SQL statement");
            }

            // The views of the from clause, by alias; a view without an alias goes by its name.
            Dictionary<string, DataTable> _From = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
            foreach (string _Item in _Match.Groups[2].Value.Split(','))
            {
                string[] _Words = _Item.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                _From[_Words[_Words.Length - 1]] = View(_Words[0]);
            }

            // Every combination of rows, one from each view.
            IEnumerable<Dictionary<string, DataRow>> _Rows = new[] { new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase) };
            foreach (KeyValuePair<string, DataTable> _View in _From)
            {
                _Rows = _Rows.SelectMany(r => _View.Value.Rows.Cast<DataRow>().Select(row => new Dictionary<string, DataRow>(r, StringComparer.OrdinalIgnoreCase) { { _View.Key, row } })).ToList();
            }

            if (_Match.Groups[3].Success)
            {
                foreach (string _Condition in Regex.Split(_Match.Groups[3].Value, @"\s+and\s+", _Options))
                {
                    _Rows = _Rows.Where(Condition(_From, _Condition.Trim())).ToList();
                }
            }

            if (_Match.Groups[4].Success)
            {
                IOrderedEnumerable<Dictionary<string, DataRow>> _Sorted = null;
                foreach (string _Item in _Match.Groups[4].Value.Split(','))
                {
                    string[] _Words = _Item.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    Func<Dictionary<string, DataRow>, object> _Key = Operand(_From, _Words[0]);
                    bool _Descending = _Words.Length > 1 && _Words[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                    _Sorted = _Sorted == null
                        ? (_Descending ? _Rows.OrderByDescending(_Key, NullsLast.Comparer) : _Rows.OrderBy(_Key, NullsLast.Comparer))
                        : (_Descending ? _Sorted.ThenByDescending(_Key, NullsLast.Comparer) : _Sorted.ThenBy(_Key, NullsLast.Comparer));
                }
                _Rows = _Sorted.ToList();
            }

            // The select list: * gives every column of every view.
            List<Func<Dictionary<string, DataRow>, object>> _Columns = new List<Func<Dictionary<string, DataRow>, object>>();
            DataTable _Result = new DataTable();
            foreach (string _Item in _Match.Groups[1].Value.Split(','))
            {
                if (_Item.Trim() == "*")
                {
                    foreach (KeyValuePair<string, DataTable> _View in _From)
                    {
                        foreach (DataColumn _Column in _View.Value.Columns)
                        {
                            _Result.Columns.Add(_Column.ColumnName, _Column.DataType);
                            _Columns.Add(Operand(_From, _View.Key + "." + _Column.ColumnName));
                        }
                    }
                    continue;
                }
                _Result.Columns.Add(_Item.Trim().Split('.').Last().ToUpperInvariant(), ColumnOf(_From, _Item.Trim()).Value.DataType);
                _Columns.Add(Operand(_From, _Item.Trim()));
            }
            foreach (Dictionary<string, DataRow> _Row in _Rows)
            {
                _Result.Rows.Add(_Columns.Select(c => c(_Row)).ToArray());
            }
            return _Result;
        }

        /// <summary>
        /// A condition "a = b" or "a not in (x, y)"; NULL never compares equal, as in Oracle.
        /// </summary>
        private static Func<Dictionary<string, DataRow>, bool> Condition(Dictionary<string, DataTable> from, string condition)
        {
            Match _Match = Regex.Match(condition, @"^(\S+?)\s*=\s*(\S+)$", _Options);
            if (_Match.Success)
            {
                Func<Dictionary<string, DataRow>, object> _Left = Operand(from, _Match.Groups[1].Value);
                Func<Dictionary<string, DataRow>, object> _Right = Operand(from, _Match.Groups[2].Value);
                return r => Equal(_Left(r), _Right(r));
            }
            _Match = Regex.Match(condition, @"^(\S+)\s+not\s+in\s*\((.*)\)$", _Options);
            if (_Match.Success)
            {
                Func<Dictionary<string, DataRow>, object> _Left = Operand(from, _Match.Groups[1].Value);
                List<Func<Dictionary<string, DataRow>, object>> _List = _Match.Groups[2].Value.Split(',').Select(v => Operand(from, v.Trim())).ToList();
                return r => _Left(r) != DBNull.Value && !_List.Any(v => Equal(_Left(r), v(r)));
            }
            throw new StandInException("ORA-00920: invalid relational operator");
        }

        private static bool Equal(object left, object right)
        {
            return left != DBNull.Value && right != DBNull.Value && NullsLast.Comparer.Compare(left, right) == 0;
        }

        /// <summary>
        /// A string literal, a number, or a column as "alias.column" or "column".
        /// </summary>
        private static Func<Dictionary<string, DataRow>, object> Operand(Dictionary<string, DataTable> from, string text)
        {
            if (text.StartsWith("'") && text.EndsWith("'") && text.Length > 1)
            {
                string _Literal = text.Substring(1, text.Length - 2).Replace("''", "'");
                return r => _Literal;
            }
            decimal _Number;
            if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out _Number))
            {
                return r => _Number;
            }
            KeyValuePair<string, DataColumn> _Column = ColumnOf(from, text);
            return r => r[_Column.Key][_Column.Value];
        }

        /// <summary>
        /// The alias of the view that holds a column, and the column, for "alias.column" or "column".
        /// </summary>
        private static KeyValuePair<string, DataColumn> ColumnOf(Dictionary<string, DataTable> from, string text)
        {
            string[] _Parts = text.Split('.');
            KeyValuePair<string, DataColumn> _Found = from
                .Where(v => _Parts.Length == 1 || v.Key.Equals(_Parts[0], StringComparison.OrdinalIgnoreCase))
                .Select(v => new KeyValuePair<string, DataColumn>(v.Key, v.Value.Columns[_Parts[_Parts.Length - 1]]))
                .FirstOrDefault(c => c.Value != null);
            if (_Found.Value == null)
            {
                throw InvalidIdentifier(text);
            }
            return _Found;
        }

        /// <summary>
        /// Orders numbers by value and text by character code, NULL after everything else.
        /// </summary>
        private class NullsLast : IComparer<object>
        {
            public static readonly NullsLast Comparer = new NullsLast();

            public int Compare(object x, object y)
            {
                if (x == DBNull.Value || y == DBNull.Value)
                {
                    return (x == DBNull.Value ? 1 : 0) - (y == DBNull.Value ? 1 : 0);
                }
                if (x is decimal && y is decimal)
                {
                    return ((decimal)x).CompareTo((decimal)y);
                }
                return string.CompareOrdinal(x.ToString(), y.ToString());
            }
        }

        #endregion
        #region 语句

        /// <summary>
        /// Runs a statement of those the program writes, on the data dictionary: alter table add,
        /// modify and drop column, update, comment on column, create or replace view, procedure or
        /// function. The stand-in keeps no table rows, so an update only checks its names.
        /// </summary>
        public int Execute(string sql)
        {
            string _Sql = sql.Trim();
            Match _Match;
            if ((_Match = Regex.Match(_Sql, @"^alter\s+table\s+(\w+)\s+add\s+(\w+)\s+(.+)$", _Options)).Success)
            {
                if (Column(Table(_Match.Groups[1].Value, "TABLE"), _Match.Groups[2].Value, false) != null)
                {
                    throw new StandInException("ORA-01430: column being added already exists in table");
                }
                DataRow _Row = View("user_tab_columns").Rows.Add(_Match.Groups[1].Value.ToUpperInvariant(), _Match.Groups[2].Value.ToUpperInvariant());
                SetType(_Row, _Match.Groups[3].Value);
                View("user_col_comments").Rows.Add(_Row[0], _Row[1]);
            }
            else if ((_Match = Regex.Match(_Sql, @"^alter\s+table\s+(\w+)\s+modify\s+(\w+)\s+(.+)$", _Options)).Success)
            {
                SetType(Column(Table(_Match.Groups[1].Value, "TABLE"), _Match.Groups[2].Value, true), _Match.Groups[3].Value);
            }
            else if ((_Match = Regex.Match(_Sql, @"^alter\s+table\s+(\w+)\s+drop\s+column\s+(\w+)$", _Options)).Success)
            {
                DataRow _Row = Column(Table(_Match.Groups[1].Value, "TABLE"), _Match.Groups[2].Value, true);
                Comment(_Row).Delete();
                _Row.Delete();
                _Dictionary.AcceptChanges();
            }
            else if ((_Match = Regex.Match(_Sql, @"^update\s+(\w+)\s+set\s+(\w+)\s*=\s*(\w+)$", _Options)).Success)
            {
                string _Table = Table(_Match.Groups[1].Value, "TABLE");
                Column(_Table, _Match.Groups[2].Value, true);
                Column(_Table, _Match.Groups[3].Value, true);
            }
            else if ((_Match = Regex.Match(_Sql, @"^comment\s+on\s+column\s+(\w+)\.(\w+)\s+is\s+'(.*)'$", _Options)).Success)
            {
                string _Comment = _Match.Groups[3].Value.Replace("''", "'");
                Comment(Column(Table(_Match.Groups[1].Value, "TABLE", "VIEW"), _Match.Groups[2].Value, true))["COMMENTS"] = _Comment.Length == 0 ? (object)DBNull.Value : _Comment;
            }
            else if ((_Match = Regex.Match(_Sql, @"^create\s+or\s+replace\s+view\s+(\w+)\s+as\s+(.*)$", _Options)).Success)
            {
                string _Name = CreateObject(_Match.Groups[1].Value, "VIEW");
                DataRow _Row = View("user_views").Rows.Cast<DataRow>().FirstOrDefault(r => (string)r[0] == _Name) ?? View("user_views").Rows.Add(_Name);
                _Row["TEXT"] = _Match.Groups[2].Value;
            }
            else if ((_Match = Regex.Match(_Sql, @"^create\s+or\s+replace\s+((procedure|function)\s+(\w+).*)$", _Options)).Success)
            {
                string _Type = _Match.Groups[2].Value.ToUpperInvariant();
                string _Name = CreateObject(_Match.Groups[3].Value, _Type);
                DataTable _Source = View("user_source");
                foreach (DataRow _Row in _Source.Rows.Cast<DataRow>().Where(r => (string)r[0] == _Name && (string)r[1] == _Type).ToList())
                {
                    _Row.Delete();
                }
                _Source.AcceptChanges();
                string[] _Lines = Regex.Split(_Match.Groups[1].Value, "(?<=\n)").Where(l => l.Length > 0).ToArray();
                for (int i = 0; i < _Lines.Length; i++)
                {
                    _Source.Rows.Add(_Name, _Type, i + 1, _Lines[i]);
                }
            }
            else
            {
                throw new StandInException("ORA-00900: invalid SQL statement");
            }
            return 0;
        }

        /// <summary>
        /// The stored name of an existing object of one of the types, else ORA-00942.
        /// </summary>
        private string Table(string name, params string[] types)
        {
            string _Name = name.ToUpperInvariant();
            if (!View("user_objects").Rows.Cast<DataRow>().Any(r => (string)r[0] == _Name && types.Contains((string)r[1])))
            {
                throw new StandInException("ORA-00942: table or view does not exist");
            }
            return _Name;
        }

        /// <summary>
        /// The user_tab_columns row of a column; a missing one is null or, when required, ORA-00904.
        /// </summary>
        private DataRow Column(string table, string column, bool required)
        {
            DataRow _Row = View("user_tab_columns").Rows.Cast<DataRow>().FirstOrDefault(r => (string)r[0] == table && (string)r[1] == column.ToUpperInvariant());
            if (_Row == null && required)
            {
                throw InvalidIdentifier(column);
            }
            return _Row;
        }

        private DataRow Comment(DataRow column)
        {
            DataTable _Comments = View("user_col_comments");
            return _Comments.Rows.Cast<DataRow>().FirstOrDefault(r => Equals(r[0], column[0]) && Equals(r[1], column[1])) ?? _Comments.Rows.Add(column[0], column[1]);
        }

        /// <summary>
        /// Registers a new object in user_objects and gives its stored name.
        /// </summary>
        private string CreateObject(string name, string type)
        {
            string _Name = name.ToUpperInvariant();
            DataTable _Objects = View("user_objects");
            if (!_Objects.Rows.Cast<DataRow>().Any(r => (string)r[0] == _Name && (string)r[1] == type))
            {
                _Objects.Rows.Add(_Name, type);
            }
            return _Name;
        }

        /// <summary>
        /// Sets data_type, data_precision, data_scale and data_length as Oracle reports them for a
        /// type such as varchar2(50), number(10,2), number, date or char(1).
        /// </summary>
        private static void SetType(DataRow row, string type)
        {
            Match _Match = Regex.Match(type.Trim(), @"^(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?$", _Options);
            if (!_Match.Success)
            {
                throw new StandInException("ORA-00902: invalid datatype");
            }
            string _Type = _Match.Groups[1].Value.ToUpperInvariant();
            bool _Number = _Type == "NUMBER";
            object _Size = _Match.Groups[2].Success ? (object)decimal.Parse(_Match.Groups[2].Value) : DBNull.Value;
            row["DATA_TYPE"] = _Type;
            row["DATA_PRECISION"] = _Number ? _Size : DBNull.Value;
            row["DATA_SCALE"] = _Number && _Match.Groups[2].Success ? (object)(_Match.Groups[3].Success ? decimal.Parse(_Match.Groups[3].Value) : 0m) : DBNull.Value;
            row["DATA_LENGTH"] = _Number ? 22m : _Type == "DATE" ? 7m : _Size;
        }

        #endregion
    }
}
