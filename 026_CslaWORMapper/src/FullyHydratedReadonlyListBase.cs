/*
 * Fetches a page of C objects and then fills in their related objects with extra queries.
 * DataPortal_Fetch loads the parents through the base class and then calls PopulateChildLists. For
 * each registered WORMapperBusinessListBase<> property with a referential rule, PopulateChildLists
 * fetches children through another FullyHydratedReadonlyListBase and attaches them with
 * ChildListMerger. Back in DataPortal_Fetch, each DependencyPropertyInfo<,> property whose type is
 * listed in the criteria is loaded with one query and matched to parents one by one. Every child
 * query's filter is an IN sub-select built from the parent query's where clause and paging, so
 * only children of the current page come back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Csla;
using System.Reflection.Emit;

using Csla.Core;

using Csla.Core.FieldManager;
using ValviVik.CribMaster.Util;
using Csla.WORMapper.Util;

namespace Csla.WORMapper
{
    /// <summary>
    /// Read-only list of C whose fetch also hydrates child lists and dependency properties. Nested
    /// fetches pass down the criteria's type list without C, so the same type is not hydrated again
    /// from the child side.
    /// </summary>
    public class FullyHydratedReadonlyListBase<C> : WORMapperReadOnlyListBase<C>
        where C : WORMapperBusinessBase<C>
    {
        #region System.Collections.Generic merge engines

        /// <summary>
        /// Matches each parent to at most one child by comparing the upper-cased text of the
        /// parent's _parentField with the child's _childField, and stores the child in _property.
        /// Both sides are sorted by the same key that Compare uses, so the merge engine can walk
        /// them together.
        /// </summary>
        private class ChildObjectMerger :
            SimpleMergeEngine<C, BusinessBase>
        {
            private IEnumerable<C> _lefty;
            private IEnumerable<BusinessBase> _righty;
            private string _parentField;
            private string _childField;
            private IPropertyInfo _property;

            public ChildObjectMerger(
                IEnumerable<C> parent,
                IEnumerable<BusinessBase> children,
                string parentField,
                string childField,
                IPropertyInfo property)
            {
                _lefty = parent;
                _righty = children;
                _parentField = parentField;
                _childField = childField;
                _property = property;
            }

            protected override IEnumerable<C> GetLeftList()
            {
                // Items with a null key are dropped, because ToString on a null key would throw
                // and such items could never match anyway.
                return _lefty
                    .Where(
                        c => ReflectHelper.GetPropertyValue(c, _parentField) != null)
                    .OrderBy(c => ReflectHelper.GetPropertyValue(c, _parentField).ToString().ToUpper());
            }

            protected override IEnumerable<BusinessBase> GetRightList()
            {
                return _righty
                    .Where(
                        r => ReflectHelper.GetPropertyValue(r, _childField) != null)
                    .OrderBy(r => ReflectHelper.GetPropertyValue(r, _childField).ToString().ToUpper());
            }


            /// <summary>
            /// The plain String.Compare overload orders strings the same way as the OrderBy calls
            /// above. Without that, the merge walk would skip matches.
            /// </summary>
            protected override int Compare(C leftItem, BusinessBase rightItem)
            {
                return String.Compare(
                    ReflectHelper.GetPropertyValue(leftItem,
                        _parentField).ToString().ToUpper(),

                    ReflectHelper.GetPropertyValue(rightItem,
                        _childField).ToString().ToUpper());
            }

            protected override
            ListMergeEngine<C, BusinessBase>.AdvanceFlag MatchedItem
            (C leftItem, BusinessBase rightItem)
            {
                // Attaches the matched child to the parent before the base class decides how to
                // advance.
                leftItem.FieldManager.SetFieldData(_property, rightItem);

                return base.MatchedItem(leftItem, rightItem);
            }
        }


        /// <summary>
        /// Matches each parent's primary key to a group of children that share a foreign key value,
        /// and stores them as a new child list. Parents with no group get an empty list.
        /// </summary>
        private class ChildListMerger :
            SimpleMergeEngine<C, IGrouping<string, BusinessBase>>
        {
            private FullyHydratedReadonlyListBase<C> _leftList;
            private IEnumerable<IGrouping<string, BusinessBase>> _rightList;
            private ReferentialIntegrityRule _rule;
            private IPropertyInfo _childListProperty;

            public ChildListMerger(
                FullyHydratedReadonlyListBase<C> leftList,
                IList rightList,
                ReferentialIntegrityRule rule,
                IPropertyInfo childListProperty)
            {
                _leftList = leftList;
                // Children are grouped by the upper-cased text of the rule's first foreign column.
                // For example, children with keys "ab1" and "AB1" both fall into group "AB1",
                // which matches a parent whose primary key is "ab1".
                _rightList = rightList.Cast<BusinessBase>().GroupBy(bb =>
                        ReflectHelper.GetPropertyValue(bb,
                            rule.FirstForeignColumnName).ToString().ToUpper());
                _rule = rule;
                _childListProperty = childListProperty;
            }

            /// <summary>
            /// Compares a parent's upper-cased primary key with the group key, which was
            /// upper-cased when grouping. Case differences therefore never break a match.
            /// </summary>
            protected override int Compare(C leftItem, IGrouping<string, BusinessBase> rightItem)
            {
                return string.Compare(
                    leftItem.GetPrimaryKeyValue().ToString().ToUpper(), rightItem.Key);
            }

            protected override IEnumerable<C> GetLeftList()
            {
                // Parents are re-sorted by the same key used in Compare. The list's own fetch
                // order is not relied on.
                return _leftList.OrderBy(l => l.GetPrimaryKeyValue().ToString().ToUpper());
            }

            protected override IEnumerable<IGrouping<string, BusinessBase>> GetRightList()
            {
                return _rightList.OrderBy(r => r.Key);
            }

            protected override
            ListMergeEngine<C, IGrouping<string, BusinessBase>>.AdvanceFlag MatchedItem
            (C leftItem, IGrouping<string, BusinessBase> rightItem)
            {
                // A new list comes from the child list type's static parameterless Create method,
                // so each parent owns its own list. The as-cast gives null if Create returns
                // something that is not an IList.
                var childList = _childListProperty.Type.GetMethod("Create").Invoke(null, new object[] { }) as IList;

                foreach (var m in rightItem)
                    childList.Add(m);

                leftItem.FieldManager.SetFieldData(_childListProperty, childList);

                return base.MatchedItem(leftItem, rightItem);
            }

            protected override
            ListMergeEngine<C, IGrouping<string, BusinessBase>>.AdvanceFlag UnmatchedLeftItem(C leftItem)
            {
                // Parents without children still get an empty list, so the field is always set
                // after a fetch with this rule.
                var childList = _childListProperty.Type.GetMethod("Create").Invoke(null, new object[] { }) as IList;
                leftItem.FieldManager.SetFieldData(_childListProperty, childList);
                return base.UnmatchedLeftItem(leftItem);
            }
        }

        #endregion System.Collections.Generic merge engines

        /// <summary>
        /// Loads the parents, then hydrates child lists, then dependency properties. Child queries
        /// reuse the same criteria, so they cover the same page of parents.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);

            // With no parents there is nothing to hydrate, and the First call below would throw on
            // an empty list.
            if (this.Count == 0)
                return;

            // rc is null when the criteria is not a Criteria. The dependency-property branch below
            // then does nothing.
            var rc = criteria as Criteria;

            // The key column name is read from the first parent and used for all of them.
            var keyColumn =
                this.Select(t => t.GetPrimaryKey()).First();

            var props = new FieldDataManager(typeof(C)).GetRegisteredProperties();

            // Reads C's static non-public RefIntRulesManager property. The lookup ignores case and
            // searches base types too. The rules it holds tell which foreign tables refer to C.
            ReferentialIntegrityRulesManager refRulesMgr =
                    typeof(C)
                    .GetProperty("RefIntRulesManager", BindingFlags.Static | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic | BindingFlags.IgnoreCase)
                    .GetValue(null) as ReferentialIntegrityRulesManager;

            if (props != null)
            {
                this.PopulateChildLists(rc, keyColumn, props, refRulesMgr);

                // Picks only properties whose property-info object is a closed
                // DependencyPropertyInfo<,>, since its type arguments are needed to call
                // SetDependencyPropertyEx.
                foreach (var prop in
                    props
                    .Where(p => p.GetType().IsGenericType)
                    .Where(p => p.GetType().GetGenericTypeDefinition() == typeof(DependencyPropertyInfo<,>))
                    )
                {
                    var childType = prop.Type;

                    // Unlike child lists, a dependency property is loaded only when its type is
                    // named explicitly in ChildTypesToPopulate.
                    if (rc != null && rc.ChildTypesToPopulate != null && rc.ChildTypesToPopulate.Contains(childType))
                    {
                        var childKeyField =
                            prop.GetType().GetProperty("KeyField").GetValue(prop) as string;

                        if (!String.IsNullOrEmpty(childKeyField))
                        {
                            // The child type's public static PrimaryKey property gives the column
                            // that the parent's key field must equal.
                            PropertyInfo pk =
                                childType.GetProperty("PrimaryKey", BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.Static);

                            var childKey = pk.GetValue(null) as string;

                            // Builds a filter that selects children whose key is among the
                            // parents' key-field values for the current page.
                            var clause = GetChildPropertyClause(typeof(C).Name, rc, childType, childKeyField, childKey);

                            // One call to the child type's static GetFullyHydratedReadOnlyList
                            // loads every candidate child. C is removed from the type list so the
                            // children do not load C again.
                            var items =
                            (IList)childType.InvokeMember(
                                "GetFullyHydratedReadOnlyList",
                                    BindingFlags.InvokeMethod | BindingFlags.FlattenHierarchy | BindingFlags.Static | BindingFlags.Public,
                                    null, null,
                                new object[]
                                {
                                    clause.GetFilterString(),
                                    "",
                                    rc.ChildTypesToPopulate.Except(new Type[]{ typeof(C)}).ToList(),
                                    -1,
                                    1,
                                    clause.Parameters
                                }
                            );

                            // Each parent searches the full child list, so the cost grows with
                            // parents times children. Parents with a null key field are left
                            // untouched.
                            foreach (var t in this)
                            {
                                object matchingVal = ReflectHelper.GetPropertyValue(t, childKeyField);

                                if (matchingVal != null)
                                {
                                    // String keys match without regard to case, using the
                                    // invariant culture. Other keys use object.Equals on the boxed
                                    // values, so a boxed int 5 does not equal a boxed long 5. The
                                    // first match wins, and child is null when nothing matches.
                                    var child =
                                        items
                                        .Cast<BusinessBase>()
                                        .Select(
                                            m => new { m, field = ReflectHelper.GetPropertyValue(m, childKey) }
                                            )
                                        .Where(a => a.field != null)
                                        .Where(a =>
                                            matchingVal is string ?
                                            string.Equals(
                                                (string)a.field,
                                                (matchingVal as string),
                                                StringComparison.InvariantCultureIgnoreCase
                                            )
                                            :
                                            object.Equals(matchingVal, a.field))
                                        .Select(a => a.m)
                                        .FirstOrDefault();

                                    // SetDependencyPropertyEx is closed over the property-info's
                                    // own generic arguments and invoked on the parent with the
                                    // property and the child, which may be null.
                                    typeof(WORMapperBusinessBase<C>)
                                    .GetMethod("SetDependencyPropertyEx", BindingFlags.NonPublic | BindingFlags.Instance)
                                    .MakeGenericMethod(prop.GetType().GetGenericArguments())
                                    .Invoke(
                                        t, 
                                        new object[] {
                                            prop,
                                            child
                                        });

                                    // Records the parent's key value on the field data, whether or
                                    // not a child was found.
                                    ReflectHelper.SetPropertyValue(t.FieldManager.GetFieldData(prop), "KeyValue", matchingVal);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Generic updates to convert hard-coded "TOP x" to Oracle-compatible methodology
        private static bool isOracle = DatabaseHelper.GetProvider("Base").IsOracleProvider;

        /// <summary>
        /// For each registered property typed WORMapperBusinessListBase&lt;T&gt;, fetches the
        /// matching children through FullyHydratedReadonlyListBase of the rule's foreign type. It
        /// then merges them onto the parents of this list.
        /// </summary>
        private void PopulateChildLists(
            Criteria rc, string keyColumn, List<IPropertyInfo> props,
            ReferentialIntegrityRulesManager refRulesMgr)
        {
            // The filtered properties are copied into a list before the loop, so the query is
            // evaluated once.
            foreach (
                var prop in
                    new List<IPropertyInfo>(
                    props
                    .Where(p => p.Type.IsGenericType)
                    .Where(p => p.Type.GetGenericTypeDefinition() == typeof(WORMapperBusinessListBase<>))
                    )
                )
            {
                var type = prop.Type.GetGenericArguments()[0];

                // With no criteria, or with a null or empty type list, every child list is
                // populated. Otherwise only the listed element types are.
                if (rc == null || rc.ChildTypesToPopulate == null || rc.ChildTypesToPopulate.Count <= 0 ||
                    rc.ChildTypesToPopulate.Contains(type))
                {
                    // Only the first rule for the foreign table is used. Without a rule, the child
                    // list is left unset.
                    var rule = refRulesMgr.GetRulesForForeignTable(type.Name).
                        FirstOrDefault();

                    if (rule != null)
                    {
                        SQLFilterBuilder clause = GetChildListClause(rule, keyColumn, rc);

                        // The child list type is closed over the rule's foreign type. Its Criteria
                        // type is the nested generic Criteria of that list type's base class,
                        // closed over the element type.
                        var childListType = typeof(FullyHydratedReadonlyListBase<>).MakeGenericType(rule.ForeignType);

                        var genericCriteria = childListType.BaseType.GetNestedType("Criteria")
                                .MakeGenericType(type);

                        var critObj = Activator.CreateInstance(
                            //First parameter is criteria that refers to child table views
                            genericCriteria,
                            new object[] {
                                clause
                            }
                        );

                        //Second parameter (optional) is a list of child object types to include in hydration
                        ReflectHelper.SetPropertyValue(
                            critObj,
                            "ChildTypesToPopulate",
                            rc.ChildTypesToPopulate == null ? null : rc.ChildTypesToPopulate.Except(new Type[] { typeof(C) }).ToList()
                            );

                        // Calling the static Get runs DataPortal_Fetch on the child list type. The
                        // children's own children are then hydrated too, with C excluded from the
                        // type list.
                        var list =
                            childListType.GetMethod("Get",
                                new Type[] { typeof(ObjectQueryCriteria) })
                            .Invoke(null, new object[] { critObj }) as IList;

                        var merger = new ChildListMerger(this, list, rule, prop);

                        // The merge attaches each group of children to the parent with the
                        // matching primary key.
                        merger.DoMerge();
                    }
                }
            }
        }

        /// <summary>
        /// Builds "childType.childKey IN (SELECT keyField FROM parent tables WHERE ...)" limited to
        /// the current page. Example without Oracle, PageSize 10, PageIndex 3: the sub-select
        /// starts with TOP 10 and adds "parentTable.keyField NOT IN(SELECT TOP 20 keyField FROM
        /// parentTable ...)". That skips the 20 keys of pages 1 and 2.
        /// </summary>
        private static SQLFilterBuilder GetChildPropertyClause(
            string parentTable, Criteria criteria, Type childType, string keyField, string childKey)
        {
            var builder = new SQLFilterBuilder(childType.Name + "." + childKey + " IN (SELECT ");

            // Outside Oracle the page size is applied with TOP. Oracle gets a rownum condition
            // near the end instead.
            if (!isOracle)
            {
                if (criteria.PageSize > 0)
                {
                    builder.Append(" TOP " + criteria.PageSize.ToString() + " ");
                }
                else
                {
                    builder.Append(" ");
                }
            }

            builder.Append(keyField + " FROM " +
                WORMapperBusinessBase<C>.DefaultObjectSpace.Context.Mappings.Commands(typeof(C)).GetTableNames() +
                " WHERE ");

            if (!String.IsNullOrEmpty(criteria.WhereClause))
            {
                // The where clause is wrapped in parentheses so that any OR inside it cannot
                // combine with the AND conditions that follow.
                builder.AppendFormat(" ( " + criteria.WhereClause + ") ", criteria.Parameters);
            }

            if (String.IsNullOrEmpty(criteria.WhereClause))
            {
                // Without a where clause, "1=1" keeps WHERE valid so that the paging AND can still
                // follow it.
                builder.Append(" 1=1 ");
            }

            // Only pages after the first need to skip rows. The count to skip is PageSize times
            // (PageIndex minus 1).
            if (criteria.PageSize > 0 && criteria.PageIndex > 1)
            {
                builder.Append(" AND " + parentTable + "." + keyField + " NOT IN(SELECT ");

                if (!isOracle)
                {
                    builder.Append(" TOP " + (criteria.PageSize * (criteria.PageIndex - 1)).ToString() + " ");
                }

                builder.Append(keyField + " FROM " + parentTable);

                if (!String.IsNullOrEmpty(criteria.WhereClause))
                {
                    builder.AppendFormat(" WHERE (" + criteria.WhereClause + ")",
                        criteria.Parameters);
                }

                if (isOracle)
                {
                    builder.Append(" AND rownum <= " + (criteria.PageSize * (criteria.PageIndex - 1)).ToString());
                }

                builder.Append(")");
            }

            // On Oracle the page size is limited with rownum inside the sub-select. This takes the
            // place of TOP.
            if (isOracle &&
                criteria.PageSize > 0)
            {
                builder.Append(" AND rownum <= " + criteria.PageSize.ToString());
            }

            // Closes the IN sub-select that the constructor opened.
            builder.Append(")");

            return builder;
        }

        /// <summary>
        /// Has the same shape as GetChildPropertyClause. The outer column here is the rule's
        /// foreign table and first foreign column, and the paging sub-select reads the rule's
        /// primary key table. The rule's condition is added after the IN.
        /// </summary>
        private static SQLFilterBuilder GetChildListClause(ReferentialIntegrityRule rule, string keyColumn, Criteria criteria)
        {
            // A rule without a primary column falls back to the key column of the fetched parents.
            string primaryColumn = rule.PrimaryColumnName ?? keyColumn;

            var builder = new SQLFilterBuilder(rule.ForeignKeyTable + "." +
                rule.FirstForeignColumnName + " IN (SELECT ");

            if (!isOracle)
            {
                if (criteria.PageSize > 0)
                {
                    builder.Append(" TOP " + criteria.PageSize.ToString() + " ");
                }
                else
                {
                    builder.Append(" ");
                }
            }

            builder.Append(primaryColumn + " FROM " +
                WORMapperBusinessBase<C>.DefaultObjectSpace.Context.Mappings.Commands(typeof(C)).GetTableNames() +
                " WHERE ");

            if (!String.IsNullOrEmpty(criteria.WhereClause))
            {
                builder.AppendFormat(" ( " + criteria.WhereClause + ") ", criteria.Parameters);
            }

            if (String.IsNullOrEmpty(criteria.WhereClause))
            {
                builder.Append(" 1=1 ");
            }

            if (criteria.PageSize > 0 && criteria.PageIndex > 1)
            {
                builder.Append(" AND " + rule.PrimaryKeyTable + "." + primaryColumn + " NOT IN(SELECT ");

                if (!isOracle)
                {
                    builder.Append(" TOP " + (criteria.PageSize * (criteria.PageIndex - 1)).ToString() + " ");
                }

                builder.Append(primaryColumn + " FROM " + rule.PrimaryKeyTable);

                if (!String.IsNullOrEmpty(criteria.WhereClause))
                {
                    builder.AppendFormat(" WHERE (" + criteria.WhereClause + ")",
                        criteria.Parameters);
                }

                if (isOracle)
                {
                    builder.Append(" AND rownum <= " + (criteria.PageSize * (criteria.PageIndex - 1)).ToString());
                }

                builder.Append(")");
            }

            if (isOracle &&
                criteria.PageSize > 0)
            {
                builder.Append(" AND rownum <= " + criteria.PageSize.ToString());
            }

            builder.Append(")");

            // The rule's own condition is ANDed outside the IN, so it filters the child rows
            // rather than the parent keys.
            if (!String.IsNullOrEmpty(rule.Condition))
            {
                builder.Append(" AND (" + rule.Condition + ")");
            }

            return builder;
        }

        /// <summary>
        /// Runs the fetch through the data portal, which calls DataPortal_Fetch above. This is also
        /// how PopulateChildLists loads nested child lists by reflection.
        /// </summary>
        public new static FullyHydratedReadonlyListBase<C> Get(ObjectQueryCriteria criteria)
        {
            return DataPortal.Fetch<FullyHydratedReadonlyListBase<C>>(criteria);
        }
    }
}
