/*
 * Describes one ODBC data source by name, driver and type flag, and builds a native ADO.NET
 * connection string from the settings stored under that DSN's section of ODBC.INI.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace ValviVik.CribMaster.Util
{
    public class OdbcDSN
    {
        /// <summary>
        /// Flags let callers request several kinds at once. Any covers the four real kinds, and
        /// Unknown (16) lies outside it, so 16 &amp; Any is 0 and an Unknown DSN never passes an
        /// Any filter.
        /// </summary>
        [Flags]
            public enum DSNTypeFlag
        {
            Access  = 1,
            SQLServer = 2,
            Oracle = 4,
            Other = 8,
            Any = Access | SQLServer | Oracle | Other,
            Unknown = 16,
        }
        private string m_Name = null;
        private string m_DriverName = null;
        private DSNTypeFlag m_DSNType;

        public OdbcDSN(string Name, string Driver)
        {
            m_Name = Name;
            m_DriverName = Driver;
            m_DSNType = DSNTypeFlag.Unknown;
        }
        public OdbcDSN(string Name)
        {
            m_Name = Name;
            m_DSNType = DSNTypeFlag.Unknown;
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string DriverName
        {
            get { return m_DriverName; }
            set { m_DriverName = value; }
        }

        public DSNTypeFlag DSNType
        {
            get { return m_DSNType; }
            set { m_DSNType = value; }
        }

        /// <summary>
        /// The switch matches exact values, so Unknown, Other, Any or any combined flag falls
        /// through to an empty string. Each case reads its keys through
        /// OdbcEnumerator.SQLGetPrivateProfileString, so a setting that reads back empty stays
        /// empty, except the SQL Server host, which defaults to (local). Integrated security is
        /// always requested for SQL Server.
        /// </summary>
        public string NativeConnectionString
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806")]
            get
            {
                switch (m_DSNType)
                {
                    case DSNTypeFlag.SQLServer:
                        SqlConnectionStringBuilder sqlbld = new SqlConnectionStringBuilder();
                        sqlbld["Data Source"] = OdbcEnumerator.SQLGetPrivateProfileString(m_Name, "Server", "(local)");
                        sqlbld["integrated Security"] = true;
                        sqlbld["Initial Catalog"] = OdbcEnumerator.SQLGetPrivateProfileString(m_Name, "Database", "");
                        return sqlbld.ConnectionString;
                    case DSNTypeFlag.Access:
                        OleDbConnectionStringBuilder oledbbld = new OleDbConnectionStringBuilder();
                        oledbbld["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                        oledbbld["Data Source"] = OdbcEnumerator.SQLGetPrivateProfileString(m_Name, "DBQ", "");
                        return oledbbld.ConnectionString;
                    case DSNTypeFlag.Oracle:
                        OracleConnectionStringBuilder ora = new OracleConnectionStringBuilder();
                        ora.DataSource = OdbcEnumerator.SQLGetPrivateProfileString(m_Name, "ServerName", "");
                        ora.UserID = OdbcEnumerator.SQLGetPrivateProfileString(m_Name, "UserID", "");
                        ora.Password = "<PASSWORD>";
                        return ora.ConnectionString;
                    default:
                        return "";
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
