/*
 * Loads a tab-separated name mapping file from the application base directory into two DataTables,
 * one for table names and one for field names. Each table has a stored-name column and a
 * shown-name column. The whole file is read in the constructor, and Dispose releases both tables.
 */
using System;
using System.Data;
using System.IO;

namespace SuperMap.RealEstate.ToolKits.CodeGenerator.References
{
    /// <summary>
    /// 大小写转换表，读取程序目录下的 UpperLowerCaseConvert.txt。
    /// 每行以制表符分为三列：类别（TableName 表名或对象名，FieldName 字段名）、数据库中存储的名称、显示的名称。
    /// </summary>
    public class UpperLowerCaseConvert : IDisposable
    {
        public UpperLowerCaseConvert()
        {
            ConvertTable_TableName = CreateConvertTable("TableName");
            ConvertTable_FieldName = CreateConvertTable("FieldName");
            foreach (string _Line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpperLowerCaseConvert.txt")))
            {
                string[] _Fields = _Line.Split('\t');
                // Any line that does not split into exactly three fields is skipped, such as a
                // blank line, which gives one field.
                if (_Fields.Length != 3)
                {
                    continue;
                }
                // Any category other than "FieldName" goes to the table-name table, so a
                // misspelled category lands there. Duplicate names are all kept.
                DataTable _DataTable = _Fields[0] == "FieldName" ? ConvertTable_FieldName : ConvertTable_TableName;
                _DataTable.Rows.Add(_Fields[1], _Fields[2]);
            }
        }

        /// <summary>
        /// 表名转换表，第0列为存储的名称，第1列为显示的名称
        /// </summary>
        public DataTable ConvertTable_TableName { get; private set; }

        /// <summary>
        /// 字段名转换表，第0列为存储的名称，第1列为显示的名称
        /// </summary>
        public DataTable ConvertTable_FieldName { get; private set; }

        private static DataTable CreateConvertTable(string tableName)
        {
            DataTable _DataTable = new DataTable(tableName);
            _DataTable.Columns.Add("StoredName");
            _DataTable.Columns.Add("ShownName");
            return _DataTable;
        }

        public void Dispose()
        {
            ConvertTable_TableName.Dispose();
            ConvertTable_FieldName.Dispose();
        }
    }
}
