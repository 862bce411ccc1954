/*
 * Adapts one mapped data column into a column that the DevExpress filter editor can offer. The
 * constructor fixes the field name and clause class from the column info. Caption, editor and type
 * are read when the filter editor asks for them. SetCaption can override the displayed name at any
 * time. The editor comes from ColumnEditHelper when it supplies a filter-enabled editor for the
 * object type's mapped property, and otherwise from the column's data type.
 */
using System;
using Csla.WORMapper.Util;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.XtraEditors.Repository;
using DataColumnInfo = Csla.WORMapper.Util.DataColumnInfo;

namespace ValviVik.CribMaster.UI.Util
{
    public class CMFilterColumn : DevExpress.XtraEditors.Filtering.FilterColumn
    {
        private DataColumnInfo _info;
        private Type _objectType;
        private string _caption;
        private string _fieldName;
        private FilterColumnClauseClass _clauseClass;

        public CMFilterColumn(DataColumnInfo columnInfo, Type objectType)
        {
            _info = columnInfo;
            _objectType = objectType;

            // The field name is upper-cased with invariant rules, so "PartNo" becomes "PARTNO".
            // The default caption keeps the original casing.
            _fieldName = columnInfo.ColumnName.ToUpperInvariant();
            SetClauseClass();
        }

        private void SetClauseClass()
        {
            // Only an exact string type gets string clauses. Every other type, nullable ones
            // included, gets generic clauses.
            if (_info.DataType == typeof(string))
                _clauseClass = FilterColumnClauseClass.String;
            else
                _clauseClass = FilterColumnClauseClass.Generic;
        }

        public override FilterColumnClauseClass ClauseClass
        {
            get { return _clauseClass; }
        }

        public override string ColumnCaption
        {
            get
            {
                // A null or empty caption falls back to the raw column name.
                if (!string.IsNullOrEmpty(_caption))
                    return _caption;
                else
                    return _info.ColumnName;
            }
        }

        public void SetCaption(string caption)
        {
            _caption = caption;
        }

        private RepositoryItem GetRepositoryItem()
        {
            ColumnEditHelper.Editor editor = ColumnEditHelper.StaticHelper.GetEditor(_objectType, _info.MappedPropertyName);
            // The custom editor is used only when one exists and allows filtering. Otherwise the
            // type-based defaults below apply.
            if (editor != null && editor.AllowFilter)
                return editor.GetCustomEditor();

            Type dType = _info.DataType;
            if (dType == typeof(string))
            {
                return new RepositoryItemTextEdit();
            }
            else if (dType == typeof(bool) || dType == typeof(bool?))
            {
                return new RepositoryItemCheckEdit();
            }
            else if (dType == typeof(DateTime) || dType == typeof(DateTime?))
            {
                return new RepositoryItemDateEdit();
            }
            else
            {
                // Any type not matched above gets a calculator editor, whether or not it is
                // numeric.
                return new RepositoryItemCalcEdit();
            }
        }

        public override RepositoryItem ColumnEditor
        {
            get
            {
                // The lookup runs on every read, and the default branches build a new item each
                // time.
                return GetRepositoryItem();
            }
        }

        public override Type ColumnType
        {
            get { return _info.DataType; }
        }

        public override string FieldName
        {
            get { return _fieldName; }
        }

        public override System.Drawing.Image Image
        {
            // Filter columns show no icon.
            get { return null; }
        }
    }
}
