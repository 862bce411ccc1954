/*
 * Represents one read-only row pairing an item with an alternate supplier and, when present, a
 * blanket purchase order, carrying costs, price breaks and expiry dates. Rows are filled through
 * the IObjectHelper indexer, which reads and writes each private field by its field name;
 * GetPrimaryKeyMember reports _recNumber, so that string must match an indexer case. The related
 * INVENTRY record is reached through the Item dependency property keyed by ItemNumber, and
 * Description1 and Description2 read their text from it. DescriptionMerger assigns Item across a
 * whole list in one sorted pass, and GetUnexpiredSuppliersFilter builds the SQL condition that
 * keeps only rows whose price or supplier entry has not expired.
 */
using System.Data.SqlClient;
using System.ComponentModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using Csla;
using Csla.Data;
using Csla.Validation;
using Csla.WORMapper;
using Wilson.ORMapper;

namespace ValviVik.CribMaster.Data
{
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    public class VAltVendorWithBlanketPO : RetrieveBase<VAltVendorWithBlanketPO>, Util.IAltVendorData, Util.IActiveRecord, IObjectHelper, IComparable<VAltVendorWithBlanketPO>
    {
        #region Business Properties
        /// <summary>
        /// A row passes when PRICEEXPIRATION is on or after now, or when PRICEEXPIRATION is null
        /// and EXPIRATIONDATE is null or on or after now. A set price expiration decides alone, so
        /// PRICEEXPIRATION tomorrow with EXPIRATIONDATE yesterday passes, while PRICEEXPIRATION
        /// null with EXPIRATIONDATE yesterday fails. A row with both dates null passes.
        /// </summary>
        public static Csla.WORMapper.SQLFilterBuilder GetUnexpiredSuppliersFilter()
        {
            Csla.WORMapper.SQLFilterBuilder filter = new Csla.WORMapper.SQLFilterBuilder();

            // Read once so that both placeholders receive the same instant.
            System.DateTime now = Csla.WORMapper.Util.DateTimeHelper.Now;
            filter.AppendFormat("(PRICEEXPIRATION >= {0} OR (PRICEEXPIRATION IS NULL AND (EXPIRATIONDATE IS NULL OR EXPIRATIONDATE >= {1})))",
                now, now);

            return filter;
        }

        /// <summary>
        /// Resolved by the base class from INVENTRYObjectProperty and the current ItemNumber. The
        /// setter discards the key that SetDependencyProperty returns, so assigning Item leaves
        /// _itemNumber as loaded. Browsable(false) hides it from property grids.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public INVENTRY Item
        {
            get { return GetDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, ItemNumber); }
            set { string itemNumber; SetDependencyProperty<INVENTRY, string>(INVENTRYObjectProperty, value, out itemNumber); }
        }

        /// <summary>
        /// Each read goes through Item; with no Item it returns string.Empty.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("Description1")]
        public string Description1
        {
            get { return null != Item ? Item.Description1 : string.Empty; }
        }

        /// <summary>
        /// Same rule as Description1, for the item's second description.
        /// </summary>
        [ValviVik.CribMaster.Util.DisplayColumn("Description2")]
        public string Description2
        {
            get { return null != Item ? Item.Description2 : string.Empty; }
        }
        #endregion Business Properties

        #region IActiveRecord Implementaiton
        /// <summary>
        /// True gives false; both false and null give true, so a row without the flag counts as
        /// active.
        /// </summary>
        bool Util.IActiveRecord.IsActiveRecord
        {
            get
            {
                return !(this.BlanketPOInactive ?? false);
            }
        }
        #endregion IActiveRecord Implementaiton

        #region Factory Methods

        protected VAltVendorWithBlanketPO()
        {
            // Prevent direct creation
        }
        #endregion Factory Methods

