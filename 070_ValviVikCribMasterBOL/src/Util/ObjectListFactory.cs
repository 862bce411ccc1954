using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Lists and counts of a business type known only at run time (a grid's entity type, a
    /// lookup's table): each call goes to the type's own WORMapperBusinessBase&lt;T&gt; (or
    /// PagedEditableRootListBase&lt;T&gt;) method with the same filter, sort and parameters.
    /// </summary>
    public static class ObjectListFactory
    {
        /// <summary>
        /// A grid of more rows than this loads them page by page when server mode is enabled
        /// (appSettings ServerModeThreshold, 5000 when not set).
        /// </summary>
        public static int ServerModeThreshold
        {
            get { return ReadSetting("ServerModeThreshold", 5000); }
        }

        /// <summary>
        /// The most rows a grid asks for at once (appSettings MaximumRecordsToReturn, 10000 when
        /// not set).
        /// </summary>
        public static int MaximumRecordsToReturn
        {
            get { return ReadSetting("MaximumRecordsToReturn", 10000); }
        }

        private static int ReadSetting(string name, int defaultValue)
        {
            int value;
            return int.TryParse(ConfigurationManager.AppSettings[name], out value) && value > 0 ? value : defaultValue;
        }

        #region Lookup lists

        public static ObjectList GetLookupList(Type objectType, string whereClause)
        {
            return GetLookupList(objectType, whereClause, string.Empty);
        }

        public static ObjectList GetLookupList(Type objectType, SQLFilterBuilder filter)
        {
            return GetLookupList(objectType, filter, string.Empty);
        }

        public static ObjectList GetLookupList(Type objectType, SQLFilterBuilder filter, string sortClause)
        {
            return GetLookupList(objectType, filter.GetFilterString(), sortClause, filter.Parameters);
        }

        /// <summary>
        /// The objects the filter selects, in the sort's order, as a read-only list.
        /// </summary>
        public static ObjectList GetLookupList(Type objectType, string whereClause, string sortClause, params object[] parameters)
        {
            IEnumerable items = (IEnumerable)Call(typeof(WORMapperBusinessBase<>), objectType, "GetReadOnlyList",
                new[] { typeof(string), typeof(string), typeof(object[]) }, whereClause ?? string.Empty, sortClause ?? string.Empty, parameters);
            Type listType = typeof(ObjectList<>).MakeGenericType(objectType);
            return (ObjectList)Activator.CreateInstance(listType, items);
        }

        /// <summary>
        /// The name-value list (Key, Value pairs) of the data layer named listName, e.g.
        /// "TransTypeList", from its class's own static GetList.
        /// </summary>
        public static IList GetNameValueList(string listName)
        {
            Type listType = typeof(ValviVik.CribMaster.Data.NameValueLists.TransTypeList).Assembly
                .GetType("ValviVik.CribMaster.Data.NameValueLists." + listName, true);
            MethodInfo getList = listType.GetMethod("GetList", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, null, Type.EmptyTypes, null);
            if (getList == null)
            {
                throw new MissingMethodException(listType.FullName, "GetList");
            }
            return (IList)getList.Invoke(null, null);
        }

        #endregion

        #region Grid lists

        /// <summary>
        /// The objects the filter selects as an editable list (a grid that saves its rows).
        /// </summary>
        public static IList GetEditableRootList(Type objectType, string whereClause, string sortClause, params object[] parameters)
        {
            return (IList)Call(typeof(WORMapperBusinessBase<>), objectType, "GetEditableRootList",
                new[] { typeof(string), typeof(string), typeof(object[]) }, whereClause ?? string.Empty, sortClause ?? string.Empty, parameters);
        }

        /// <summary>The rows of a table (by its table name) that the filter selects, as an editable list.</summary>
        public static IList GetEditableRootList(string tableName, string whereClause)
        {
            return GetEditableRootList(Csla.WORMapper.DataHelper.Global.GetEntityType(tableName), whereClause, string.Empty);
        }

        public static IList GetPagedEditableRootList(Type objectType, string whereClause)
        {
            return GetPagedEditableRootList(objectType, whereClause, string.Empty);
        }

        /// <summary>
        /// The objects the filter selects as an editable list that reads its rows page by page.
        /// </summary>
        public static IList GetPagedEditableRootList(Type objectType, string whereClause, string sortClause, params object[] parameters)
        {
            return (IList)Call(typeof(PagedEditableRootListBase<>), objectType, "Get",
                new[] { typeof(string), typeof(string), typeof(object[]) }, whereClause ?? string.Empty, sortClause ?? string.Empty, parameters);
        }

        /// <summary>
        /// One page (pageIndex from 1) of the objects the filter selects, read-only.
        /// </summary>
        public static IList GetReadOnlyList(Type objectType, string whereClause, string sortClause, int pageSize, int pageIndex, params object[] parameters)
        {
            return (IList)Call(typeof(WORMapperBusinessBase<>), objectType, "GetReadOnlyList",
                new[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(object[]) },
                whereClause ?? string.Empty, sortClause ?? string.Empty, pageSize, pageIndex, parameters);
        }

        public static bool ServerModeRecommended(Type objectType, string whereClause)
        {
            return ServerModeRecommended(objectType, whereClause, ServerModeThreshold);
        }

        public static bool ServerModeRecommended(Type objectType, SQLFilterBuilder filter)
        {
            return ServerModeRecommended(objectType, filter.GetFilterString(), ServerModeThreshold, filter.Parameters);
        }

        /// <summary>
        /// Grids load page by page when server mode is enabled (ContextHelper.EnableGridServerMode)
        /// and the filter selects more rows than the threshold.
        /// </summary>
        public static bool ServerModeRecommended(Type objectType, string whereClause, int threshold, params object[] parameters)
        {
            if (!ContextHelper.EnableGridServerMode)
                return false;
            return CountRecords(objectType, whereClause, parameters) > threshold;
        }

        #endregion

        #region Counts

        public static int CountRecordsByType(Type objectType)
        {
            return CountRecords(objectType, string.Empty, null);
        }

        public static int CountRecordsByType(Type objectType, ObjectQueryCriteria criteria)
        {
            return (int)Call(typeof(WORMapperBusinessBase<>), objectType, "Count", new[] { typeof(ObjectQueryCriteria) }, criteria);
        }

        private static int CountRecords(Type objectType, string whereClause, object[] parameters)
        {
            return (int)Call(typeof(WORMapperBusinessBase<>), objectType, "Count",
                new[] { typeof(string), typeof(object[]) }, whereClause ?? string.Empty, parameters ?? new object[0]);
        }

        /// <summary>
        /// The rows of the type, counted at most once a minute (InMemoryCache).
        /// </summary>
        public static int GetCachedCount(Type objectType)
        {
            return (int)InMemoryCache.Global.GetOrSet<object>("ObjectListFactory.Count." + objectType.FullName, () => CountRecordsByType(objectType));
        }

        #endregion

        /// <summary>
        /// The sort a list of the type takes when none is given; null when it names none.
        /// </summary>
        public static DefaultSortAttribute GetDefaultSortOrderAttribute(Type objectType)
        {
            return (DefaultSortAttribute)Attribute.GetCustomAttribute(objectType, typeof(DefaultSortAttribute), true);
        }

        private static object Call(Type genericBase, Type objectType, string name, Type[] signature, params object[] args)
        {
            MethodInfo method = genericBase.MakeGenericType(objectType).GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, signature, null);
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
