using System;

namespace Csla.WORMapper
{
		#region QueryCommandDataSetFields

		/// <summary>
		/// Command to return a query.
		/// </summary>
		[Serializable] 
		public class QueryCommandDataSetFields : CommandWithArg<System.Data.DataTable, QueryCommandDataSetFields, ObjectQueryCriteria>
		{
			/// <summary>
			/// Null means every mapped field is returned; DataPortal_Execute picks the GetDataSet
			/// overload by testing this for null.
			/// </summary>
			private string[] _fields;

			/// <summary>
			/// Create command instance.
			/// </summary>
			/// <param name="criteria">Criteria to use in retrieval.</param>
			/// <param name="databaseKey">Configuration database key.</param>
			protected QueryCommandDataSetFields(ObjectQueryCriteria criteria, string databaseKey) : this(criteria, databaseKey, null)
			{
			}

			/// <summary>
			/// Create command instance.
			/// </summary>
			/// <param name="criteria">Criteria to use in retrieval.</param>
			/// <param name="databaseKey">Configuration database key.</param>
			/// <param name="fields">Fields to retrieve.</param>
			protected QueryCommandDataSetFields(ObjectQueryCriteria criteria, string databaseKey, string[] fields) : base(databaseKey, criteria)
			{
				_fields = fields;
			}

			/// <summary>
			/// Execute command with specified criteria.
			/// </summary>
			/// <returns>Results of query.</returns>
			/// <param name="criteria">Retrieval criteria for search.</param>
			public static System.Data.DataTable Execute(ObjectQueryCriteria criteria)
			{
				// Passes a null field array, so the query returns all mapped fields rather than an
				// empty selection.
				return Execute(criteria, null);
			}

			/// <summary>
			/// Execute command with specified criteria and return specified fields.
			/// </summary>
			/// <returns>Results of query.</returns>
			/// <param name="criteria">Retrieval criteria for search.</param>
			/// <param name="fields">Database fields to return in query.</param>
			public static System.Data.DataTable Execute(ObjectQueryCriteria criteria, params string[] fields)
			{
				// The database key comes from the mapped object type, so each type's query runs in
				// the transaction context of its own database.
				string key = Cfg.GetDatabaseKey(criteria.DataObjectType);
				QueryCommandDataSetFields cmd = new QueryCommandDataSetFields(criteria, key, fields);
			
				// The portal may run the command elsewhere and hand back a different instance, so
				// the result is read from the returned command, not from the one built above.
				cmd = DataPortal.Execute(cmd);
			
				return cmd._result;
			}

			/// <summary>
			/// Execute query for specified type with specified search, sorting, and return field specifications.
			/// </summary>
			/// <typeparam name="V">Type of object for query.</typeparam>
			/// <param name="filter">Filter clause parameter (e.g. "Id = ?").</param>
			/// <param name="sortClause">Sorting clause.</param>
			/// <param name="fields">Fields to return.</param>
			/// <returns>DataTable with results.</returns>
			public static System.Data.DataTable Execute<V>(SQLFilterBuilder filter, string sortClause, params string[] fields)
				where V : WORMapperBusinessBase<V>
			{
				// Filter text and parameters come from the same builder; the placeholders in the
				// string must match filter.Parameters in order and count.
				ObjectQueryCriteria criteria = new WORMapperReadOnlyListBase<V>.Criteria(filter.GetFilterString(), 
					sortClause);
				criteria.Parameters = filter.Parameters;
				return Execute(criteria, fields);
			}

			/// <summary>
			/// Execute query for specified type with specified search, sorting, and return field specifications.
			/// </summary>
			/// <typeparam name="V">Type of object for query.</typeparam>
			/// <param name="filter">Filter clause parameter (e.g. "Id = ?").</param>
			/// <param name="sortClause">Sorting clause.</param>
			/// <param name="parameters">Query parameters.</param>
			/// <param name="fields">Fields to return.</param>
			/// <returns>DataTable with results.</returns>
			public static System.Data.DataTable Execute<V>(string[] fields, string filter, string sortClause, 
				params object[] parameters) where V : WORMapperBusinessBase<V>
			{
				ObjectQueryCriteria criteria = new WORMapperReadOnlyListBase<V>.Criteria(filter, sortClause);
				criteria.Parameters = parameters;
				return Execute(criteria, fields);
			}

