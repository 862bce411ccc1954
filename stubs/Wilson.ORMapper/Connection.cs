// Stand-in for Wilson ORMapper (not served by any registry): the ADO.NET side. SQLite, through
// System.Data.SQLite, is the only database engine here; it is chosen by Provider.SQLite or by a
// connection string that names it (a "provider"/"data provider" key containing "sqlite", or a data
// source ending in .db, .db3, .sqlite, .sqlite3, or ":memory:"). Other engines cannot be reached.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace Wilson.ORMapper.Internals
{
    /// <summary>An open connection, with the transaction it runs in when there is one.</summary>
    internal sealed class Session : IDisposable
    {
        public DbConnection DbConnection;
        public DbTransaction DbTransaction;
        public Guid Id;
        public bool Owned;

        public void Dispose()
        {
            if (Owned && DbConnection != null)
            {
                DbConnection.Dispose();
                DbConnection = null;
            }
        }
    }

    /// <summary>Opens connections and runs commands for an ObjectSpace.</summary>
    public class Connection
    {
        private readonly string _connectionString;
        private readonly bool _isSQLite;
        private readonly Provider _requested;
        internal IInterceptCommand Interceptor;

        internal Connection(string connectionString, Provider requested)
        {
            _requested = requested;
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = connectionString ?? string.Empty;
            string named = null;
            foreach (string key in new[] { "provider", "data provider" })
            {
                if (b.ContainsKey(key))
                {
                    named = Convert.ToString(b[key]);
                    b.Remove(key);
                }
            }
            string source = b.ContainsKey("data source") ? Convert.ToString(b["data source"]) : string.Empty;
            int dot = source.LastIndexOf('.');
            string ext = source == ":memory:" ? ".db" : dot < 0 ? string.Empty : source.Substring(dot).ToLowerInvariant();
            _isSQLite = requested == Provider.SQLite
                || (named != null && named.IndexOf("sqlite", StringComparison.OrdinalIgnoreCase) >= 0)
                || new[] { ".db", ".db3", ".sqlite", ".sqlite3" }.Contains(ext);
            _connectionString = b.ConnectionString;
            CommandTimeout = 30;
        }

        /// <summary>The database kind in effect: SQLite when the connection string names it.</summary>
        internal Provider EffectiveProvider { get { return _isSQLite ? Provider.SQLite : _requested; } }

        public int CommandTimeout { get; set; }
        public StringParameterType StringParameterType { get; set; }

        internal Session Open(bool withTransaction)
        {
            if (!_isSQLite)
                throw new NotSupportedException(string.Format(
                    "The {0} database cannot be reached here; only SQLite stands in (set Provider.SQLite or name SQLite in the connection string).", _requested));
            SQLiteConnection conn = new SQLiteConnection(_connectionString);
            conn.BusyTimeout = CommandTimeout * 1000; // wait for another connection's lock, as a server database does
            conn.Open();
            Session s = new Session { DbConnection = conn, Owned = true, Id = Guid.NewGuid() };
            if (withTransaction)
                s.DbTransaction = conn.BeginTransaction();
            return s;
        }

        internal DbCommand CreateCommand(Session session, Type entityType, CommandInfo info, string sql, Parameter[] parameters)
        {
            DbCommand cmd = session.DbConnection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = session.DbTransaction;
            cmd.CommandTimeout = CommandTimeout;
            if (parameters != null)
            {
                foreach (Parameter p in parameters)
                {
                    if (p == null) continue;
                    DbParameter dp = cmd.CreateParameter();
                    dp.ParameterName = p.Name;
                    dp.Value = p.DbValue;
                    cmd.Parameters.Add(dp);
                }
            }
            if (Interceptor != null)
                Interceptor.InterceptCommand(session.DbTransaction != null ? session.Id : Guid.Empty, entityType, info, cmd);
            return cmd;
        }

        internal void Intercept(Session session, CommandInfo info)
        {
            if (Interceptor != null)
                Interceptor.InterceptCommand(session.Id, null, info, null);
        }

        internal int Execute(Session session, Type entityType, CommandInfo info, string sql, Parameter[] parameters)
        {
            using (DbCommand cmd = CreateCommand(session, entityType, info, sql, parameters))
                return cmd.ExecuteNonQuery();
        }

        internal object Scalar(Session session, Type entityType, CommandInfo info, string sql, Parameter[] parameters)
        {
            using (DbCommand cmd = CreateCommand(session, entityType, info, sql, parameters))
                return cmd.ExecuteScalar();
        }

        internal IDataReader Reader(Session session, Type entityType, CommandInfo info, string sql, Parameter[] parameters, CommandBehavior behavior)
        {
            DbCommand cmd = CreateCommand(session, entityType, info, sql, parameters);
            return cmd.ExecuteReader(session.Owned && session.DbTransaction == null ? behavior | CommandBehavior.CloseConnection : behavior);
        }

        internal DataSet DataSet(Session session, Type entityType, string sql, Parameter[] parameters)
        {
            using (DbCommand cmd = CreateCommand(session, entityType, CommandInfo.DataSet, sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter((SQLiteCommand)cmd))
            {
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        /// <summary>Runs a query outside any transaction; the connection closes with the reader.</summary>
        public IDataReader GetDataReader(Type entityType, CommandInfo commandInfo, string sqlStatement, params Parameter[] parameters)
        {
            Session s = Open(false);
            s.Owned = true;
            try
            {
                return Reader(s, entityType, commandInfo, sqlStatement, parameters, CommandBehavior.Default);
            }
            catch
            {
                s.Dispose();
                throw;
            }
        }

        /// <summary>Reads only the column schema of a query.</summary>
        public IDataReader GetSchemaReader(Type entityType, string sqlStatement)
        {
            Session s = Open(false);
            try
            {
                return Reader(s, entityType, CommandInfo.Query, sqlStatement, null, CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo);
            }
            catch
            {
                s.Dispose();
                throw;
            }
        }

        public object GetScalarValue(Type entityType, CommandInfo commandInfo, string sqlStatement, params Parameter[] parameters)
        {
            using (Session s = Open(false))
                return Scalar(s, entityType, commandInfo, sqlStatement, parameters);
        }
    }
}
