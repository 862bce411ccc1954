/*
 * Sets the DataRow column names, such as ORDINAL_POSITION and IS_NULLABLE, that Provider's getters
 * read, storing them in Provider's static fields before first use.
 */
namespace Csla.WORMapper.Util.Schema
{
    internal class JetOLEDbProvider : Provider
    {
		#region Static Constructor

		static JetOLEDbProvider()
		{
			ColumnNameString = "COLUMN_NAME";
			ColumnOrdinalString = "ORDINAL_POSITION";
			ColumnSizeString = "CHARACTER_MAXIMUM_LENGTH";
			DataTypeString = "DATA_TYPE";
			NumericPrecisionString = "NUMERIC_PRECISION";
			NumericScaleString = "NUMERIC_SCALE";
			IsNullableString = "IS_NULLABLE";
		}

		#endregion
    }
}
