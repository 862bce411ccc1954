using System;
using Csla;
using Csla.Core;

namespace Csla.WORMapper
{
	/// <summary>
	/// Runs a non-query SQL statement and returns the int result from ExecuteCommand.
	/// </summary>
	[Serializable()]
	public class SQLCommandParams : SQLCommand<int, SQLCommandParams>
	{
		object[] _parameters;

		/// <summary>
		/// Construct a base that executes a stored procedure.
		/// </summary>
		/// <param name="sql">Native SQL Query</param>
		/// <param name="databaseKey">Database key used to map connection string from the app config</param>
		/// <param name="parameters">Stored procedure parameter list (optional)</param>
		protected SQLCommandParams(string sql, string databaseKey, params object[] parameters) : base(sql, databaseKey)
		{
			_parameters = parameters;
		}

        /// <summary>
        /// Executes a SQL statement with optional parameters for data manipulation against the default database.
        /// </summary>
        /// <param name="sqlText">SQL statement</param>
        /// <param name="parameters">SQL parameters for the SQL statement</param>
        /// <remarks>
        /// The native SQL may contain placeholder references for the parameter values (@p0, @p1, ...)
        /// where the number denotes the 0-based index of the parameter values and matches the element
        /// index of the parameter array.
        /// </remarks>
        public static int Execute(string sqlText, params object[] parameters)
        {
            return Execute(sqlText, "Base", parameters);
        }

        /// <summary>
        /// Executes a SQL statement with one text parameter against the default database, so that
        /// the value is not taken for a database key.
        /// </summary>
        /// <param name="sqlText">SQL statement</param>
        /// <param name="parameter">The value of the statement's only parameter</param>
        public static int Execute(string sqlText, string parameter)
        {
            return Execute(sqlText, "Base", parameter);
        }

        /// <summary>
        /// Executes a SQL statement with optional parameters for data manipulation.
        /// </summary>
        /// <param name="databaseKey">The database key for mapping to the correct connection string.</param>
        /// <param name="sqlText">SQL statement</param>
        /// <param name="parameters">SQL parameters for the SQL statement</param>
        /// <remarks>
        /// The native SQL may contain placeholder references for the parameter values (@p0, @p1, ...)
        /// where the number denotes the 0-based index of the parameter values and matches the element
        /// index of the parameter array.
        /// </remarks>
        public static int Execute(string sqlText, string databaseKey, params object[] parameters)
		{
			// The command runs through the data portal, and the returned copy carries _result.
			return DataPortal.Execute(new SQLCommandParams(sqlText, databaseKey, parameters))._result;
		}

        /// <summary>
        /// Executes arbitrary SQL
        /// </summary>
        protected override void DataPortal_Execute()
        {
            TransactionContext context = TransactionContext.GetTransactionContext(_databaseKey);

            _result = context.ExecuteCommand(_sql, _parameters);
        }

		public override string ToString()
		{
			// Returns the SQL text as produced by GetNativeSQLString, for display.
			return SQLFilterBuilder.GetNativeSQLString(_sql, _parameters);
		}
	}
}
