using System;
using Csla;
using Csla.WORMapper;
using Csla.Core;
using Csla.WORMapper.Internals;

namespace Csla.WORMapper
{
    /// <summary>
    /// Executes a SQL query with optional parameters for query formulation to return a single string value.
    /// </summary>
    [Serializable]
    public class SQLCommandScalarStringParams : SQLCommand<string, SQLCommandScalarStringParams>
    {
        object[] _parameters;

        /// <summary>
        /// Construct a base that executes a stored procedure.
        /// </summary>
        /// <param name="sql">Native SQL Query</param>
        /// <param name="databaseKey">Database key used to map connection string from the app config</param>
        /// <param name="parameters">Stored procedure parameter list (optional)</param>
        protected SQLCommandScalarStringParams(string sql, string databaseKey, params object[] parameters)
            : base(sql, databaseKey)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Executes a SQL statement with optional parameters that has a scalar (single) string return value against the default database.
        /// </summary>
        /// <param name="sqlText">SQL statement</param>
        /// <param name="parameters">SQL parameters for the SQL statement</param>
        /// <returns>String value returned by the query</returns>
        /// <remarks>
        /// The native SQL may contain placeholder references for the parameter values (@p0, @p1, ...)
        /// where the number denotes the 0-based index of the parameter values and matches the element
        /// index of the parameter array.
        /// </remarks>
        public static string Execute(string sqlText, params object[] parameters)
        {
            return ExecuteEx("Base", sqlText, parameters);
        }

        /// <summary>
        /// Executes a SQL statement with optional parameters that has a scalar (single) string return value against the given database.
        /// </summary>
        /// <param name="databaseKey">Database key that is used to look up the corresponding entry in the connection strings for execution</param>
        /// <param name="sqlText">SQL statement</param>
        /// <param name="parameters">SQL parameters for the SQL statement</param>
        /// <returns>String value returned by the query</returns>
        /// <remarks>
        /// The native SQL may contain placeholder references for the parameter values (@p0, @p1, ...)
        /// where the number denotes the 0-based index of the parameter values and matches the element
        /// index of the parameter array.
        /// </remarks>
        public static string ExecuteEx(string databaseKey, string sqlText, params object[] parameters)
        {
            return DataPortal.Execute(new SQLCommandScalarStringParams(sqlText, databaseKey, parameters))._result;
        }

        /// <summary>
        /// Returns the SQL statement. For easier debugging purposes.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return SQLFilterBuilder.GetNativeSQLString(_sql, _parameters);
        }

        /// <summary>
        /// Executes the SQL statement against the database via CSLA.NET DataPortal and retrieves
        /// the first column of the first row.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            TransactionContext ctx = TransactionContext.GetTransactionContext(_databaseKey);

            // The parameterized SQL goes through QueryHelper, and the resulting where clause and
            // parameters are passed to ExecuteScalar as the query.
            var helper = QueryHelper.CreateForParameterizedSQL(null, ctx.ObjectSpace, _sql, _parameters);

            object val = ctx.ExecuteScalar(null, helper.WhereClause, helper.Parameters);

            // A null or DBNull scalar becomes an empty string, so callers never receive null and
            // cannot tell a missing value from an empty one.
            if (val != null && val != DBNull.Value)
            {
                _result = val.ToString();
            }
            else
            {
                _result = string.Empty;
            }
        }
    }
}
