/*
 * Builds SQL column lists and SELECT statements from a type's field-mapped properties, runs them
 * through the transaction context for a database key, and loads reader rows back into an object's
 * managed properties. GetFieldList and LoadData walk properties in the same order and skip the
 * same ones, so column i of the reader lines up with the i-th field-mapped property. Row limits
 * use TOP for non-Oracle providers and a rownum wrapper for Oracle.
 */
using Csla.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Csla.WORMapper.Util
{
    public static class FieldSetHelper
    {
        /// <summary>
        /// Joins the FieldName of each field-mapped property with commas, dropping the trailing
        /// comma; for example Id and Name give "Id,Name", and no mapped properties give an empty
        /// string.
        /// </summary>
        public static string GetFieldList(List<IPropertyInfo> properties)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IPropertyInfo prop in properties)
            {
                if (prop is IFieldMappedProperty)
                {
                    sb.Append(((IFieldMappedProperty)prop).FieldName);
                    sb.Append(',');
                }
            }
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }

        public static string GetFieldList(Type type)
        {
            return GetFieldList(Csla.Core.FieldManager.FieldDataManager.GetConsolidatedList(type));
        }

        public static string GetSelectClause(Type type)
        {
            return "SELECT " + GetFieldList(type);
        }

        /// <summary>
        /// The Oracle check always reads the "Base" provider, whatever databaseKey is passed. A
        /// PageSize of 0 or less means no row limit.
        /// </summary>
        public static IDataReader GetDataReader(Type objectType, string tables, string databaseKey, ObjectQueryCriteria criteria)
        {
            bool isOracleDBMS = DatabaseHelper.GetProvider("Base").IsOracleProvider;
            string SQLQuery = GetSelectClause(objectType);
            ObjectQueryCriteria queryCriteria = criteria;
            TransactionContext ctx = TransactionContext.GetTransactionContext(databaseKey);
            IDataReader rdr;

            if (queryCriteria.PageSize > 0 && !isOracleDBMS)
            {
              // Position 6 is just after "SELECT", so a page size of 10 turns "SELECT Id,Name"
              // into "SELECT TOP 10 Id,Name".
              SQLQuery = SQLQuery.Insert(6, string.Format(" TOP {0}", queryCriteria.PageSize));
            }

            string sqlStatement = SQLQuery + " FROM " + tables;
            if (!string.IsNullOrEmpty(queryCriteria.WhereClause))
              sqlStatement += " WHERE " + queryCriteria.WhereClause;
            
            if (!string.IsNullOrEmpty(queryCriteria.SortClause))
              sqlStatement += " ORDER BY " + queryCriteria.SortClause;

            // For Oracle the whole query, ORDER BY included, is wrapped, so rownum limits rows
            // after sorting: "SELECT * FROM (...) WHERE rownum <= 10".
            if (queryCriteria.PageSize > 0 & isOracleDBMS)
              sqlStatement = "SELECT * FROM (" + sqlStatement + ") WHERE rownum <= " + queryCriteria.PageSize;

            if (queryCriteria.Parameters == null)
              rdr = ctx.GetDataReader(sqlStatement);
            else
              rdr = ctx.GetDataReader(sqlStatement, queryCriteria.Parameters); 

            return rdr;
        }

        /// <summary>
        /// Scans from the end and returns the Ordinal of the last field-mapped property, or 0 if
        /// the list has none.
        /// </summary>
        public static int GetMaxOrdinal(IList<IPropertyInfo> list)
        {
            for (int i = list.Count - 1; i >= 0; i -= 1)
                if (list[i] is IFieldMappedProperty)
                    return ((IFieldMappedProperty)list[i]).Ordinal;
            return 0;
        }

        /// <summary>
        /// The reader column index advances only for field-mapped properties, so the reader's
        /// columns must follow GetFieldList order.
        /// </summary>
        public static void LoadData(IManageProperties ro, IDataReader dr)
        {
            List<IPropertyInfo> l = ro.GetManagedProperties();
            int i = 0;
            foreach (IPropertyInfo prop in l)
            {
                if (prop is IFieldMappedProperty)
                {
                  LoadProperty(ro, dr, i, prop);
                  i++;
                }
            }
        }

        public static void LoadProperty(IManageProperties ro, IDataReader dr, int i, IPropertyInfo p)
        {
            // A database null loads null into reference-type properties and the type's default
            // value into value types, for example 0 for an int.
            if (dr.IsDBNull(i))
            {
                if (!p.Type.IsValueType) ro.LoadProperty(p, (object)null);
                else
                    ro.LoadProperty(p, Activator.CreateInstance(p.Type));
            }
            else
            {
                object o = dr[i];
                // Non-null values are converted to the property's type before loading.
                ro.LoadProperty(p, Wilson.ORMapper.QueryHelper.ChangeType(o, p.Type));
            }
        }

        /// <summary>
        /// Short description built from the first three field-mapped property values,
        /// comma-separated; unmapped properties are skipped and not counted.
        /// </summary>
        public static string ToString(IManageProperties ro)
        {
            StringBuilder sb = new StringBuilder();
            List<IPropertyInfo> l = ro.GetManagedProperties();
            int cnt = 0;
            foreach (IPropertyInfo p in l)
            {
                if (p is IFieldMappedProperty)
                {
                    sb.Append(ro.ReadProperty(p));
                    sb.Append(',');
                    cnt++;
                }
                if (cnt >= 3) break;
            }
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
    }
}
