/*
 * Supplies the column names of a data reader's GetSchemaTable result, such as ColumnName and
 * AllowDBNull, which Provider's getters use to index each column's DataRow.
 */
namespace Csla.WORMapper.Util.Schema
{
    internal class GetSchemaTableProvider : Provider
    {
        #region Static Constructor

        static GetSchemaTableProvider()
        {
            ColumnNameString = "ColumnName";
            ColumnOrdinalString = "ColumnOrdinal";
            ColumnSizeString = "ColumnSize";
            DataTypeString = "DataType";
            NumericPrecisionString = "NumericPrecision";
            NumericScaleString = "NumericScale";
            IsNullableString = "AllowDBNull";
        }

        #endregion
    }
}
