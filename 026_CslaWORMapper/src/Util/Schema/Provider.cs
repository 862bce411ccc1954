using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace Csla.WORMapper.Util.Schema
{
    /// <summary>
	/// This class provides the base implementation for all 
	/// providers. This class must be inherited.
	/// </summary>
	public class Provider
    {
		#region Private Fields

		/// <summary>
		/// These names are static, so a single set is shared by all subclasses. Each subclass's
		/// static constructor replaces the whole set.
		/// </summary>
		private static string _columnName;
		private static string _columnOrdinal;
		private static string _columnSize;
		private static string _dataType;
		private static string _isNullable;
		private static string _numericScale;
		private static string _numericPrecisions;
		/// <summary>
		/// Per-instance row; set DataRow before reading any column property, or the getters throw.
		/// </summary>
		private DataRow _dataRow;

		#endregion

		#region Constructor

        /// <summary>
        /// Instances come from GetProvider or from the subclasses.
        /// </summary>
        protected Provider() { }

		#endregion

		#region Public Methods

		/// <summary>
		/// This method is a class factory for a provider class.
		/// </summary>
		/// <param name="connection">An open database connection</param>
		/// <returns>Provider instance of correct database vendor</returns>
		public static Provider GetProvider(IDbConnection connection)
		{
			// Any connection that is neither SqlConnection nor OleDbConnection is treated as
			// Oracle.
			if (connection is SqlConnection)
			{
				return new SQLServerProvider();
			}
			else if (connection is OleDbConnection)
			{
				return new JetOLEDbProvider();
			}
			else
			{
				return new OracleProvider();
			}
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Gets or sets the column name name
		/// </summary>
		protected static string ColumnNameString
		{
			get { return _columnName; }
			set { _columnName = value; }
		}

		/// <summary>
		/// Gets or sets the column ordinal
		/// </summary>
		protected static string ColumnOrdinalString
		{
			get { return _columnOrdinal; }
			set { _columnOrdinal = value; }
		}

		/// <summary>
		/// Gets or sets the column size
		/// </summary>
		protected static string ColumnSizeString
		{
			get { return _columnSize; }
			set { _columnSize = value; }
		}

		/// <summary>
		/// Gets or sets the data type
		/// </summary>
		protected static string DataTypeString
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		/// <summary>
		/// Gets or sets the is nullable
		/// </summary>
		protected static string IsNullableString
		{
			get { return _isNullable; }
			set { _isNullable = value; }
		}

		/// <summary>
		/// Gets or sets the numeric scale
		/// </summary>
		protected static string NumericScaleString
		{
			get { return _numericScale; }
			set { _numericScale = value; }
		}

		/// <summary>
		/// Gets or sets the numeric precision
		/// </summary>
		protected static string NumericPrecisionString
		{
			get { return _numericPrecisions; }
			set { _numericPrecisions = value; }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the current data row
		/// </summary>
		public DataRow DataRow
		{
			get { return _dataRow; }
			set { _dataRow = value; }
		}

		/// <summary>
		/// Gets the column name
		/// </summary>
		public virtual string ColumnName
		{
			// A DBNull value in this column makes the cast throw.
			get { return (string)_dataRow[ColumnNameString]; }
		}

		/// <summary>
		/// Gets the column ordinal
		/// </summary>
		public virtual int ColumnOrdinal
		{
			// Unlike the size, precision and scale, a null ordinal is not mapped to 0 and will
			// throw.
			get { return System.Convert.ToInt32(_dataRow[ColumnOrdinalString]); }
		}

		/// <summary>
		/// Gets the column size
		/// </summary>
		public virtual int ColumnSize
		{
			get { return GetSafeInteger(_dataRow[ColumnSizeString]); }
		}

		private static int GetSafeInteger(object obj)
		{
			// DBNull or null becomes 0, for example when a non-character column has no maximum
			// length.
			if (obj is System.DBNull || obj == null)
			{
				return 0;
			}
			else
			{
                return System.Convert.ToInt32(obj);
			}
		}

		/// <summary>
		/// Gets the numeric precision
		/// </summary>
		public virtual int NumericPrecision
		{
			get { return GetSafeInteger(_dataRow[NumericPrecisionString]); }
		}

		/// <summary>
		/// Gets the numeric scale
		/// </summary>
		public virtual int NumericScale
		{
			get { return GetSafeInteger(_dataRow[NumericScaleString]); }
		}

		/// <summary>
		/// Gets whether the column is nullable.
		/// </summary>
		public virtual bool Nullable
		{
			// Convert.ToBoolean parses text values such as "True"; a text value like "YES" would
			// throw.
			get { return System.Convert.ToBoolean(_dataRow[IsNullableString]); }
		}

		/// <summary>
		/// Gets the data type
		/// </summary>
		public virtual System.Type DataType
		{
			// Only works where the value holds a System.Type, as in schema tables; a type name
			// stored as a string fails the cast.
			get { return (System.Type)_dataRow[DataTypeString]; }
		}

		#endregion
	}
}
