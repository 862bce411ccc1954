/*
 * Sets the DataRow column names, such as ID and LENGTH, that Provider's getters read, storing them
 * in Provider's static fields before first use.
 */
namespace Csla.WORMapper.Util.Schema
{
    internal class OracleProvider : Provider
    {
		#region Static Constructor

		static OracleProvider()
		{
			ColumnNameString = "COLUMN_NAME";
			ColumnOrdinalString = "ID";
			ColumnSizeString = "LENGTH";
			DataTypeString = "DATATYPE";
			NumericPrecisionString = "PRECISION";
			NumericScaleString = "SCALE";
			IsNullableString = "NULLABLE";
		}


		#endregion
    }
}
