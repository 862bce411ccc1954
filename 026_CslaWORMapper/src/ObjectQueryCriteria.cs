/*
 * Holds a query's where, sort and group clauses, its paging settings and any parameter values, and
 * builds a Wilson ORMapper ObjectQuery from them on the server. Values come either from a
 * SQLFilterBuilder, which supplies the where text and parameters, or from the string constructors,
 * which turn nulls into empty strings and clamp paging values. The queried type is the class that
 * declares a nested criteria subclass, so the query builders, GetHashCode and ToString all depend
 * on that nesting. Equals and GetHashCode compare by value.
 */
using System;
using System.Text;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using Csla.WORMapper.Internals;
using QueryHelper = Csla.WORMapper.Internals.QueryHelper;

namespace Csla.WORMapper {
	[Serializable()]
	public class ObjectQueryCriteria {
		#region Members

		private  string whereClause;
		private  string sortClause;
		private  int pageSize;
		/// <summary>
		/// Page indexes start at 1; this default also covers instances built from a
		/// SQLFilterBuilder, which never set paging.
		/// </summary>
		private int pageIndex = 1;
		private bool skipCounts;
		/// <summary>
		/// Values for the where clause's parameters; null means the where text is used as it
		/// stands.
		/// </summary>
		private object[] _parameters;
		private string groupClause;
		#endregion Members

		public object[] Parameters {
			get {return _parameters; }
			set {_parameters = value;}
		}

		public string WhereClause {
			get {
				return whereClause;
			}
		}

		public string SortClause {
			get {
				return sortClause;
			}
		}

		public int PageSize {
			get {
				return pageSize;
			}
		}

		public int PageIndex {
			get {
				return pageIndex;
			}
		}

		public bool SkipCounts {
			get {
				return skipCounts;
			}
		}

		public string GroupClause {
			get {
				return groupClause;
			}
			set {
				groupClause = value;
			}
		}

		#region Constructors
		public ObjectQueryCriteria(SQLFilterBuilder filter)
		{
			Assign(filter);
		}

		/// <summary>
		/// Copies only the where text and parameters, so the sort clause stays null, the page size
		/// 0 and skip-counts false.
		/// </summary>
		internal void Assign(SQLFilterBuilder filter)
		{			
			whereClause = filter.GetFilterString();
			Parameters = filter.Parameters;
		}

		/// <summary>
		/// Lets a SQLFilterBuilder be passed wherever an ObjectQueryCriteria is expected, building
		/// a new instance on each conversion.
		/// </summary>
		public static implicit operator ObjectQueryCriteria (SQLFilterBuilder filter)
		{
			return new ObjectQueryCriteria(filter);
		}

		/// <summary>
		/// Null clauses become empty strings; paging stays at size 0 and index 1.
		/// </summary>
		public ObjectQueryCriteria(string whereClause, string sortClause)
		{
			this.whereClause = whereClause == null ? String.Empty : whereClause;
			this.sortClause = sortClause == null ? String.Empty : sortClause;
			this.skipCounts = false;
		}

		public ObjectQueryCriteria(string whereClause, string sortClause, int pageSize, int pageIndex) :
			this(whereClause, sortClause)
		{
			// Out-of-range paging is clamped, not rejected: pageSize -5 and pageIndex 0 become 0
			// and 1.
			this.pageSize = pageSize < 0 ? 0 : pageSize;
			this.pageIndex = pageIndex < 1 ? 1 : pageIndex;
			this.skipCounts = false;
		}

		public ObjectQueryCriteria(string whereClause, string sortClause, int pageSize, int pageIndex, bool skipCounts) :
			this(whereClause, sortClause)
		{
			this.pageSize = pageSize < 0 ? 0 : pageSize;
			this.pageIndex = pageIndex < 1 ? 1 : pageIndex;
			this.skipCounts = skipCounts;
		}
		#endregion Constructors

		/// <summary>
		/// With no parameters this returns the ObjectQuery property and sets parameters to null.
		/// Otherwise QueryHelper rewrites the where clause against the default ObjectSpace of
		/// DataObjectType and hands back the matching Parameter array, which the caller must use
		/// together with the returned query. This branch skips the Cfg.NotAllowedOnClient check.
		/// </summary>
		public ObjectQuery GetParameterizedObjectQuery(out Wilson.ORMapper.Internals.Parameter[] parameters)
		{
			if(_parameters == null || _parameters.Length == 0)
			{
				parameters = null;
				return ObjectQuery;
			}

			Type objectType = DataObjectType;
			ObjectSpace database = DataHelper.Global.GetDefaultObjectSpace(objectType);
			QueryHelper helper = QueryHelper.CreateForParameterizedSQL(objectType, database, WhereClause, Parameters);
			parameters = helper.Parameters;
			return new ObjectQuery(objectType, helper.WhereClause, SortClause, PageSize, PageIndex, SkipCounts, groupClause);
		}

