/*
 * Lists the ODBC data sources and drivers registered with the driver manager and classifies each
 * one as Oracle, Access, SQL Server or other by words in its driver description. Both listing
 * methods follow the same sequence on a private environment handle: allocate it, set ODBC 3
 * behavior, fetch the first entry, fetch the next until SQL_NO_DATA, then free the handle in a
 * finally block. An entry is kept only when its class shares a bit with the caller's flags. Driver
 * entries also get their attribute pairs parsed and their Driver value read from ODBCINST.INI
 * through the private-profile wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace ValviVik.CribMaster.Util
{
    public class OdbcEnumerator
    {
        public const ushort SQL_HANDLE_ENV = 1;
        public const short SQL_SUCCESS = 0;
        public const short SQL_SUCCESS_WITH_INFO = 1;
        public const short SQL_NO_DATA = 100;

        public const int SQL_ATTR_ODBC_VERSION = 200;
        public const int SQL_OV_ODBC3 = 3;

        /// <summary>
        /// Direction codes for SQLDataSources and SQLDrivers: FIRST restarts the enumeration, and
        /// NEXT continues from the previous entry on the same environment handle.
        /// </summary>
        public const short SQL_FETCH_NEXT = 1;
        public const short SQL_FETCH_FIRST = 2;

        /// <summary>
        /// Capacity of the DSN name buffer. A longer name comes back truncated with
        /// SQL_SUCCESS_WITH_INFO, which the fetch loops still accept as an entry.
        /// </summary>
        public const int MAX_DSN_LENGTH = 32;

        //DLL Imports for methods required for enumeration of available ODBC Data Source Names
        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLAllocHandle(ushort HandleType, int InputHandle,
            out System.IntPtr OutputHandle);

        [DllImport("odbc32.dll", SetLastError = true)]
        private static extern short SQLSetEnvAttr(System.IntPtr envHandle,
            ushort attribute, System.IntPtr attrValue, int stringLength);

        [DllImport("odbc32.dll", CharSet = CharSet.Unicode)]
        private static extern short SQLFreeHandle(ushort HandleType, System.IntPtr InputHandle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDataSources(System.IntPtr EnvironmentHandle, short Direction,
            StringBuilder ServerName, short BufferLength1, ref short NameLength1Ptr,
            StringBuilder Description, short BufferLength2, ref short NameLength2Ptr);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDrivers(System.IntPtr EnvironmentHandle, short Direction,
            StringBuilder DriverDescription, short BufferLength1, ref short NameLength1Ptr,
            byte[] pbDriverAttributes, short BufferLength2, ref short NameLength2Ptr);


        [DllImport("odbccp32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLGetPrivateProfileString(StringBuilder lpszSection, StringBuilder lpszEntry,
            StringBuilder lpszDefault, StringBuilder lpszRetBuffer, int cbRetBuffer, StringBuilder lpszFilename);


        public static string SQLGetPrivateProfileString(string Section, string Entry, string Default)
        {
            return SQLGetPrivateProfileString(Section, Entry, Default, "ODBC.INI");
        }
        /// <summary>
        /// Reads one entry of an ODBC ini section into a 255-character buffer. The native call
        /// returns the number of characters copied, so a zero count, for example for a missing
        /// entry with an empty default, gives an empty string.
        /// </summary>
        public static string SQLGetPrivateProfileString(string Section, string Entry, string Default, string File)
        {
            StringBuilder temp = new StringBuilder(255);
            if (SQLGetPrivateProfileString(new StringBuilder(Section),
                new StringBuilder(Entry),
                new StringBuilder(Default),
                temp,
                temp.Capacity,
                new StringBuilder(File)) > 0)
            {
                return temp.ToString();
            }
            else
            {
                return "";
            }
        }

        public static List<OdbcDSN> GetOdbcDataSources()
        {
            OdbcDSN.DSNTypeFlag flags = OdbcDSN.DSNTypeFlag.Any;
            return GetOdbcDataSources(flags);
        }
        /// <summary>
        /// Entries come back in the driver manager's order. For each DSN, the description buffer
        /// receives the description of the driver behind it, and that text is what the
        /// classification reads. Any status other than success, success-with-info or SQL_NO_DATA
        /// aborts with an exception, and the finally block still frees the handle.
        /// </summary>
        public static List<OdbcDSN> GetOdbcDataSources(OdbcDSN.DSNTypeFlag flags)
        {
            System.IntPtr henv = System.IntPtr.Zero;
            short sRet = 0;
            StringBuilder sDSNBuffer = new StringBuilder(MAX_DSN_LENGTH);
            StringBuilder sDescription = new StringBuilder(128);
            short sDSNLength = 0;
            short sDescriptionLength = 0;
            List<OdbcDSN> dsns = new List<OdbcDSN>();
            try
            {
                sRet = SQLAllocHandle(SQL_HANDLE_ENV, 0, out henv);
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                {
                    throw (new Exception("Could not allocate ODBC Environment handle"));
                }
                //Ask Driver Manager to work with ODBC version 3
                sRet = SQLSetEnvAttr(henv, SQL_ATTR_ODBC_VERSION, (System.IntPtr)SQL_OV_ODBC3, 0);
                // ODBC 3 requires the version attribute to be set before the environment is used
                // for catalog calls, so a failure here ends the enumeration before any fetch.
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                {
                    throw (new Exception("Could not setup ODBC Environment handle"));
                }
                //Fetch First ODBC Data Source
                sRet = SQLDataSources(henv, SQL_FETCH_FIRST, sDSNBuffer, (short)sDSNBuffer.Capacity, ref sDSNLength,
                    sDescription, (short)sDescription.Capacity, ref sDescriptionLength);
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO && sRet != SQL_NO_DATA)
                {
                    throw (new Exception("Error getting ODBC Data Sources"));
                }
                else
                {
                    // Loops while the last fetch produced an entry. SQL_NO_DATA on the first or
                    // any later fetch ends the loop, so a machine with no data sources yields an
                    // empty list rather than an error.
                    while (sRet == SQL_SUCCESS || sRet == SQL_SUCCESS_WITH_INFO)
                    {
                        string driverName = sDescription.ToString();
                        OdbcDSN.DSNTypeFlag dsnType = GetDSNTypeFromDriverName(driverName);
                        // Bitwise test. For example, flags Access|Oracle keep a DSN classified as
                        // Access and skip one classified as SQLServer.
                        if ((flags & dsnType) != 0)
                        {
                            OdbcDSN dsn = new OdbcDSN(sDSNBuffer.ToString(), driverName);
                            dsn.DSNType = dsnType;
                            dsns.Add(dsn);
                        }

                        sRet = SQLDataSources(henv, SQL_FETCH_NEXT, sDSNBuffer, (short)sDSNBuffer.Capacity, ref sDSNLength,
                            sDescription, (short)sDescription.Capacity, ref sDescriptionLength);
                        if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO && sRet != SQL_NO_DATA)
                        {
                            throw (new Exception("Error getting ODBC Data Sources"));
                        }
                    }
                }
            }
            finally
            {
                //Free ODBC Environment Handle
                if (henv != System.IntPtr.Zero)
                {
                    sRet = SQLFreeHandle(SQL_HANDLE_ENV, henv);
                    if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                    {
                        throw (new Exception("Could not free ODBC Environment handle"));
                    }
                }
            }
            return dsns;
        }

        /// <summary>
        /// Searches only DSNs classified as Access, SQL Server or Oracle, so a DSN whose driver
        /// falls under Other is never found. The name match is exact and case-sensitive, the first
        /// match wins, and null means no match.
        /// </summary>
        public static OdbcDSN GetDSN(string Name)
        {
            List<OdbcDSN> dsns = GetOdbcDataSources(OdbcDSN.DSNTypeFlag.Access | OdbcDSN.DSNTypeFlag.SQLServer | OdbcDSN.DSNTypeFlag.Oracle);
            OdbcDSN result = null;
            foreach (OdbcDSN dsn in dsns)
            {
                if (dsn.Name == Name)
                {
                    result = dsn;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the same enumeration as GetOdbcDataSources, but over installed drivers. Here
        /// sDSNBuffer holds the driver description, which both names and classifies the driver.
        /// </summary>
        public static List<OdbcDriver> GetOdbcDrivers(OdbcDSN.DSNTypeFlag flags)
        {
            System.IntPtr henv = System.IntPtr.Zero;
            short sRet = 0;
            StringBuilder sDSNBuffer = new StringBuilder(256);
            // The length passed to SQLDrivers for this buffer is GetUpperBound(0), which is 511,
            // so the driver manager is told it has at most 511 bytes for the attribute list.
            byte[] sDriverAttrs = new byte[512];
            short sDSNLength = 0;
            short sDriverAttrLength = 0;
            List<OdbcDriver> drivers = new List<OdbcDriver>();
            try
            {
                sRet = SQLAllocHandle(SQL_HANDLE_ENV, 0, out henv);
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                {
                    throw (new Exception("Could not allocate ODBC Environment handle"));
                }
                //Ask Driver Manager to work with ODBC version 3
                sRet = SQLSetEnvAttr(henv, SQL_ATTR_ODBC_VERSION, (System.IntPtr)SQL_OV_ODBC3, 0);
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                {
                    throw (new Exception("Could not setup ODBC Environment handle"));
                }
                //Fetch First ODBC Data Source
                sRet = SQLDrivers(henv, SQL_FETCH_FIRST, sDSNBuffer, (short)sDSNBuffer.Capacity, ref sDSNLength,
                    sDriverAttrs, (short)sDriverAttrs.GetUpperBound(0), ref sDriverAttrLength);
                if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO && sRet != SQL_NO_DATA)
                {
                    throw (new Exception("Error getting ODBC Data Sources"));
                }
                else
                {
                    while (sRet == SQL_SUCCESS || sRet == SQL_SUCCESS_WITH_INFO)
                    {
                        OdbcDSN.DSNTypeFlag dsnType = GetDSNTypeFromDriverName(sDSNBuffer.ToString());
                        if ((flags & dsnType) != 0)
                        {
                            OdbcDriver drv = new OdbcDriver(sDSNBuffer.ToString());
                            drv.DSNType = dsnType;
                            int i = 0;
                            // The reported attribute length can exceed the buffer when the list
                            // was truncated, so parsing stops at the smaller of the two.
                            int attrLength = Math.Min(sDriverAttrLength, sDriverAttrs.Length);
                            //parse Driver Attributes string:
                            string memberName;
                            string memberValue;
                            // The attributes arrive as key=value strings, each ended by a zero
                            // byte. Each pass collects bytes up to the next zero, one char per
                            // byte, then splits the string at its first '='. For example,
                            // UsageCount=1, a zero, SQLLevel=1, a zero sets both drv["UsageCount"]
                            // and drv["SQLLevel"] to "1". A string with no '=', or with '=' as its
                            // first character, is skipped, and the loop increment steps over each
                            // ending zero.
                            for (; i < attrLength; i++)
                            {
                                StringBuilder strBld = new StringBuilder();
                                while (i < attrLength && sDriverAttrs[i] != 0)
                                {
                                    strBld.Append((char)(sDriverAttrs[i++]));
                                }
                                if (strBld.Length > 0)
                                {
                                    memberName = strBld.ToString();
                                    int indexOfEqual = memberName.IndexOf('=');
                                    if (indexOfEqual > 0)
                                    {
                                        memberValue = memberName.Substring(indexOfEqual + 1);
                                        memberName = memberName.Remove(indexOfEqual);
                                        drv[memberName] = memberValue;
                                    }
                                }
                            }
                            drivers.Add(drv);
                            // Stores the Driver entry from the ODBCINST.INI section named by
                            // drv.Name. If the entry is missing, an empty string is stored; the
                            // driver is already in the returned list when this value is set.
                            drv["Driver"] = SQLGetPrivateProfileString(drv.Name, "Driver", "", "ODBCINST.INI");
                        }

                        sRet = SQLDrivers(henv, SQL_FETCH_NEXT, sDSNBuffer, (short)sDSNBuffer.Capacity, ref sDSNLength,
                            sDriverAttrs, (short)sDriverAttrs.GetUpperBound(0), ref sDriverAttrLength);
                        if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO && sRet != SQL_NO_DATA)
                        {
                            throw (new Exception("Error getting ODBC Data Sources"));
                        }
                    }
                }
            }
            finally
            {
                //Free ODBC Environment Handle
                if (henv != System.IntPtr.Zero)
                {
                    sRet = SQLFreeHandle(SQL_HANDLE_ENV, henv);
                    if (sRet != SQL_SUCCESS && sRet != SQL_SUCCESS_WITH_INFO)
                    {
                        throw (new Exception("Could not free ODBC Environment handle"));
                    }
                }
            }
            return drivers;
        }

        /// <summary>
        /// Classifies by case-insensitive substring, testing ORACLE first, then ACCESS, then SQL
        /// SERVER or SQL NATIVE CLIENT, so a description containing both ORACLE and ACCESS counts
        /// as Oracle. Anything else is Other. Each result is a single flag, which the callers test
        /// against their masks.
        /// </summary>
        static OdbcDSN.DSNTypeFlag GetDSNTypeFromDriverName(string strDriverName)
        {
            string driverName = strDriverName.ToUpperInvariant();
            OdbcDSN.DSNTypeFlag result;
            if (driverName.IndexOf("ORACLE") >= 0)
            {
                result = OdbcDSN.DSNTypeFlag.Oracle;
            }
            else if (driverName.IndexOf("ACCESS") >= 0)
            {
                result = OdbcDSN.DSNTypeFlag.Access;
            }
            else if (driverName.IndexOf("SQL SERVER") >= 0 || driverName.IndexOf("SQL NATIVE CLIENT") >= 0)
            {
                result = OdbcDSN.DSNTypeFlag.SQLServer;
            }
            else
            {
                result = OdbcDSN.DSNTypeFlag.Other;
            }
            return result;
        }
    }
}
