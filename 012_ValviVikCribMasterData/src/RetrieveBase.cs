using System;
using System.ComponentModel;
using System.Reflection;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.Data.Custom;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Data.Security;
using Csla.Validation;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{

    /// <summary>
    /// Shared base for mapped objects, adding schema registration, permission checks, custom fields
    /// and property descriptors for data binding.
    /// </summary>
    [Serializable]
    public abstract class RetrieveBase<T> :
        WORMapperBusinessBase<T>,
        ICustomTypeDescriptor,
        IWxCustomFields
        where T : RetrieveBase<T>
    {

        /// <summary>
        /// Runs once per closed type T, so the same assembly is registered again for each derived
        /// class.
        /// </summary>
        static RetrieveBase()
        {
            Cfg.RegisterMappingAssembly(SchemaCategory.Base.ToString(), System.Reflection.Assembly.GetExecutingAssembly());
            Cfg.RegisterMappingAssembly(SchemaCategory.CNS.ToString(), System.Reflection.Assembly.GetExecutingAssembly(), "CNS.config");
            Cfg.RegisterMappingAssembly(SchemaCategory.WH.ToString(), System.Reflection.Assembly.GetExecutingAssembly(), "DW.config");
        }

        /// <summary>
        /// Static per T; SetDatabaseKey reads it, so it must be assigned before SetDatabaseKey is
        /// called.
        /// </summary>
        public static SchemaCategory _SchemaCategory;

        public static SchemaCategory GetSchemaCategory()
        {
            return _SchemaCategory;
        }

        protected override void AddBusinessRules()
        {
            base.AddBusinessRules();
            // Registers the default friendly-name handler only once per type.
            if (!FriendlyPropertyNameLookup.IsRegistered(typeof(T)))
                FriendlyPropertyNameLookup.RegisterNameHandler(typeof(T), FriendlyPropertyNameLookup.DefaultGetFriendlyPropertyName);

        }

        protected static  void SetDatabaseKey()
        {
            _databaseKey = _SchemaCategory.ToString();
        }

        /// <summary>
        /// Empty means no id has been assigned yet; GetInstanceId creates one lazily.
        /// </summary>
        protected Guid _uniqueId = Guid.Empty;

        protected override object GetUniqueId()
        {
            return GetInstanceId();
        }

        public Guid GetInstanceId()
        {

            // The id is made on first request and kept afterwards, so it stays stable for the
            // object's lifetime.
            if (Guid.Empty == _uniqueId)
                _uniqueId = Guid.NewGuid();

            return _uniqueId;
        }

		#region Constructors

		public RetrieveBase() { }

		#endregion

        #region object permission methods

        public static bool HasObjectPermission(PermissionType type)
        {
            return SecurityMgrProxy.HasObjectPermission(typeof(T), type);
        }

        public static bool CanViewObject()
        {
            // Edit permission implies view, so view is granted with either.
            return CanEditObject() ||
                HasObjectPermission(PermissionType.View);
        }

        public static bool CanEditObject()
        {
            return HasObjectPermission(PermissionType.Edit);
        }

        public static bool CanAddObject()
        {
            return HasObjectPermission(PermissionType.Add);
        }

        public static bool CanDeleteObject()
        {
            return HasObjectPermission(PermissionType.Delete);
        }
        #endregion

        #region ICustomTypeDescriptor members

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the attributes of the component
        /// </summary>
        /// <returns>An AttributeCollection containing the attributes of the component</returns>
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the class name
        /// </summary>
        /// <returns>class name as a string</returns>
        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get component name
        /// </summary>
        /// <returns>component name as a string</returns>
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get TypeDescriptor
        /// </summary>
        /// <returns>The Type Converter object associated with the component. </returns>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the event the Type Descriptor will use for the Event Handler
        /// </summary>
        /// <returns>Returns an EventDescripter object that represents the default event for the component.</returns>
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the default property
        /// </summary>
        /// <returns>Returns an PropertyDescriptor object that represents the default property for the component.</returns>
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the editor
        /// </summary>
        /// <param name="editorBaseType">editorBaseType</param>
        /// <returns>Returns an object of the indicated type that is the editor for this object.</returns>
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the events
        /// </summary>
        /// <returns>Returns an EventDescripterCollection that represents the events for this component instance.</returns>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the events
        /// </summary>
        /// <param name="attributes">An array of type Attribute that is used as a filter</param>
        /// <returns>returns an EventDescripterCollection that represents the filtered events for this component instance.</returns>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] atttributes)
        {
            return TypeDescriptor.GetEvents(this, atttributes, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get the owner object for properties
        /// </summary>
        /// <param name="pd">Property descriptor of the item</param>
        /// <returns>an reference object to the component that owns the property</returns>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get a custom properties collection
        /// </summary>
        /// <returns>Returns a PropertyDescriptorCollection that represents the properties for this component instance.</returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            return TypeDescriptor.GetProperties(this, true);
        }

        /// <summary>
        /// Required by ICustomTypeDescriptor to get a custom properties collection
        /// </summary>
        /// <param name="attributes">filters based on attribute </param>
        /// <returns>Returns a PropertyDescriptorCollection that represents the filtered properties for this component instance.</returns>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            return GetPropertyDescriptorCollection(attributes);
        }

        /// <summary>
        /// Static per T and created lazily without a lock.
        /// </summary>
        private static PropertyDescriptorCache _propCache;

        /// <summary>
        /// Allow access to custom fields to get property descriptors
        /// </summary>
        /// <param name="attributes">filtering by attributes</param>
        /// <returns>custom properties as a PropertyDescriptorCollection</returns>
        protected virtual PropertyDescriptorCollection GetPropertyDescriptorCollection(Attribute[] attributes)
        {

            if (_propCache == null)
                _propCache = new PropertyDescriptorCache();

            // Custom field names are passed so bound controls also see them as properties.
            return _propCache.GetPropertyDescriptorCollection(attributes, this, RetrieveBase<T>._CustomFieldNames);
        }

        #endregion

        #region IWxCustom fields members

        /// <summary>
        /// Allows DataBinding
        /// </summary>
        /// <param name="aliasName"></param>
        /// <returns></returns>
        [Browsable(false)]
        string IWxCustomFields.this[string aliasName]
        {
            get { return GetCustomField(aliasName); }
            set
            {
                // Change events are raised only when the value actually differs.
                if (GetCustomField(aliasName) != value)
                {
					// The alias serves as both property name and field name in the change
					// notification.
					OnPropertyChanging(aliasName, GetCustomField(aliasName), aliasName);
                    SetCustomField(aliasName, value);
                    OnPropertyChanged(aliasName);
                }
            }
        }


        [Browsable(false)]
        public string[] CustomFields
        {
            get
            {
                // Values are allocated on first use; with no custom field names this stays null
                // and indexing it throws.
                if (_customFields == null && CustomFieldCount > 0)
                    _customFields = new string[CustomFieldCount];
                return _customFields;
            }
        } private string[] _customFields;


        [Browsable(false)]
        public static int CustomFieldNameCount
        {
            get
            {
                // Counts the names set through SetCustomFieldList; zero when none were set.
                if (RetrieveBase<T>._CustomFieldNames != null)
                    return RetrieveBase<T>._CustomFieldNames.GetLength(0);
                else
                    return 0;
            }
        }

        [Browsable(false)]
        public int CustomFieldCount
        {
            get { return RetrieveBase<T>.CustomFieldNameCount; }
        }

		public void SetCustomField(string aliasName, string fieldValue)
		{
			// An unknown alias throws from the dictionary lookup.
			CustomFields[CustomFieldMap[aliasName]] = fieldValue;
		}

		public void SetCustomField(int nIndex, string fieldValue)
		{
			CustomFields[nIndex] = fieldValue;
		}

		public string GetCustomField(int nIndex)
		{
			return CustomFields[nIndex];
		}

		public string GetCustomField(string aliasName)
		{
			return CustomFields[CustomFieldMap[aliasName]];
		}

		[Browsable(false)]
		public CustomFieldList FieldList
		{
			get
            {
                // Built once per object and not serialized, so a deserialized copy rebuilds it on
                // access.
                if (_fieldList == null)
                {
                    _fieldList = new CustomFieldList();

                    for (int i = 0; i < RetrieveBase<T>.CustomFieldNameCount; i++)
                    {
                        _fieldList.Add(new CustomField(RetrieveBase<T>._CustomFieldNames[i], this));
                    }
                }
                return _fieldList;
            }
        }

        [NonSerialized]
        private CustomFieldList _fieldList;

        #endregion

        #region IObjectHelper Members

        // Will save off the custom field names here....
        protected static string[] _CustomFieldNames;

        /// <summary>
        /// Alias-to-index map shared by all instances of T; volatile so the lazy build below is
        /// seen fully by other threads.
        /// </summary>
        protected static volatile System.Collections.Generic.Dictionary<string, int> _customFieldMap;

        /// <summary>
        /// Called for member names the mapper indexer does not know; they are treated as custom
        /// field aliases.
        /// </summary>
        protected virtual object IObjectHelperUnknownGet(string memberName)
        {
            if(CustomFieldCount>0)
                return GetCustomField(memberName);

            else
                throw new Exception(
                    string.Format("IObjectHelperUnknownGet request for unknown custom field '{0}'", memberName));
        }

        /// <summary>
        /// Traps unknown property sets
        /// which is always for custom fields
        /// </summary>
        /// <param name="memberName">member being set</param>
        /// <param name="o">object to set </param>
        protected virtual void IObjectHelperUnknownSet(string memberName, object o)
        {
            if (CustomFieldCount > 0)
                SetCustomField(memberName, (string)o);
            else
                throw new Exception(
                    string.Format("IObjectHelperUnknownSet request for unknown custom field '{0}'", memberName));

        }

        protected static System.Collections.Generic.Dictionary<string, int> CustomFieldMap
        {
            get
            {
                // Double-checked creation: the outer test avoids the lock once built, and the
                // inner test stops two threads both building it.
                if (RetrieveBase<T>._customFieldMap == null)
                {
                    lock (_syncLock)
                    {
                        if (RetrieveBase<T>._customFieldMap == null)
                        {
                            RetrieveBase<T>._customFieldMap = new System.Collections.Generic.Dictionary<string, int>(RetrieveBase<T>.CustomFieldNameCount);

                            for (int i = 0; i < RetrieveBase<T>.CustomFieldNameCount; i++)
                            {
                                // Duplicate names throw here, since Add rejects an existing key.
                                RetrieveBase<T>._customFieldMap.Add(RetrieveBase<T>._CustomFieldNames[i], i);
                            }
                        }
                    }
                }

                return RetrieveBase<T>._customFieldMap;
            }
        }

        /// <summary>
        /// Replacing names resets the map so the next access rebuilds it; value arrays already
        /// allocated on existing objects keep their old length.
        /// </summary>
        public static void SetCustomFieldList(string[] fieldNames)
        {
			// wipe out the existing custom field map, if it exists
			// it should ONLY exist if custom fields have benn set
			if (RetrieveBase<T>._customFieldMap != null)
			{
				RetrieveBase<T>._customFieldMap.Clear();
				RetrieveBase<T>._customFieldMap = null;
			}

            RetrieveBase<T>._CustomFieldNames = fieldNames;
        }

        #endregion

    }
}
