using System;
using System.Collections.Generic;
using System.Data;

using Wilson.ORMapper.Internals;
using ValviVik.CribMaster.Util;

using Csla;
using Csla.Serialization;
using Csla.Core;
using Csla.Core.FieldManager;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// A read-only object filled from a data reader; T must be the deriving class so each set gets
    /// its own static values.
    /// </summary>
    [Serializable()]
    public class FieldSet<T> : ReadOnlyBase<T> where T : FieldSet<T>
    {
        #region Static Methods

        /// <summary>
        /// Gets or set the table specificaiton used to get the reader for this object
        /// </summary>
        /// <value></value>
        public static string TableSpecification
        {
            // Reading this may first build the field list for T, which is expected to set the
            // table specification.
            get
            {
                // Collect the fields if they have not been collected yet.
                if (string.IsNullOrEmpty(FieldSet<T>._TableSpecification))
                {
                    // This is the flow when accessing this information for the first time in an application.
                    FieldDataManager.GetConsolidatedList(typeof(T));
                }

                return FieldSet<T>._TableSpecification;
            }
            protected set
            {
                FieldSet<T>._TableSpecification = value;
            }
        }
        /// <summary>
        /// Static per closed generic type, so each FieldSet type keeps its own value.
        /// </summary>
        private static string _TableSpecification;

        public static string DatabaseKey
        {
            get { return FieldSet<T>._DatabaseKey; }
            protected set { FieldSet<T>._DatabaseKey = value; }
        }

        /// <summary>
        /// Used when a derived set does not set its own key.
        /// </summary>
        private static string _DatabaseKey = "Base";

        /// <summary>
        /// Registers the property.
        /// </summary>
        /// <typeparam name="P"></typeparam>
        /// <param name="info">The info.</param>
        /// <returns></returns>
        protected static FieldMappedProperty<P> RegisterProperty<P>(FieldMappedProperty<P> info)
        {
            // Record the position of this property within the FieldSet.
            info.Ordinal = ++FieldSet<T>._nOrdinal;

            // Return PropertyInfo object
            return (FieldMappedProperty<P>)ReadOnlyBase<T>.RegisterProperty<P>(typeof(T), info);
        }
        /// <summary>
        /// Shared by all properties of one T; ordinals start at 1 in registration order and keep
        /// growing if registration is repeated.
        /// </summary>
        private static int _nOrdinal = 0;

        /// <summary>
        /// Creates the specified dr.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns></returns>
        internal static T Create(IDataReader dr)
        {
            // Create a method to generically populate a method
            T obj = Activator.CreateInstance<T>();

            // Get the incoming information.
            FieldSetHelper.LoadData(obj, dr);

            // Return the newly created object.
            return obj;
        }

        #endregion

        #region List Interface

        /// <summary>
        /// Gets a field set list.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public static FieldSetList<T> GetList(string filter)
        {
            // By default do not sort
            return GetList(filter, string.Empty);
        }

        /// <summary>
        /// Gets a field set list.
        /// </summary>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="sortClause">The sort clause.</param>
        /// <returns></returns>
        public static FieldSetList<T> GetList(string whereClause, string sortClause)
        {
            return FieldSetList<T>.Get(new FieldSetList<T>.Criteria(whereClause, sortClause));
        }

        /// <summary>
        /// Gets a field set list.
        /// </summary>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="sortClause">The sort clause.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static FieldSetList<T> GetList(string whereClause, string sortClause, params object[] parameters)
        {
            // Parameters are set on the criteria after construction; null means no parameters.
            return FieldSetList<T>.Get(new FieldSetList<T>.Criteria(whereClause, sortClause) { Parameters = parameters });
        }

        /// <summary>
        /// Gets a field set list.
        /// </summary>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="sortClause">The sort clause.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public static FieldSetList<T> GetList(string whereClause, string sortClause, int pageSize, int pageIndex, params object[] parameters)
        {
            return FieldSetList<T>.Get(new FieldSetList<T>.Criteria(whereClause, sortClause, pageSize, pageIndex) { Parameters = parameters });
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The text comes from the loaded field values.
            return FieldSetHelper.ToString(this);
        }
        #endregion
    }
}
