// Stand-in for the Oracle client (an ADO.NET provider): the program reaches it through
// DbProviderFactories when its config names the invariant "OracleStandIn". Each connection opens
// one of the databases that StandInDatabase serves from the files under data/.
using System;
using System.Data;
using System.Data.Common;

namespace OracleStandIn
{
    /// <summary>
    /// The provider factory that the config registers.
    /// </summary>
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }
    }

    /// <summary>
    /// An error as the server reports it, "ORA-nnnnn: text".
    /// </summary>
    public class StandInException : DbException
    {
        public StandInException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A connection to one database, found by instance and user; the password must match.
    /// </summary>
    public class StandInConnection : DbConnection
    {
        private ConnectionState _State = ConnectionState.Closed;

        internal StandInDatabase Served { get; private set; }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return Served == null ? "" : Served.User; }
        }

        public override string DataSource
        {
            get { return ""; }
        }

        public override string ServerVersion
        {
            get { return "stand-in"; }
        }

        public override ConnectionState State
        {
            get { return _State; }
        }

        public override void Open()
        {
            DbConnectionStringBuilder _Builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            Served = StandInDatabase.Logon(Value(_Builder, "Host"), Value(_Builder, "Service Name"),
                Value(_Builder, "User Id"), Value(_Builder, "Password"));
            _State = ConnectionState.Open;
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object _Value;
            return builder.TryGetValue(key, out _Value) ? _Value.ToString() : "";
        }

        public override void Close()
        {
            Served = null;
            _State = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }
    }

    /// <summary>
    /// A statement run on the connection's database: SELECTs give a reader, the rest change the
    /// data dictionary.
    /// </summary>
    public class StandInCommand : DbCommand
    {
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override bool DesignTimeVisible { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { throw new NotSupportedException(); }
        }

        private StandInDatabase OpenDatabase()
        {
            StandInConnection _Connection = (StandInConnection)Connection;
            if (_Connection == null || _Connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Connection must be open for this operation");
            }
            return _Connection.Served;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new DataTableReader(OpenDatabase().Query(CommandText));
        }

        public override int ExecuteNonQuery()
        {
            return OpenDatabase().Execute(CommandText);
        }

        public override object ExecuteScalar()
        {
            throw new NotSupportedException();
        }

        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException();
        }
    }
}
