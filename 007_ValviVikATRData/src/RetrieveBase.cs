/*
 * Base class for business objects built on the WORMapper business base, adding a per-type set of
 * string-valued custom fields alongside the mapped properties. Static members of a generic class
 * exist once per closed type, so each RetrieveBase<T> keeps its own field names, name-to-index map
 * and schema category. SetCustomFieldList supplies the names, and CustomFieldMap lazily turns them
 * into a name-to-index dictionary. Each instance lazily allocates a string array of matching
 * length, and the interface indexer and the IObjectHelperUnknownGet/Set hooks both reach that
 * array through the map. The nested GenericPropertyDescriptor exposes either a reflected property
 * or a custom field to component-model binding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Linq;
using Csla.WORMapper;
using Csla.WORMapper.Util;

namespace ValviVik.ATR.Data
{
	/// <summary>
	/// Generic Business Object class.
	/// </summary>
	[Serializable]
  public abstract class RetrieveBase<T> : WORMapperBusinessBase<T>, IWxCustomFields
     where T : RetrieveBase<T>
	{
    /// <summary>
    /// Each closed type T has its own copy of this field, and SetDatabaseKey reads it.
    /// </summary>
    public static SchemaCategory _SchemaCategory;

    public static SchemaCategory GetSchemaCategory()
    {
      return _SchemaCategory;
    }

		// Private fields

    private Guid _uniqueId;
    private string[] _customFields;

    [NonSerialized]
    private CustomFieldList _fieldList;

    protected static string[] _CustomFieldNames;
    protected static Dictionary<string, int> _customFieldMap;
 
    /// <summary>
    /// Runs once per closed type before that type is first used, and registers the executing
    /// assembly under the ATR category name.
    /// </summary>
    static RetrieveBase()
		{
			Cfg.RegisterMappingAssembly(SchemaCategory.ATR.ToString(), 
                                  Assembly.GetExecutingAssembly());
		}

		protected static void SetDatabaseKey()
		{
      // Writes the category name into the inherited database key, so _SchemaCategory must be
      // assigned before this call.
      _databaseKey = _SchemaCategory.ToString();
		}

		// Gets a unique fetch id

    protected override object GetUniqueId()
    {
      // The GUID is created on the first call, so every later call on the same instance returns
      // the same id.
      if(Guid.Empty == _uniqueId)
      {
        _uniqueId = Guid.NewGuid();
      }
      return _uniqueId;
    }

		public RetrieveBase() : base()
		{
		}

    #region Permissions

    /// <summary>
    /// Every permission type is granted here, so each Can... method below returns true.
    /// </summary>
    public static bool HasObjectPermission(PermissionType type)
    {
      return true;
    }

    public static bool CanViewObject()
    {
      // Any caller allowed to edit is also allowed to view.
      return CanEditObject() || HasObjectPermission(PermissionType.View);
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

    #region CustomField Properties

    // CustomField implementation

    [Browsable(false)]
    public String[] CustomFields
    {
      get
      {
        // The array is created on first access, sized to the name count at that moment, and stays
        // null while no names are set.
        if(_customFields == null && CustomFieldCount > 0)
        {
          _customFields = new String[CustomFieldCount];
        }
        return _customFields;
      }
    }

		// Returns the number of custom columns
    [Browsable(false)]
    public static int CustomFieldNameCount
    {
      get 
      {
        if(_CustomFieldNames == null)
          return 0;
        // For a one-dimensional array, GetLength(0) is the same as Length.
        return _CustomFieldNames.GetLength(0);
      }
    }

		// Returns the number of custom columns
    [Browsable(false)]
    public int CustomFieldCount
    {
      get 
      {
        return CustomFieldNameCount;
      }
    }

		// Set a custom field based on the table alias
    private void SetCustomField(String aliasName, String fieldValue)
    {
      // An alias that is not among the names makes the dictionary throw KeyNotFoundException.
      CustomFields[CustomFieldMap[aliasName]] = fieldValue;
    }

		// Get a custom field based on the table alias
    private String GetCustomField(String aliasName)
    {
      return CustomFields[CustomFieldMap[aliasName]];
    }

		// Gets and Sets to the field value
    [Browsable(false)]
    string IWxCustomFields.this[string aliasName]
    {
      get
      {
        return GetCustomField(aliasName);
      }
      set
      {
        // Notifications are raised only when the value actually changes: OnPropertyChanging
        // receives the old value before the store, and OnPropertyChanged runs after it.
        if (GetCustomField(aliasName) != value)
        {
          OnPropertyChanging(aliasName, GetCustomField(aliasName), aliasName);
          SetCustomField(aliasName, value);
          OnPropertyChanged(aliasName);
        }
      }
    }

    [Browsable(false)]
    public CustomFieldList FieldList
    {
      get
      {
        if(_fieldList == null)
        {
          _fieldList = new CustomFieldList();
          for(int i = 0; i < CustomFieldNameCount; i++)
          {
            // Each entry is bound to this instance and the list is cached; because the list is not
            // serialized, it is rebuilt on first access after deserialization.
            _fieldList.Add(new CustomField(_CustomFieldNames[i], this));
          }
        }
        return _fieldList;
      }
    }

    protected virtual object IObjectHelperUnknownGet(string memberName)
    {
      // Once any names are defined, every member the helper cannot resolve is treated as a custom
      // field alias; with no names defined, the request throws.
      if (CustomFieldCount > 0)
        return GetCustomField(memberName);
      else
        throw new Exception(string.Format("IObjectHelperUnknownGet request for unknown custom field '{0}'", memberName));
    }

    protected virtual void IObjectHelperUnknownSet(string memberName, object o)
    {
      // A value that is neither null nor a string fails the cast with InvalidCastException.
      if (CustomFieldCount > 0)
        SetCustomField(memberName, (string)o);
      else
        throw new Exception(string.Format("IObjectHelperUnknownSet request for unknown custom field '{0}'", memberName));
    }

    protected static Dictionary<string, int> CustomFieldMap
    {
      get
      {
        // Initialize the lookup table for CustomFields, the first time
        if (_customFieldMap == null)
        {
          // The map is shared by all instances of T, and Add throws ArgumentException if a name
          // appears twice in the list.
          _customFieldMap = new Dictionary<string, int>(CustomFieldNameCount);
          for (int i = 0; i < CustomFieldNameCount; i++)
          {
            _customFieldMap.Add(_CustomFieldNames[i], i);
          }
        }
        return _customFieldMap;
      }
    }

    #endregion

    // An application initializes the custom field list to one derived after runtime analysis of the template definition
    public static void SetCustomFieldList(string[] fieldNames)
    {
      // Force this class's custom field map to be rebuilt in case it is already defined
      if (_customFieldMap != null)
      {
        // Dropping the map forces the next CustomFieldMap access to rebuild it from the new names;
        // for example, after {"A","B"} is replaced by {"C"}, "C" maps to index 0.
        _customFieldMap.Clear();
        _customFieldMap = null;
      }

      _CustomFieldNames = fieldNames;
    }

		/// <summary>
		/// Works in one of two modes: it delegates to a source descriptor, or, when the custom flag
		/// is set, it reads and writes through the IWxCustomFields indexer using its own Name.
		/// </summary>
		internal class GenericPropertyDescriptor : PropertyDescriptor
		{
			PropertyDescriptor source;
			Type componentType;
			Type propertyType;
			bool custom;
			internal static GenericPropertyDescriptor GetProperty(PropertyInfo pi)
			{
				// Only objects that are Attribute instances are kept, and they are attached both
				// to this descriptor and to the underlying one created from the same property.
				ArrayList al = new ArrayList();
				foreach (object o in pi.GetCustomAttributes(true))
					if (o is Attribute)
						al.Add(o);

				Attribute[] attrs = (Attribute[])al.ToArray(typeof(Attribute));
				GenericPropertyDescriptor pd = new GenericPropertyDescriptor(pi.DeclaringType, pi.PropertyType, pi.Name, attrs);
				pd.source = TypeDescriptor.CreateProperty(pi.DeclaringType, pi.Name, pi.PropertyType, attrs);
				return pd;
			}
			public GenericPropertyDescriptor(Type componentType, Type propertyType, string name, Attribute[] attrs) : base(name, attrs)
			{
				this.componentType = componentType;
				this.propertyType = propertyType;
			}
			public GenericPropertyDescriptor(Type componentType, Type propertyType, string name, Attribute[] attrs, bool isCustom) : 
        base(name, attrs)
			{
				this.componentType = componentType;
				this.propertyType = propertyType;
				this.custom = isCustom;
			}
			public GenericPropertyDescriptor(PropertyDescriptor source, Attribute[] attrs) : base(source.Name, attrs)
			{
				this.source = source;
			}
			public override Type ComponentType
			{
				get
				{
					// Descriptors built without a source fall back to the types passed to the
					// constructor.
					return this.source != null ? this.source.ComponentType : this.componentType;
				}
			}
			public override bool IsReadOnly
			{
				get
				{
					// The property counts as read-only only when its attributes carry
					// ReadOnly(true).
					return this.Attributes.Matches(ReadOnlyAttribute.Yes);
				}
			}
			public override Type PropertyType
			{
				get
				{
					return this.source != null ? this.source.PropertyType : this.propertyType;
				}
			}
			public override bool CanResetValue(object component)
			{
				return this.source != null && this.source.CanResetValue(component);
			}
			public override object GetValue(object component)
			{
				// A custom descriptor requires the component to implement IWxCustomFields, while a
				// non-custom one requires a source descriptor.
				if (custom)
					return ((IWxCustomFields)component)[this.Name];
				else
					return this.source.GetValue(component);
			}
			public override void ResetValue(object component)
			{
				if (this.source == null)
					throw new NotSupportedException();
				this.source.ResetValue(component);
			}
			public override void SetValue(object component, object value)
			{
				if (this.custom)
					((IWxCustomFields)component)[this.Name] = (string)value;
				else
					this.source.SetValue(component, value);
			}
			public override bool ShouldSerializeValue(object component)
			{
				// When there is no source descriptor, the value is always reported as worth
				// serializing.
				if (this.source == null)
					return true;
				return this.source.ShouldSerializeValue(component);
			}
		}


	}
}
