/*
 * A persistable pick-list row holding employee, crib, bin, item, quantity, kit, batch and serial
 * values, plus six user value and description pairs. Every public setter skips equal values and
 * otherwise calls the inherited OnPropertyChanging with the property name, old value and backing
 * field name before writing, then OnPropertyChanged after. The Wilson.ORMapper.IObjectHelper
 * indexer lets the mapper read and write the same backing fields by field name, bypassing those
 * notifications. The batch number is reachable both as PickListBatchID and through the IBatchId
 * member BatchId, which share one field. Instances order by Id alone.
 */
using System;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// Serializable lets the whole object, including every private backing field, be serialized,
    /// and DataObject(true) marks the type for design-time data-source binding in
    /// System.ComponentModel tooling.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DataObject(true)]
    public class PickList : PersistBase<PickList>, IBatchId, Wilson.ORMapper.IObjectHelper, IComparable<PickList>
    {
        /// <summary>
        /// Primary key storage; GetPrimaryKeyMember reports this field's name, and the Id setter
        /// passes the same name as the field-name argument to OnPropertyChanging.
        /// </summary>
        private int _id;
        private String _cribEmplNumber;
        private String _cribEmplName;
        private String _employeeNumber;
        private String _employeeName;
        private String _user1;
        private String _user1Desc;
        private String _user4;
        private String _user4Desc;
        private String _user5;
        private String _user3;
        private String _user3Desc;
        private String _cribBin;
        private String _itemNumber;
        private String _itemName;
        /// <summary>
        /// Nullable, so a loaded row can carry no quantity; DataPortal_Create replaces the default
        /// null with 0 for newly created objects.
        /// </summary>
        private Nullable<Int32> _quantity;
        private String _user2;
        private String _user2Desc;
        private String _user5Desc;
        private String _user6;
        private String _user6Desc;
        private String _kitItemNumber;
        /// <summary>
        /// Backing field for both PickListBatchID and BatchId, so a write through either property
        /// is visible through the other.
        /// </summary>
        private Nullable<Int32> _pickListBatchID;
        private String _serialID;
        /// <summary>
        /// Runs the base creation logic first and then sets Quantity through its setter, so the
        /// change from null to 0 raises the same changing and changed calls as any user edit.
        /// </summary>
        protected override void DataPortal_Create()
        {
            base.DataPortal_Create();
            this.Quantity = 0;
        }
        /// <summary>
        /// IBatchId member that forwards to PickListBatchID instead of touching the field, so
        /// notifications are raised under the name "PickListBatchID", never "BatchId".
        /// </summary>
        public Nullable<Int32> BatchId
        {
            get
            {
                return PickListBatchID;
            }
            set
            {
                PickListBatchID = value;
            }
        }
        /// <summary>
        /// DataObjectField(true, true) marks this as the primary key and an identity value for
        /// data-binding tools, and ReadOnly(true) keeps designers from editing it; code outside the
        /// assembly cannot set it either, because the setter is internal.
        /// </summary>
        [System.ComponentModel.DataObjectField(true, true)]
        [System.ComponentModel.ReadOnly(true)]
        public int Id
        {
            get
            {
                return _id;
            }
            internal set
            {
                // Writing the same id again produces no notifications; only a real change reaches
                // OnPropertyChanging.
                if (_id != value)
                {
                    // The old value is reported before the field is overwritten, which is why the
                    // changing call has to come first and the changed call last.
                    OnPropertyChanging("Id", _id, "_id");
                    this._id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }
        public String CribEmplNumber
        {
            get
            {
                return _cribEmplNumber;
            }
            set
            {
                // String inequality compares content, so assigning a different string instance
                // with equal text is a no-op, while null versus an empty string counts as a
                // change.
                if (_cribEmplNumber != value)
                {
                    OnPropertyChanging("CribEmplNumber", _cribEmplNumber, "_cribEmplNumber");
                    this._cribEmplNumber = value;
                    this.OnPropertyChanged("CribEmplNumber");
                }
            }
        }
        public String CribEmplName
        {
            get
            {
                return _cribEmplName;
            }
            set
            {
                if (_cribEmplName != value)
                {
                    OnPropertyChanging("CribEmplName", _cribEmplName, "_cribEmplName");
                    this._cribEmplName = value;
                    this.OnPropertyChanged("CribEmplName");
                }
            }
        }
        public String EmployeeNumber
        {
            get
            {
                return _employeeNumber;
            }
            set
            {
                if (_employeeNumber != value)
                {
                    OnPropertyChanging("EmployeeNumber", _employeeNumber, "_employeeNumber");
                    this._employeeNumber = value;
                    this.OnPropertyChanged("EmployeeNumber");
                }
            }
        }
        public String EmployeeName
        {
            get
            {
                return _employeeName;
            }
            set
            {
                if (_employeeName != value)
                {
                    OnPropertyChanging("EmployeeName", _employeeName, "_employeeName");
                    this._employeeName = value;
                    this.OnPropertyChanged("EmployeeName");
                }
            }
        }
        public String User1
        {
            get
            {
                return _user1;
            }
            set
            {
                if (_user1 != value)
                {
                    OnPropertyChanging("User1", _user1, "_user1");
                    this._user1 = value;
                    this.OnPropertyChanged("User1");
                }
            }
        }
        public String User1Desc
        {
            get
            {
                return _user1Desc;
            }
            set
            {
                if (_user1Desc != value)
                {
                    OnPropertyChanging("User1Desc", _user1Desc, "_user1Desc");
                    this._user1Desc = value;
                    this.OnPropertyChanged("User1Desc");
                }
            }
        }
        public String User4
        {
            get
            {
                return _user4;
            }
            set
            {
                if (_user4 != value)
                {
                    OnPropertyChanging("User4", _user4, "_user4");
                    this._user4 = value;
                    this.OnPropertyChanged("User4");
                }
            }
        }
        public String User4Desc
        {
            get
            {
                return _user4Desc;
            }
            set
            {
                if (_user4Desc != value)
                {
                    OnPropertyChanging("User4Desc", _user4Desc, "_user4Desc");
                    this._user4Desc = value;
                    this.OnPropertyChanged("User4Desc");
                }
            }
        }
        public String User5
        {
            get
            {
                return _user5;
            }
            set
            {
                if (_user5 != value)
                {
                    OnPropertyChanging("User5", _user5, "_user5");
                    this._user5 = value;
                    this.OnPropertyChanged("User5");
                }
            }
        }
        public String User3
        {
            get
            {
                return _user3;
            }
            set
            {
                if (_user3 != value)
                {
                    OnPropertyChanging("User3", _user3, "_user3");
                    this._user3 = value;
                    this.OnPropertyChanged("User3");
                }
            }
        }
        public String User3Desc
        {
            get
            {
                return _user3Desc;
            }
            set
            {
                if (_user3Desc != value)
                {
                    OnPropertyChanging("User3Desc", _user3Desc, "_user3Desc");
                    this._user3Desc = value;
                    this.OnPropertyChanged("User3Desc");
                }
            }
        }
        public String CribBin
        {
            get
            {
                return _cribBin;
            }
            set
            {
                if (_cribBin != value)
                {
                    OnPropertyChanging("CribBin", _cribBin, "_cribBin");
                    this._cribBin = value;
                    this.OnPropertyChanged("CribBin");
                }
            }
        }
        public String ItemNumber
        {
            get
            {
                return _itemNumber;
            }
            set
            {
                if (_itemNumber != value)
                {
                    OnPropertyChanging("ItemNumber", _itemNumber, "_itemNumber");
                    this._itemNumber = value;
                    this.OnPropertyChanged("ItemNumber");
                }
            }
        }
        public String ItemName
        {
            get
            {
                return _itemName;
            }
            set
            {
                if (_itemName != value)
                {
                    OnPropertyChanging("ItemName", _itemName, "_itemName");
                    this._itemName = value;
                    this.OnPropertyChanged("ItemName");
                }
            }
        }
        /// <summary>
        /// The lifted != on Nullable&lt;Int32&gt; treats null versus 0 as a change and null versus
        /// null as equal, so clearing a quantity of 0 to null still raises notifications.
        /// </summary>
        public Nullable<Int32> Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                if (_quantity != value)
                {
                    OnPropertyChanging("Quantity", _quantity, "_quantity");
                    this._quantity = value;
                    this.OnPropertyChanged("Quantity");
                }
            }
        }
        public String User2
        {
            get
            {
                return _user2;
            }
            set
            {
                if (_user2 != value)
                {
                    OnPropertyChanging("User2", _user2, "_user2");
                    this._user2 = value;
                    this.OnPropertyChanged("User2");
                }
            }
        }
        public String User2Desc
        {
            get
            {
                return _user2Desc;
            }
            set
            {
                if (_user2Desc != value)
                {
                    OnPropertyChanging("User2Desc", _user2Desc, "_user2Desc");
                    this._user2Desc = value;
                    this.OnPropertyChanged("User2Desc");
                }
            }
        }
        public String User5Desc
        {
            get
            {
                return _user5Desc;
            }
            set
            {
                if (_user5Desc != value)
                {
                    OnPropertyChanging("User5Desc", _user5Desc, "_user5Desc");
                    this._user5Desc = value;
                    this.OnPropertyChanged("User5Desc");
                }
            }
        }
        public String User6
        {
            get
            {
                return _user6;
            }
            set
            {
                if (_user6 != value)
                {
                    OnPropertyChanging("User6", _user6, "_user6");
                    this._user6 = value;
                    this.OnPropertyChanged("User6");
                }
            }
        }
        public String User6Desc
        {
            get
            {
                return _user6Desc;
            }
            set
            {
                if (_user6Desc != value)
                {
                    OnPropertyChanging("User6Desc", _user6Desc, "_user6Desc");
                    this._user6Desc = value;
                    this.OnPropertyChanged("User6Desc");
                }
            }
        }
        public String KitItemNumber
        {
            get
            {
                return _kitItemNumber;
            }
            set
            {
                if (_kitItemNumber != value)
                {
                    OnPropertyChanging("KitItemNumber", _kitItemNumber, "_kitItemNumber");
                    this._kitItemNumber = value;
                    this.OnPropertyChanged("KitItemNumber");
                }
            }
        }
        /// <summary>
        /// The value a BatchId write lands in; it raises notifications under this property's name.
        /// </summary>
        public Nullable<Int32> PickListBatchID
        {
            get
            {
                return _pickListBatchID;
            }
            set
            {
                if (_pickListBatchID != value)
                {
                    OnPropertyChanging("PickListBatchID", _pickListBatchID, "_pickListBatchID");
                    this._pickListBatchID = value;
                    this.OnPropertyChanged("PickListBatchID");
                }
            }
        }
        /// <summary>
        /// Last mapped field; any field added after it also needs cases in both branches of the
        /// IObjectHelper indexer.
        /// </summary>
        public String SerialID
        {
            get
            {
                return _serialID;
            }
            set
            {
                if (_serialID != value)
                {
                    OnPropertyChanging("SerialID", _serialID, "_serialID");
                    this._serialID = value;
                    this.OnPropertyChanged("SerialID");
                }
            }
        }
        /// <summary>
        /// Uses the base class's parameterless constructor instead of passing a startTracking flag,
        /// and is not reachable from outside code except through derived types.
        /// </summary>
        protected PickList()
        {
        }
        /// <summary>
        /// Forwards startTracking unchanged to PersistBase&lt;PickList&gt;, which decides what that
        /// flag controls.
        /// </summary>
        public PickList(Boolean startTracking) : 
                base(startTracking)
        {
        }
        /// <summary>
        /// Returns the boxed int from _id, not the Id property; for an unsaved object that has
        /// never had an id assigned this is a boxed 0.
        /// </summary>
        public override object GetPrimaryKeyValue()
        {
            return this._id;
        }
        /// <summary>
        /// The string must equal the "_id" case in the IObjectHelper indexer and the field-name
        /// argument in the Id setter; renaming the field without updating all three breaks the
        /// lookups.
        /// </summary>
        protected override string GetPrimaryKeyMember()
        {
            return "_id";
        }
        /// <summary>
        /// Explicit interface indexer keyed by backing-field names, underscore included, not by
        /// property names; it is only reachable through an IObjectHelper reference.
        /// </summary>
        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                // Each field returns boxed; a Nullable<Int32> without a value boxes to a null
                // reference, and one with a value boxes to a plain Int32.
                switch (memberName)
                {
                    case "_id": return _id;
                    case "_cribEmplNumber": return _cribEmplNumber;
                    case "_cribEmplName": return _cribEmplName;
                    case "_employeeNumber": return _employeeNumber;
                    case "_employeeName": return _employeeName;
                    case "_user1": return _user1;
                    case "_user1Desc": return _user1Desc;
                    case "_user4": return _user4;
                    case "_user4Desc": return _user4Desc;
                    case "_user5": return _user5;
                    case "_user3": return _user3;
                    case "_user3Desc": return _user3Desc;
                    case "_cribBin": return _cribBin;
                    case "_itemNumber": return _itemNumber;
                    case "_itemName": return _itemName;
                    case "_quantity": return _quantity;
                    case "_user2": return _user2;
                    case "_user2Desc": return _user2Desc;
                    case "_user5Desc": return _user5Desc;
                    case "_user6": return _user6;
                    case "_user6Desc": return _user6Desc;
                    case "_kitItemNumber": return _kitItemNumber;
                    case "_pickListBatchID": return _pickListBatchID;
                    case "_serialID": return _serialID;
                    // Any name without a case, including a property name such as "Id" instead of
                    // "_id", raises an Exception naming the member.
                    default: throw new Exception("Mapping: IObjectHelper Get is missing member case " + memberName);
                }
            }
            set
            {
                // While IsLoading is true a null value leaves the field at its current value;
                // outside loading, null is written through to the string and nullable fields.
                if ((value == null) && IsLoading) return;
                // Assignments go straight to fields, so no changing or changed calls are raised
                // for values set this way.
                switch (memberName)
                {
                    // Unboxing needs exactly a boxed Int32: a boxed Int64 throws
                    // InvalidCastException, and a null outside loading throws
                    // NullReferenceException.
                    case "_id": _id = (int)value; break;
                    case "_cribEmplNumber": _cribEmplNumber = (String)value; break;
                    case "_cribEmplName": _cribEmplName = (String)value; break;
                    case "_employeeNumber": _employeeNumber = (String)value; break;
                    case "_employeeName": _employeeName = (String)value; break;
                    case "_user1": _user1 = (String)value; break;
                    case "_user1Desc": _user1Desc = (String)value; break;
                    case "_user4": _user4 = (String)value; break;
                    case "_user4Desc": _user4Desc = (String)value; break;
                    case "_user5": _user5 = (String)value; break;
                    case "_user3": _user3 = (String)value; break;
                    case "_user3Desc": _user3Desc = (String)value; break;
                    case "_cribBin": _cribBin = (String)value; break;
                    case "_itemNumber": _itemNumber = (String)value; break;
                    case "_itemName": _itemName = (String)value; break;
                    // Accepts either a boxed Int32 or null; a boxed value of any other numeric
                    // type throws InvalidCastException.
                    case "_quantity": _quantity = (Nullable<Int32>)value; break;
                    case "_user2": _user2 = (String)value; break;
                    case "_user2Desc": _user2Desc = (String)value; break;
                    case "_user5Desc": _user5Desc = (String)value; break;
                    case "_user6": _user6 = (String)value; break;
                    case "_user6Desc": _user6Desc = (String)value; break;
                    case "_kitItemNumber": _kitItemNumber = (String)value; break;
                    case "_pickListBatchID": _pickListBatchID = (Nullable<Int32>)value; break;
                    case "_serialID": _serialID = (String)value; break;
                    // Like the getter's default, this keeps an unmapped name from being silently
                    // ignored.
                    default: throw new Exception("Mapping: IObjectHelper Set is missing member case " + memberName);
                }
            }
        }
        /// <summary>
        /// Orders by Id using comparisons rather than subtraction, so extreme values cannot
        /// overflow: Id 5 against 9 gives -1, 9 against 5 gives 1, and equal ids give 0, meaning
        /// any two unsaved objects still at Id 0 compare as equal; a null other throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(PickList other)
        {
            // Ensure that the this.Id property is properly set.
            return 
                (this.Id == other.Id) ? 0 :
                (this.Id > other.Id) ? 1 : -1;
        }
    }
}
