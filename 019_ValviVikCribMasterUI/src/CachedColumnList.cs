/*
 * Captures the column layout of a grid or tree list so it can be stored as bytes and read back
 * later. For each column it records the field name, caption, visible index and width, and it can
 * also keep the grid's sort order and best-fit setting. The constructors fill the list through
 * AddViewColumns, and GetColumnInfo adds the view's sort info when asked. Serialize and
 * Deserialize convert the list to and from bytes, and during reading a nested binder rejects any
 * type outside the layout types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;

namespace ValviVik.CribMaster.UI 
{
    [Serializable]
    public class CachedColumnList : List<CachedColumn>
    {
        /// <summary>
        /// Not serialized, so a list read back by Deserialize always reports IsDirty as false.
        /// </summary>
        [NonSerialized]
        private bool _dirty;

        /// <summary>
        /// Stays null unless GetColumnInfo ran with bIncludeSort true.
        /// </summary>
        private ColumnSortInfoCollection _sortInfo;
        private bool _autoBestFitColumns = true;

        public CachedColumnList()
            : base()
        {
        }

        public CachedColumnList(ColumnView view) : this(view, false)
        {
        }

        public CachedColumnList(TreeList view)
        {
            AddViewColumns(view);
        }

        public CachedColumnList(ColumnView view, bool bIncludeSort)
        {
            GetColumnInfo(view, bIncludeSort);
        }

        internal void GetColumnInfo(ColumnView view, bool bIncludeSort)
        {
            // Only a WxGridView carries the best-fit setting; for any other view the list keeps
            // its current value, which is true on a new list.
            if (view is WxGridView)
            {
                AutoBestFitColumns = ((WxGridView)view).AutoBestFitColumns;
            }
            AddViewColumns(view);
            if (bIncludeSort)
            {
                SortInfo = new ColumnSortInfoCollection(view.SortInfo);
            }
        }
        
        public bool AutoBestFitColumns
        {
            get { return _autoBestFitColumns; }
            set { _autoBestFitColumns = value; }
        }

        public bool IsDirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        public ColumnSortInfoCollection SortInfo
        {
            get { return _sortInfo; }
            set { _sortInfo = value; }
        }

        public void AddViewColumns(ColumnView view)
        {
            // Clearing first makes a repeated call replace the layout rather than append to it.
            Clear();
            WxGridView gridView = view as WxGridView;
            foreach (GridColumn col in view.Columns)
            {
                // Fixed columns are skipped, and unbound columns are kept only when the view is a
                // WxGridView with CacheUnboundColumns set, so a plain ColumnView never stores
                // them.
                if (gridView != null && gridView.FixedColumns.Contains(col))
                    continue;
                if (col.UnboundType != DevExpress.Data.UnboundColumnType.Bound && (gridView == null || !gridView.CacheUnboundColumns))
                    continue;
                // A hidden column has VisibleIndex -1, the value CachedColumn's ordering treats as
                // not visible.
                CachedColumn cc = new CachedColumn(col.FieldName, col.Caption, col.VisibleIndex, col.Width);
                this.Add(cc);
            }
        }

        public void AddViewColumns(TreeList view)
        {
            Clear();
            foreach (TreeListColumn col in view.Columns)
            {
                CachedColumn cc = new CachedColumn(col.FieldName, col.Caption, col.VisibleIndex, col.Width);
                this.Add(cc);
            }
        }

        public static byte[] Serialize(CachedColumnList list)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, list);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Null input, a stream that fails to read or holds a rejected type, or one holding some
        /// other type all yield null instead of an exception.
        /// </summary>
        public static CachedColumnList Deserialize(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream(bytes))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new CachedColumnBinder();
                try
                {
                    return bf.Deserialize(ms) as CachedColumnList;
                }
                catch
                {   // return null if we can't deserialize this stuff
                    return null;
                }
            }
        }

        // only lets the column layout types through when reading stored data
        private sealed class CachedColumnBinder : SerializationBinder
        {
            private static readonly HashSet<Type> AllowedTypes = new HashSet<Type>
            {
                typeof(CachedColumnList),
                typeof(CachedColumn),
                typeof(ColumnSortInfoCollection),
                typeof(ColumnSortInfo),
                typeof(List<CachedColumn>),
                typeof(List<ColumnSortInfo>),
                typeof(DevExpress.Data.ColumnSortOrder)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is kept, so version and culture in the stored name
                // do not block resolution; passing false makes an unknown type come back null and
                // fail the check below.
                string simpleName = new AssemblyName(assemblyName).Name;
                Type type = Type.GetType(typeName + ", " + simpleName, false);
                Type element = type;
                // Array types are unwrapped to their element type, so CachedColumn[][] is checked
                // as CachedColumn; this admits the backing arrays that a List<T> serializes.
                while (element != null && element.IsArray)
                {
                    element = element.GetElementType();
                }
                if (element == null || !(element.IsPrimitive || element == typeof(string) || AllowedTypes.Contains(element)))
                {
                    // Deserialize catches this exception and returns null.
                    throw new SerializationException("Unexpected type in cached column data: " + typeName);
                }
                return type;
            }
        }

        /// <summary>
        /// Returns the largest Sequence, or -1 when the list is empty or every column is hidden;
        /// for example, sequences -1, 2, 0 give 2.
        /// </summary>
        internal int GetMaxDisplaySequence()
        {
            int nMaxDisplaySequence = -1;
            ForEach(item =>
            {
                if (item.Sequence > nMaxDisplaySequence)
                {
                    nMaxDisplaySequence = item.Sequence;
                }
            });
            return nMaxDisplaySequence;
        }

        /// <summary>
        /// Puts hidden columns (negative Sequence) ahead of visible ones, the reverse of
        /// CachedColumn.CompareTo, and otherwise compares Sequence alone with no name tie-break;
        /// for example, -1, 3, 0 sorts to -1, 0, 3.
        /// </summary>
        public static int Comparer(CachedColumn a, CachedColumn b)
        {   // a.sequence == -1 means column not visible
                if (a.Sequence < 0 && b.Sequence >= 0)
                {   // a before b if b is visible
                    return -1;
                }
                if (a.Sequence >= 0 && b.Sequence < 0)
                {   // b before a if a is visible
                    return 1;
                }
                return a.Sequence.CompareTo(b.Sequence);
        }
    }
}
