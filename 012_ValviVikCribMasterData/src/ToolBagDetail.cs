/*
 * Holds one item line of a tool bag, persisted through PersistBase: its own key, the owning bag's
 * number, an item number and an optional quantity. It uses the same change-check-notify setters
 * and field-name indexer as the other rows, with Quantity compared by Object.Equals because it is
 * nullable. Create(int) starts a new line already tied to a given bag, and CompareTo orders lines
 * by their own key.
 */
using System;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// An item of a tool bag (table ToolBagDetail).
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class ToolBagDetail : PersistBase<ToolBagDetail>, Wilson.ORMapper.IObjectHelper, IComparable<ToolBagDetail>
    {
        #region fields
        private int _toolBagDetailNo;
        /// <summary>
        /// The bag this line belongs to. ToolBag.ToolBagDetailList selects lines whose TOOLBAGNO
        /// equals the bag's ToolBagNo.
        /// </summary>
        private int _toolBagNo;
        private string _itemNumber;
        /// <summary>
        /// Nullable, so a line can have no quantity. While loading, a null column leaves it at its
        /// default of null.
        /// </summary>
        private short? _quantity;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int ToolBagDetailNo
        {
            get { return _toolBagDetailNo; }
            set
            {
                if (!(_toolBagDetailNo == value))
                {
                    OnPropertyChanging("ToolBagDetailNo", _toolBagDetailNo, "_toolBagDetailNo");
                    _toolBagDetailNo = value;
                    OnPropertyChanged("ToolBagDetailNo");
                }
            }
        }

        public int ToolBagNo
        {
            get { return _toolBagNo; }
            set
            {
                if (!(_toolBagNo == value))
                {
                    OnPropertyChanging("ToolBagNo", _toolBagNo, "_toolBagNo");
                    _toolBagNo = value;
                    OnPropertyChanged("ToolBagNo");
                }
            }
        }

        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (!(_itemNumber == value))
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    _itemNumber = value;
                    OnPropertyChanged("ItemNumber");
                }
            }
        }

        public short? Quantity
        {
            get { return _quantity; }
            set
            {
                // Object.Equals treats two nulls as equal and otherwise compares the boxed values.
                // Setting 5 over 5, or null over null, raises nothing, while 5 to null counts as a
                // change.
                if (!(System.Object.Equals(_quantity, value)))
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");
                    _quantity = value;
                    OnPropertyChanged("Quantity");
                }
            }
        }

        #endregion

        protected ToolBagDetail() { /* require use of factory methods */ }

        public override object GetPrimaryKeyValue()
        {
            return _toolBagDetailNo;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_toolBagDetailNo";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_toolBagDetailNo": return _toolBagDetailNo;
                    case "_toolBagNo": return _toolBagNo;
                    case "_itemNumber": return _itemNumber;
                    case "_quantity": return _quantity;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_toolBagDetailNo": _toolBagDetailNo = (int)value; break;
                    case "_toolBagNo": _toolBagNo = (int)value; break;
                    case "_itemNumber": _itemNumber = (string)value; break;
                    // (short?)value accepts a boxed short or null; a boxed int here throws
                    // InvalidCastException.
                    case "_quantity": _quantity = (short?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        /// <summary>
        /// Calls the parameterless Create, then assigns ToolBagNo through the property, so the
        /// change goes through OnPropertyChanging and OnPropertyChanged like any other edit.
        /// Create(7) returns a line whose ToolBagNo is 7.
        /// </summary>
        public static ToolBagDetail Create(int toolBagNo)
        {
            ToolBagDetail item = ToolBagDetail.Create();
            item.ToolBagNo = toolBagNo;
            return item;
        }

        /// <summary>
        /// Orders lines by ToolBagDetailNo, not by bag, so lines from different bags interleave
        /// when sorted together.
        /// </summary>
        public int CompareTo(ToolBagDetail other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_toolBagDetailNo, other._toolBagDetailNo);
        }
    }
}
