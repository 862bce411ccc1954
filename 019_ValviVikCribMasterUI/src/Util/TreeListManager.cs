/*
 * Keeps a static registry of DevExpress tree lists, each tied to a column profile key and to the
 * columns it had when registered. Registering applies any cached or saved layout for the key and
 * adds a reset item to the column header menu. When a tree list's handle is destroyed, its current
 * columns go into the column cache shared with GridViewManager and its handlers are detached.
 * Reset restores the registration-time columns and drops the saved and cached layout for the key.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL.Properties;

namespace ValviVik.CribMaster.UI.Util
{
	public class TreeListManager
	{
		#region TreeListInfo class
		
		private class TreeListInfo
		{
			public string ColumnProfileKey { get; set; }
			public CachedColumnList BaseList { get; set; }
		}
		
		#endregion TreeListInfo class

		#region Data

		private static Dictionary<TreeList, TreeListInfo> _TreeListSet;
		
		#endregion Data

		#region Properties
		
		private static Dictionary<TreeList, TreeListInfo> TreeListSet
		{
			get
			{
				if (_TreeListSet == null)
				{
					_TreeListSet = new Dictionary<TreeList, TreeListInfo>();
				}
				return _TreeListSet;
			}
		}
		
		private static Dictionary<string, CachedColumnList> ColumnCache
		{
			// The cache lives on GridViewManager, so grids and tree lists using the same profile
			// key share one entry.
			get { return GridViewManager.ColumnCache; }
		}
		
		#endregion Properties

		#region Register/Unregister

		public static void RegisterTreeList(TreeList view, string columnProfileKey)
		{
			// Prevent attempt to re-register the view after destroy handler.
			view.HandleDestroyed -= new System.EventHandler(TreeList_HandleDestroyed);
			view.HandleDestroyed += new System.EventHandler(TreeList_HandleDestroyed);

			view.ShowTreeListMenu += new TreeListMenuEventHandler(view_ShowTreeListMenu);


			// A repeated registration keeps the first snapshot and key, but the stored layout
			// below is still applied again.
			if (!TreeListSet.ContainsKey(view))
			{
				TreeListInfo info = new TreeListInfo { ColumnProfileKey = columnProfileKey };
				info.BaseList = new CachedColumnList(view);
				TreeListSet[view] = info;
				
			}

			CachedColumnList ccl;
			if (TreeListManager.GetCachedOrSavedColumns(columnProfileKey, out ccl) != GridViewManager.CacheStatus.none)
			{
				SynchronizeColumns(view, ccl);
			}
		}

		static void view_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
		{
			if (e.Menu.MenuType == TreeListMenuType.Column)
			{
				TreeListMenu menu = e.Menu;
				DXMenuItem ResetColumnsMenuItem = null;
				ResetColumnsMenuItem = new DXMenuItem(Resources.IDS_RESETCOLUMNS);
				ResetColumnsMenuItem.Click += delegate(object s, EventArgs args)
				{
					resetcolumns_Handler(menu.TreeList);
				};

				ResetColumnsMenuItem.Shortcut = Shortcut.ShiftF5;
				((DXSubMenuItem)menu).Items.Add(ResetColumnsMenuItem);
			}
		}

		static void resetcolumns_Handler(TreeList tree)
		{
			TreeListInfo info;
			if (TreeListSet.TryGetValue(tree, out info))
			{
				SynchronizeColumns(tree, info.BaseList);
				// With saved data and the cache entry gone, the next registration for the key
				// finds CacheStatus.none and keeps the designer columns, until this tree list's
				// handle is destroyed and its columns are cached again.
				GridManager.DeleteColumnWidthData(info.ColumnProfileKey);
				ColumnCache.Remove(info.ColumnProfileKey);
			}
		}

		public static void SetColumns(TreeList view, CachedColumnList list)
		{
			view.Columns.Clear();
			list.Sort(CachedColumnList.Comparer);
			int seq = 0;		// re-sequence the column sequence number so they are not missing any.
			foreach (CachedColumn cc in list)
			{
				TreeListColumn col = view.Columns.Add();
				col.Caption = cc.Caption;
				col.FieldName = cc.FieldName;
				if(cc.Width > 0)
					col.Width = cc.Width;

				// Example: if the sorted list holds sequences 2, -1 and 7, the columns get
				// VisibleIndex 0, hidden and 1, which closes the gap.
				if (cc.Sequence >= 0)
				{
					col.VisibleIndex = seq++;
					col.Visible = true;
				}
				else
				{
					col.Visible = false;
				}		
			}
		}

		static void SynchronizeColumns(TreeList view, CachedColumnList list)
		{
			List<TreeListColumn> tmp = new List<TreeListColumn>();
			foreach (TreeListColumn o in view.Columns)
			{
				tmp.Add(o);
			}
			// Both the view's columns and the cached list are sorted by field name before the
			// merge, which pairs them with a case-insensitive field-name compare.
			tmp.Sort((TreeListColumn x, TreeListColumn y) => x.FieldName.CompareTo(y.FieldName));

			list.Sort((CachedColumn x, CachedColumn y) => x.FieldName.CompareTo(y.FieldName));

			SimpleMergeEngine<TreeListColumn, CachedColumn>.DoMerge(tmp,
					list,
					(TreeListColumn o, CachedColumn ch) => string.Compare(o.FieldName, ch.FieldName, true),
					(TreeListColumn o, CachedColumn ch) =>
						{
							// A matched column takes the cached sequence as its position and the
							// cached width.
							o.VisibleIndex = ch.Sequence;
							o.Width = ch.Width;
						});
		}

		private static void UnregisterTreeList(TreeList view)
		{
			TreeListInfo info;
			if (TreeListSet.TryGetValue(view, out info))
			{
				// Columns are cached before removal so the layout outlives this tree list for the
				// next registration with the same key.
				CacheColumns(view, info);
				TreeListSet.Remove(view);
			}
		}
		
		/// <summary>
		/// Static convenience method to retrieve the cached column list. Also checks for saved column configuration and
		/// loads the column list from there if it hasn't been saved in the cache
		/// </summary>
        public static GridViewManager.CacheStatus GetCachedOrSavedColumns(string key, out CachedColumnList list)
        {
            // On the first call for a key that is not cached, the current user's saved data is
            // read. Nothing saved gives none and a null list; otherwise the result is loaded and
            // the list is cached, so later calls return cached.
            GridViewManager.CacheStatus result = GridViewManager.CacheStatus.cached;
            list = null;
            if (!ColumnCache.ContainsKey(key))
            {
                GridManager.ReadColumnWidthData(WxSystem.UserManager.CurrentUser, key, out list);
                if (list == null)
                {
                    result = GridViewManager.CacheStatus.none;
                }
                else
                {
                    result = GridViewManager.CacheStatus.loaded;
                    ColumnCache.Add(key, list);
                }
            }
            else
            {
                list = ColumnCache[key];
            }
            return result;
        }
		
		private static void CacheColumns(TreeList view, TreeListInfo info)
		{
			Dictionary<string, CachedColumnList> ColumnCache = GridViewManager.ColumnCache;
			string key = info.ColumnProfileKey;
			if (ColumnCache.ContainsKey(key))
			{
				// An existing entry is updated in place, so anyone holding that list sees the
				// change.
				ColumnCache[key].AddViewColumns(view);
			}
			else
			{
				ColumnCache.Add(key, new CachedColumnList(view));
			}
		}

		public static void UnregisterAllViews()
		{
			if (TreeListSet.Count > 0)
			{
				// Keys are copied first because UnregisterTreeList removes entries, and changing a
				// Dictionary while enumerating it throws.
				TreeList[] views = new TreeList[TreeListSet.Count];
				TreeListSet.Keys.CopyTo(views, 0);
				foreach (TreeList view in views)
				{
					UnregisterTreeList(view);
				}
			}
		}
		
		#endregion Register/Unregister
		
		#region Helper Methods
		
		static void TreeList_HandleDestroyed(object sender, EventArgs e)
		{
			TreeList tree = sender as TreeList;
			if (tree != null)
			{
				try
				{

					if (tree != null)
					{
						UnregisterTreeList(tree);
					}
				}
				finally
				{
					// Detaching in finally keeps a failure while caching from leaving the handlers
					// attached. Removing with a new delegate works because delegates compare by
					// method and target.
					tree.HandleDestroyed -= new EventHandler(TreeList_HandleDestroyed);
					tree.ShowTreeListMenu -= new TreeListMenuEventHandler(view_ShowTreeListMenu);
				}
			}
		}
		
		#endregion Helper Methods
	}
}
