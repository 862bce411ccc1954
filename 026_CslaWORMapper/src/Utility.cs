using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

using ValviVik.CribMaster.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;

using Csla.WORMapper.Util;
using Csla.WORMapper.Util.Schema;

namespace Csla.WORMapper
{
    /// <summary>
    /// /// Contains all static methods used by the PrireZa framework application.
    /// </summary>
    public static class Utility
    {

        #region Member Variables

        private static string _keyCharacterSet;

        #region Private Variables
        private const string _code39CharacterSet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/.-+$%";
        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Gets the character set that is allowed for barcode encoding ('A'-'Z', '0'-'9', '.', '-', '$', '/','+', '%')
        /// </summary>
        public static string Code39CharacterSet
        {
            get { return _code39CharacterSet; }
        }
        /// <summary>
        /// Gets or sets the character set allowed for key generation. By default this means the same set as for Code39.
        /// </summary>
        public static string KeyCharacterSet
        {
            get
            {
                if (string.IsNullOrEmpty(_keyCharacterSet))
                {
                    _keyCharacterSet = Code39CharacterSet;
                }
                return _keyCharacterSet;
            }
            set
            {
                _keyCharacterSet = value;
            }
        }

        #endregion // Properties
        #region Validation Methods

        /// <summary>
        /// Verifies that the candidate string does not contain characters that are invalid for key values.
        /// </summary>
        /// <param name="candidate"></param>
        /// <returns></returns>
        public static bool MatchesKeyCharacterSet(string candidate)
        {
            return StringUtility.IndexOfFirstNotIn(candidate, KeyCharacterSet) < 0;
        }

        #endregion // Validation Methods

        #region As String Methods

        /// <summary>
        /// Gathers the key out from an array or retrieves it directly into a string value.
        /// </summary>
        /// <param name="key">key as a string or array</param>
        /// <returns>string value of key</returns>
        public static string GetKeyString(object key)
        {
            if (key is object[])
                return (((object[])key)[0]).ToString();
            return key.ToString();
        }
        #endregion

        #region EqualOneValue
        /// <summary>
        /// Check to see if left and right values are equal. If both are DBNull then return true;
        /// otherwise, using the first one's Equals method to compare the second value.
        /// Note, to use this with CBO objects, you must compare the Properties and not the Fields.
        /// e.g. EqualOneValue(object1.Name, object2.Name).
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool EqualOneValue(object left, object right)
        {
            if (left == null || right == null)
            {
                return left == null && right == null;
            }

            return left.Equals(right);
        }
        #endregion // EqualOneValue

        #region Expand Tokens

        /// <summary>
        /// Replaces certain replacement tokens with today's date in a string.
        /// </summary>
        /// <param name="FileName">File name to replace the dates.</param>
        /// <returns>The given string file name with the date tokens replaced.</returns>
        public static string ExpandDateTimeTokens(string FileName)
        {
            StringBuilder sb = new StringBuilder(FileName);

            if (sb.ToString().IndexOf("$DT$") > -1)
                sb.Replace("$DT$", DateTimeHelper.CurrentTime.ToString("yyyyMMddHHmmss"));

            if (sb.ToString().IndexOf("$D$") > -1)
                sb.Replace("$D$", DateTimeHelper.CurrentDate.ToString("yyyyMMdd"));

            if (sb.ToString().IndexOf("$T$") > -1)
                sb.Replace("$T$", DateTimeHelper.CurrentTime.ToString("HHmmss"));

            if (sb.ToString().IndexOf("$GUID$") > -1)
                sb.Replace("$GUID$", Guid.NewGuid().ToString());

            return sb.ToString();

        }

        #endregion // Expand Tokens

        #region Database Helper Functions