			/// <summary>
			/// Execute query for specified type with specified search, sorting, and return field specifications.
			/// </summary>
			/// <typeparam name="V">Type of object for query.</typeparam>
			/// <param name="field">Database fields to return in query (e.g. "Id" or "Id, Name").</param>
			/// <param name="filter">Filter clause parameter (e.g. "Id = ?").</param>
			/// <param name="sortClause">Sorting clause.</param>
			/// <param name="parameters">Query parameters.</param>
			/// <returns>DataTable with results.</returns>
			public static System.Data.DataTable Execute<V>(string field, string filter, string sortClause, 
				params object[] parameters) where V : WORMapperBusinessBase<V>
			{
				// Wraps the field text in a one-element array; text such as "Id, Name" stays a
				// single entry and is passed on as written.
				return Execute<V>(new string[] { field }, filter, sortClause, parameters);
			}

			/// <summary>
			/// Execute the retrieval.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				TransactionContext context = TransactionContext.GetTransactionContext(_databaseKey);
				
				// Only the first table is kept; a null or empty data set gives a null result
				// rather than an empty table, so callers must test for null.
				System.Data.DataSet ds = _fields == null ? context.GetDataSet(_arg) : context.GetDataSet(_arg, _fields);
				if (ds != null && ds.Tables.Count > 0)
				{
					_result = ds.Tables[0];
				}
				else
				{
					_result = null;
				}
			}

		}

		#endregion

		#region SQLCommandDataTableParams

		/// <summary>
		/// Execute Native SQL statement using parameters.
		/// </summary>
		[Serializable] 
		public class SQLCommandDataTableParams : SQLCommand<System.Data.DataTable, SQLCommandDataTableParams>
		{
			private object[] _parameters;

			/// <summary>
			/// Create command instance.
			/// </summary>
			/// <param name="sql">Native SQL to execute.</param>
			/// <param name="databaseKey">Configuration database key.</param>
			/// <param name="parameters">Parameters to use in command.</param>
			protected SQLCommandDataTableParams(string sql, string databaseKey, params object[] parameters) 
				: base (sql, databaseKey)
			{
				_parameters = parameters;
			}

			private SQLCommandDataTableParams() : this(String.Empty, "Base")
			{
			}

			/// <summary>
			/// Execute the specified Native SQL statement with the specified parameters.
			/// </summary>
			/// <param name="sqlText">SQL Text to execute.</param>
			/// <param name="databaseKey">Database key specifying the current Wilson transaction context in which to run the command (e.g. "Base").</param>
			/// <param name="parameters">Any parameters to provide with the Native SQL.</param>
			/// <returns>DataTable of Results.</returns>
			public static System.Data.DataTable Execute(string sqlText, string databaseKey, params object[] parameters)
			{
				SQLCommandDataTableParams cmd = new SQLCommandDataTableParams(sqlText, databaseKey, parameters);
			
				// The result is read from the returned command, because the portal may return a
				// different instance.
				cmd = DataPortal.Execute<SQLCommandDataTableParams>(cmd);
			
				return cmd._result;
			}

			/// <summary>
			/// Execute the retrieval.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				// Same first-table rule as the query command: no table yields null, not an empty
				// DataTable.
				System.Data.DataSet ds = TransactionContext.GetTransactionContext(_databaseKey).GetDataSet(_sql, _parameters);
				if (ds != null && ds.Tables.Count > 0)
				{
					_result = ds.Tables[0];
				}
				else
				{
					_result = null;
				}
			}

			/// <summary>
			/// Return string representing command execution.
			/// </summary>
			/// <returns>String representing SQL command execution with all parameters loaded.</returns>
			public override string ToString()
			{
				// Renders the statement with its parameters filled in, for display and logging.
				return SQLFilterBuilder.GetNativeSQLString(_sql, _parameters);
			}

		}

		#endregion

		#region SQLCommandScalarParamsEx<V>

		/// <summary>
		/// Execute Native SQL returning a scalar value of type V and using any parameters.
		/// </summary>
		[Serializable]
		public class SQLCommandScalarParamsEx<V> : SQLCommand<Nullable<V>, SQLCommandScalarParamsEx<V>> where V : struct
		{
			private object[] _parameters;

			/// <summary>
			/// Create command instance.
			/// </summary>
			/// <param name="sql">Native SQL to execute.</param>
			/// <param name="databaseKey">Configuration database key.</param>
			/// <param name="parameters">Parameters to use in command.</param>
			protected internal SQLCommandScalarParamsEx(string sql, string databaseKey, params object[] parameters) 
				: base (sql, databaseKey)
			{
				_parameters = parameters;
			}

			/// <summary>
			/// Execute a Native SQL command which returns a scalar value.
			/// </summary>
			/// <param name="sqlText">SQL Text to execute.</param>
			/// <param name="parameters">Any parameters to provide with the Native SQL.</param>
			/// <returns>Boolean value returned by the query.</returns>
			public static V ExecuteScalar(string sqlText, params object[] parameters)
			{
				Nullable<V> result = Execute(sqlText, parameters);
				// A null or DBNull scalar becomes default(V), e.g. 0 for int, so a real zero
				// cannot be told apart from no value; call Execute to keep the null.
				return (!result.HasValue) ? default(V) : result.Value;
			}

			/// <summary>
			/// Execute a Native SQL command which returns a scalar value.
			/// </summary>
			/// <param name="sqlText">SQL Text to execute.</param>
			/// <param name="parameters">Any parameters to provide with the Native SQL.</param>
			/// <returns>Boolean value returned by the query.</returns>
			public static Nullable<V> Execute(string sqlText, params object[] parameters)
			{
				// This overload always runs in the "Base" transaction context.
				return ExecuteEx("Base", sqlText, parameters);
			}

			/// <summary>
			/// Execute a Native SQL command which returns a scalar value.
			/// </summary>
			/// <param name="databaseKey">Database key specifying the current Wilson transaction context in which to run the command (e.g. "Base").</param>
			/// <param name="sqlText">SQL Text to execute.</param>
			/// <param name="parameters">Any parameters to provide with the Native SQL.</param>
			/// <returns>Boolean value returned by the query.</returns>
			public static Nullable<V> ExecuteEx(string databaseKey, string sqlText, params object[] parameters)
			{
				SQLCommandScalarParamsEx<V> cmd = new SQLCommandScalarParamsEx<V>(sqlText, databaseKey, parameters);
			
				cmd = DataPortal.Execute<SQLCommandScalarParamsEx<V>>(cmd);
			
				return cmd._result;
			}


			/// <summary>
			/// Execute the retrieval.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				TransactionContext context = TransactionContext.GetTransactionContext(_databaseKey);
				Csla.WORMapper.Internals.QueryHelper qh =
					Csla.WORMapper.Internals.QueryHelper.CreateForParameterizedSQL(null, context.ObjectSpace, _sql, _parameters);
				object val = context.ExecuteScalar(null, qh.WhereClause, qh.Parameters);

				Nullable<V> result = null;
				// Both a null reference and DBNull mean no value and leave the result null.
				if (val != null && val != System.DBNull.Value)
				{
					// Convert.ChangeType lets a database value of another numeric type, such as a
					// decimal count, become V; a value that cannot convert throws here instead of
					// returning null.
					result = new Nullable<V>((V)Convert.ChangeType(val, typeof(V)));
				}

				_result = result;
			}

			/// <summary>
			/// Return string representing command execution.
			/// </summary>
			/// <returns>String representing SQL command execution with all parameters loaded.</returns>
			public override string ToString()
			{
				return SQLFilterBuilder.GetNativeSQLString(_sql, _parameters);
			}

		}

		#endregion

}
