/*
 * Lets code register handlers that add extra SQL filtering to child-list queries. A single
 * provider is created on first registration; raising the event wraps the query criteria in a
 * filter builder, and if any handler supplies an additional filter the criteria are replaced by
 * the source and additional filters joined with AND.
 */
using System;

namespace Csla.WORMapper.Util
{
    /// <summary>
    /// Delegate for filter events.
    /// </summary>
    public delegate void FilterEventHandler(object sender, FilterEventArgs e);

    public class FilterProvider
    {
        private static FilterProvider _childListFilterProvider;


        #region instance
        internal event FilterEventHandler OnFilterEvent;

        /// <summary>
        /// Does nothing when no handler is registered. If a handler sets AdditionalFilter, e.g.
        /// source "a=1" and additional "b=2", the criteria become "(a=1) AND (b=2)".
        /// </summary>
        internal void RaiseOnFilterEvent(object sender, object source, ReferentialIntegrityRule rule, ObjectQueryCriteria criteria)
        {
            if (OnFilterEvent != null)
            {
                // Package up the source filter as a utility class
                SQLFilterBuilder sourceFilter = new SQLFilterBuilder(criteria);

                // Transfer basis information
                FilterEventArgs args = new FilterEventArgs(source, rule, sourceFilter);
                OnFilterEvent(sender, args);
                if (args.AdditionalFilter != null)
                {
                    SQLFilterBuilder composite = new SQLFilterBuilder();
                    composite.Append('(');
                    composite.Append(sourceFilter);
                    composite.Append(") AND (");
                    composite.Append(args.AdditionalFilter);
                    composite.Append(')');
                    criteria.Assign(composite);
                }
            }
        }
        #endregion

        /// <summary>
        /// Null until the first call to RegisterChildFilterEventHandler.
        /// </summary>
        public static FilterProvider ChildListFilterProvider
        {
            get { return _childListFilterProvider; }
        }

        /// <summary>
        /// Creates the shared provider on first use, then adds the handler to its event.
        /// </summary>
        public static void RegisterChildFilterEventHandler(FilterEventHandler handler)
        {
            if (_childListFilterProvider == null)
            {
                _childListFilterProvider = new FilterProvider();
            }
            _childListFilterProvider.OnFilterEvent += handler;
        }

    }
}
