using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Localization;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.Util
{
	/// <summary>
	/// The editors that grid columns and lookups use for the properties of the business types:
	/// a property whose values come from a name/value list (a list class named after the property
	/// in Data.NameValueLists), a custom field whose values come from another table or a user
	/// table (its data dictionary entry), and the few lookups named below.
	/// </summary>
	public class ColumnEditHelper
	{
		private const string NameValueListNamespace = "ValviVik.CribMaster.Data.NameValueLists";

		/// <summary>The editor of one property: builds its repository item and supplies its data.</summary>
		public class Editor
		{
			private readonly Func<Editor, RepositoryItem> _creator;

			public Editor(string propertyName, Type listType, Func<Editor, RepositoryItem> creator)
			{
				PropertyName = propertyName;
				ListType = listType;
				_creator = creator;
				AllowFilter = true;
			}

			public string PropertyName { get; private set; }
			/// <summary>The name/value list class the values come from, if any.</summary>
			public Type ListType { get; private set; }
			public object Tag { get; set; }
			/// <summary>The editor may also be used to enter filter values.</summary>
			public bool AllowFilter { get; set; }
			/// <summary>The column stays editable even where the field itself may not be edited.</summary>
			public bool OverrideAllowEdit { get; set; }

			public event GetDataEventHandler GetDataEvent;

			public RepositoryItem GetCustomEditor()
			{
				return _creator != null ? _creator(this) : GetListLookupEditor(this);
			}

			/// <summary>The values: from a GetDataEvent handler when one answers, else the name/value list.</summary>
			public object GetData()
			{
				if (GetDataEvent != null)
				{
					var args = new GetDataEventArgs();
					GetDataEvent(this, args);
					if (args.Handled)
						return args.DataSource;
				}
				if (ListType != null)
				{
					MethodInfo getList = ListType.GetMethod("GetList", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy, null, Type.EmptyTypes, null);
					if (getList != null)
						return getList.Invoke(null, null);
				}
				return null;
			}
		}

		private static readonly ColumnEditHelper _staticHelper = new ColumnEditHelper();

		public static ColumnEditHelper StaticHelper
		{
			get { return _staticHelper; }
		}

		private readonly Dictionary<Type, Dictionary<string, Editor>> _editors = new Dictionary<Type, Dictionary<string, Editor>>();

		/// <summary>The editors of the type's properties, by property name; null when it has none.</summary>
		public Dictionary<string, Editor> this[Type type]
		{
			get
			{
				if (type == null) return null;
				Dictionary<string, Editor> editors;
				lock (_editors)
				{
					if (!_editors.TryGetValue(type, out editors))
					{
						editors = BuildEditors(type);
						_editors.Add(type, editors);
					}
				}
				return editors.Count > 0 ? editors : null;
			}
		}

		public bool HasColumnEdits(Type type)
		{
			return this[type] != null;
		}

		public string[] GetListedProperties(Type type)
		{
			Dictionary<string, Editor> editors = this[type];
			return editors == null ? new string[0] : editors.Keys.ToArray();
		}

		public Editor GetEditor(Type type, string propertyName)
		{
			Dictionary<string, Editor> editors = this[type];
			Editor editor;
			return editors != null && propertyName != null && editors.TryGetValue(propertyName, out editor) ? editor : null;
		}

		/// <summary>The values offered for the property (a list of Key/Value pairs for a name/value list).</summary>
		public IList GetList(Type type, string propertyName)
		{
			Editor editor = GetEditor(type, propertyName);
			return editor == null ? null : editor.GetData() as IList;
		}

		private static Dictionary<string, Editor> BuildEditors(Type type)
		{
			var editors = new Dictionary<string, Editor>(StringComparer.OrdinalIgnoreCase);

			// A property with a name/value list of its own name, e.g. EmployeeAccessLevel and
			// NameValueLists.EmployeeAccessLevelList.
			Assembly dataAssembly = typeof(DataDictionary).Assembly;
			foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				Type listType = dataAssembly.GetType(NameValueListNamespace + "." + p.Name + "List", false, true);
				if (listType != null && !editors.ContainsKey(p.Name))
					editors.Add(p.Name, new Editor(p.Name, listType, null));
			}

			// The assigned lot number of a bin picks from the lot numbers.
			if (type == typeof(STATION))
				editors["StationLotNo"] = new Editor("StationLotNo", null, e => GetTableLookupEditor(typeof(LotNumber), "Lot No"));
			// A serial's status, and its history's, shows the status name (SerialStatusList), as the Set Status menu does.
			if (type == typeof(ItemSerial) || type == typeof(SerialStatusHistory))
				editors["Status"] = new Editor("Status", typeof(Data.NameValueLists.SerialStatusList), null);
			// A PO's status shows the status name (POStatusList), as the PO page's Status does.
			if (type == typeof(PO))
				editors["POStatusNo"] = new Editor("POStatusNo", typeof(Data.NameValueLists.POStatusList), null);
			// A recovery bill's status shows the status name (RecoveryBillStatusList), as the bill page's Status does.
			if (type == typeof(RecoveryBill))
				editors["RecBillStatusNo"] = new Editor("RecBillStatusNo", typeof(Data.NameValueLists.RecoveryBillStatusList), null);

			// Custom fields whose values come from another table or a user table.
			CustomFieldManager manager = ContextHelper.CustomFieldManager;
			List<DataDictionary> fields = manager == null || !manager.IsInitialized ? null : manager.GetFieldList(type.Name);
			if (fields != null)
			{
				foreach (DataDictionary dd in fields)
				{
					if (string.IsNullOrEmpty(dd.ColumnName) || editors.ContainsKey(dd.ColumnName))
						continue;
					if (!string.IsNullOrEmpty(dd.GetUDTTableName()))
					{
						var editor = new Editor(dd.ColumnName, null, GetCustomTableLookupEditor) { Tag = dd };
						editor.GetDataEvent += CustomTableDataEdtor_GetDataEvent;
						editors.Add(dd.ColumnName, editor);
					}
					else if (!string.IsNullOrEmpty(dd.DataSrcTable))
					{
						string table = dd.DataSrcTable, field = dd.DataSrcField;
						editors.Add(dd.ColumnName, new Editor(dd.ColumnName, null, e => GetPopupGridEdit(table, field)) { Tag = dd });
					}
				}
			}
			return editors;
		}

		#region Editors

		private static RepositoryItem GetListLookupEditor(Editor editor)
		{
			var lookup = new RepositoryItemLookUpEdit();
			lookup.DataSource = editor.GetData();
			lookup.ValueMember = "Key";
			lookup.DisplayMember = "Value";
			lookup.NullText = string.Empty;
			lookup.Columns.Add(new LookUpColumnInfo("Value", editor.PropertyName));
			return lookup;
		}

		/// <summary>A lookup over a user table's codes (the editor's Tag is the field's data dictionary entry).</summary>
		public static RepositoryItem GetCustomTableLookupEditor(Editor editor)
		{
			var lookup = new RepositoryItemLookUpEdit();
			lookup.DataSource = editor.GetData();
			lookup.ValueMember = "Code";
			lookup.DisplayMember = "Code";
			lookup.NullText = string.Empty;
			lookup.Columns.Add(new LookUpColumnInfo("Code", "Code"));
			lookup.Columns.Add(new LookUpColumnInfo("CodeDescription", "Description"));
			return lookup;
		}

		public static void CustomTableDataEdtor_GetDataEvent(object sender, GetDataEventArgs args)
		{
			var editor = sender as Editor;
			var dd = editor == null ? null : editor.Tag as DataDictionary;
			if (dd != null)
				args.DataSource = dd.GetValidationListDataSource();
		}

		/// <summary>A popup grid over a table; the chosen row gives the field's value.</summary>
		public static RepositoryItemPopupContainerEdit GetPopupGridEdit(string tableName, string fieldName)
		{
			RepositoryItemPopupContainerEdit container = PopupGrid.CreateRepositoryItem();
			var grid = (PopupGrid)container.PopupControl;
			grid.TableName = tableName;
			grid.DisplayMember = fieldName;
			PopupGridEdit.SetDefaultPopupMinSize(grid, container);
			return container;
		}

		public static RepositoryItem GetMemoEditRepositoryItem()
		{
			return new RepositoryItemMemoEdit();
		}

		/// <summary>A check box that also shows "no value" (null) for a nullable flag.</summary>
		public static RepositoryItemCheckEdit GetNullableBoolCheckEdit()
		{
			return new RepositoryItemCheckEdit { AllowGrayed = true, NullStyle = StyleIndeterminate.Inactive };
		}

		/// <summary>The languages the suite has resources for (English first), keyed by culture name.</summary>
		public static RepositoryItem GetLanguageLookupEditor()
		{
			var languages = new List<CultureInfo>(MultiLanguageHelper.GetAvailableLanguages(typeof(ValviVik.CribMaster.UI.Properties.Resources)));
			if (!languages.Any(c => c.Name == "en-US"))
				languages.Add(CultureInfo.GetCultureInfo("en-US"));
			languages.Sort(MultiLanguageHelper.SortUSEnglishFirst);
			var lookup = new RepositoryItemLookUpEdit();
			lookup.DataSource = languages;
			lookup.ValueMember = "Name";
			lookup.DisplayMember = "DisplayName";
			lookup.NullText = string.Empty;
			lookup.Columns.Add(new LookUpColumnInfo("DisplayName", "Language"));
			return lookup;
		}

		public static RepositoryItemGridLookUpEdit GetTableLookupEditor(Type type, string caption)
		{
			return GetTableLookupEditor(type, caption, false);
		}

		/// <summary>
		/// A grid lookup over the rows of a table, keyed by its primary key and shown by its shown column (GetDisplayMember) under caption.
		/// With lazyLoad the rows are not read here (the caller supplies them).
		/// </summary>
		public static RepositoryItemGridLookUpEdit GetTableLookupEditor(Type type, string caption, bool lazyLoad)
		{
			var lookup = new RepositoryItemGridLookUpEdit();
			InitTableLookupEditor(lookup, type, caption, lazyLoad);
			return lookup;
		}

		public static void InitTableLookupEditor(RepositoryItemLookUpEditBase properties, Type type, string caption)
		{
			InitTableLookupEditor(properties, type, caption, false);
		}

		public static void InitTableLookupEditor(RepositoryItemLookUpEditBase properties, Type type, string caption, bool lazyLoad)
		{
			string key = GetPrimaryKey(type);
			string shown = GetDisplayMember(type, key);
			properties.ValueMember = key;
			properties.DisplayMember = shown;
			properties.NullText = string.Empty;
			var lookup = properties as RepositoryItemLookUpEdit;
			if (lookup != null && key != null)
				lookup.Columns.Add(new LookUpColumnInfo(shown, caption));
			var gridLookup = properties as RepositoryItemGridLookUpEdit;
			if (gridLookup != null && key != null && gridLookup.View != null)
			{
				var column = gridLookup.View.Columns.AddField(shown);
				column.Caption = caption;
				column.Visible = true;
			}
			if (!lazyLoad)
				properties.DataSource = ObjectListFactory.GetLookupList(type, string.Empty);
		}

		/// <summary>A grid lookup over the sites of the data warehouse.</summary>
		public static void InitWHSiteProfileGridLookupEdit(RepositoryItemLookUpEditBase properties)
		{
			InitTableLookupEditor(properties, typeof(ValviVik.CribMaster.Data.DW.SiteProfile), "Site ID");
		}

		/// <summary>
		/// The column a lookup shows: the key, unless the type hides it (a number of its own, e.g.
		/// BlanketPO.BlanketPONo), when the type's first shown column (BlanketNumber).
		/// </summary>
		private static string GetDisplayMember(Type type, string key)
		{
			var columns = global::ValviVik.CribMaster.Util.DisplayColumnAttribute.GetDefaultColumnAttributes(TypeDescriptor.GetProperties(type));
			var keyColumn = columns.FirstOrDefault(c => string.Equals(c.Key.Name, key, StringComparison.OrdinalIgnoreCase));
			var shownColumn = columns.FirstOrDefault(c => c.Value.VisibilityIndex >= 0);
			return keyColumn.Value == null || keyColumn.Value.VisibilityIndex >= 0 || shownColumn.Value == null ? key : shownColumn.Key.Name;
		}

		private static string GetPrimaryKey(Type type)
		{
			PropertyInfo p = type.GetProperty("PrimaryKey", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			return p == null ? null : p.GetValue(null, null) as string;
		}

		#endregion
	}
}
