using System;
using Csla.Data;

namespace Csla.WORMapper.Util
{
    public class FilterEventArgs : EventArgs
    {
        protected internal FilterEventArgs(object source, ReferentialIntegrityRule rule, SQLFilterBuilder filter)
        {
            this.Source = source;
            this.Rule = rule;
            this.SourceFilter = filter;
            this.AdditionalFilter = null;
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public object Source { get; protected internal set; }
        /// <summary>
        /// Gets the rule.
        /// </summary>
        /// <value>The rule.</value>
        public ReferentialIntegrityRule Rule { get; protected internal set; }
        /// <summary>
        /// Gets the source filter.
        /// </summary>
        /// <value>The source filter.</value>
        public SQLFilterBuilder SourceFilter { get; protected internal set; }
        /// <summary>
        /// Gets or sets the additional filter.
        /// </summary>
        /// <value>The additional filter.</value>
        public SQLFilterBuilder AdditionalFilter { get; set; }
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public object Tag { get; set; }
    }
}
