using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.UI.Controls
{
    /// <summary>
    /// The panel of a record's custom fields on a property page: the fields of table TableName
    /// (the record's own table when none is named), as the data dictionary defines them, for the
    /// record DataSource (taken from the page's binding source when AutoUpdateDatasource is set,
    /// or when the panel is a page's tab of its own), with or without a caption, read-only when the
    /// user may not edit. A value is kept on the record (its IWxCustomFields entry), so an edit
    /// makes the record dirty, and it is written to the record's row when the record is saved.
    /// </summary>
    public class CustomFieldsPanel : DelayedBindingControl
    {
        /// <summary>The records whose values have been read, and whose saves write them back.</summary>
        private static readonly ConditionalWeakTable<object, object> _hookedRecords = new ConditionalWeakTable<object, object>();

        private readonly LayoutControl layoutControl1;
        private object _dataSource;
        private Type _explicitType;
        private string _shownTable;
        private readonly List<BaseEdit> _editors = new List<BaseEdit>();

        public CustomFieldsPanel()
        {
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = DockStyle.Fill };
            Controls.Add(layoutControl1);
            Name = "CustomFieldsPanel";
        }

        public string TableName { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // A record given by the host wins over the page's record of another type (an asset
                // shown for the serial it is linked to, a blanket P.O. of a supplier).
                _explicitType = value != null ? value.GetType() : null;
                ShowRecord(value);
            }
        }

        public bool AutoUpdateDatasource { get; set; }

        public bool ShowCaption { get; set; }

        public bool ReadOnly { get; private set; }

        public void SetReadOnly(bool readOnly)
        {
            ReadOnly = readOnly;
            foreach (Control c in Controls)
                c.Enabled = !readOnly;
            ApplyReadOnly();
        }

        protected override void UpdateBindingSource(BindingSource src)
        {
            if ((AutoUpdateDatasource || string.IsNullOrEmpty(TableName))
                && (_explicitType == null || _explicitType == src.Current.GetType()))
            {
                ShowRecord(src.Current);
            }
        }

        /// <summary>
        /// The mapped table of a record type; null for a type the mapper does not know.
        /// </summary>
        private static Wilson.ORMapper.Internals.EntityMap GetEntityMap(Type type)
        {
            try
            {
                return Cfg.GetObjectSpace(SchemaCategory.Base.ToString()).Context.Mappings[type];
            }
            catch (Exception)
            {
                return null;
            }
        }

        private List<DataDictionary> GetFields(string table)
        {
            CustomFieldManager manager = ContextHelper.CustomFieldManager;
            if (string.IsNullOrEmpty(table) || manager == null || !manager.IsInitialized)
                return new List<DataDictionary>();
            return manager.GetFieldList(table).Where(d => !string.IsNullOrEmpty(d.ColumnName)).ToList();
        }

        private void ShowRecord(object record)
        {
            _dataSource = record;
            Wilson.ORMapper.Internals.EntityMap map = record != null ? GetEntityMap(record.GetType()) : null;
            // The data dictionary names a record's own table in capitals (as the custom field
            // tables are listed).
            string table = !string.IsNullOrEmpty(TableName) ? TableName : (map != null ? map.Table.ToUpperInvariant() : null);
            List<DataDictionary> fields = GetFields(table);
            IWxCustomFields values = record as IWxCustomFields;
            if (values != null && fields.Count > 0 && map != null && string.Equals(map.Table, table, StringComparison.OrdinalIgnoreCase))
            {
                RegisterFieldNames(record.GetType(), fields);
                LoadValues(record, map, fields);
            }
            else
            {
                values = null;
            }

            layoutControl1.BeginUpdate();
            try
            {
                if (!string.Equals(table, _shownTable, StringComparison.OrdinalIgnoreCase) || _editors.Count != fields.Count)
                {
                    _shownTable = table;
                    layoutControl1.Clear();
                    foreach (BaseEdit old in _editors)
                        old.Dispose();
                    _editors.Clear();
                    if (ShowCaption && fields.Count > 0)
                        layoutControl1.Root.Text = DataDictionary.CFLABEL;
                    layoutControl1.Root.TextVisible = ShowCaption;
                    foreach (DataDictionary field in fields)
                    {
                        TextEdit editor = new TextEdit { Name = field.ColumnName + "TextEdit", Tag = field };
                        if (field.FieldLength > 0)
                            editor.Properties.MaxLength = field.FieldLength;
                        _editors.Add(editor);
                        layoutControl1.Root.AddItem(string.IsNullOrEmpty(field.ColumnLabel) ? field.ColumnName : field.ColumnLabel, editor, null, DevExpress.XtraLayout.Utils.InsertType.Bottom);
                    }
                }
                foreach (BaseEdit editor in _editors)
                {
                    editor.DataBindings.Clear();
                    if (values != null)
                        editor.DataBindings.Add(new Binding("EditValue", new CustomField(((DataDictionary)editor.Tag).ColumnName, values), "Value", true, DataSourceUpdateMode.OnPropertyChanged) { DataSourceNullValue = null });
                    else
                        editor.EditValue = null;
                }
            }
            finally
            {
                layoutControl1.EndUpdate();
            }
            ApplyReadOnly();
        }

        private void ApplyReadOnly()
        {
            foreach (BaseEdit editor in _editors)
            {
                DataDictionary field = (DataDictionary)editor.Tag;
                editor.Properties.ReadOnly = ReadOnly || IsReadOnly || _dataSource == null || !field.CanEditValues();
            }
        }

        public override bool IsReadOnly
        {
            get { return base.IsReadOnly; }
            set
            {
                base.IsReadOnly = value;
                ApplyReadOnly();
            }
        }

        /// <summary>
        /// Gives the record type the names of the table's custom fields (RetrieveBase's custom field
        /// list), when it has not got them all yet, so that its records carry their values.
        /// </summary>
        private static void RegisterFieldNames(Type type, List<DataDictionary> fields)
        {
            const BindingFlags statics = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            FieldInfo namesField = type.GetField("_CustomFieldNames", statics);
            MethodInfo setList = type.GetMethod("SetCustomFieldList", statics);
            if (namesField == null || setList == null)
                return;
            string[] names = (string[])namesField.GetValue(null) ?? new string[0];
            string[] missing = fields.Select(f => f.ColumnName).Where(n => !names.Contains(n, StringComparer.OrdinalIgnoreCase)).ToArray();
            if (missing.Length > 0)
                setList.Invoke(null, new object[] { names.Concat(missing).ToArray() });
        }

        /// <summary>
        /// Reads the record's values from its row once (a new record has none), and hooks its save
        /// so the values are written with it.
        /// </summary>
        private static void LoadValues(object record, Wilson.ORMapper.Internals.EntityMap map, List<DataDictionary> fields)
        {
            object hooked;
            if (_hookedRecords.TryGetValue(record, out hooked))
                return;
            _hookedRecords.Add(record, map);

            Csla.Core.ITrackStatus status = record as Csla.Core.ITrackStatus;
            IPrimaryKey key = record as IPrimaryKey;
            MethodInfo setField = record.GetType().GetMethod("SetCustomField", new[] { typeof(string), typeof(string) });
            if (status != null && !status.IsNew && key != null && setField != null && map.KeyFields.Length > 0)
            {
                string sql = string.Format("SELECT {0} FROM {1} WHERE {2} = {{0}}",
                    string.Join(", ", fields.Select(f => f.ColumnName)), map.Table, map.KeyFields[0].Field);
                System.Data.DataTable rows = SQLCommandDataTableParams.Execute(sql, SchemaCategory.Base.ToString(), key.GetPrimaryKeyValue());
                if (rows != null && rows.Rows.Count > 0)
                {
                    foreach (DataDictionary field in fields)
                    {
                        object value = rows.Rows[0][field.ColumnName];
                        setField.Invoke(record, new object[] { field.ColumnName, value == DBNull.Value ? null : Convert.ToString(value) });
                    }
                }
            }

            Csla.Core.ISavable savable = record as Csla.Core.ISavable;
            if (savable != null)
                savable.Saved += Record_Saved;
        }

        /// <summary>
        /// Writes the custom field values of a saved record to its row.
        /// </summary>
        private static void Record_Saved(object sender, Csla.Core.SavedEventArgs e)
        {
            object record = e.NewObject ?? sender;
            if (e.Error != null || record == null)
                return;
            Wilson.ORMapper.Internals.EntityMap map = GetEntityMap(record.GetType());
            IWxCustomFields values = record as IWxCustomFields;
            IPrimaryKey key = record as IPrimaryKey;
            Csla.Core.ITrackStatus status = record as Csla.Core.ITrackStatus;
            if (map == null || values == null || key == null || map.KeyFields.Length == 0 || (status != null && status.IsDeleted))
                return;
            List<DataDictionary> fields = ContextHelper.CustomFieldManager.GetFieldList(map.Table.ToUpperInvariant()).Where(d => !string.IsNullOrEmpty(d.ColumnName)).ToList();
            if (fields.Count == 0)
                return;

            var parameters = new List<object>();
            var sets = new List<string>();
            foreach (DataDictionary field in fields)
            {
                sets.Add(string.Format("{0} = {{{1}}}", field.ColumnName, parameters.Count));
                parameters.Add((object)values[field.ColumnName] ?? DBNull.Value);
            }
            string sql = string.Format("UPDATE {0} SET {1} WHERE {2} = {{{3}}}", map.Table, string.Join(", ", sets), map.KeyFields[0].Field, parameters.Count);
            parameters.Add(key.GetPrimaryKeyValue());
            TransactionContext.ExecuteInTransaction(SchemaCategory.Base.ToString(), (TransactionContext tx) => tx.ExecuteCommand(sql, parameters.ToArray()));

            // The saved copy carries the values on; its own save writes them again.
            if (!ReferenceEquals(record, sender))
            {
                object hooked;
                if (!_hookedRecords.TryGetValue(record, out hooked))
                {
                    _hookedRecords.Add(record, map);
                    Csla.Core.ISavable savable = record as Csla.Core.ISavable;
                    if (savable != null)
                        savable.Saved += Record_Saved;
                }
            }
        }
    }
}
