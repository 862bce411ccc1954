/*
 * Builds an editable inspection tree of a kit's bill of materials from KIT rows and the ItemSerial
 * records under a kit serial, then saves the result. The constructor calls GetSubKit, and each
 * display item calls it again for its own item number, so the tree nests as deep as the KIT rows
 * do. Verified flags roll up from leaves through IsAllVerified, and GetError reports leaves still
 * needing attention. SaveInspection writes the kit serial's assembly status and, for returns,
 * copies unverified leaf quantities and serial statuses into the complete BOM before generating
 * transfers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValviVik.ATR.Data;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using Csla;
using System.ComponentModel;
using ValviVik.CribMaster.BOL.Managers;
using System.Data;

namespace ValviVik.ATR.BOL
{
    public class KitInspection
    {

        /// <summary>
        /// One node of the inspection tree: a single serial, or the unserialised remainder of a KIT
        /// row. It reports its problems through the DevExpress data error interface.
        /// </summary>
        public class KitInspectionDisplayItem : IDXDataErrorInfo
        {
            /// <summary>
            /// A null serial means the row stands for unserialised stock, so Status becomes -1 and
            /// Quantity takes the KIT quantity, or 1 when that is null. With a serial, Quantity is
            /// 1. _originalValue snapshots Status so that StatusChanged can detect edits. Children
            /// are built with this item's SerialId, which is empty without a serial, and with this
            /// item's UniqueId as their ParentId.
            /// </summary>
            public KitInspectionDisplayItem(KIT kit, ItemSerial serial, String parentId)
            {
                ParentId = parentId;
                // A fresh Guid per instance, so ids differ on every build; children point back to
                // it through ParentId.
                UniqueId = Guid.NewGuid().ToString();
                _kit = kit;
                Status = (serial == null ? (ValviVik.CribMaster.Data.GaugeStatuses)(-1) : (ValviVik.CribMaster.Data.GaugeStatuses)serial.Status.Value);
                _originalValue = Status;
                SerialId = serial == null ? string.Empty : serial.SerialID;
                Description = kit.Description1;
                // Recursion stops at items that have no KIT rows listing them as the kit number.
                SubKit = new BindingList<KitInspectionDisplayItem>(KitInspection.GetSubKit(_kit.ItemNumber, SerialId, UniqueId));
                _qty = serial == null ? _kit.Quantity.GetValueOrDefault(1) : 1;
                Verified = false;
            }

            public string ParentId { get; set; }

            public string UniqueId { get; set; }

            internal KIT Kit
            {
                get { return _kit; }
            }

            private KIT _kit;
            private int _qty;
            private ValviVik.CribMaster.Data.GaugeStatuses? _originalValue;

            public string Description { get; private set; }

            public Boolean IsKit()
            {
                return SubKit.Count > 0;
            }

            /// <summary>
            /// Depth-first pre-order, parent before children. For A with children B (holding C) and
            /// D, it yields A, B, C, D.
            /// </summary>
            public IEnumerable<KitInspection.KitInspectionDisplayItem> FlattenKit()
            {
                yield return this;
                foreach (var subKitItem in this.SubKit)
                {
                    foreach (var subSubKitItem in subKitItem.FlattenKit())
                    {
                        yield return subSubKitItem;
                    }
                }
            }

            public BindingList<KitInspectionDisplayItem> SubKit { get; private set; }

            public String ItemNumber
            {
                get { return _kit.ItemNumber; }
            }

            public int Quantity
            {
                get
                {
                    return _qty;
                }
                set
                {
                    _qty = value;
                    Verified = (_qty >= _kit.Quantity);
                }
            }

            public String SerialId { get; private set; }

            public Boolean Verified { get; set; }

            /// <summary>
            /// A node with children ignores its own Verified flag and is verified only when every
            /// descendant leaf is.
            /// </summary>
            public Boolean IsAllVerified()
            {
                if (SubKit.Count > 0)
                {
                    return SubKit.All(k => k.IsAllVerified());
                }
                return Verified;
            }

            public void GetPropertyError(string propertyName, ErrorInfo info)
            {
            }

            /// <summary>
            /// Only unverified leaves get errors. A serialized leaf is critical until its status is
            /// edited. An unserialised leaf with an expected quantity of 1 gets a warning with no
            /// text. Otherwise it is critical while Quantity still equals the expected count, so
            /// lowering the quantity clears the error.
            /// </summary>
            public void GetError(ErrorInfo info)
            {
                if (!Verified && SubKit.Count == 0)
                {
                    if (_kit.IsSerialized && !StatusChanged())
                    {
                        info.ErrorType = ErrorType.Critical;
                        info.ErrorText = String.Format("Set Serial Status on Item {0}, Serial ID {1} or set it to Verified", ItemNumber, SerialId);
                    }
                    else if (!_kit.IsSerialized)
                    {
                        if (_kit.Quantity == 1)
                        {
                            info.ErrorType = ErrorType.Warning;
                        }
                        else if (Quantity == _kit.Quantity)
                        {
                            info.ErrorType = ErrorType.Critical;
                            info.ErrorText = String.Format("Set Available Quantity on Item {0}, or set it to Verified", ItemNumber);
                        }
                    }
                }
            }

            public string KitItemNumber
            {
                get { return this._kit.KitNumber; }
            }

            /// <summary>
            /// Compares against the status captured in the constructor, so setting the status back
            /// to its starting value counts as unchanged.
            /// </summary>
            private bool StatusChanged()
            {
                return Status != _originalValue;
            }

            public ValviVik.CribMaster.Data.GaugeStatuses? Status { get; set; }
        }

        public class KitCancelException : Exception
        {
            public KitCancelException() : base() { }
        }

        private String _serialId;

        private String _kitItemNumber;

        public List<KitInspectionDisplayItem> KitBom { get; set; }

        public enum InspectionType
        {
            Return,
            Issue
        };

        /// <summary>
        /// Only Return makes SaveInspection update the BOM and generate transfers.
        /// </summary>
        private InspectionType InspectionContext { get; set; }

        /// <summary>
        /// Invoked without a null check when saving a component serial's status fails validation;
        /// the three flags are always false here.
        /// </summary>
        public static Action<ItemSerial, bool, bool, bool> StatusChangeDialogShower { get; set; }

        public KitInspection(String kitItemNumber, String serialId, InspectionType mode)
        {
            _serialId = serialId;
            _kitItemNumber = kitItemNumber;
            // Top-level items get an empty ParentId.
            KitBom = KitInspection.GetSubKit(kitItemNumber, serialId, string.Empty);
            InspectionContext = mode;
        }

        /// <summary>
        /// Pairs each ItemSerial whose PARENTID is serialId with the first remaining KIT row of the
        /// same item number, decrementing that row's quantity and dropping it at 0; leftover rows
        /// become unserialised items. Example: row X with quantity 3 and two X serials gives two
        /// serial items plus one X item of quantity 1. Serials with no row left are skipped, and a
        /// row whose quantity is null stays null and is never dropped.
        /// </summary>
        public static List<KitInspectionDisplayItem> GetSubKit(String kitItemNumber, String serialId, String parentId)
        {
            var subKit = new List<KitInspectionDisplayItem>();
            var components = new List<KIT>(WORMapperBusinessBase<KIT>.GetReadOnlyList("KITNUMBER = {0}", "ITEMNUMBER", kitItemNumber));
            if (!string.IsNullOrEmpty(serialId))
            {
                foreach (ItemSerial componentItem in WORMapperBusinessBase<ItemSerial>.GetReadOnlyList("PARENTID = {0}", "SERIALID", serialId))
                {
                    var component = components.Where<KIT>(kit => kit.ItemNumber == componentItem.ItemNumber).FirstOrDefault<KIT>();

                    if (component != null)
                    {
                        subKit.Add(new KitInspectionDisplayItem(component, componentItem, parentId));
                        // This changes the KIT object itself, which is shared by every item built
                        // from this row, including the leftover item.
                        --component.Quantity;
                        if (component.Quantity == 0)
                        {
                            components.Remove(component);
                        }
                    }
                }
            }

            subKit.AddRange(components.Select<KIT, KitInspection.KitInspectionDisplayItem>(k =>
            {
                return new KitInspectionDisplayItem(k, null, parentId);
            }));
            return subKit;
        }

        /// <summary>
        /// Collects every node, parents included, in KitBom order, each subtree depth-first.
        /// </summary>
        public List<KitInspectionDisplayItem> FlattenKit()
        {
            List<KitInspectionDisplayItem> flattenedKit = new List<KitInspectionDisplayItem>();
            foreach (var subKit in KitBom)
            {
                foreach (var subSubKit in subKit.FlattenKit())
                {
                    flattenedKit.Add(subSubKit);
                }
            }
            return flattenedKit;
        }

        public bool KitVerified()
        {
            // True for an empty KitBom, since All over no elements is true.
            return KitBom.All(k => k.IsAllVerified());
        }

        public bool SaveInspection()
        {
            bool verified = KitVerified();

            ItemSerial serial = WORMapperBusinessBase<ItemSerial>.Get(this._serialId);
            // May turn verified to false on a validation failure, and replaces serial with the
            // saved instance that the BOM is read from.
            SetKitVerified(ref serial, ref verified);

            if (InspectionType.Return == InspectionContext)
            {
                KitManager.KitBOM bill = KitManager.KitBOM.GetCompleteBOM((ItemSerial)serial);
                if (!verified)
                {
                    foreach (KitInspectionDisplayItem item in FlattenKit())
                    {
                        // Only unverified leaves are written back; parents carry no data of their
                        // own.
                        if (!item.Verified && item.SubKit.Count <= 0)
                        {
                            // Matched on both item number and kit number, because the same item
                            // can appear in several subkits.
                            var component = bill.Components.Where<KitManager.KitEssence>(com => (com.ItemNumber == item.ItemNumber && com.KitNumber == item.KitItemNumber)).FirstOrDefault<KitManager.KitEssence>();
                            // Records a short count for unserialised stock: expected 4 and counted
                            // 3 sets GoodQty to 3.
                            if (string.IsNullOrEmpty(item.SerialId) && item.Quantity < item.Kit.Quantity.GetValueOrDefault(1))
                            {
                                component.GoodQty = item.Quantity;
                            }
                            else if (!string.IsNullOrEmpty(item.SerialId))
                            {
                                // A null status falls back to -1, the same value used for rows
                                // without a serial.
                                GaugeStatuses status = item.Status.GetValueOrDefault((GaugeStatuses)(-1));
                                ItemSerial componentSerial = WORMapperBusinessBase<ItemSerial>.Get((object)item.SerialId);
                                // The serial is saved only when the chosen status differs from the
                                // stored one.
                                if (!(componentSerial.Status == (int)status))
                                {
                                    try
                                    {
                                        componentSerial.GetStatusSetter().Status = status;
                                        componentSerial = componentSerial.Save();
                                    }
                                    catch (Csla.Validation.ValidationException)
                                    {
                                        KitInspection.StatusChangeDialogShower.Invoke(componentSerial, false, false, false);
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs whether or not the kit is verified; the flag is passed along.
                bill.GenerateTransfers(verified);
            }
            return verified;
        }

        public static Boolean ItemNeedsInspection(String itemNumber, InspectionType mode)
        {
            return ItemNeedsInspection(WORMapperBusinessBase<ValviVik.ATR.Data.Inventry>.Get(itemNumber), mode);
        }

        /// <summary>
        /// True only when the item exists, the setting for this mode is on, the manager is
        /// connected, the item is a kit and Serialized is 1; a null Serialized counts as 0.
        /// </summary>
        public static Boolean ItemNeedsInspection(ValviVik.ATR.Data.Inventry inv, InspectionType mode)
        {
            if (inv != null)
            {
                if (((mode == InspectionType.Return) && BOL.Properties.Settings.Default.ForceKitInspection) ||
                    ((mode == InspectionType.Issue) && BOL.Properties.Settings.Default.ForceKitInspectionOnIssue))
                {

                    if (ATRLiteManager.Connected && inv.GetItemType() == ItemTypes.Kit)
                    {
                        return inv.Serialized.GetValueOrDefault(0) == 1;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Does nothing when disconnected or when serial is null. A validation failure forces
        /// verified to false. Any other exception switches to disconnected mode and leaves verified
        /// unchanged.
        /// </summary>
        public static void SetKitVerified(ref ItemSerial serial, ref bool verified)
        {
            try
            {
                if (ATRLiteManager.Connected && serial != null)
                {
                    serial.AssemblyStatus = verified ? (byte)0 : (byte)2;
                    serial = serial.Save();
                }
            }
            catch (Csla.Validation.ValidationException)
            {
                verified = false;
            }
            catch (Exception e)
            {
                ATRLiteManager.SetDisconnected(e);
            }
        }
    }
}
