/*
 * Holds the rules and data of one crib bin, a STATION record keyed by its CribBin string. Before a
 * delete, the bin is refused while it holds stock or has live reservation lines. Related lists for
 * linked files, transactions and pending prices are loaded lazily, then kept in the CSLA field
 * manager. A pending price is always built against the bin that carries the stock: a secondary bin
 * hands off to its primary, and a primary adds up the quantities of its secondaries. Each
 * persisted setter does nothing on an equal value; otherwise it raises a changing event with the
 * old value and the backing field name, assigns, then raises changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq;

using ValviVik.CribMaster.Data.Util;

using Csla;
using Csla.WORMapper;
using Csla.WORMapper.Util;

using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
    public partial class STATION : PersistBase<STATION>
                            , ISupportCustomFields
                            , Util.ICribContext
                            , Util.IPrimaryDescription
                            , Wilson.ORMapper.IObjectSetKey
                            , Util.IAcceptRfidAssignment
                            , Csla.WORMapper.Validation.ICheckDeleteConstraint
                            , Data.Util.IActiveRecord
                            , Data.Util.ISiteIDContext
                            , Data.Util.ILinkedFiles

    {
        #region ICheckDeleteConstraint
        /// <summary>
        /// The checks run in order, and the second runs only when the first passed. A stocked bin
        /// therefore gets only the stock message and never triggers the reservation query. A null
        /// Quantity compares as not greater than zero, so it passes the stock check.
        /// </summary>
        public bool CanDeleteObject(out string message)
        {
            // A bin is deletable unless a check clears this flag; on success the message stays
            // empty rather than null.
            bool canDelete = true;
            message = string.Empty;

            //
            // Check for inventory in use
            //
            if (Quantity > 0)
            {
                // Formatted with the bin key and the quantity still in it. For example, a bin with
                // 7 on hand is refused with 7 shown.
                message = string.Format(Properties.Resource.IDS_MSG_BININUSECANNOTDELETE, CribBin, Quantity);
                canDelete = false;
            }

            //
            // Check if there are any reservations active for this bin
            //
            if (canDelete == true)
            {
                // Builds a filter for ReservationDetail rows; the filter string and its Parameters
                // must be passed together to Count.
                SQLFilterBuilder whereFilter = new SQLFilterBuilder();

                // Restricts the count to detail lines drawn from this bin.
                whereFilter.AppendFormat("ReservationCribBin={0}", CribBin);
                // Only back-ordered or issued lines count; lines in any other detail status do not
                // block the delete.
                whereFilter.AppendFormat(" AND ReservationDetailStatus IN ({0},{1})",
                    (short)ReservationDetailStatus.BackOrdered,
                    (short)ReservationDetailStatus.Issued);
                // The correlated EXISTS names ReservationDetail directly, so this filter is only
                // valid in a query over that table. It keeps lines whose reservation header is
                // open, approved or filling.
                whereFilter.AppendFormat(" AND EXISTS (SELECT ReservationNo FROM Reservation WHERE Reservation.ReservationNo=ReservationDetail.ReservationNo AND ReservationStatus IN ({0},{1},{2}))",
                    (short)ReservationStatus.Statuses.Open,
                    (short)ReservationStatus.Statuses.Approved,
                    (short)ReservationStatus.Statuses.Filling);

                // Counts the rows that match rather than loading them, since only the count
                // reaches the message.
                int rdCount = ReservationDetail.Count(whereFilter.GetFilterString(), whereFilter.Parameters);

                if (rdCount > 0)
                {
                    // The count goes into the message. For example, two such lines give rdCount 2,
                    // and the delete is refused with 2 shown.
                    message = string.Format(Properties.Resource.IDS_MSG_BINSTILLHASRESERVATIONACTIVE, CribBin, rdCount);
                    canDelete = false;
                }
            }

            // False means the caller should show the message and not delete.
            return canDelete;
        }
        #endregion

        #region IActiveRecord
        /// <summary>
        /// Implemented explicitly, so it is reachable only through IActiveRecord. It is the plain
        /// negation of the _inactiveItem flag.
        /// </summary>
        bool IActiveRecord.IsActiveRecord
        {
            get
            {
                return (_inactiveItem == true) ? false : true;
            }
        }
        #endregion

        #region ISiteIDContext

        /// <summary>
        /// Get the site ID of the crib owning the bin
        /// </summary>
        /// <returns></returns>
        public string GetSiteID()
        {
            // Stays empty when the bin has no crib (Crib is 0) or when the crib lookup returns
            // null.
            string SiteID = string.Empty;

            //
            // Get my crib record
            //
            if (this.Crib != 0)
            {
                // The crib record is looked up by its Int16 number through GetCachedCrib, and its
                // SiteID is returned.
                Crib CribRecord = Data.Crib.GetCachedCrib(this.Crib);
                if (CribRecord != null)
                {
                    SiteID = CribRecord.SiteID;
                }
            }

            return SiteID;
        }
        #endregion

        #region ILinkedFiles
        /// <summary>
        /// The numeric value of the STATION table type. The TableType literal in the LinkedFiles
        /// rule below is written as a fixed number, so the two must agree.
        /// </summary>
        public int LinkedTableType
        {
            get { return ((int)Wilson.ORMapper.LinkedTableType.STATION); }
        }

        /// <summary>
        /// A static CSLA property registration backing LinkedFilesList, registered under the same
        /// name as the property it backs.
        /// </summary>
        private static Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>> LinkedFilesListProperty =
            RegisterProperty<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>>(new Csla.PropertyInfo<Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles>>("LinkedFilesList"));

        /// <summary>The files linked to the bin (LinkedFiles rows of the bin's key and table type).</summary>
        [System.ComponentModel.Browsable(false)]
        public Csla.WORMapper.WORMapperBusinessListBase<LinkedFiles> LinkedFilesList
        {
            // Goes through GetRelatedChildList with the registered property; the shown code does
            // not reload the list on each read.
            get { return GetRelatedChildList<LinkedFiles>(LinkedFilesListProperty); }
        }

        /// <summary>
        /// The bin's linked files follow its key and go with it. The table type in the key must
        /// stay equal to LinkedTableType. Its pending orders and its usage history (a new history
        /// record is given the bin's CribBin) are keyed by CribBin.
        /// </summary>
        protected override void AddReferentialIntegrityRules()
        {
            IMPLEMENT_RELATEDTABLEEX("LinkedFiles", "KeyName\nTableType=11", Csla.WORMapper.Util.IntegrityRule.Delete);
            IMPLEMENT_RELATEDTABLEEX("PendingOrder", "CribBin", Csla.WORMapper.Util.IntegrityRule.Delete);
            IMPLEMENT_RELATEDTABLEEX("StationHistory", "CribBin", Csla.WORMapper.Util.IntegrityRule.Delete);
        }
        #endregion


        #region Business Methods

        /// <summary>
        /// The serial IDs in this bin, by serial ID.
        /// </summary>
        [Browsable(false)]
        public IList<ItemSerial> SerialIDCollection
        {
            // Runs a new ItemSerial query on every read, filtered on this CribBin and sorted by
            // SERIALID; nothing is cached here.
            get { return ItemSerial.GetList("CRIBBIN={0}", "SERIALID", CribBin); }
        }

        /// <summary>
        /// Compute DateLastCount if item is serialized
        /// </summary>
        /// <remarks>
        /// DateLastCount of STATION represents the oldest date last count of the serial bins
        /// </remarks>
        public void ComputeSerializedDateLastCount()
        {
            // Non-serialized bins are left untouched, so their DateLastCount keeps whatever value
            // it already had.
            if (IsSerialized)
            {
                // No sort is requested because only the minimum date is needed.
                IList<ItemSerial> serials = ItemSerial.GetList("CRIBBIN={0}",
                                                               string.Empty,
                                                               CribBin);

                // A serialized bin with no serials is treated as counted now.
                if (serials.Any() == false)
                {
                    DateLastCount = DateTimeHelper.CurrentTime;
                }
                else if (serials.Any(x => x.DateLastCount.HasValue == false))
                {
                    // If any serial has never been counted, the bin has no valid last count
                    // either, so the date is cleared.
                    DateLastCount = null;
                }
                else
                {
                    // Reached only when every serial has a date. For example, serials last counted
                    // on the 3rd and the 10th give the 3rd. The value goes through the
                    // DateLastCount setter, which strips milliseconds.
                    DateLastCount = serials.Where(x => x.DateLastCount.HasValue)
                                           .Min(x => x.DateLastCount);
                }
            }
        }
        #endregion

        #region IPrimaryDescription Members
        string IPrimaryDescription.PrimaryDescription
        {
            get
            {
                // Shows the item number and the first description joined by " - ". When no
                // InventoryItem is linked, a fixed placeholder text is shown instead.
                return InventoryItem != null ? InventoryItem.ItemNumber + " - " + InventoryItem.Description1 : "(unassigned bin location)";
            }
        }


        #endregion

        #region IObjectSetKey Members

        /// <summary>
        /// The object-set key is the CribBin string, the same value that GetId returns.
        /// </summary>
        object Wilson.ORMapper.IObjectSetKey.GetObjectKey()
        {
            return CribBin;
        }

        #endregion

        #region IRPTable Members

        /// <summary>
        /// A fixed display label for this record type.
        /// </summary>
        public string FriendlyTypeName
        {
            get
            {
                return "Crib-bin";
            }
        }

        /// <summary>
        /// Returns the CribBin, the bin's unique key.
        /// </summary>
        public string GetId()
        {
            return CribBin;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the paged transaction list.
        /// </summary>
        /// <value>The paged transaction list.</value>
        [Browsable(false)]
        [ReadOnly(true)]
        public PagedEditableRootListBase<TRANS> PagedTransactionList
        {
            get
            {
                // The filter is rebuilt on every read, even when the list is already loaded and
                // the filter goes unused.
                SQLFilterBuilder whereFilter = new SQLFilterBuilder();

                // Starts with the bin key; TRANS.AppendTransactionFilter then appends its own
                // conditions to the same builder.
                whereFilter.AppendFormat("CRIBBIN={0}", this.CribBin);

                TRANS.AppendTransactionFilter(whereFilter);

                // Loads only when the field has never been set or holds null. After that, the same
                // list is returned even if CribBin changes.
                if (!(FieldManager.FieldExists(PagedTransactionListProperty) && ReadProperty(PagedTransactionListProperty) != null))
                {
                    LoadProperty(PagedTransactionListProperty, PagedEditableRootListBase<TRANS>.Get(
                        whereFilter.GetFilterString(),
                        string.Empty,
                        whereFilter.Parameters));
                }
                // Reads back the list through the field manager, whether it was just loaded or
                // loaded earlier.
                return GetProperty(PagedTransactionListProperty);
            }
        }

        [ReadOnly(true)]
        public WORMapperBusinessListBase<PendingPrice> PendingPriceList
        {
            get
            {
                // Loaded once and then kept, like the transaction list. A secondary bin with a
                // PrimaryCribBin lists the primary's pending prices, because
                // InitializePendingPrice records them under the primary's key. The list is sorted
                // by DateCreated.
                if (!(FieldManager.FieldExists(PendingPriceListProperty) && ReadProperty(PendingPriceListProperty) != null))
                {
                    LoadProperty(PendingPriceListProperty, PendingPrice.GetList(
                        "CRIBBIN={0}",
                        "DateCreated",
                        IsBinType(BinTypes.Secondary) && !string.IsNullOrEmpty(PrimaryCribBin) ? PrimaryCribBin : CribBin));
                }
                // Returns the stored list, whether it was just loaded or loaded earlier.
                return GetProperty(PendingPriceListProperty);
            }
        }

        /// <summary>
        /// Initialize data on PendingPrice object.
        /// </summary>
        /// <param name="pp"></param>
        public void InitializePendingPrice(PendingPrice pp)
        {
            // The bin whose key, quantity and price settings are copied into pp.
            STATION binToPost;
            int newQuantity = 0;

            //
            // Multi-bins posting the child.
            // Single bins posting the actual bin.
            //
            if (IsBinType(STATION.BinTypes.Secondary))
            {
                // A secondary bin never gets its own pending price; PrimaryBin must resolve, or
                // the method throws naming PrimaryCribBin.
                binToPost = PrimaryBin;
                if (binToPost == null)
                {
                    throw new InvalidOperationException(string.Format("Missing or invalid primary bin '{0}'", PrimaryCribBin));
                }
            }
            else
            {
                // Any bin that is not secondary posts against itself.
                binToPost = this;
            }

            //
            // Before we actually process the update, we need to compute exactly how many bins are on the bin.
            // This will be the number that will be stored with the pending price adjustment.
            // Cannot rely on just computed values because we may not actually process this update against the server for a while.
            //
            if (binToPost.IsBinType(STATION.BinTypes.Primary))
            {
                // Multi-bins just count the bins
                newQuantity = binToPost.BinQuantity.GetValueOrDefault(0) + STATION.Sum<int>("BINQUANTITY", "PRIMARYCRIBBIN={0}", binToPost.CribBin);
            }
            else // BinType = Single(1)
            {
                // A non-primary bin uses only its own BinQuantity, with null read as 0. A primary
                // instead adds the BINQUANTITY sum of every bin whose PRIMARYCRIBBIN is its key.
                // For example, a primary holding 5 with secondaries of 3 and 4 gives 12.
                newQuantity = binToPost.BinQuantity.GetValueOrDefault(0);
            }

            // Every field comes from binToPost, not this. A pending price started from a secondary
            // bin is therefore keyed and priced as its primary.
            pp.CribBin = binToPost.CribBin;
            // Stores the quantity computed when the call runs, as the summary above requires.
            pp.Quantity = newQuantity;
            pp.IssuePrice = binToPost.OverrideIssuePrice;
            pp.PriceType = binToPost.PriceType;
            pp.Consignment = binToPost.Consignment;
        }

        #endregion

        #region Properties Access
        [DataObjectField(true, false)]
        [DataMember]
        [DisplayColumn("Crib-Bin", 0)]
        public string CribBin
        {
            get { return this._cribBin; }
            set
            {
                // Same pattern as every setter below: an equal value raises no events. Otherwise
                // the changing event gets the old value and the backing field name, the field is
                // assigned, then changed is raised.
                if (this._cribBin != value)
                {
                    OnPropertyChanging("CribBin", this._cribBin, "_cribBin");
                    this._cribBin = value;
                    OnPropertyChanged("CribBin"); 
                }
            }
        }

        [DataObjectField(true, false)]
        [DataMember]
        [DisplayColumn("Crib", -1)]
        public Int16 Crib
        {
            get { return this._crib; }
            set
            {
                if (this._crib != value)
                {
                    OnPropertyChanging("Crib", this._crib, "_crib");
                    this._crib = value;
                    OnPropertyChanged("Crib"); 
                }
            }
        }

        [DataMember]
        public string Bin
        {
            get { return this._bin; }
            set
            {
                if (this._bin != value)
                {
                    OnPropertyChanging("Bin", this._bin, "_bin");
                    this._bin = value;
                    OnPropertyChanged("Bin"); 
                }
            }
        }

        [DataMember]
        [DisplayColumn("Item", 1)]
        public string Item
        {
            get { return this._item; }
            set
            {
                if (this._item != value)
                {
                    OnPropertyChanging("Item", this._item, "_item");
                    this._item = value;
                    OnPropertyChanged("Item");

                    // Runs only on a real change and after PropertyChanged, so the linked
                    // InventoryItem is refreshed against the new item number.
                    OnItemNumberChanged();        // Refresh the Inventory Item linked to this bin
                }
            }
        }

        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Bin Qty", 3)]
        public Int32? BinQuantity
        {
            get { return this._binQuantity; }
            // The setter is internal, so this calculated value can be written only from inside
            // this assembly; the same holds for the other internal setters here.
            internal set
            {
                if (this._binQuantity != value)
                {
                    OnPropertyChanging("BinQuantity", this._binQuantity, "_binQuantity");
                    this._binQuantity = value;
                    OnPropertyChanged("BinQuantity"); 
                }
            }
        }


        /// <summary>
        /// CanDeleteObject blocks deletion while this is greater than zero.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Bin Qty + Ckd Out", 21)]
        public Int32? Quantity
        {
            get { return this._quantity; }
            internal set
            {
                if (this._quantity != value)
                {
                    OnPropertyChanging("Quantity", this._quantity, "_quantity");
                    this._quantity = value;
                    OnPropertyChanged("Quantity"); 
                }
            }
        }

        /// <summary>
        /// Calculated like the bin quantity; its setter is internal as well.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("On Order", -1)]
        public Int32? OnOrder
        {
            get { return this._onOrder; }
            internal set
            {
                if (this._onOrder != value)
                {
                    OnPropertyChanging("OnOrder", this._onOrder, "_onOrder");
                    this._onOrder = value;
                    OnPropertyChanged("OnOrder"); 
                }
            }
        }

        [DataMember]
        [DisplayColumn("Comment", 10)]
        public string Comments
        {
            get { return this._comments; }
            set
            {
                if (this._comments != value)
                {
                    OnPropertyChanging("Comments", this._comments, "_comments");
                    this._comments = value;
                    OnPropertyChanged("Comments"); 
                }
            }
        }

        /// <summary>
        /// A plain flag with a public setter, stored like the other editable fields.
        /// </summary>
        [DataMember]
        [DisplayColumn("Stop Ordering", 14)]
        public bool StopOrdering
        {
            get { return this._stopOrdering; }
            set
            {
                if (this._stopOrdering != value)
                {
                    OnPropertyChanging("StopOrdering", this._stopOrdering, "_stopOrdering");
                    this._stopOrdering = value;
                    OnPropertyChanged("StopOrdering"); 
                }
            }
        }

        /// <summary>
        /// A calculated quantity with an internal setter, following the same change-event pattern.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Order Now", -1)]
        public Int32? OrderNowQuantity
        {
            get { return this._orderNowQuantity; }
            internal set
            {
                if (this._orderNowQuantity != value)
                {
                    OnPropertyChanging("OrderNowQuantity", this._orderNowQuantity, "_orderNowQuantity");
                    this._orderNowQuantity = value;
                    OnPropertyChanged("OrderNowQuantity"); 
                }
            }
        }

        /// <summary>
        /// An editable value with a public setter, unlike the calculated order quantities around
        /// it.
        /// </summary>
        [DataMember]
        public Int32? ForceOrder
        {
            get { return this._forceOrder; }
            set
            {
                if (this._forceOrder != value)
                {
                    OnPropertyChanging("ForceOrder", this._forceOrder, "_forceOrder");
                    this._forceOrder = value;
                    OnPropertyChanged("ForceOrder"); 
                }
            }
        }

        /// <summary>
        /// The calculated order point; OverrideOrderPoint below is the editable field beside it.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Order Poiint (Calculated)", -1)]
        public Int32? OrderPoint
        {
            get { return this._orderPoint; }
            internal set
            {
                if (this._orderPoint != value)
                {
                    OnPropertyChanging("OrderPoint", this._orderPoint, "_orderPoint");
                    this._orderPoint = value;
                    OnPropertyChanged("OrderPoint"); 
                }
            }
        }

        /// <summary>
        /// Editable companion of the calculated OrderPoint; the shown code does not choose between
        /// them.
        /// </summary>
        [DataMember]
        [DisplayColumn("Order Point (Override)", -1)]
        public Int32? OverrideOrderPoint
        {
            get { return this._overrideOrderPoint; }
            set
            {
                if (this._overrideOrderPoint != value)
                {
                    OnPropertyChanging("OverrideOrderPoint", this._overrideOrderPoint, "_overrideOrderPoint");
                    this._overrideOrderPoint = value;
                    OnPropertyChanged("OverrideOrderPoint"); 
                }
            }
        }

        /// <summary>
        /// An editable limit stored like the other fields; no check against BinCapacity is made
        /// here.
        /// </summary>
        [DataMember]
        [DisplayColumn("Fill Bin To Qty (MAX)", -1)]
        public Int32? Maximum
        {
            get { return this._maximum; }
            set
            {
                if (this._maximum != value)
                {
                    OnPropertyChanging("Maximum", this._maximum, "_maximum");
                    this._maximum = value;
                    OnPropertyChanged("Maximum"); 
                }
            }
        }

        /// <summary>
        /// A calculated value with an internal setter; OverrideOrderQuantity is its editable
        /// partner.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        public Int32? OrderQuantity
        {
            get { return this._orderQuantity; }
            internal set
            {
                if (this._orderQuantity != value)
                {
                    OnPropertyChanging("OrderQuantity", this._orderQuantity, "_orderQuantity");
                    this._orderQuantity = value;
                    OnPropertyChanged("OrderQuantity"); 
                }
            }
        }

        /// <summary>
        /// The editable order quantity, paired with the calculated OrderQuantity above.
        /// </summary>
        [DataMember]
        [DisplayColumn("Order Quantity (Override)", -1)]
        public Int32? OverrideOrderQuantity
        {
            get { return this._overrideOrderQuantity; }
            set
            {
                if (this._overrideOrderQuantity != value)
                {
                    OnPropertyChanging("OverrideOrderQuantity", this._overrideOrderQuantity, "_overrideOrderQuantity");
                    this._overrideOrderQuantity = value;
                    OnPropertyChanged("OverrideOrderQuantity"); 
                }
            }
        }

        /// <summary>
        /// Calculated lead time with an internal setter; OverrideAvgLeadTime is the editable field.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Average Lead Time", -1)]
        public Int32? AvgLeadTime
        {
            get { return this._avgLeadTime; }
            internal set
            {
                if (this._avgLeadTime != value)
                {
                    OnPropertyChanging("AvgLeadTime", this._avgLeadTime, "_avgLeadTime");
                    this._avgLeadTime = value;
                    OnPropertyChanged("AvgLeadTime"); 
                }
            }
        }

        /// <summary>
        /// The editable average lead time, stored independently of AvgLeadTime.
        /// </summary>
        [DataMember]
        public Int32? OverrideAvgLeadTime
        {
            get { return this._overrideAvgLeadTime; }
            set
            {
                if (this._overrideAvgLeadTime != value)
                {
                    OnPropertyChanging("OverrideAvgLeadTime", this._overrideAvgLeadTime, "_overrideAvgLeadTime");
                    this._overrideAvgLeadTime = value;
                    OnPropertyChanged("OverrideAvgLeadTime"); 
                }
            }
        }

        /// <summary>
        /// Calculated maximum lead time with an internal setter.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        public Int32? MaxLeadTime
        {
            get { return this._maxLeadTime; }
            internal set
            {
                if (this._maxLeadTime != value)
                {
                    OnPropertyChanging("MaxLeadTime", this._maxLeadTime, "_maxLeadTime");
                    this._maxLeadTime = value;
                    OnPropertyChanged("MaxLeadTime"); 
                }
            }
        }

        /// <summary>
        /// The editable maximum lead time, paired with MaxLeadTime.
        /// </summary>
        [DataMember]
        public Int32? OverrideMaxLeadTime
        {
            get { return this._overrideMaxLeadTime; }
            set
            {
                if (this._overrideMaxLeadTime != value)
                {
                    OnPropertyChanging("OverrideMaxLeadTime", this._overrideMaxLeadTime, "_overrideMaxLeadTime");
                    this._overrideMaxLeadTime = value;
                    OnPropertyChanged("OverrideMaxLeadTime"); 
                }
            }
        }

        /// <summary>
        /// Marked as calculated, yet unlike the other calculated values its setter is public, so
        /// code outside the assembly can also write it.
        /// </summary>
        [DataMember]                          // Calculated
        [DisplayColumn("Monthly Usage (Calculated)", -1)]
        public Int32? MonthlyUsage
        {
            get { return this._monthlyUsage; }
            set
            {
                if (this._monthlyUsage != value)
                {
                    OnPropertyChanging("MonthlyUsage", this._monthlyUsage, "_monthlyUsage");
                    this._monthlyUsage = value;
                    OnPropertyChanged("MonthlyUsage"); 
                }
            }
        }

        /// <summary>
        /// The editable monthly usage, paired with the calculated MonthlyUsage above.
        /// </summary>
        [DataMember]
        [DisplayColumn("Monthly Usage (Override)", -1)]
        public Int32? OverrideMonthlyUsage
        {
            get { return this._overrideMonthlyUsage; }
            set
            {
                if (this._overrideMonthlyUsage != value)
                {
                    OnPropertyChanging("OverrideMonthlyUsage", this._overrideMonthlyUsage, "_overrideMonthlyUsage");
                    this._overrideMonthlyUsage = value;
                    OnPropertyChanged("OverrideMonthlyUsage"); 
                }
            }
        }

        /// <summary>
        /// Calculated safety stock with an internal setter.
        /// </summary>
        [ReadOnly(true)]                  // Calculated
        [DataMember]
        public Int32? SafetyStock
        {
            get { return this._safetyStock; }
            internal set
            {
                if (this._safetyStock != value)
                {
                    OnPropertyChanging("SafetyStock", this._safetyStock, "_safetyStock");
                    this._safetyStock = value;
                    OnPropertyChanged("SafetyStock"); 
                }
            }
        }

        /// <summary>
        /// The editable safety stock, paired with SafetyStock.
        /// </summary>
        [DataMember]
        [DisplayColumn("Safety Stock (Override)", -1)]
        public Int32? OverrideSafetyStock
        {
            get { return this._overrideSafetyStock; }
            set
            {
                if (this._overrideSafetyStock != value)
                {
                    OnPropertyChanging("OverrideSafetyStock", this._overrideSafetyStock, "_overrideSafetyStock");
                    this._overrideSafetyStock = value;
                    OnPropertyChanged("OverrideSafetyStock"); 
                }
            }
        }

        /// <summary>
        /// A usage figure with a public setter and no display column.
        /// </summary>
        [DataMember]
        public Int32? UsageThisMonth
        {
            get { return this._usageThisMonth; }
            set
            {
                if (this._usageThisMonth != value)
                {
                    OnPropertyChanging("UsageThisMonth", this._usageThisMonth, "_usageThisMonth");
                    this._usageThisMonth = value;
                    OnPropertyChanged("UsageThisMonth"); 
                }
            }
        }

        /// <summary>
        /// The bin's capacity, editable through a public setter.
        /// </summary>
        [DataMember]
        [DisplayColumn("Capacity", -1)]
        public Int32? BinCapacity
        {
            get { return this._binCapacity; }
            set
            {
                if (this._binCapacity != value)
                {
                    OnPropertyChanging("BinCapacity", this._binCapacity, "_binCapacity");
                    this._binCapacity = value;
                    OnPropertyChanged("BinCapacity"); 
                }
            }
        }

        /// <summary>
        /// An editable value with a public setter and no display column.
        /// </summary>
        [DataMember]
        public Int32? MinOrder
        {
            get { return this._minOrder; }
            set
            {
                if (this._minOrder != value)
                {
                    OnPropertyChanging("MinOrder", this._minOrder, "_minOrder");
                    this._minOrder = value;
                    OnPropertyChanged("MinOrder"); 
                }
            }
        }

        /// <summary>
        /// Holds another bin's CribBin as a string; no check that it exists is made here.
        /// </summary>
        [DataMember]
        [DisplayColumn("Stock From Bin", -1)]
        public string StockFromCribBin
        {
            get { return this._stockFromCribBin; }
            set
            {
                if (this._stockFromCribBin != value)
                {
                    OnPropertyChanging("StockFromCribBin", this._stockFromCribBin, "_stockFromCribBin");
                    this._stockFromCribBin = value;
                    OnPropertyChanged("StockFromCribBin"); 
                }
            }
        }

        /// <summary>
        /// Gets/Sets the date when the last bin count was performed.
        /// </summary>
        [DataMember]
        [DisplayColumn("Date Last Count", -1)]
        public DateTime? DateLastCount
        {
            get { return this._dateLastCount; }
            set
            {
                if (this._dateLastCount != value)
                {
                    OnPropertyChanging("DateLastCount", this._dateLastCount, "_dateLastCount");
                    this._dateLastCount = value;
                    // The incoming value is assigned first and then passed by ref to
                    // StripMilliseconds, which may rewrite the stored value before PropertyChanged
                    // fires. The equality check above compares the value before stripping.
                    Util.Utilities.StripMilliseconds(ref this._dateLastCount);
                    OnPropertyChanged("DateLastCount"); 
                }
            }
        }

        [ReadOnly(true)]
        [DataMember]
        [DisplayColumn("Date Last Issue", -1)]
        public DateTime? DateLastIssue
        {
            get { return this._dateLastIssue; }
            internal set
            {
                if (this._dateLastIssue != value)
                {
                    OnPropertyChanging("DateLastIssue", this._dateLastIssue, "_dateLastIssue");
                    this._dateLastIssue = value;
                    // The same millisecond handling as DateLastCount; the setter is internal
                    // because the value is maintained by the assembly.
                    Util.Utilities.StripMilliseconds(ref this._dateLastIssue);
                    OnPropertyChanged("DateLastIssue"); 
                }
            }
        }

        [ReadOnly(true)]
        [DataMember]
        [DisplayColumn("Date Last Receipt", -1)]
        public DateTime? DateLastReceipt
        {
            get { return this._dateLastReceipt; }
            internal set
            {
                if (this._dateLastReceipt != value)
                {
                    OnPropertyChanging("DateLastReceipt", this._dateLastReceipt, "_dateLastReceipt");
                    this._dateLastReceipt = value;
                    // Milliseconds are stripped here as in the other date setters, after the
                    // changing event has already been raised.
                    Util.Utilities.StripMilliseconds(ref this._dateLastReceipt);
                    OnPropertyChanged("DateLastReceipt"); 
                }
            }
        }

        /// <summary>
        /// Stored as a nullable integer with a public setter and shown under a cycle-count column.
        /// </summary>
        [DataMember]
        [DisplayColumn("Cycle Count", -1)]
        public Int32? CountType
        {
            get { return this._countType; }
            set
            {
                if (this._countType != value)
                {
                    OnPropertyChanging("CountType", this._countType, "_countType");
                    this._countType = value;
                    OnPropertyChanged("CountType"); 
                }
            }
        }

        [ReadOnly(true)]                  // Calculated
        [DataMember]
        [DisplayColumn("Pending Rework", -1)]
        public Int32? PendingRework
        {
            // Calculated with an internal setter, following the same change-event pattern as the
            // other quantities.
            get { return this._pendingRework; }
            internal set
            {
                if (this._pendingRework != value)
                {
                    OnPropertyChanging("PendingRework", this._pendingRework, "_pendingRework");
                    this._pendingRework = value;
                    OnPropertyChanged("PendingRework"); 
                }
            }
        }

        #endregion
    }
}
