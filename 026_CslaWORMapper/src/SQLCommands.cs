/*
 * Runs raw SQL through the data portal as command objects and shapes what comes back.
 * SQLCommand<T,V> holds the SQL text, a database key and a typed result. Its static Execute
 * creates the concrete subclass V through Activator, fills those fields, runs it with
 * DataPortal.Execute and returns _result. Each subclass overrides DataPortal_Execute to get the
 * transaction context or object space for its key and turn the output into a DataSet, the first
 * DataTable, row-array holders, an int or a scalar. SQLDataListParams takes the fetch path
 * instead: it accepts a filter builder, query criteria or a plain string, and copies reader rows
 * into a list of object arrays.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.WORMapper.Internals;
using QueryHelper = Csla.WORMapper.Internals.QueryHelper;

namespace Csla.WORMapper
{
	#region DataSet
	[Serializable()]
	public class SQLCommandDataSet : SQLCommand<DataSet,SQLCommandDataSet>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

			// The whole DataSet is returned, including any tables after the first.
			_result = tctx.GetDataSet(_sql);
		}
		#endregion
	}
	#endregion

	#region DataTable
	[Serializable()]
	public class SQLCommandDataTable :  SQLCommand<DataTable,SQLCommandDataTable>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

            DataSet ds = tctx.GetDataSet(_sql);

			// Only the first table is kept; a null DataSet or one with no tables gives a null
			// result, not an empty table.
			if (ds != null && ds.Tables.Count > 0)
			{
				_result = ds.Tables[0];
			}
			else
			{
				_result = null;
			}
		}
		#endregion
	}
	#endregion
	
	#region DataArrayRow
	[Serializable()]
	public class DataArrayRow
	{
		/// <summary>
		/// Fixed-length slots sized once in the constructor; the internal setter lets only this
		/// assembly fill them, so outside callers can only read.
		/// </summary>
		object[] _data;

		public DataArrayRow( int nSize)
		{
			_data = new Object[nSize];
		}

		public Object this[int index]
		{
			get
			{
				return _data[index];
			}
			internal set
			{
				_data[index] = value;
			}
		}
	}
	#endregion
	
	#region DataArray
	[Serializable()]
	public class DataArray
	{
		private DataArrayRow[] _data;

		public DataArray(DataTable table)
		{
			// One DataArrayRow per table row, each sized to the column count; DBNull cells are
			// skipped and stay null, e.g. a row (5, DBNull, "x") becomes [5, null, "x"].
			_data = new DataArrayRow[table.Rows.Count];
			int row = 0;
			foreach (DataRow r in table.Rows)
			{
				_data[row] = new DataArrayRow(table.Columns.Count);
				for (int col = 0; col < table.Columns.Count; col++)
				{
					if (!(r[col] is System.DBNull))
					{
						_data[row][col] = r[col];
					}
				}
				row++;
			}

		}

		/// <summary>
		/// The public setter replaces a whole row object, unlike DataArrayRow, whose cells can only
		/// be set internally.
		/// </summary>
		public DataArrayRow this[int index]
		{
			get
			{
				return _data[index];
			}
			set
			{
				_data[index] = value;
			}

		}

		public int Count
		{
			get
			{
				// Number of rows, not columns.
				return _data.Length;
			}
		}
	}
	#endregion
	
	#region SQLCommandDataArray
	[Serializable()]
	public class SQLCommandDataArray : SQLCommand<DataArray,SQLCommandDataArray>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

            DataSet ds = tctx.GetDataSet(_sql);

			if (ds != null && ds.Tables.Count > 0)
			{
				_result = new DataArray(ds.Tables[0]);
			}
			else
			{
				_result = null;
			}
		}
		#endregion
	}
	#endregion

	#region DataObjectArray
	[Serializable()]
	public class DataObjectArray
	{
		/// <summary>
		/// Rectangular rows-by-columns array; a 3-row, 4-column table gives a [3,4] array, and
		/// Count returns 3 through GetLength(0).
		/// </summary>
		private Object[,] _data;

		public DataObjectArray(DataTable table)
		{
			_data = new Object[table.Rows.Count,table.Columns.Count];
			int row = 0;
			foreach (DataRow r in table.Rows)
			{
				for (int col = 0; col < table.Columns.Count; col++)
				{
					// DBNull cells are left at their default null, as in DataArray.
					if (!(r[col] is System.DBNull))
					{
						_data[row,col] = r[col];
					}
				}
				row++;
			}

		}

		/// <summary>
		/// Read-only indexer taking row first, then column.
		/// </summary>
		public Object this[int row, int column]
		{
			get
			{
				return _data[row,column];
			}
		}

		public int Count
		{
			get
			{
				return _data.GetLength(0);
			}
		}
	}
	#endregion

	#region SQLCommandDataObjectArray
	[Serializable()]
	public class SQLCommandDataObjectArray : SQLCommand<DataObjectArray,SQLCommandDataObjectArray>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

            DataSet ds = tctx.GetDataSet(_sql);

			if (ds != null && ds.Tables.Count > 0)
			{
				_result = new DataObjectArray(ds.Tables[0]);
			}
			else
			{
				_result = null;
			}
		}
		#endregion
	}
	#endregion

	#region DataEnumerableObject
	[Serializable()]
	public class DataEnumerableObject
	{
		/// <summary>
		/// Fixes the length of every row array: the table constructor sets it from the schema,
		/// while the reader constructor leaves it at 0 until the first row is read.
		/// </summary>
		int _columnsCount;
		List<Object[]> _list;

		public DataEnumerableObject(DataTable table)
		{
			_columnsCount = table.Columns.Count;
			_list = new List<object[]>(table.Rows.Count);

			foreach (DataRow r in table.Rows)
			{
				_list.Add(GetObjectFromTableRow(r));
			}
		}

		/// <summary>
		/// An empty reader leaves the list empty and ColumnsCount at 0.
		/// </summary>
		public DataEnumerableObject(IDataReader reader)
		{
			_list = new List<object[]>();
			while (reader.Read())
			{
				_list.Add(GetObjectFromTableRow(reader));
			}
		}
		
		/// <summary>
		/// turns given DataRow into array of objects
		/// </summary>
		private Object[] GetObjectFromTableRow(DataRow dr)
		{
			// Reads cells by position up to _columnsCount and maps DBNull to null.
			Object[] oa = new Object[_columnsCount];

			for (int i = 0; i < _columnsCount; i++)
			{
				if (!(dr[i] is System.DBNull))
				{
					oa[i] = dr[i];
				}
			}
			return oa;
		}

		private Object[] GetObjectFromTableRow(IDataReader dr)
		{
			// FieldCount is taken on the first row only, and later rows reuse it, so every array
			// has the same length.
			if (_columnsCount == 0)
			{
				_columnsCount = dr.FieldCount;
			}

			Object[] oa = new Object[_columnsCount];
			for (int i = 0; i < _columnsCount; i++)
			{
				if (!dr.IsDBNull(i))
				{
					oa[i] = (dr as IDataRecord)[i];
				}
			}
			return oa;
		}

		public int ColumnsCount
		{
			get { return _columnsCount; }
		}

		/// <summary>
		/// Returns the internal list itself, so changes made by the caller show up in this object.
		/// </summary>
		public List<Object[]> Data
		{
			get { return _list; }
		}

		public int Count
		{
			get
			{
				return _list.Count;
			}
		}
	}
	#endregion

	#region SQLCommandDataEnumerableObject
	[Serializable()]
	public class SQLCommandDataEnumerableObject : SQLCommand<IEnumerable<Object[]>, SQLCommandDataEnumerableObject>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);
			
			DataSet ds = tctx.GetDataSet(_sql);

			if (ds != null && ds.Tables.Count > 0)
			{
				DataEnumerableObject dea = new DataEnumerableObject(ds.Tables[0]);
				// Only the list is kept as the IEnumerable result; the wrapper and its column
				// count are dropped.
				_result = dea.Data;
			}
			else
			{
				_result = null;
			}
		}
		#endregion
	}
	#endregion

	#region SQLDataListParams
	[Serializable()]
	public class SQLDataListParams  : ReadOnlyBase<SQLDataListParams> {

		#region Members

		List<Object[]> _dataList;
		/// <summary>
		/// Nothing in this class assigns another key, so fetches go through the "Base" context.
		/// </summary>
		string _databaseKey = "Base";

		#endregion 

		#region DataPortal methods

		protected override void DataPortal_Fetch(object criteria) {

			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

			// execute query based on criteria
			System.Data.IDataReader dataReader = null;
			// Three criteria types are accepted. Any other type reaches the throwing branch, and a
			// null criteria fails there on ToString with a NullReferenceException.
			if (criteria is SQLFilterBuilder)
			{
				SQLFilterBuilder filter = (SQLFilterBuilder)criteria;

				// Without parameters the full builder text from ToString is used; with parameters
				// the text from GetFilterString goes together with the parameter list.
				if (filter.Parameters == null)
				{
					dataReader = tctx.GetDataReader(filter.ToString(), new Object[] { });
				}
				else
				{
					dataReader = tctx.GetDataReader(filter.GetFilterString(), filter.Parameters);
				}

			}
			else if (criteria is ObjectQueryCriteria)
			{
				ObjectQueryCriteria theCriteria = (ObjectQueryCriteria)criteria;

				if (theCriteria.Parameters == null)
				{
					dataReader = tctx.GetDataReader(theCriteria.WhereClause, new Object[] { });
				}
				else
				{
					dataReader = tctx.GetDataReader(theCriteria.WhereClause, theCriteria.Parameters);
				}

			}
			else if (criteria is String)
			{
				dataReader = tctx.GetDataReader((String)criteria, new Object[] { });
			}
			else
			{
				throw new InvalidProgramException("Unsupported criteria type - " + criteria.ToString());
			}

			if (dataReader != null)
			{
				// The reader is disposed only after every row has been copied into the list, so
				// the list stays usable once the reader closes.
				using (dataReader)
				{
					DataEnumerableObject lds = new DataEnumerableObject(dataReader);
					_dataList = lds.Data;
				}
			}
			else
			{
				_dataList = null;
			}
		}
		#endregion //DataPortal methods
		
		#region Statics
		public static List<Object[]> Execute(SQLFilterBuilder filter)
		{
			SQLDataListParams c = DataPortal.Fetch<SQLDataListParams>(filter);
			return c._dataList;
		}

		public static List<Object[]> Execute(string sql, params Object[] paramList)
		{
			SQLDataListParams c;
			// With no extra arguments the SQL travels as a plain string and takes the String
			// branch of DataPortal_Fetch. Otherwise it is wrapped in a SQLFilterBuilder, e.g.
			// Execute(sql, 5) takes the SQLFilterBuilder branch.
			if (paramList.Length == 0)
			{
				c = DataPortal.Fetch<SQLDataListParams>(sql);
			}
			else
			{
				c = DataPortal.Fetch<SQLDataListParams>(new SQLFilterBuilder(sql, paramList));
			}
			return c._dataList;				
		}
		#endregion
	}
	#endregion

	#region SQLCommandDataScalarParams
	[Serializable()]
	public class SQLCommandScalarParams<T> : SQLCommand<Object,SQLCommandScalarParams<T>>
		where T : WORMapperBusinessBase<T>
	{	
		#region - init -

		#region - construction -

		/// <summary>
		/// Protected constructor for creating a new instance of the
		/// command object. 
		/// </summary>
		protected SQLCommandScalarParams(string sql, string databaseKey, params object[] parameters) : base(sql, databaseKey)
		{
			_parameters = parameters;
		}

		/// <summary>
		/// Chains with empty SQL and the "Base" key; because no arguments are passed, _parameters
		/// becomes an empty array.
		/// </summary>
		private SQLCommandScalarParams() : this(String.Empty, "Base")
		{
		}
		#endregion

		#endregion

		Object[] _parameters ;

		public static Object Execute(string sqlText, string databaseKey, params Object[] parameters)
		{
			// Builds the instance directly rather than using the base Execute, so the parameter
			// array is set and the caller's database key is used.
			SQLCommandScalarParams<T> commandResult = DataPortal.Execute<SQLCommandScalarParams<T>>(new SQLCommandScalarParams<T>(sqlText,databaseKey,parameters));
			return commandResult._result;
		}

		public override string ToString()
        {
			// Produces display text from the SQL and parameters; DataPortal_Execute uses
			// QueryHelper instead.
			return SQLFilterBuilder.GetNativeSQLString(_sql, (System.Collections.IList)_parameters);
		}
        #region - methods -

		#region DataPortal methods
        /// <summary>
        /// Execute the SQL instantiation command.
        /// </summary>
        protected override void DataPortal_Execute() 
        {
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

			// call static QueryHelper method CreateForParameterizedSQL. 
			QueryHelper queryHelper = QueryHelper.CreateForParameterizedSQL(typeof(T),tctx.ObjectSpace, _sql,_parameters);

			// execute the scalar query for type T
			_result = tctx.ExecuteScalar(typeof(T), queryHelper.WhereClause, queryHelper.Parameters);

        }
		#endregion DataPortal methods

		#endregion

	}
	#endregion

	#region SQLCommandDataScalar
	[Serializable()]
	public class SQLCommandScalar<T, V> : CommandBase
		where T : WORMapperBusinessBase<T>
	{	
		#region - init -
        /// <summary>
        /// Filter names and values are paired by index; ToString reads one value for each name.
        /// </summary>
        string _fieldName;
        string[] _filterFieldNames;
		object[] _filterFieldValues;

		V _result;

		/// <summary>
		/// Filters on T's primary key alone, e.g. Execute("Name", 7) becomes a single filter
		/// PrimaryKey = 7.
		/// </summary>
		public static V Execute(string fieldName, object keyValue)
		{
			return Execute(fieldName, WORMapperBusinessBase<T>.PrimaryKey, keyValue);
		}
		
		public static V Execute(string fieldName, string filterField, object filterValue)
		{
			return Execute(fieldName, new string[] { filterField }, new object[] { filterValue });
		}
		
		public static V Execute(string fieldName, string[] filterFields, object[] filterValues)
		{
			SQLCommandScalar<T, V> cmd = new SQLCommandScalar<T, V>();
			cmd._fieldName = fieldName;
			cmd._filterFieldNames = filterFields;
			cmd._filterFieldValues = filterValues;

			SQLCommandScalar<T, V> commandResult  = DataPortal.Execute<SQLCommandScalar<T, V>>(cmd);
			return commandResult._result;
		}

		/// <summary>
		/// Display text only. Each value is inserted with AppendFormat, e.g. field Qty on type
		/// Order with filters {A,B} and values {1,2} gives SELECT Qty FROM Order WHERE A=1 AND B=2.
		/// </summary>
		public override string ToString()
        {
            SQLFilterBuilder f = new SQLFilterBuilder();
            f.Append("SELECT ");
            f.Append(_fieldName);
            f.Append(" FROM ");
            f.Append(typeof(T).Name);
            f.Append(" WHERE ");

            for (int i = 0; i < _filterFieldNames.Length; i++)
            {
                if (i > 0)
                {
                    f.Append(" AND ");
                }
                f.Append(_filterFieldNames[i]);
                f.AppendFormat("={0}", _filterFieldValues[i]);
            }
			return f.ToString();
		}
		#endregion

		#region DataPortal methods
        
        /// <summary>
        /// Execute the SQL instantiation command.
        /// </summary>
        protected override void DataPortal_Execute() 
        {
			// The key comes from T's DatabaseKey because this class derives from CommandBase
			// directly and has no _databaseKey field.
			TransactionContext tctx = TransactionContext.GetTransactionContext(WORMapperBusinessBase<T>.DatabaseKey);

			// call static QueryHelper method CreateForSelect. 
			QueryHelper queryHelper = QueryHelper.CreateForSelect(typeof(T),tctx.ObjectSpace, _fieldName, _filterFieldNames, _filterFieldValues);

			// execute the query and get results
			object o = queryHelper.Select(tctx);

			// The raw select result is converted to V by the GetValueOrDefault helper.
			_result = ValviVik.CribMaster.Util.DataHelper.GetValueOrDefault<V>(o);
        }
		#endregion DataPortal methods
	}
	#endregion

	#region SQLCommand
	[Serializable()]
	public class SQLCommand : SQLCommand<int,SQLCommand>
	{
		#region DataPortal methods
		protected override void DataPortal_Execute()
		{
            
            // Unlike the other commands, this one goes straight to the ObjectSpace for the key
            // rather than through a transaction context; the int that ExecuteCommand returns
            // becomes the result.
            ObjectSpace os = Cfg.GetObjectSpace(_databaseKey);
            _result = os.ExecuteCommand(_sql);
		}
		#endregion
	}
	#endregion

	#region SQLCommandDataScalar
	[Serializable()]
	public class SQLCommandScalar : SQLCommand<Object,SQLCommandScalar>
	{
		public SQLCommandScalar()
		{
		}

		protected SQLCommandScalar(string sql, string databaseKey) : base(sql, databaseKey)
		{
		}

		#region static methods

		public static Object Execute(string sqlText, string databaseKey)
		{
			SQLCommandScalar commandResult = new SQLCommandScalar();
			// Delegates to the generic base Execute, which creates its own instance through
			// Activator using the public parameterless constructor.
			return SQLCommand<Object, SQLCommandScalar>.Execute(sqlText,databaseKey);
		}

        #region - methods -

		#region DataPortal methods
        
        /// <summary>
        /// Execute the SQL instantiation command.
        /// </summary>
        protected override void DataPortal_Execute()
        {
			TransactionContext tctx = TransactionContext.GetTransactionContext(_databaseKey);

			// execute the query and get results
			_result = tctx.ExecuteScalar(_sql);
        }
		#endregion DataPortal methods
		public override string ToString()
        {
			return _sql;
		}
		#endregion

		#endregion	
	}
	#endregion

	#region SQLCommandBase



	[Serializable()]
	public class SQLCommand<T,V> : CommandBase
        where V : SQLCommand<T, V>
	{
		protected string _sql;
		/// <summary>
		/// Protected internal, so the static Execute can read it on the returned V instance.
		/// </summary>
		protected internal T _result;
		protected string _databaseKey;

		/// <summary>
		/// A parameterless construction defaults to empty SQL and the "Base" key.
		/// </summary>
		protected SQLCommand() : this(String.Empty, "Base"){}
		protected SQLCommand(string sql, string databaseKey)
		{
			_sql = sql;
			_databaseKey = databaseKey;
		}

		
		public static T Execute(string sqlText)
		{
			return Execute(sqlText,"Base");
		}

		public static T Execute(string sqlText, string databaseKey)
		{
			// With nonPublic set to true, Activator also finds a private or protected
			// parameterless constructor, such as the private one SQLCommandScalarParams<T>
			// declares; V must have one.
			V cmd = Activator.CreateInstance(typeof(V),true) as V;

			cmd._databaseKey = databaseKey;
			cmd._sql = sqlText;

            // DataPortal.Execute returns the executed command object, and its _result is what the
            // caller gets.
            return DataPortal.Execute<V>(cmd)._result;
		}

		public override string ToString()
		{
			return _sql;
		}

		protected override void DataPortal_Execute()
		{
			// Throws, so every concrete V must override DataPortal_Execute.
			throw new NotImplementedException("Method DataPortal_Execute() must be implemented in derived class");
		}
	}
	#endregion
}
