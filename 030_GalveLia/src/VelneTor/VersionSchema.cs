/*
 * Defines a typed FileInfo table whose rows expose each of its six columns as a property, so code
 * that reads or builds the version list works with FileInfoRow objects instead of untyped DataRow
 * lookups. The table's overrides make DataTable create FileInfoRow instances whenever a row is
 * made or the table is cloned, which is what lets NewFileInfoRow and the row properties cast
 * safely.
 */
using System;
using System.Data;

namespace VelneTor
{
    /// <summary>
    /// Typed data set of version.xml: one FileInfo row a published file
    /// (FileName, base64 MD5, RelativePath, UUID, file time as text).
    /// </summary>
    public class VersionSchema : DataSet
    {
        public class FileInfoDataTable : DataTable
        {
            public FileInfoDataTable() : base("FileInfo")
            {
                // These column names must match the indexer keys in FileInfoRow; renaming one here
                // without the other makes that property throw at run time.
                Columns.Add("id", typeof(int));
                Columns.Add("FileName", typeof(string));
                Columns.Add("md5Checksum", typeof(string));
                Columns.Add("RelativePath", typeof(string));
                Columns.Add("UUID", typeof(string));
                Columns.Add("DateTime", typeof(string));
            }

            public FileInfoRow NewFileInfoRow()
            {
                // The cast holds because NewRowFromBuilder below builds a FileInfoRow for every
                // new row.
                return (FileInfoRow)NewRow();
            }

            public void AddFileInfoRow(FileInfoRow row)
            {
                Rows.Add(row);
            }

            /// <summary>
            /// Clone and Copy create the new table through CreateInstance, so without this override
            /// a copy would be a plain DataTable and lose the typed rows.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new FileInfoDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(FileInfoRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FileInfoRow(builder);
            }
        }

        public class FileInfoRow : DataRow
        {
            internal FileInfoRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// Each getter casts the stored value directly, so reading a cell that holds DBNull (a
            /// field never set on that row) throws InvalidCastException.
            /// </summary>
            public int id { get { return (int)this["id"]; } set { this["id"] = value; } }
            public string FileName { get { return (string)this["FileName"]; } set { this["FileName"] = value; } }
            public string md5Checksum { get { return (string)this["md5Checksum"]; } set { this["md5Checksum"] = value; } }
            public string RelativePath { get { return (string)this["RelativePath"]; } set { this["RelativePath"] = value; } }
            public string UUID { get { return (string)this["UUID"]; } set { this["UUID"] = value; } }
            public string DateTime { get { return (string)this["DateTime"]; } set { this["DateTime"] = value; } }
        }
    }
}
