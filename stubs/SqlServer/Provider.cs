// Stand-in for SQL Server: an ADO.NET provider that takes the site's T-SQL, translates it (TSql)
// and hands the work to PostgreSQL through Npgsql. Registered in web.config's DbProviderFactories.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServerStandIn
{
    public sealed class TSqlFactory : DbProviderFactory
    {
        public static readonly TSqlFactory Instance = new TSqlFactory();

        public override DbConnection CreateConnection() { return new NpgsqlConnection(); }
        public override DbCommand CreateCommand() { return new TSqlCommand(); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new TSqlDataAdapter(); }
    }

    public class TSqlCommand : DbCommand
    {
        readonly NpgsqlCommand inner = new NpgsqlCommand();

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return inner.Connection; } set { inner.Connection = (NpgsqlConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (NpgsqlTransaction)value; } }

        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Prepare does nothing in this stub. SqlCommand.Prepare creates a prepared form of the
        /// command on the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        NpgsqlCommand Translated()
        {
            inner.CommandText = TSql.Translate(CommandText);
            return inner;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Translated().ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return Translated().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Translated().ExecuteScalar(); }
    }

    public class TSqlDataAdapter : DbDataAdapter
    {
        // Column names come back spelled as the query spells them, not folded to lower case.
        protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
        {
            int rows = base.Fill(dataTables, startRecord, maxRecords, command, behavior);
            var names = TSql.Spellings(command.CommandText);
            string name;
            foreach (DataTable table in dataTables)
                foreach (DataColumn column in table.Columns)
                    if (names.TryGetValue(column.ColumnName.ToLowerInvariant(), out name)) column.ColumnName = name;
            return rows;
        }
    }
}
