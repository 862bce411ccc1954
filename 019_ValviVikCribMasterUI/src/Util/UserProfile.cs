/*
 * A per-user settings store built on BinaryImageDictionary, where each property reads and writes
 * one keyed entry of the inherited dictionary. Bool getters return false and string getters fall
 * back to a default when their key is absent. Form and grid layouts are kept as byte arrays keyed
 * by the control type's full name. Custom status objects are cached in a field after the first
 * read and written back under "CustomStatus" whenever one is added. The whole profile is loaded
 * and saved as a UserProfile binary image keyed by an ID string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.BOL.Util;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>
	/// When user logs into the system, we want to maintain a specific set of user options in memory
	/// </summary>
	[Serializable]
	public class UserProfile : BinaryImageDictionary
	{
		#region System Object stuff
		/// <summary>
		/// Filled on first access to CustomSystemStatusObjects; after that the field is returned
		/// without rereading the "CustomStatus" entry.
		/// </summary>
		private List<SystemStatusObject> _customStatusObjects;

		public string Skin
		{
			get { return this["SKIN"] as string; }
			set { this["SKIN"] = value; }
		}

		/// <summary>
		/// Saved Quick Access Toolbar Order
		/// </summary>
		public string[] ToolbarItems
		{
			get { return this["TOOLBARITEMS"] as string[]; }
			set { this["TOOLBARITEMS"] = value; }
		}

		public bool RibbonMinimized
		{
			// Checking Contains first makes a missing key read as false instead of unboxing null.
			get { return Contains("RIBBON_MINIMIZED") && (bool)this["RIBBON_MINIMIZED"]; }
			set { this["RIBBON_MINIMIZED"] = value; }
		}

		public bool ShowStartPage
		{
			get { return Contains("SHOWSTARTPAGE") && (bool)this["SHOWSTARTPAGE"]; }
			set { this["SHOWSTARTPAGE"] = value; }
		}

		public bool EnableGridAutoFilter
		{
			get { return Contains("ENABLEGRIDAUTOFILTER") && (bool)this["ENABLEGRIDAUTOFILTER"]; }
			set { this["ENABLEGRIDAUTOFILTER"] = value; }
		}

		public bool EnableGridFindPanel
		{
			get { return Contains("ENABLEGRIDFINDPANEL") && (bool)this["ENABLEGRIDFINDPANEL"]; }
			set { this["ENABLEGRIDFINDPANEL"] = value; }
		}

		/// <summary>
		/// Show/Hide Explorer Bar
		/// </summary>
		public bool ExplorerMinimized
		{
			get { return Contains("EXPLORER_MINIMIZED") && (bool)this["EXPLORER_MINIMIZED"]; }
			set { this["EXPLORER_MINIMIZED"] = value; }
		}

		public string LastRibbonPage
		{
			get
			{
				if (Contains("RIBBON_LASTPAGE"))
					return (string)this["RIBBON_LASTPAGE"];
				else
					return string.Empty;
			}
			set { this["RIBBON_LASTPAGE"] = value; }
		}

		public string TabHeaderLocation
		{
			// A missing key gives "Top"; a stored value that is not a string gives null.
			get { return this.Contains("TABHEADER") ? this["TABHEADER"] as string : "Top"; }
			set
			{
				// Stores only when the key is absent or the stored text differs, so assigning an
				// equal value leaves the dictionary untouched.
				if ((this.Contains("TABHEADER") && ((string)this["TABHEADER"]) != value) || (!Contains("TABHEADER")))
					this["TABHEADER"] = value;
			}
		}

		public List<SystemStatusObject> CustomSystemStatusObjects
		{
			get
			{
				if (_customStatusObjects == null)
					_customStatusObjects = this["CustomStatus"] as List<SystemStatusObject>;
				// A missing or wrongly typed entry yields a new empty list, which is stored only
				// once SaveCustomStatusObject runs.
				if (_customStatusObjects == null)
					_customStatusObjects = new List<SystemStatusObject>();
				return _customStatusObjects;
			}
		}
		#endregion

		public DevExpress.XtraTab.TabHeaderLocation GetTabHeader()
		{
			// Any other text, including null, falls through to Top.
			switch (TabHeaderLocation)
			{
				case "Top":
					return DevExpress.XtraTab.TabHeaderLocation.Top;
				case "Bottom":
					return DevExpress.XtraTab.TabHeaderLocation.Bottom;
				case "Right":
					return DevExpress.XtraTab.TabHeaderLocation.Right;
				case "Left":
					return DevExpress.XtraTab.TabHeaderLocation.Left;
				default:
					return DevExpress.XtraTab.TabHeaderLocation.Top;
			}
		}

		#region Form Layout

		/// <summary>
		/// Drops the grids' column lists, this session's and the user's saved ones, and gives each
		/// grid open its default columns, as its own Reset Columns does.
		/// </summary>
		public void ClearCachedColumns()
		{
			GridViewManager.ColumnCache.Clear();
			GridViewManager.GridLayoutCache.Clear();
			BinaryImage saved;
			// Each pass fetches the first saved column list for the current user and deletes it,
			// repeating until the query finds none.
			while ((saved = BinaryImage.GetFirst("IMAGESOURCETYPE={0} AND EMPLOYEEID={1}", string.Empty,
				new object[] { (int)BinaryImage.ImageSourceTypes.SavedColumnList, WxSystem.UserManager.CurrentUser.ID })) != null)
			{
				saved.Delete();
				saved.Save();
			}
			// ToArray iterates a copy, so changes to GridViewSet during the resets don't disturb
			// the loop.
			foreach (WxGridView view in GridViewManager.GridViewSet.ToArray())
			{
				if (view.AllowResetColumns)
					view.ResetColumnInfo();
			}
		}

		public void SetLayout(Type controlType, byte[] layoutStream)
		{
			// One entry per control type; a later call replaces the earlier layout.
			this[controlType.FullName] = layoutStream;
		}

		public byte[] GetLayout(Type controlType)
		{
			return this[controlType.FullName] as byte[];
		}

		public void ClearLayout(Type controlType)
		{
			Remove(controlType.FullName);
		}
		#endregion Form Layout

		public void SaveCustomStatusObject(SystemStatusObject obj)
		{
			obj.ExpireList();
			CustomSystemStatusObjects.Add(obj);
			// Reassigning the list ensures the dictionary holds it even when the getter had just
			// created it empty.
			this["CustomStatus"] = CustomSystemStatusObjects;
		}

		public int GetSavedSplitterPosition(string key)
		{
			int result = 0;
			// Reads the current user's profile, not this instance; a missing key gives 0 and a
			// stored value must be a boxed int.
			object tmp = WxSystem.UserManager.CurrentUser.Profile[key];
			if (tmp != null)
			{
				result = (int)tmp;
			}
			return result;
		}

		#region Save and Load
		public static UserProfile GetUserProfile(string ID)
		{
			return Get<UserProfile>(Data.BinaryImage.ImageSourceTypes.UserProfile, ID);
		}

		internal static void SaveUserProfile(string ID, UserProfile up)
		{
			up.Save(Data.BinaryImage.ImageSourceTypes.UserProfile, ID, null);
		}
		#endregion
	}
}