        #region TrimAndAppendToFitDatabaseField()
        /// <summary>
        /// Trims the 'value' from the end, to make room for what is in the 'append' parameter
        /// based on the maximum size of the given database field.
        /// </summary>
        /// <param name="t">Type of the PrireZa entity we are working with in a field.</param>
        /// <param name="value">Starting value to build upon.</param>
        /// <param name="fieldname">The field in the database to use to determine the max size.</param>
        /// <param name="append">Any leading spaces will be removed prior to the rope.</param>
        /// <returns></returns>
        public static string TrimAndAppendToFitDatabaseField(Type t, string value, string fieldname, string append)
        {
            //if the value is empty, we have to confirm there isn't too many spaces in the append
            if (string.IsNullOrEmpty(value))
            {
                return TrimToFitDatabaseField(t, append.TrimStart(' '), fieldname);
            }

            //if we're empty in the append, we have to confirm there isn't too many spaces in the value
            if (string.IsNullOrEmpty(append))
            {
                return TrimToFitDatabaseField(t, value, fieldname);
            }

            //get the column size
            int maxsize = DatabaseHelper.GetColumnSize(t, fieldname);

            //see if the strings are over max size
            if (value.Length + append.Length > maxsize)
            {
                //get the amount of characters to keep
                int keepamount = value.Length - ((value.Length + append.Length) - maxsize);

                //if the amount to keep is less than 1, then lop off from the append beginning
                if (keepamount <= 0)
                {
                    return TrimToFitDatabaseField(t, append.TrimStart(' '), fieldname);
                }
                else //cut from the end
                {
                    return value.Remove(keepamount) + append;
                }
            }

            return value + append;
        }

        #endregion

        #region TrimToFitDatabaseField()
        /// <summary>
        /// Returns a trimmed value from the right side to match the maximum size of the database field.
        /// </summary>
        /// <param name="t">Type of the PrireZa entity we are working with in a field.</param>
        /// <param name="value">Value to trim.</param>
        /// <param name="fieldname">The field in the database to use to determine the max size.</param>
        /// <returns></returns>
        public static string TrimToFitDatabaseField(Type t, string value, string fieldname)
        {
            //get the column size
            int maxsize = DatabaseHelper.GetColumnSize(t, fieldname);

            if (String.IsNullOrEmpty(value) == false && value.Length > maxsize)
            {
                return value.Remove(maxsize);
            }

            return value;
        }

        #endregion

        #endregion

        #region Archiving Code

        #region Map()
        /// <summary>
        /// Maps the two objects of the same type.
        /// </summary>
        /// <param name="source">Source object to copy information from.</param>
        /// <param name="target">Target object to copy information to.</param>
        /// <param name="ignoreList">List of Fields and/or Properties to ignore during mapping.</param>
        public static void Map(object source, object target, params string[] ignoreList)
        {
            List<string> ignore = new List<string>(ignoreList);

            foreach (DataColumnInfo ci in DatabaseHelper.GetColumnInfoCollection(source.GetType()).Columns)
            {
                if (ignore.Contains(ci.MappedPropertyName) || ignore.Contains(ci.MappedFieldName))
                {
                    //skip the field for mapping
                }
                else
                {
                    PropertyInfo pi = source.GetType().GetProperty(ci.MappedPropertyName);
                    if (pi != null)
                    {
                        pi.SetValue(target, pi.GetValue(source, null), null);
                    }
                }
            }
        }

        #endregion // Map

        #endregion // Archiving Code

        #region Key Filters

        /// <summary>
        /// Supports the IN clauses by breaking up the selection criteria into SQL-statement-acceptable number of criteria values.
        /// </summary>
        /// <param name="valueList">Array of key values.</param>
        /// <param name="filterField">Field the key values are matched against.</param>
        /// <param name="batchSize">Size of the batches to break the query into.</param>
        /// <returns>Enumeration of filters which can be combined to get all the desired records</returns>
        public static IEnumerable<SQLFilterBuilder> EnumerateKeyFilters(IEnumerable valueList, string filterField, int batchSize)
        {
            int counter = 0;
            SQLFilterBuilder filter = new SQLFilterBuilder(filterField + @" IN (");
            foreach (object value in valueList)
            {
                filter.AppendFormat("{0},", value.ToString());
                if (++counter == batchSize)
                {
                    filter.Remove(filter.Length - 1, 1);
                    filter.Append(@")");
                    yield return filter;
                    filter = new SQLFilterBuilder(filterField + @" IN (");
                    counter = 0;
                }
            }
            if (counter > 0)
            {
                filter.Remove(filter.Length - 1, 1);
                filter.Append(@")");
                yield return filter;
            }
        }
        #endregion
    }
}
