/*
 * Reads a named connection string from the application config and creates connections through the
 * provider factory that entry names. It keeps one connection between Open and Close. Open must run
 * before ExecuteDataSet or ExecuteNonQuery, because CreateCommand builds every command on that
 * held connection. ConnectionString can be changed before Open, and the new value applies only
 * when a new connection is created.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace SuperMap.RealEstate.Data
{
    /// <summary>
    /// 数据库访问，通过配置文件中同名连接字符串的提供程序打开连接、执行SQL。
    /// </summary>
    public class DataBaseHelper
    {
        private DbProviderFactory _Factory;
        private DbConnection _Connection;

        /// <summary>
        /// 按配置文件中的连接字符串名称创建，连接字符串初始为该配置的模板
        /// </summary>
        public DataBaseHelper(string connectionStringName)
        {
            // The name must exist in the config, because its provider invariant name is what
            // selects the factory.
            ConnectionStringSettings _Settings = ConfigurationManager.ConnectionStrings[connectionStringName];
            _Factory = DbProviderFactories.GetFactory(_Settings.ProviderName);
            ConnectionString = _Settings.ConnectionString;
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 打开连接，已打开时不做任何事
        /// </summary>
        public void Open()
        {
            if (_Connection != null && _Connection.State == ConnectionState.Open)
            {
                return;
            }
            // Disposes a connection that exists but is not open before it is replaced, so only one
            // connection is ever held.
            Close();
            _Connection = _Factory.CreateConnection();
            // ConnectionString is read only here, so a change made while a connection is open
            // takes effect only after Close and another Open.
            _Connection.ConnectionString = ConnectionString;
            _Connection.Open();
        }

        /// <summary>
        /// 关闭连接，未打开时不做任何事
        /// </summary>
        public void Close()
        {
            if (_Connection != null)
            {
                _Connection.Dispose();
                // Clearing the field makes a second Close do nothing and makes Open create a fresh
                // connection.
                _Connection = null;
            }
        }

        /// <summary>
        /// 执行查询，结果在Tables[0]
        /// </summary>
        public DataSet ExecuteDataSet(string sql)
        {
            using (DbCommand _Command = CreateCommand(sql, null, CommandType.Text))
            using (DbDataReader _Reader = _Command.ExecuteReader())
            {
                DataSet _DataSet = new DataSet();
                // The first result set is stored under the table name "Table". The command and
                // reader are disposed on return, but the connection stays open.
                _DataSet.Load(_Reader, LoadOption.OverwriteChanges, "Table");
                return _DataSet;
            }
        }

        /// <summary>
        /// 执行SQL，返回影响的行数
        /// </summary>
        public int ExecuteNonQuery(string sql, DbParameter[] parameters, CommandType commandType)
        {
            using (DbCommand _Command = CreateCommand(sql, parameters, commandType))
            {
                return _Command.ExecuteNonQuery();
            }
        }

        private DbCommand CreateCommand(string sql, DbParameter[] parameters, CommandType commandType)
        {
            // This relies on Open having run, since _Connection is null before that and after
            // Close.
            DbCommand _Command = _Connection.CreateCommand();
            _Command.CommandText = sql;
            _Command.CommandType = commandType;
            // A null array means no parameters; ExecuteDataSet always passes null with
            // CommandType.Text.
            if (parameters != null)
            {
                _Command.Parameters.AddRange(parameters);
            }
            return _Command;
        }
    }
}
