/*
 * Keeps per-process caches of grid column lists, whole banded-grid layouts and
 * conditional-formatting rules, and writes them back for a user on request. A column list is
 * resolved in layers: the in-memory ColumnCache first, then the current user's saved column data
 * through GridManager, then defaults built from DisplayColumnAttribute metadata or from simple
 * browsable properties, plus custom-field columns. SetColumns rebuilds a view's columns from that
 * list, applies a saved or default sort, and registers views that allow column moving. A
 * registered view's state is copied back into ColumnCache when its grid's handle is destroyed or
 * UnregisterAllViews runs. SaveCachedColumns then persists all three caches, and conditional
 * formatting travels as bytes made by the shared FormatRulesHelper and stored as BinaryImage
 * records.
 */
namespace ValviVik.CribMaster.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;

	using System.Linq;
	using Csla.WORMapper;
	using Csla.WORMapper.Util;
	using ValviVik.CribMaster.BOL;
	using ValviVik.CribMaster.BOL.Util;
	using ValviVik.CribMaster.Data;
	using ValviVik.CribMaster.Data.Custom;
	using ValviVik.CribMaster.UI.Forms;
	using ValviVik.CribMaster.UI.Util;
	using ValviVik.CribMaster.Util;
	using DevExpress.Utils;
	using DevExpress.Utils.Serializing;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraEditors;
    using Csla.Core.FieldManager;
    using DataHelper = Csla.WORMapper.DataHelper;

	/// <summary>
	/// Provides services for managing grids.
	/// </summary>
	public static class GridViewManager
	{
		#region Fields and constants

		/// <summary>
		/// Gets the Max Width for best fitting the columns of a grid.
		/// </summary>
		/// <value>The <see cref="int"/> max width for best fitting the columns of a grid.</value>
		public static readonly int MaxBestFitColumnWidth = 500;

		/// <summary>
		/// Gets the record count threshold for server mode.
		/// </summary>
		public static int ServerModeThrehold { get { return ObjectListFactory.ServerModeThreshold; } }

		/// <summary>
		/// Represents the integer max records to return from a DB call with be fetched.
		/// </summary>
		public static int MaximumRecordsToReturn { get { return ObjectListFactory.MaximumRecordsToReturn; } }

		/// <summary>
		/// Gives access to the cached columns.
		/// </summary>
		public static Dictionary<string, CachedColumnList> ColumnCache = new Dictionary<string, CachedColumnList>();

		/// <summary>
		/// Gives access to the cached GridLayout.
		/// </summary>
		public static Dictionary<string, System.IO.Stream> GridLayoutCache = new Dictionary<string, System.IO.Stream>();

		/// <summary>
		/// Number of default columns per cache key.
		/// </summary>
		private static readonly Dictionary<string, int> DefaultColumnCountCache = new Dictionary<string, int>();
		
		/// <summary>
		/// Per-type memo of property and DisplayColumnAttribute pairs, created lazily by
		/// DefaultColumnsLookup; an entry may hold an empty list, which marks a type without such
		/// attributes.
		/// </summary>
		private static Dictionary<Type, List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>>> _defaultColumnsLookup;

		#endregion

		#region Constructors

		static GridViewManager()
		{

		}

		#endregion

		#region Static and public methods

		/// <summary>
		/// Sets grid columns from cache or datadictionary
		/// </summary>
		/// <param name="view">GridView to set columns.</param>
		public static void SetColumns(WxGridView view)
		{
			// Without an entity type there is no type to build default columns from, so the view
			// is left untouched.
			if (view.EntityType == null)
			{
				return;
			}

			SetColumns(view, view.EntityType);
		}

		/// <summary>
		/// Sets grid columns from cache or datadictionary
		/// </summary>
		/// <param name="view">GridView to set columns.</param>
		/// <param name="entityType">Entity type used if </param>
		public static CacheStatus SetColumns(WxGridView view, Type entityType)
		{
			string key = GetCacheKey(view, entityType);

			CachedColumnList list;

			// The returned status records which source supplied the list: the in-memory cache, the
			// user's saved data, or generated defaults.
			CacheStatus status = GetCachedOrDefaultColumns(entityType, key, out list);

			if (status == CacheStatus.loaded)
			{
				view.AutoBestFitColumns = true;
			}

			SetColumns(view, list);

            return status;
		}

		/// <summary>
		/// Falls back to generated defaults only when neither the cache nor the saved data yields a
		/// non-empty list, and reports none in that case; otherwise it returns the status from
		/// GetCachedOrSavedColumns unchanged.
		/// </summary>
		public static CacheStatus GetCachedOrDefaultColumns(Type entityType, string key, out CachedColumnList list)
		{
			CacheStatus status = GetCachedOrSavedColumns(entityType, key, out list);

			if (list == null || list.Count == 0)
			{
				list = GetDefaultColumns(entityType);
				status = CacheStatus.none;

				// The indexer stores the defaults whether or not the key is present. This branch
				// is reached only when the key was absent or its cached list was empty, so a
				// cached empty list under this key is replaced here.
				ColumnCache[key] = list;
			}

			return status;
		}

		/// <summary>
		/// Gets the saved list of columns
		/// </summary>
		/// <param name="entityType">Entity.</param>
		/// <param name="key">Column cache key.</param>
		/// <param name="list"><see cref="CachedColumnList"/> output parameter</param>
		/// <returns><see cref="CacheStatus"/></returns>
		public static CacheStatus GetCachedOrSavedColumns(Type entityType, string key, out CachedColumnList list)
		{
			// Starts as cached because the branch that finds the key in ColumnCache returns this
			// value without changing it.
			CacheStatus status = CacheStatus.cached;

			list = null;

			// Saved data is read only on a cache miss; a key that is present is returned as is,
			// even when its list is empty.
			if (!ColumnCache.ContainsKey(key))
			{
				// Fills list from the current user's saved column data for this key; a null or
				// empty result means nothing was saved.
				GridManager.ReadColumnWidthData(WxSystem.UserManager.CurrentUser, key, out list);

				if (list == null || list.Count == 0)
				{
					// Nothing saved: the key is not added to ColumnCache here, so the caller
					// decides what to store under it.
					status = CacheStatus.none;
				}
				else
				{
					status = CacheStatus.loaded;

					// do not check to add columns for non UNBOUND generated entities
					if (HasDisplayColumnAttributes(
						entityType))
					{
						// DisplayColumn attributes in classes reflect new columns that need to added to grid caches
						CachedColumnList defaultColumnList = null;

						if (list.Count != 0)
						{
							int defaultColumnCount = 0;

							// The check compares counts only. DefaultColumnCountCache keeps the
							// default column count per key, so defaults are built just once per
							// key to learn it. Example: 8 saved columns against 10 defaults
							// triggers a merge; 10 or more saved columns skip it even if the field
							// names differ.
							if (!DefaultColumnCountCache.TryGetValue(key, out defaultColumnCount))
							{
								defaultColumnList = GetDefaultColumns(entityType);

								DefaultColumnCountCache[key] = defaultColumnCount = defaultColumnList.Count;
							}

							if (defaultColumnCount > list.Count)
							{
								// ensure default columns are actually retrieved
								if (defaultColumnList == null)
								{
									// When the count came from DefaultColumnCountCache, no default
									// list was built above, so it must be built now.
									defaultColumnList = GetDefaultColumns(entityType);
								}

								MergeDefaultColumns(list, defaultColumnList);
							}
						}
					}

					// Add cannot meet a duplicate here because this branch runs only after
					// ContainsKey returned false for the key.
					ColumnCache.Add(key, list);
				}
			}
			else
			{
				list = ColumnCache[key];
			}

			return status;
		}
		
		/// <summary>
		/// Uses the view's own entity type when building the key.
		/// </summary>
		public static string GetCacheKey(WxGridView view)
		{
			return GetCacheKey(view, view.EntityType);
		}

		/// <summary>
		/// Precedence: a non-empty ColumnProfileKey wins. If the view's type differs from its grid
		/// control's type, the passed type is used, or the grid's type when the passed one is null.
		/// Otherwise the passed type is used. Last comes the view's own type, resolved from
		/// TableName if needed, and an empty string when none is found.
		/// </summary>
		private static string GetCacheKey(WxGridView view, Type entityType)
		{
			string key;

			if (!string.IsNullOrEmpty(view.ColumnProfileKey))
			{
				key = view.ColumnProfileKey;
			}
			else if (view.GridControl != null && (entityType != ((WxGrid)view.GridControl).EntityType))
			{
				if (((WxGrid)view.GridControl).EntityType != null)
				{
					if (entityType == null)
					{
						key = GetCacheKey(((WxGrid)view.GridControl).EntityType);
					}
					else
					{
						key = GetCacheKey(entityType);
					}
				}
				else
				{
					// Here the grid's type is null and the two types differ, so entityType cannot
					// be null.
					key = GetCacheKey(entityType);
				}
			}
			else if (entityType != null)
			{
				key = GetCacheKey(entityType);
			}
			else
			{
				// This assigns view.EntityType as a side effect, so later calls on the same view
				// skip the table-name lookup.
				if (view.EntityType == null && !string.IsNullOrEmpty(view.TableName))
				{
					view.EntityType = DataHelper.Global.GetEntityType(view.TableName);
				}

				if (view.EntityType != null)
				{
					key = GetCacheKey(view.EntityType);
				}
				else
				{
					// Callers such as GetColumnCache treat an empty key as having no cache entry.
					key = string.Empty;
				}
			}
			return key;
		}

		/// <summary>
		/// Warehouse types keep their namespace tail so their keys stay apart from plain types.
		/// Example: for "X.Y.DW.Item", IndexOf returns 3 and Substring(4) yields "DW.Item". Every
		/// other type uses its short Name, so same-named types in different namespaces share one
		/// key.
		/// </summary>
		internal static string GetCacheKey(Type entityType)
		{
			int iLoc = entityType.FullName.IndexOf(".DW.");

			if (iLoc > 0)
			{
				// create composite name like: DW.SomeClass
				return entityType.FullName.Substring(iLoc + 1);
			}

			return entityType.Name;
		}

		/// <summary>
		/// Lazily created set of views whose column state is copied into ColumnCache when they are
		/// unregistered.
		/// </summary>
		internal static HashSet<WxGridView> GridViewSet
		{
			get
			{
				if (_gridViewSet == null)
				{
					_gridViewSet = new HashSet<WxGridView>();
				}

				return _gridViewSet;
			}
		}
		private static HashSet<WxGridView> _gridViewSet;

		/// <summary>
		/// Fills the GridView columns.
		/// </summary>
		/// <param name="view">The GridView to fill.</param>
		/// <param name="columns">A <see cref="CachedColumnList"/> of the columns to fill.</param>
		public static void SetColumns(WxGridView view, CachedColumnList columns)
		{
			// Rebuilds the columns from scratch: fixed columns first, then one new GridColumn per
			// cached entry, followed by editors, read-only flags, sort and registration. The list
			// is sorted first so its columns are added in its order.
			view.AutoBestFitColumns = columns.AutoBestFitColumns;

			columns.Sort();

			view.Columns.Clear();

			// FixedColumns are re-added after Clear so they survive the rebuild and come before
			// the cached columns.
			foreach (GridColumn col in view.FixedColumns)
			{
				view.Columns.Add(col);
			}

			// More robust then ColumnByFieldname
			foreach (CachedColumn c in columns)
			{
				GridColumn column = new GridColumn();

				column.FieldName = c.FieldName;
				column.Caption = c.Caption;

				// A negative Sequence marks a hidden column; for example Sequence -1 gives Visible
				// false, while 0 or more shows the column at that index.
				column.VisibleIndex = c.Sequence;

				if (column.VisibleIndex >= 0)
				{
					column.Visible = true;
				}
				else
				{
					column.Visible = false;
				}

				// A width of zero or less leaves the grid's default width in place.
				if (c.Width > 0)
				{
					column.Width = c.Width;
				}

				view.Columns.Add(column);
			}

			// Set editors
			view.SetColumnEdits();
			// Editors and read-only flags are set after all columns exist because they act on
			// view.Columns.
			view.SetReadOnlyColumns();

            GridColumnHelper.CheckColumns(view);

			// Sorting runs after the columns are added because it looks them up by field name.
			ApplySavedOrDefaultSort(view, columns);

			// Track the view so its columns get cached when it goes away
			if (view.OptionsCustomization.AllowColumnMoving)
			{
				RegisterGridView(view);
			}
		}

		/// <summary>
		/// A saved sort takes precedence and is applied in one batch between BeginUpdate and
		/// EndUpdate. Saved entries whose field has no column in the view are skipped. Without a
		/// saved sort, the entity type's DefaultSortAttribute is used if it has one.
		/// </summary>
		public static void ApplySavedOrDefaultSort(WxGridView view, CachedColumnList columns)
		{
			if (columns.SortInfo != null && columns.SortInfo.Count > 0)
			{
				view.SortInfo.BeginUpdate();

				view.SortInfo.Clear();

				foreach (ColumnSortInfo sortInfo in columns.SortInfo)
				{
					GridColumn column = view.Columns.ColumnByFieldName(sortInfo.FieldName);

					if (column != null)
					{
						view.SortInfo.Add(column, sortInfo.SortOrder);
					}
				}

				view.SortInfo.GroupCount = columns.SortInfo.GroupCount;
				view.SortInfo.EndUpdate();
			}
			else if (view.EntityType != null)
			{
				DefaultSortAttribute defaultSortOrder = ObjectListFactory.GetDefaultSortOrderAttribute(view.EntityType);

				if (defaultSortOrder != null)
				{
					// Any SortType other than Ascending is mapped to a descending sort.
					view.SortByField(defaultSortOrder.ColumnName, defaultSortOrder.SortType == DefaultSortType.Ascending ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending);
				}
			}
		}

		/// <summary>
		/// Sets the display order of the columns in the grid.
		/// </summary>
		/// <param name="view">The <see cref="WxGridView"/> to have columns in the grid set.</param>
		/// <param name="columns">A <see cref="CachedColumnList"/> of the columns to sort.</param>
		public static void SetColumnOrder(WxGridView view, CachedColumnList columns)
		{
			// Applies a cached list's visibility, position and width to the view's existing column
			// objects instead of creating new ones. Columns without a cached entry keep their
			// current settings.
			List<GridColumn> viewCols = new List<GridColumn>(view.Columns.Count);

			foreach (GridColumn col in view.Columns)
			{
				viewCols.Add(col);
			}

            // BeginInit and EndInit bracket the clear and re-add so the view is not updated column
            // by column.
            view.BeginInit();

			view.Columns.Clear();

			view.AutoBestFitColumns = columns.AutoBestFitColumns;

			// Both lists are ordered by FieldName, the same comparison DoMerge receives, so the
			// merge can walk them in step.
			viewCols.Sort(delegate(GridColumn x, GridColumn y)
							{
								return x.FieldName.CompareTo(y.FieldName);
							});

			List<CachedColumn> cachedCols = new List<CachedColumn>(columns);

			cachedCols.Sort(delegate(CachedColumn x, CachedColumn y)
							{
								return x.FieldName.CompareTo(y.FieldName);
							});

			SimpleMergeEngine<GridColumn, CachedColumn>.DoMerge(viewCols,
				cachedCols,
				delegate(GridColumn x, CachedColumn y)
				{
					return x.FieldName.CompareTo(y.FieldName);
				},
							delegate(GridColumn left, CachedColumn right)
							{
								// The cached entry supplies visibility, position and width for the
								// view column with the same field name; a Sequence of -1 hides the
								// column.
								left.Visible = (right.Sequence >= 0);
								left.VisibleIndex = right.Sequence;

								left.Width = right.Width;
							});

			// Columns are re-added in VisibleIndex order, so hidden ones with index -1 come first.
			viewCols.Sort(delegate(GridColumn x, GridColumn y)
							{
								return x.VisibleIndex.CompareTo(y.VisibleIndex);
							});

			foreach (GridColumn col in viewCols)
			{
				view.Columns.Add(col);
			}
			

			view.EndInit();
		}

		/// <summary>
		/// Moves select columns to the front of the grid.
		/// </summary>
		/// <param name="view"><see cref="WxGridView"/> to move select columns to the front.</param>
		/// <param name="propTable">Property name columns to move.</param>
		public static void ShowColumns(WxGridView view, string[] propTable)
		{
            // Brings the named columns to the front, in the order of propTable, and hides every
            // other column; the sort that existed before the call is restored at the end.
            if (view.Columns.Count <= 0 && view.EntityType != null)
			{
                SetColumns(view);
			}

			if (view.FixedColumns.Count > 0)
			{
				foreach (GridColumn col in view.Columns)
				{
					if (!view.FixedColumns.Contains(col))
					{
						col.VisibleIndex = -1;
					}
				}
			}

			// A scratch collection keeps the columns findable by field name after the view's own
			// collection is cleared.
			GridColumnCollection cols = new GridColumnCollection(view);
			List<GridColumnSortInfo> sortInfo = null;

			foreach (GridColumn col in view.Columns)
			{
				cols.Add(col);
			}

			// Sort entries are copied out before the columns are cleared and added back at the end
			// so the sort survives the rebuild.
			if (view.SortInfo.Count > 0)
			{
				sortInfo = new List<GridColumnSortInfo>(view.SortInfo.Count);

				for (int i = 0; i < view.SortInfo.Count; i++)
				{
					sortInfo.Add(view.SortInfo[i]);
				}
			}


			view.Columns.Clear();

			int i1 = view.Columns.Count;

			// GetUpperBound(0) is Length - 1. A name without a column is skipped but still uses up
			// an index: {"A", "Missing", "B"} gives A index 0 and B index 2.
			for (int i=0; i<=propTable.GetUpperBound(0); i++)
			{
				GridColumn col = cols.ColumnByFieldName(propTable[i]);

				if (col != null)
				{
					cols.Remove(col);

					col.VisibleIndex = i + i1;
					
					col.Visible = true;

					view.Columns.Add(col);
				}
			}

			// Whatever was not named is appended hidden, fixed columns included.
			foreach (GridColumn col in cols)
			{
				col.Visible = false;
				col.VisibleIndex = -1;

				view.Columns.Add(col);
			}

			if (sortInfo != null && sortInfo.Count > 0)
			{
				view.SortInfo.AddRange(sortInfo.ToArray());
			}
		}

		private static void RegisterGridView(WxGridView view)
		{
			// Removing the handler before adding it leaves exactly one subscription per grid
			// control, however often the view is registered.
			view.GridControl.HandleDestroyed -= new EventHandler(GridControl_HandleDestroyed);
			view.GridControl.HandleDestroyed += new EventHandler(GridControl_HandleDestroyed);

			if (!GridViewSet.Contains(view))
			{
				GridViewSet.Add(view);
			}
		}

		/// <summary>
		/// Copies the view's current column state into ColumnCache before the view is dropped from
		/// the set; a view that was never registered is ignored.
		/// </summary>
		internal static void UnregisterGridView(WxGridView view)
		{
			if (GridViewSet.Contains(view))
			{
				CacheColumns(view);

				GridViewSet.Remove(view);
			}
		}

		/// <summary>
		/// Unregister any registered gridviews and blat them to the client cache
		/// </summary>
		public static void UnregisterAllViews()
		{
			if (GridViewSet.Count > 0)
			{
				// The set is copied to an array first because UnregisterGridView removes entries,
				// which would break a foreach running over the HashSet itself.
				WxGridView[] views = new WxGridView[GridViewSet.Count];

				GridViewSet.CopyTo(views);

				foreach (WxGridView view in views)
				{
					UnregisterGridView(view);
				}
			}

			// Tree-list views are handled by TreeListManager in the same way.
			TreeListManager.UnregisterAllViews();
		}

		/// <summary>
		/// Runs when a registered grid's handle goes away: caches the main grid view's columns, and
		/// the finally block detaches the handler even if caching throws.
		/// </summary>
		private static void GridControl_HandleDestroyed(object sender, EventArgs e)
		{
			WxGrid gridControl = sender as WxGrid;

			if (gridControl == null) return;

			try
			{
				if (gridControl.MainView != null)
				{
					UnregisterGridView(gridControl.MainGridView);
				}
			}
			finally
			{
				gridControl.HandleDestroyed -= new EventHandler(GridControl_HandleDestroyed);
			}
			
		}

		/// <summary>
		/// Lazily created; shared by both GetDefaultColumnAttributes overloads and by
		/// HasDisplayColumnAttributes.
		/// </summary>
		public static Dictionary<Type, List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>>> DefaultColumnsLookup
		{
			get
			{
				if (_defaultColumnsLookup == null)
				{
					_defaultColumnsLookup = new Dictionary<Type, List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>>>();
				}
				return _defaultColumnsLookup;
			}
		}

		/// <summary>
		/// Memoises per type. props is used only on a miss, so later calls for the same type get
		/// the first result whatever props they pass.
		/// </summary>
		public static IList<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> GetDefaultColumnAttributes(Type type, PropertyDescriptorCollection props)
		{
			List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> attribList = null;

			if (!DefaultColumnsLookup.TryGetValue(type, out attribList))
			{
				attribList = GetDefaultColumnAttributes(props);

				DefaultColumnsLookup[type] = attribList;
			}
			return attribList;
		}

		/// <summary>
		/// On a miss, runs the warehouse initialisation and reads the type's properties itself
		/// before filling the memo.
		/// </summary>
		private static IList<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> GetDefaultColumnAttributes(Type type)
		{
			List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> attribList = null;

			if (!DefaultColumnsLookup.TryGetValue(type, out attribList))
			{
				CheckWarehouseClassInititalization(type);

				PropertyDescriptorCollection props = TypeDescriptor.GetProperties(type);

				return GetDefaultColumnAttributes(type, props);
			}

			return attribList;
		}

		private static List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> GetDefaultColumnAttributes(PropertyDescriptorCollection props)
		{
			return DisplayColumnAttribute.GetDefaultColumnAttributes(props);
		}

		private static bool HasDisplayColumnAttributes(Type type)
		{
			bool foundAttribs = false;
			List<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> attribList = null;

			if (!DefaultColumnsLookup.TryGetValue(type, out attribList))
			{
				// Fills DefaultColumnsLookup for the type, which the TryGetValue below then reads.
				GetDefaultColumnAttributes(type);

				if (DefaultColumnsLookup.TryGetValue(type, out attribList))
				{
					foundAttribs = attribList.Count > 0;
				}
			}

			return foundAttribs;
		}

		/// <summary>
		/// Gets the default columns.
		/// </summary>
		/// <param name="type">The Type to retreive columns from.</param>
		/// <returns>List of CachedColumns</returns>
		public static CachedColumnList GetDefaultColumns(Type type)
		{
			// With DisplayColumnAttribute pairs, visible entries get consecutive sequences in list
			// order and hidden ones keep their negative VisibilityIndex. Otherwise, each browsable
			// value-type or string property not marked EditorBrowsable Advanced becomes a column
			// captioned by its name. Custom-field columns are appended in both cases.
			CachedColumnList list = new CachedColumnList();

			// set AutoBestFitColumns flag since not retreiving samples
			list.AutoBestFitColumns = true;
			CheckWarehouseClassInititalization(type);
			
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(type);

			EditorBrowsableAttribute advancedBrowsing = new EditorBrowsableAttribute(EditorBrowsableState.Advanced);

			
			IList<KeyValuePair<PropertyDescriptor, DisplayColumnAttribute>> attribList = GetDefaultColumnAttributes(type, props);

			if (attribList.Count > 0)
			{
				int displaySequence = 0;
				 
				foreach (KeyValuePair<PropertyDescriptor, DisplayColumnAttribute> kvp in attribList)
				{
					// Example: VisibilityIndex values 5, -1 and 2 become sequences 0, -1 and 1,
					// because only the order of the visible entries is kept.
					int seq = kvp.Value.VisibilityIndex;

					if (seq >= 0)
					{
						seq = displaySequence++;
					}

					list.Add(new CachedColumn(kvp.Key.Name, kvp.Value.Caption, seq));
				}
			}
			else
			{
				foreach (PropertyDescriptor prop in props)
				{
					// List editing is limited to properties that are browsable
					if (prop.IsBrowsable &&
						(prop.PropertyType.IsValueType ||
						(prop.PropertyType == typeof(string))))
					{
						if (!prop.Attributes.Matches(advancedBrowsing))
						{
							// Every such column gets sequence 0, so they share one display index
							// rather than an ordered position.
							list.Add(new CachedColumn(prop.Name, prop.Name, 0));
						}
					}
				}
			}

			// Non-warehouse types add only custom fields with a Valid schema status; warehouse
			// types add custom fields whose column name matches a property on the type.
			if (!IsDataWarehouse(type))
			{
				AddCustomFieldColumns(list, type.Name);
			}
			else
			{
				AddCustomFieldColumns(list,
					type.Name,
					dd =>
					{
						//Making sure add custom field that is included in the property descriptor
						//Property could be excluded by allIncluded configured as false and explicity FieldIncludedAttribute
						return props.Find(dd.ColumnName, true)!=null;
					}
					);
			}

			// Non-warehouse types also add custom fields from each CustomFieldsTableAttribute
			// declared on the type itself, since inherited attributes are not requested.
			if (!IsDataWarehouse(type))
			{
				foreach (Object attrib in type.GetCustomAttributes(typeof (CustomFieldsTableAttribute), false))
				{
					CustomFieldsTableAttribute custAttrib = attrib as CustomFieldsTableAttribute;

					if (custAttrib != null)
					{
						AddCustomFieldColumns(list, custAttrib.TableName);
					}
				}
			}

			return list;
		}

		/// <summary>
		/// Zero until a warehouse type has been passed to FieldDataManager.ForceStaticFieldInit,
		/// then 1.
		/// </summary>
		private static int _dwInit = 0;

		private static void CheckWarehouseClassInititalization(Type type)
		{
			// DW objects have static field constraints which doesn't directly affect DW object initialization - but will have to
			// happen sometime during view processing, so initialize it now
			if (_dwInit == 0)
			{
				if (IsDataWarehouse(type))
				{
					FieldDataManager.ForceStaticFieldInit(type);

					_dwInit = 1;
				}
			}
		}

		/// <summary>
		/// Any FullName containing a ".DW." segment counts as a warehouse type.
		/// </summary>
		public static bool IsDataWarehouse(Type type)
		{
			return type.FullName.Contains(".DW.");
		}

        /// <summary>
        /// Default filter for custom fields: only entries whose schema status is Valid are added.
        /// </summary>
        private static void AddCustomFieldColumns(CachedColumnList list, string tableName)
        {
            AddCustomFieldColumns(list, tableName, dd => dd.SchemaStatus == DataDictionary.SchemaStatusType.Valid);
        }

		private static void AddCustomFieldColumns(CachedColumnList list, string tableName, Func<DataDictionary, bool> decide)
		{
			// Visible custom fields are numbered after the list's current highest sequence.
			// Example: with a maximum of 4, entries with DisplayOption 1 get 5, 6 and so on, while
			// any other or missing option gives -1, which is hidden.
			int nextSeq = list.GetMaxDisplaySequence() + 1;

			// A null field list for the table adds nothing.
			IList<DataDictionary> dictionary = ContextHelper.CustomFieldManager.GetFieldList(tableName);

			if (dictionary != null)
			{
				foreach (DataDictionary dict in dictionary)
				{
					if (decide(dict))
					{
						list.Add(new CachedColumn(dict.ColumnName,
							dict.ColumnLabel,
							dict.DisplayOption.HasValue && dict.DisplayOption.Value == 1 ? nextSeq++ : -1));
					}
				}
			}
		}

		/// <summary>
		/// Sets grid columns to default column names.
		/// </summary>
		/// <param name="view">GridView to set columns.</param>
		/// <param name="columns">A <see cref="CachedColumnList"/> for the new columns</param>
		public static void SetColumns(GridView view, CachedColumnList columns)
		{
			// Simpler form for a plain GridView: no fixed columns, sorting, editors or
			// registration, and the columns are added in the list's current order.
			view.Columns.Clear();

			foreach (CachedColumn col in columns)
			{
				GridColumn column = new GridColumn();

				column.FieldName = col.FieldName;
				column.Caption = col.Caption;

				column.VisibleIndex = col.Sequence;

				if (column.VisibleIndex >= 0)
				{
					column.Visible = true;
				}
				else
				{
					column.Visible = false;
				}

				if (col.Width > 0)
				{
					column.Width = col.Width;
				}

				view.Columns.Add(column);
			}
		}

		/// <summary>
		/// Sets grid columns to default column names.
		/// </summary>
		/// <param name="view">GridView to set columns.</param>
		/// <param name="objectType">The type of object "mapped" by the view.</param>
		/// <param name="useCachedColumns">if set to <c>true</c> [use cached columns].</param>
		/// <param name="setEditors">if set to <c>true</c> [set editors].</param>
		public static void SetDefaultColumns(GridView view, Type objectType, bool useCachedColumns, bool setEditors)
		{
			// The cache key here is the type's short Name rather than GetCacheKey(type). With
			// useCachedColumns the list is never null, because GetCachedOrDefaultColumns falls
			// back to a newly built default list, so the fallback below only applies when caching
			// is off.
			CachedColumnList list = null;
			if (useCachedColumns)
			{
				GetCachedOrDefaultColumns(objectType, objectType.Name, out list); 
			}

			if (list == null)
			{
				list = GetDefaultColumns(objectType);
			}

			SetColumns(view, list);

			if (setEditors)
			{
				// Requires the view to be attached to a grid control, whose RepositoryItems
				// receive the editors.
				WxGridView.SetColumnEdits(objectType, view.Columns, view.GridControl.RepositoryItems);
			}

			
		}

		/// <summary>
		/// Caches the grid columns to later be saved.
		/// </summary>
		/// <param name="view">GridView to cache columns.</param>
		public static void CacheColumns(WxGridView view)
		{
			// Caches the columns without the sort.
			CacheColumns(view, false);
		}

		/// <summary>
		/// Caches the grid columns to later be saved.
		/// </summary>
		/// <param name="view">GridView to cache columns.</param>
		/// <param name="bIncludeSort">Also save sort information</param>
		public static void CacheColumns(WxGridView view, bool bIncludeSort)
		{
			// Views without an entity type are not cached, which matches SetColumns.
			if (view.EntityType == null)
			{
				return;
			}

			string key = GetCacheKey(view);
			
			// An existing list is refreshed in place through GetColumnInfo, so anything holding
			// that list object sees the update; otherwise a new list is built from the view.
			if (ColumnCache.ContainsKey(key))
			{
				ColumnCache[key].GetColumnInfo(view, bIncludeSort);
			}
			else
			{
				ColumnCache.Add(key, new CachedColumnList(view, bIncludeSort));
			}

			// Formatting is keyed by the entity type's short Name, not by the column cache key.
			// ToByte also points the shared helper at this view's FormatRules.
			CacheConditionalFormatting(view.EntityType.Name,
				formatRulesHelper.ToByte(view.FormatRules));
		}

		/// <summary>
		/// Stores the whole layout as a stream; it is left positioned at its end, and
		/// RestoreAdvBandedLayout seeks back to the start before reading.
		/// </summary>
		public static void CacheAdvBandedLayout(AdvBandedGridView view, string cacheKey)
		{
			MemoryStream ms = new MemoryStream();

			view.SaveLayoutToStream(ms);

			if (GridLayoutCache.ContainsKey(cacheKey))
			{
				GridLayoutCache[cacheKey] = ms;
			}
			else
			{
				GridLayoutCache.Add(cacheKey, ms);
			}
		}

		/// <summary>
		/// Falls back to the user's saved record when the key is not cached. If deserialising
		/// fails, or the result is not a Stream, the view keeps its current layout. A layout read
		/// this way is not added to GridLayoutCache.
		/// </summary>
		public static void RestoreAdvBandedLayout(AdvBandedGridView view, string cacheKey)
		{
			Stream ms = null;

			if (GridLayoutCache.ContainsKey(cacheKey))
			{
				ms = GridLayoutCache[cacheKey];
			}
			else
			{
				BinaryImage binaryImage = GridManager.ReadColumnWidthData(
					WxSystem.UserManager.CurrentUser,
					cacheKey);

				try
				{
					ms = BinaryImageHelper<BinaryImage>.DeserializeBinary(binaryImage) as Stream;
				}
				catch (Exception)
				{
				}
			}

			if (ms != null)
			{
				ms.Seek(0, SeekOrigin.Begin);
				view.RestoreLayoutFromStream(ms);
			}
		}

		/// <summary>
		/// Only looks up the in-memory cache: returns null for an empty key or a miss, and never
		/// loads saved data.
		/// </summary>
		public static CachedColumnList GetColumnCache(WxGridView view)
		{
			CachedColumnList list = null;

			string key = GetCacheKey(view);

			if (!string.IsNullOrEmpty(key) && !ColumnCache.TryGetValue(key, out list))
			{
				list = null;
			}

			return list;
		}

		/// <summary>
		/// Drops only the in-memory entry; saved data remains, so the next SetColumns reads it
		/// again.
		/// </summary>
		public static void ClearColumnCache(WxGridView view)
		{
			string cacheKey = GetCacheKey(view);

			ColumnCache.Remove(cacheKey);
		}

		#endregion

        #region Conditional format save/restore
		/// <summary>
		/// Loads serialised rules from the cache or from stored records and deserialises them into
		/// the view's FormatRules.
		/// </summary>
		public static void RestoreConditionalFormatting(WxGridView view)
		{
			if (view != null && view.EntityType != null)
			{
				byte[] bytes = GetCachedConditionalFormatting(view.EntityType.Name);

				if (bytes != null)
				{
                    // The helper must point at the view's collection before RestoreRules, because
                    // deserialising writes into whatever FormatRules refers to.
                    formatRulesHelper.FormatRules = view.FormatRules;
					formatRulesHelper.RestoreRules(bytes);
				}

				// The NetStatDetail entity also gets a three-colour scale on its BatteryLevel
				// column, added after any restored rules.
				if (view.EntityType.Name == "NetStatDetail")
				{
					GridFormatRule gridFormatRule = new GridFormatRule();
					GridFormatRule gridFormatRule2 = new GridFormatRule();
					FormatConditionRule3ColorScale formatConditionRule = new FormatConditionRule3ColorScale() { PredefinedName = "Red, Yellow, Green" };
					FormatConditionRuleMinMaxBase formatConditionRuleExpression = new FormatConditionRuleMinMaxBase
					{
						Minimum = 10,
						MinimumType = FormatConditionValueType.Automatic,
						Maximum = 80,
						MaximumType = FormatConditionValueType.Automatic
					};
					formatConditionRule.Middle = 20;
					formatConditionRule.MiddleType = FormatConditionValueType.Automatic;
					formatConditionRuleExpression.Minimum = 10;
					formatConditionRuleExpression.Maximum = 80;
					gridFormatRule.Column = view.Columns.ColumnByFieldName("BatteryLevel");
					gridFormatRule2.Rule = formatConditionRuleExpression;
					gridFormatRule.Rule = formatConditionRule;
					view.FormatRules.Add(gridFormatRule);
					view.FormatRules.Add(gridFormatRule2);
				}					
			}
		}

		/// <summary>
		/// Serialised rules keyed by entity type name; values may be null when nothing was stored.
		/// </summary>
		public static Dictionary<string, byte[]> CachedConditionalFormatting
        {
            get { return cachedConditionalFormatting; }
            set { cachedConditionalFormatting = value; }
        }
        static private Dictionary<string, byte[]> cachedConditionalFormatting = new Dictionary<string, byte[]>();


        /// <summary>
        /// Writes each cached entry to the user's stored records through SaveConditionalFormatting,
        /// which deletes the stored record when an entry is null or empty.
        /// </summary>
        private static void SaveUserConditionalFormatting(string userId)
        {
			foreach (KeyValuePair<string, byte[]> pair in CachedConditionalFormatting)
			{
				byte[] layout = FetchConditionalFormatting(pair.Key, userId);

				if (!object.Equals(pair.Value, layout))
				{
					SaveConditionalFormatting(pair.Key, pair.Value, userId);
				}
			}
        }
        
        /// <summary>
        /// Adds or replaces the entry; a null layout is stored as well.
        /// </summary>
        private static void CacheConditionalFormatting(string gridName, byte[] layout)
        {
            if (CachedConditionalFormatting.ContainsKey(gridName))
            {
                CachedConditionalFormatting[gridName] = layout;
            }
            else
            {
                CachedConditionalFormatting.Add(gridName, layout);
            }
        }

		/// <summary>
		/// Only a non-null cached value counts as a hit. A null entry is fetched again for
		/// ContextHelper.UserID on every call and the result is cached again.
		/// </summary>
		private static byte[] GetCachedConditionalFormatting(string gridName)
		{
			byte[] b;

			CachedConditionalFormatting.TryGetValue(gridName, out b);

			if (b == null)
			{
				b = FetchConditionalFormatting(gridName, ContextHelper.UserID);

				CacheConditionalFormatting(gridName, b);
			}

			return b;
		}

		/// <summary>
		/// Returns null when no record exists, when deserialising throws, or when the payload is
		/// not a byte array.
		/// </summary>
		private static byte[] FetchConditionalFormatting(string tableName, string userId = null)
		{
			byte[] layout;

			BinaryImage bi = BinaryImageReadLayout(userId, tableName);

			if (bi != null)
			{
				try
				{
					layout = BinaryImageHelper<BinaryImage>.DeserializeBinary(bi) as Byte[];
				}
				catch (Exception)
				{
					layout = null;
				}
			}
			else
			{
				layout = null;
			}

			return layout;
		}

		/// <summary>
		/// FILENAME is matched in upper case, so view names compare without regard to case. Without
		/// a userId the employee filter is dropped, and the first matching record for that name may
		/// belong to any employee.
		/// </summary>
		private static BinaryImage BinaryImageReadLayout(string userId, string tableName)
		{
			BinaryImage img = null;

			if (!string.IsNullOrEmpty(userId))
			{
				img = BinaryImage.GetFirst("IMAGESOURCETYPE={0} AND FILENAME={1} AND EMPLOYEEID={2}",
					string.Empty,
					new object[] { (int)BinaryImage.ImageSourceTypes.GridFormatCondition,
						tableName.ToUpperInvariant(),
						userId });
			}
			else
			{
				img = BinaryImage.GetFirst("IMAGESOURCETYPE={0} AND FILENAME={1}",
					string.Empty,
					new object[] { (int)BinaryImage.ImageSourceTypes.GridFormatCondition,
						tableName.ToUpperInvariant() });
			}
			return img;
		}

		/// <summary>
		/// Creates a record only when none exists and the layout is non-empty. A null or empty
		/// layout deletes an existing record and stops there, so bi is always set when the code
		/// reaches the save steps.
		/// </summary>
		private static void SaveConditionalFormatting(string viewName, byte[] layout, string userId = null)
		{
			BinaryImage bi = BinaryImageReadLayout(userId, viewName);

			if (bi == null && layout != null && layout.Length > 0)
			{
				bi = BinaryImage.Create();

				bi.ImageSourceType = (int)BinaryImage.ImageSourceTypes.GridFormatCondition;

				bi.FileName = viewName.ToUpperInvariant();
			}

			if (layout == null || layout.Length == 0)
			{
				if (bi != null)
				{
					bi.Delete();
				}

				return;
			}
			// DateCreated is refreshed on every save, updates included.
			bi.DateCreated = DateTime.Now;
			BinaryImageHelper<BinaryImage>.SerializeBinary(bi, (Object)layout);

			if (!string.IsNullOrEmpty(userId))
			{
				bi.EmployeeID = userId;
			}

			bi.Save();
        }
        #endregion

        /// <summary>
		/// Creates a grid of the <see cref="Type">type</see>.
		/// </summary>
		/// <param name="entityType">Type of object for grid to display.</param>
		/// <returns>Formatted <see cref="WxGrid">grid</see>.</returns>
		public static WxGrid CreateGrid(Type entityType)
		{
			// DataGenerator keeps the fetch so the grid can call it again; it is invoked once here
			// for the first data, and the list is wrapped in a BindingSource.
			WxGrid grid = new WxGrid();

			grid.DataGenerator = new DataGeneratorHandler(
			    delegate()
			    {
			        return ObjectListFactory.GetEditableRootList(entityType, (string)null, (string)null);
			    });

			IList list = grid.DataGenerator();
		BindingSource bs=new BindingSource(list, null);
			// EntityType and DataSource are set before SetColumns runs on the main view.
			grid.EntityType = entityType;

			grid.DataSource = bs;

			SetColumns(grid.MainGridView);

			// The new-item row is shown only when the list is an IBindingList that allows adding.
			if (list is IBindingList && ((IBindingList)list).AllowNew)
			{
				grid.MainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			}

			return grid;
		}

        public delegate void GridEventHandler(object sender, EventArgs e);

        private static void MainGridView_ColumnChanged(object sender, EventArgs e)
        {
            WxGridView gridView = sender as WxGridView;

            if (gridView == null)
            {
                return;
            }

            CacheColumns(gridView);
        }

        /// <summary>
        /// Gets or sets whether the grid is populated when it is first created.
        /// </summary>
        public static bool IsAutoPopulate
        {
            get { return _isAutoPopulate; }
            set { _isAutoPopulate = value; }
        }

        /// <summary>
        /// Stores whether the grid is populated when it is first created.
        /// </summary>
        public static bool _isAutoPopulate;

        #region CustomView

        public delegate void GridManagerEventHandler(object sender, GridViewManager.GridManagerEventArgs e);

        public static event GridManagerEventHandler CustomViewChanged;

        /// <summary>
        /// Carries the view that was saved and, from SaveCustomView, its upper-cased view name.
        /// </summary>
        public class GridManagerEventArgs : EventArgs
        {
            public readonly WxGridView GridView;
            public readonly object EventObject;

            internal GridManagerEventArgs(WxGridView gridView, object o)
            {
                GridView = gridView;
                EventObject = o;
            }
        }

        public static WxGrid CreateGrid(string entityType)
        {
            // Type.GetType needs an assembly-qualified name for types outside the calling assembly
            // and mscorlib.
            return CreateGrid(Type.GetType(entityType));
        }

        /// <summary>
        /// Does nothing, not even raising the event, when there is no current user. The upper-cased
        /// name is used both to read the user's settings and to save them; a public view is saved
        /// with a null owner id.
        /// </summary>
        public static void SaveCustomView(WxGridView gridView, string viewName, string viewDescription, bool bEvent, bool bIsPublic)
        {
            string upViewName = viewName.ToUpperInvariant();

            if (WxSystem.UserManager.CurrentUser != null)
            {
                BinaryImageDictionary gridSettings =
                   BinaryImageDictionary.Get(BinaryImage.ImageSourceTypes.CustomViewColumn,
                                             WxSystem.UserManager.CurrentUser.ID,
                                             upViewName);

                // The settings hold CLASSNAME, CUSTOMCRITERIA for custom table data, and LAYOUT
                // bytes; OnSavingCustomView can add more entries before Save.
                gridSettings["CLASSNAME"] = gridView.EntityType.Name;

                // HACK: kinda ugly, but we can abstract this out as need be
                if (gridView.EntityType == typeof(CustomTableData))
                {
                    // The criteria are read from the list behind the view, unwrapping a
                    // BindingSource first.
                    ICustomTableDataCriteria criteria = Csla.WORMapper.Util.ListBindingHelper.GetList(gridView.DataSource is BindingSource ? ((BindingSource)gridView.DataSource).DataSource : gridView.DataSource) as ICustomTableDataCriteria;

                    if (criteria != null)
                    {
                        gridSettings["CUSTOMCRITERIA"] = criteria.GetCustomCriteria();
                    }
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    gridView.SaveLayoutToStream(ms);

                    gridSettings["LAYOUT"] = ms.ToArray();
                }

                gridView.OnSavingCustomView(gridSettings);

                gridSettings.Save(BinaryImage.ImageSourceTypes.CustomViewColumn,
                         bIsPublic ? null : WxSystem.UserManager.CurrentUser.ID,
                         upViewName,
                         viewDescription);

                if (bEvent && CustomViewChanged != null)
                {
                    CustomViewChanged(gridView, new GridManagerEventArgs(gridView, upViewName));
                }
            }
        }

        public static void DefaultSaveCustomViewHandler(object sender, EventArgs e)
        {
            // Opens the save dialog for the sending view. When the view's Tag is a BinaryImage,
            // its file name and description prefill the dialog, and the dialog is disposed after
            // closing.
            WxGridView view = sender as WxGridView;

            if (view != null)
            {
                SaveCustomView dlgSaveView = new SaveCustomView(view) { StartPosition = FormStartPosition.CenterParent };

                if (view.Tag is BinaryImage)
                {
                    BinaryImage bi = view.Tag as BinaryImage;

                    dlgSaveView.ViewName = bi.FileName;
                    dlgSaveView.ViewDescription = bi.ImageDescription;
                }

                using (dlgSaveView)
                {
                    dlgSaveView.ShowDialog();
                }
            }
        }
        #endregion

        #region Unused

        public static void RegisterPropertyPages()
		{
		}

		#endregion

		/// <summary>
		/// Cache gridview columns for all user grids that CribMaster knows about
		/// </summary>
		/// <param name="u">Saving user columns</param>
		public static void SaveCachedColumns(UserManager.User u)
		{
			// Writes every cached column list, then the conditional formatting for u.ID, then
			// every cached layout stream; the caches are left as they are.
			foreach (KeyValuePair<string, CachedColumnList> kvp in ColumnCache)
			{
				GridManager.SaveColumnWidthData(kvp.Key, kvp.Value, u);
			}

			SaveUserConditionalFormatting(u.ID);

			foreach (KeyValuePair<string, Stream> kvp in GridLayoutCache)
			{
				GridManager.SaveGridLayoutStream(kvp.Key, kvp.Value, u);
			}
		}

		/// <summary>
		/// includes new default columns into current list 
		/// </summary>
		/// <param name="list">cached list</param>
		/// <param name="defaultColumnList">default list</param>
		private static void MergeDefaultColumns(CachedColumnList list, CachedColumnList defaultColumnList)
		{
			// we cannot add properties that aren't browsable; so where we accept hidden columns we obviously expect them - as they are implied from default list
			// browsable items should be added along with the other custom fields
			List<CachedColumn> overflow = ColumnListMerger.DoMerge(list, defaultColumnList);

			// The overflow holds default columns missing from the saved list, ordered by Sequence.
			// Visible ones are renumbered after the current highest sequence, and hidden ones keep
			// their negative value. Example: with a maximum of 6, overflow sequences -1, 0 and 3
			// become -1, 7 and 8.
			if (overflow.Count > 0)
			{
				int nextSeq = list.GetMaxDisplaySequence();

				foreach (CachedColumn col in overflow)
				{
					if (col.Sequence >= 0)
					{
						col.Sequence = ++nextSeq;
					}

					list.Add(col);
				}
			}
		}

		/// <summary>
		/// Merge engine that collects only right-side columns with no left-side match of the same
		/// field name; it overrides UnmatchedRightItem alone.
		/// </summary>
		private class ColumnListMerger : SimpleMergeEngine<CachedColumn, CachedColumn>
		{
			private List<CachedColumn> list;

			public ColumnListMerger()
			{
			}

			public static List<CachedColumn> DoMerge(IList<CachedColumn> leftList,
				IList<CachedColumn> rightList)
			{
				// Both sides are ordered by FieldName so the engine can walk them in step with the
				// string comparison passed beside them.
				ColumnListMerger merger = CreateMergeEngine<ColumnListMerger>(
					((IEnumerable<CachedColumn>) leftList).OrderBy(x => x.FieldName),
						((IEnumerable<CachedColumn>) rightList).OrderBy(x => x.FieldName),
						(x, y) => string.Compare(x.FieldName, y.FieldName),
						null);

				// The collecting list is set after CreateMergeEngine builds the instance and
				// before DoMerge runs.
				merger.list = new List<CachedColumn>();

				merger.DoMerge();


				// Sorting by Sequence lets MergeDefaultColumns renumber missing columns in their
				// default order; hidden ones with negative sequences come first.
				merger.list.Sort((x, y) => x.Sequence.CompareTo(y.Sequence));
				return merger.list;
			}

			protected override AdvanceFlag UnmatchedRightItem(CachedColumn rightItem)
			{
				// if a custom column added, it may not follow positions implied in the cached columns - as a result it may simply
				// be ignored; so simply relay it back into the columns - the next time the grid is loaded it will adjust accordingly
				list.Add(rightItem);

				// Only the right side moves on, so the current left item is compared with the next
				// default column.
				return AdvanceFlag.Right;
			}
		}

        /// <summary>
        /// One instance is shared by every view, and its FormatRules refers to whichever collection
        /// was used last.
        /// </summary>
        public static FormatRulesHelper formatRulesHelper = new FormatRulesHelper();

        /// <summary>
        /// Exposes a GridFormatRuleCollection to XmlXtraSerializer so a view's rules can be turned
        /// into bytes and restored from them.
        /// </summary>
        public class FormatRulesHelper : IXtraSerializable
        {
            GridFormatRuleCollection formatRules;

            [XtraSerializableProperty(XtraSerializationVisibility.Collection, true, false, true, 1000, XtraSerializationFlags.UseAssign)]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
            public virtual GridFormatRuleCollection FormatRules
            {
                get { return formatRules; }
                set
                {
                    formatRules = value;
                }
            }

            /// <summary>
            /// A null argument reuses the collection set earlier. The XML root is named after the
            /// helper's type name, which RestoreRules expects as well.
            /// </summary>
            public byte[] ToByte(GridFormatRuleCollection formatRules = null)
            {
                if (formatRules != null)
                {
                    FormatRules = formatRules;
                }

                byte[] layout = null;

                using (MemoryStream ms = new MemoryStream())
                {
                    new XmlXtraSerializer().SerializeObject(this, ms, this.GetType().Name);

                    layout = ms.ToArray();
                }

                return layout;
            }

            /// <summary>
            /// FormatRules must already refer to the target collection, because the serializer
            /// clears and refills it through the Xtra callbacks below.
            /// </summary>
            public void RestoreRules(byte[] formatRules)
            {
                using (MemoryStream ms = new MemoryStream(formatRules))
                {
                    new XmlXtraSerializer().DeserializeObject(this, ms, this.GetType().Name);
                }
            }

            /// <summary>
            /// Follows the same steps as SaveConditionalFormatting: create when missing and
            /// non-empty, delete on a null or empty layout, otherwise stamp, serialise and save.
            /// </summary>
            internal static void CommitRules(string viewName, byte[] layout, string userId = null)
            {
                BinaryImage bi = GridViewManager.BinaryImageReadLayout(userId, viewName);

                if (bi == null && layout != null && layout.Length > 0)
                {
                    bi = BinaryImage.Create();

                    bi.ImageSourceType = (int)BinaryImage.ImageSourceTypes.GridFormatCondition;

                    bi.FileName = viewName.ToUpperInvariant();
                }

                if (layout == null || layout.Length == 0)
                {
                    if (bi != null)
                    {
                        bi.Delete();
                    }

                    return;
                }
                bi.DateCreated = DateTime.Now;
                BinaryImageHelper<BinaryImage>.SerializeBinary(bi, (Object)layout);

                if (!string.IsNullOrEmpty(userId))
                {
                    bi.EmployeeID = userId;
                }

                bi.Save();
            }

            /// <summary>
            /// Called by name by the DevExpress serializer to empty the collection before restored
            /// items are added.
            /// </summary>
            void XtraClearFormatRules(XtraItemEventArgs e)
            {
                FormatRules.Clear();
            }

            /// <summary>
            /// Called by the serializer for each restored rule: the new rule is added to the
            /// collection and returned so it can be filled in.
            /// </summary>
            object XtraCreateFormatRulesItem(XtraItemEventArgs e)
            {
                GridFormatRule rule = new GridFormatRule();
                formatRules.Add(rule);
                return rule;
            }

            #region IXtraSerializable implementation
            public void OnEndDeserializing(string restoredVersion)
            {
            }

            public void OnEndSerializing()
            {
            }

            public void OnStartDeserializing(LayoutAllowEventArgs e)
            {
            }

            public void OnStartSerializing()
            {
            }
            #endregion

        }

        /// <summary>
        /// cached means found in ColumnCache, loaded means read from the user's saved data, and
        /// none means nothing was found or defaults were generated.
        /// </summary>
        public enum CacheStatus
        {
            cached = 0,
            loaded = 1,
            none = 2
        }
    }
}
