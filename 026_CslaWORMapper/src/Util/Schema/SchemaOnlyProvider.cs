/*
 * Sets the schema-table column names, such as ColumnOrdinal and AllowDbNull, that Provider's
 * getters use to index each DataRow, stored in Provider's static fields before first use.
 */
namespace Csla.WORMapper.Util.Schema
{
    internal class SchemaOnlyProvider : Provider
    {
		#region Static Constructor

		static SchemaOnlyProvider()
		{
			ColumnNameString = "ColumnName";
			ColumnOrdinalString = "ColumnOrdinal";
			ColumnSizeString = "ColumnSize";
			DataTypeString = "DataType";
			NumericPrecisionString = "NumericPrecision";
			NumericScaleString = "NumericScale";
			IsNullableString = "AllowDbNull";
		}

		#endregion
    }
}