        #region Data Access
        /// <summary>
        /// Returns the boxed _recNumber; GetPrimaryKeyMember reports the field's name.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return _recNumber;
        }

        /// <summary>
        /// The key is named by its field name, which must equal the indexer's "_recNumber" case,
        /// because Wilson's IObjectHelper reads and writes members through those names.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_recNumber";
        }
        #endregion Data Access

        /// <summary>
        /// DataObjectField(true, false) marks this as the primary key and not an identity column
        /// for data-binding designers.
        /// </summary>
        [System.ComponentModel.DataObjectField( true, false )]
        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("No.", 19)]
        public int RecNumber
        {
            get
            {
                return _recNumber;
            }
        }

        /// <summary>
        /// Each column property from here to BlanketPOInactive, except VendorNumberWithBlanketPO,
        /// is get-only and returns its backing field unchanged; in this class the fields are
        /// assigned only through the IObjectHelper setter.
        /// </summary>
        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Item Number")]
        public string ItemNumber
        {
            get
            {
                return _itemNumber;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Supplier", 0)]
        public string VendorNumber
        {
            get
            {
                return _vendorNumber;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public string Comments
        {
            get
            {
                return _comments;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Supplier Item #")]
        public string VendorItemNumber
        {
            get
            {
                return _vendorItemNumber;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Min Order", 3)]
        public System.Nullable<int> MinOrder
        {
            get
            {
                return _minOrder;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Case", 4)]
        public System.Nullable<int> CaseSize
        {
            get
            {
                return _caseSize;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Expiration", 18)]
        public System.Nullable<System.DateTime> PriceExpiration
        {
            get
            {
                return _priceExpiration;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost", 5)]
        public System.Nullable<decimal> Cost
        {
            get
            {
                return _cost;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #1", 6)]
        public System.Nullable<int> BreakQuantity1
        {
            get
            {
                return _breakQuantity1;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #1", 7)]
        public System.Nullable<decimal> Cost1
        {
            get
            {
                return _cost1;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #2", 8)]
        public System.Nullable<int> BreakQuantity2
        {
            get
            {
                return _breakQuantity2;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #2", 9)]
        public System.Nullable<decimal> Cost2
        {
            get
            {
                return _cost2;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #3", 10)]
        public System.Nullable<int> BreakQuantity3
        {
            get
            {
                return _breakQuantity3;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #3", 11)]
        public System.Nullable<decimal> Cost3
        {
            get
            {
                return _cost3;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #4", 12)]
        public System.Nullable<int> BreakQuantity4
        {
            get
            {
                return _breakQuantity4;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #4", 13)]
        public System.Nullable<decimal> Cost4
        {
            get
            {
                return _cost4;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #5", 14)]
        public System.Nullable<int> BreakQuantity5
        {
            get
            {
                return _breakQuantity5;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #5", 15)]
        public System.Nullable<decimal> Cost5
        {
            get
            {
                return _cost5;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Brk #6", 16)]
        public System.Nullable<int> BreakQuantity6
        {
            get
            {
                return _breakQuantity6;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Cost #6", 17)]
        public System.Nullable<decimal> Cost6
        {
            get
            {
                return _cost6;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<short> SalesTaxable
        {
            get
            {
                return _salesTaxable;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<short> AutoPurchase
        {
            get
            {
                return _autoPurchase;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<decimal> DistCost
        {
            get
            {
                return _distCost;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public string UnitOfMeasure
        {
            get
            {
                return _unitOfMeasure;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<byte> AllowAsSubstitute
        {
            get
            {
                return _allowAsSubstitute;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<int> BlanketPONo
        {
            get
            {
                return _blanketPONo;
            }
        }

        /// <summary>
        /// VendorNumberWithBlanketPO treats a null and an empty value here alike.
        /// </summary>
        [System.ComponentModel.ReadOnly( true )]
        [ValviVik.CribMaster.Util.DisplayColumn("Blanket PO", 1)]
        public string BlanketNumber
        {
            get
            {
                return _blanketNumber;
            }
        }

        /// <summary>The supplier's number, with its blanket PO's number in brackets when it has one (the bin's override supplier lookup shows it).</summary>
        public string VendorNumberWithBlanketPO
        {
            // For example, VendorNumber "V100" with BlanketNumber "B7" gives "V100 [B7]", and with
            // BlanketNumber null or empty just "V100".
            get { return string.IsNullOrEmpty(BlanketNumber) ? VendorNumber : VendorNumber + " [" + BlanketNumber + "]"; }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<System.DateTime> ExpirationDate
        {
            get
            {
                return _expirationDate;
            }
        }

        [System.ComponentModel.ReadOnly( true )]
        public System.Nullable<bool> BlanketPOInactive
        {
            get
            {
                return _blanketPOInactive;
            }
        }

        #region Simple Merge Engine
        /// <summary>
        /// Assigns INVENTRY records to alternate-supplier rows whose ItemNumber matches, using the
        /// generic SimpleMergeEngine.
        /// </summary>
        internal class DescriptionMerger : ValviVik.CribMaster.Util.SimpleMergeEngine<VAltVendorWithBlanketPO, INVENTRY>
        {
            public static IList<VAltVendorWithBlanketPO> DoMerge(IList<VAltVendorWithBlanketPO> leftList, IList<INVENTRY> rightList)
            {
                // The engine is given both sequences ordered by ItemNumber, together with a
                // string.Compare comparer on ItemNumber. The orderby clauses and string.Compare
                // both use the current culture's ordering, so they agree. The queries are deferred
                // and sort only when the engine enumerates them.
                var sortedLeftList = from x in leftList
                                     orderby (x.ItemNumber)
                                     select x;
                var sortedRightList = from x in rightList
                                      orderby x.ItemNumber
                                      select x;

                CreateMergeEngine<DescriptionMerger>(sortedLeftList, sortedRightList, (x, y) => string.Compare(x.ItemNumber, y.ItemNumber), null).DoMerge();
                // Returns the caller's list in its original order; OrderBy left it untouched, and
                // the matched rows are the same objects, now with Item set.
                return leftList;
            }

            /// <summary>
            /// Called for a pair with equal ItemNumber; the assignment goes through the Item
            /// setter, so the row's _itemNumber stays as loaded.
            /// </summary>
            protected override AdvanceFlag MatchedItem(VAltVendorWithBlanketPO leftItem, INVENTRY rightItem)
            {
                leftItem.Item = rightItem;
                return AdvanceFlag.Both;
            }
        }

        #endregion Simple Merge Engine

        #region IObjectHelper

        /// <summary>
        /// Name-based access to every instance field declared here, so Wilson's mapper can get and
        /// set them by name. Keys are the exact field names, including the underscore, and an
        /// unknown name throws instead of returning null.
        /// </summary>
        Object IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_recNumber":
                        return _recNumber;
                    case "_itemNumber":
                        return _itemNumber;
                    case "_vendorNumber":
                        return _vendorNumber;
                    case "_comments":
                        return _comments;
                    case "_vendorItemNumber":
                        return _vendorItemNumber;
                    case "_minOrder":
                        return _minOrder;
                    case "_caseSize":
                        return _caseSize;
                    case "_priceExpiration":
                        return _priceExpiration;
                    case "_cost":
                        return _cost;
                    case "_breakQuantity1":
                        return _breakQuantity1;
                    case "_cost1":
                        return _cost1;
                    case "_breakQuantity2":
                        return _breakQuantity2;
                    case "_cost2":
                        return _cost2;
                    case "_breakQuantity3":
                        return _breakQuantity3;
                    case "_cost3":
                        return _cost3;
                    case "_breakQuantity4":
                        return _breakQuantity4;
                    case "_cost4":
                        return _cost4;
                    case "_breakQuantity5":
                        return _breakQuantity5;
                    case "_cost5":
                        return _cost5;
                    case "_breakQuantity6":
                        return _breakQuantity6;
                    case "_cost6":
                        return _cost6;
                    case "_salesTaxable":
                        return _salesTaxable;
                    case "_autoPurchase":
                        return _autoPurchase;
                    case "_distCost":
                        return _distCost;
                    case "_unitOfMeasure":
                        return _unitOfMeasure;
                    case "_allowAsSubstitute":
                        return _allowAsSubstitute;
                    case "_blanketPONo":
                        return _blanketPONo;
                    case "_blanketNumber":
                        return _blanketNumber;
                    case "_expirationDate":
                        return _expirationDate;
                    case "_blanketPOInactive":
                        return _blanketPOInactive;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            // Each assignment is an unboxing cast, so the value must be boxed as the field's exact
            // type: a boxed long for _recNumber or a boxed int for _salesTaxable throws
            // InvalidCastException, while a boxed int fits an int? field. While loading, nulls
            // return early, so fields keep their defaults: 0 for _recNumber and null for the rest.
            set
            {
                // Ignore nulls when using datasets
                if (value == null && this.IsLoading)
                    return;

                // Past the early return, a null clears a nullable or string field, but for
                // _recNumber the unboxing cast throws NullReferenceException.
                switch (memberName)
                {
                    case "_recNumber":
                        _recNumber = (int)value;
                        break;
                    case "_itemNumber":
                        _itemNumber = (string)value;
                        break;
                    case "_vendorNumber":
                        _vendorNumber = (string)value;
                        break;
                    case "_comments":
                        _comments = (string)value;
                        break;
                    case "_vendorItemNumber":
                        _vendorItemNumber = (string)value;
                        break;
                    case "_minOrder":
                        _minOrder = (System.Nullable<int>)value;
                        break;
                    case "_caseSize":
                        _caseSize = (System.Nullable<int>)value;
                        break;
                    case "_priceExpiration":
                        _priceExpiration = (System.Nullable<System.DateTime>)value;
                        break;
                    case "_cost":
                        _cost = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity1":
                        _breakQuantity1 = (System.Nullable<int>)value;
                        break;
                    case "_cost1":
                        _cost1 = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity2":
                        _breakQuantity2 = (System.Nullable<int>)value;
                        break;
                    case "_cost2":
                        _cost2 = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity3":
                        _breakQuantity3 = (System.Nullable<int>)value;
                        break;
                    case "_cost3":
                        _cost3 = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity4":
                        _breakQuantity4 = (System.Nullable<int>)value;
                        break;
                    case "_cost4":
                        _cost4 = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity5":
                        _breakQuantity5 = (System.Nullable<int>)value;
                        break;
                    case "_cost5":
                        _cost5 = (System.Nullable<decimal>)value;
                        break;
                    case "_breakQuantity6":
                        _breakQuantity6 = (System.Nullable<int>)value;
                        break;
                    case "_cost6":
                        _cost6 = (System.Nullable<decimal>)value;
                        break;
                    case "_salesTaxable":
                        _salesTaxable = (System.Nullable<short>)value;
                        break;
                    case "_autoPurchase":
                        _autoPurchase = (System.Nullable<short>)value;
                        break;
                    case "_distCost":
                        _distCost = (System.Nullable<decimal>)value;
                        break;
                    case "_unitOfMeasure":
                        _unitOfMeasure = (string)value;
                        break;
                    case "_allowAsSubstitute":
                        _allowAsSubstitute = (System.Nullable<byte>)value;
                        break;
                    case "_blanketPONo":
                        _blanketPONo = (System.Nullable<int>)value;
                        break;
                    case "_blanketNumber":
                        _blanketNumber = (string)value;
                        break;
                    case "_expirationDate":
                        _expirationDate = (System.Nullable<System.DateTime>)value;
                        break;
                    case "_blanketPOInactive":
                        _blanketPOInactive = (System.Nullable<bool>)value;
                        break;
                    default:
                        throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        #endregion IObjectHelper

        #region IComparable<VAltVendorWithBlanketPO> Members

        /// <summary>
        /// Orders rows by _recNumber alone: 5 against 9 gives -1, 9 against 5 gives 1, and equal
        /// numbers give 0. Other must not be null, because its field is read directly.
        /// </summary>
        public int CompareTo(VAltVendorWithBlanketPO other)
        {
            return _recNumber == other._recNumber ? 0 : _recNumber > other._recNumber ? 1 : -1;
        }

        #endregion IComparable<VAltVendorWithBlanketPO> Members

        #region Private Declarations

        /// <summary>
        /// Named exactly as the IObjectHelper keys and the GetPrimaryKeyMember string, so renaming
        /// a field requires changing the matching get and set cases too.
        /// </summary>
        private int _recNumber;
        private string _itemNumber;
        private string _vendorNumber;
        private string _comments;
        private string _vendorItemNumber;
        private System.Nullable<int> _minOrder;
        private System.Nullable<int> _caseSize;
        private System.Nullable<System.DateTime> _priceExpiration;
        private System.Nullable<decimal> _cost;
        private System.Nullable<int> _breakQuantity1;
        private System.Nullable<decimal> _cost1;
        private System.Nullable<int> _breakQuantity2;
        private System.Nullable<decimal> _cost2;
        private System.Nullable<int> _breakQuantity3;
        private System.Nullable<decimal> _cost3;
        private System.Nullable<int> _breakQuantity4;
        private System.Nullable<decimal> _cost4;
        private System.Nullable<int> _breakQuantity5;
        private System.Nullable<decimal> _cost5;
        private System.Nullable<int> _breakQuantity6;
        private System.Nullable<decimal> _cost6;
        private System.Nullable<short> _salesTaxable;
        private System.Nullable<short> _autoPurchase;
        private System.Nullable<decimal> _distCost;
        private string _unitOfMeasure;
        private System.Nullable<byte> _allowAsSubstitute;
        private System.Nullable<int> _blanketPONo;
        private string _blanketNumber;
        private System.Nullable<System.DateTime> _expirationDate;
        private System.Nullable<bool> _blanketPOInactive;
        #endregion Private Declarations

        #region Explicit Dependency Property Declarations

        /// <summary>
        /// Links the property name Item to the key property ItemNumber for the INVENTRY dependency.
        /// As a static initializer, it registers once, when the type is initialized; the Item
        /// getter and setter pass this descriptor to the base class.
        /// </summary>
        private static Csla.WORMapper.DependencyPropertyInfo<INVENTRY, string> INVENTRYObjectProperty = (Csla.WORMapper.DependencyPropertyInfo<INVENTRY, string>)RegisterProperty<INVENTRY>(new Csla.WORMapper.DependencyPropertyInfo<INVENTRY, string>("Item", "ItemNumber"));
        #endregion Explicit Dependency Property Declarations
    }
}