		public virtual Type ObjectType
		{
			get
			{
				// For a criteria class nested in another class this is the enclosing class; for
				// ObjectQueryCriteria itself, a top-level type, it is null.
				return GetType().DeclaringType;
			}
		}

		public virtual Type DataObjectType
		{
			get
			{
				Type type = ObjectType;	

				if (type != null)
				{
					return Utilities.GetChildItemType(type); 
				}

				return null;
			}
		}

		/// <summary>
		/// Only call on server
		/// </summary>
		public ObjectQuery ObjectQuery
		{
			get
			{
				Cfg.NotAllowedOnClient();
			
				string whereClause;

				Type type = DataObjectType;

				// Any non-null array, even an empty one, is merged into the where text here, while
				// GetParameterizedObjectQuery treats an empty array as no parameters.
				if(Parameters != null)
				{
					whereClause = QueryHelper.GetFormattedWhereClause(DataHelper.Global.GetDefaultObjectSpace(type), WhereClause, Parameters);
				}
				else
				{
					whereClause = WhereClause;
				}

				return new ObjectQuery(type, whereClause, SortClause, PageSize, PageIndex, SkipCounts, groupClause);
			}
		}


		public override bool Equals(object obj)
		{
			bool equals = false;

			if (obj == (object) this)
			{	
				equals = true;
			}
			else if (obj != null && obj.GetType() == GetType())
			{
				// The exact runtime types must match, so criteria nested in different classes
				// never compare equal, even with identical clauses.
				ObjectQueryCriteria comparer = (ObjectQueryCriteria) obj;

				if (String.Equals(whereClause, comparer.whereClause) &&
					String.Equals(sortClause, comparer.sortClause) &&
					pageIndex == comparer.pageIndex &&
					pageSize == comparer.pageSize &&
					skipCounts == comparer.skipCounts &&
					groupClause == comparer.groupClause )
				{
					// A null parameter array equals only another null array; null on one side
					// leaves equals false.
					if( Parameters == null && comparer.Parameters ==  null )
					{
						equals = true;
					}
					else if (Parameters != null && comparer.Parameters != null)
					{
						ArrayKeyComparer arrayComparer = new ArrayKeyComparer();
						equals = arrayComparer.Compare(Parameters, comparer.Parameters) == 0;
					}
				}
			}

			return equals;
		}

		public override int GetHashCode()
		{
			int hashCode = 0;
			// Each present part is folded in by a one-bit left shift and an XOR. For a plain
			// ObjectQueryCriteria with empty clauses, no parameters, pageSize 10 and pageIndex 1,
			// both types are null and the result is ((0<<1)^10)<<1 ^ 1 = 21. SkipCounts is not
			// mixed in, so equal objects still hash alike.
			if (!String.IsNullOrEmpty(groupClause))
			{
				hashCode = groupClause.GetHashCode();
			}
			if (!String.IsNullOrEmpty(sortClause))
			{
				hashCode = (hashCode << 1) ^ sortClause.GetHashCode();
			}

			if (!String.IsNullOrEmpty(whereClause))
			{
				hashCode = (hashCode << 1) ^ whereClause.GetHashCode();
			}
								
			Type type = DataObjectType;

			if (type != null)
			{
				hashCode = (hashCode << 1) ^ type.GetHashCode();
			}
				
			type = ObjectType;

			if (type != null)
			{
				hashCode = (hashCode << 1) ^ type.GetHashCode();
			}

			hashCode = (hashCode << 1) ^ pageSize.GetHashCode();
			hashCode = (hashCode << 1) ^ pageIndex.GetHashCode();

			if(_parameters != null)
			{			
				ArrayKeyComparer ary = new ArrayKeyComparer();
				hashCode = (hashCode << 1) ^ ary.GetHashCode(_parameters);
			}

			return hashCode;
		}

		/// <summary>
		/// Builds "TypeName:where GROUP BY g ORDER BY s" with parameter values inlined by
		/// GetNativeSQLString, using "(none)" when there is no DataObjectType and omitting empty
		/// group or sort parts.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			if (DataObjectType == null)
			{
				sb.Append("(none)");
			}
			else
			{
				sb.Append(DataObjectType.Name);
			}
			
			sb.Append(':');
			
			sb.Append(SQLFilterBuilder.GetNativeSQLString(WhereClause, (System.Collections.IList)Parameters));

			if(!string.IsNullOrEmpty(GroupClause))
			{
				sb.Append(" GROUP BY ");
				sb.Append(GroupClause);
			}
			
			if (!string.IsNullOrEmpty(SortClause))
			{
				sb.Append(" ORDER BY ");
				sb.Append(SortClause);
			}

			return sb.ToString();
		}
	}
}
