/*
 * Read-only CSLA list of FieldSet items fetched through the data portal: Get passes a Criteria to
 * DataPortal.Fetch, whose fetch opens a reader built by FieldSetHelper from the field set's table
 * specification and database key, and adds one item per row.
 */
using System;
using System.Data;

namespace Csla.WORMapper.Util
{
    [Serializable()]
    public class FieldSetList<T> : ReadOnlyListBase<FieldSetList<T>, T> where T: FieldSet<T>
    {
        [Serializable()]
        public class Criteria : ObjectQueryCriteria
        {
          public Criteria(string whereClause, string sortClause)
            :base(whereClause, sortClause) { }

          public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex)
            :base(whereClause, sortClause, pageSize, pageIndex) { }
          
          public Criteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts)
            :base(whereClause, sortClause, pageSize, pageIndex, skipCounts) { }

          /// <summary>
          /// Copies paging, sorting and skip-counts settings through the base constructor and then
          /// carries over the query parameters as well.
          /// </summary>
          public Criteria(ObjectQueryCriteria source)
            :base(source.WhereClause, source.SortClause, source.PageSize, source.PageIndex, source.SkipCounts)
          {
            Parameters = source.Parameters;
          }
          /// <summary>
          /// Ties the criteria to T so the data portal knows which object type it targets.
          /// </summary>
          public override Type DataObjectType
          {
              get { return typeof(T); }
          }
        }

        /// <summary>
        /// Criteria of any other type are ignored and the list stays empty.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            if (criteria is Criteria)
            {
                using (IDataReader dr = GetDataReader((Criteria)criteria))
                {
                    LoadDataReader(dr);
                }
            }
        }

        public static IDataReader GetDataReader(Criteria criteria)
        {
            return FieldSetHelper.GetDataReader(typeof(T), FieldSet<T>.TableSpecification, FieldSet<T>.DatabaseKey, criteria);
        }

        private void LoadDataReader(IDataReader dr)
        {
            try
            {
                // The list is made writable only while rows are added; the finally block restores
                // read-only even if reading or item creation throws.
                this.IsReadOnly = false;
                while (dr.Read())
                {
                    T so = FieldSet<T>.Create(dr);
                    this.Add(so);
                }
            }
            finally
            {
                this.IsReadOnly = true;
            }
        }

        public static FieldSetList<T> Get(Criteria listCriteria)
        {
            return DataPortal.Fetch<FieldSetList<T>>(listCriteria);
        }
    }
}
