/*
 * Generic base for the .DW types, where T is the derived class and S is its source type in the
 * parent namespace. The static state is separate for each T. The static constructor registers
 * SiteNo and SiteName and fetches S's fields through SourceFieldsCommand. It then registers a
 * dynamic PropertyInfo for every field T does not declare itself and indexes all of them by name.
 * LoadMappings, run at database reset, maps those fields, installs fast setters and may switch the
 * key to _uniqueId. The IObjectHelper indexer gives name-based access, which VENDOR and WO use for
 * columns that exist only at runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using Wilson.ORMapper.Internals;
using ValviVik.CribMaster.Util;
using DataHelper = ValviVik.CribMaster.Util.DataHelper;

namespace ValviVik.CribMaster.Data.DW
{
	public class WHRetrieveBase<T, S> : RetrieveBase<T>, IObjectHelper, IManagedProperty where T : WHRetrieveBase<T, S>
		where S : RetrieveBase<S>
	{
		private static DynamicPropertyManager<T> _propertyManager;

		/// <summary>
		/// Holds one entry per registered property name for T. The indexer and the fast setters
		/// depend on it being filled.
		/// </summary>
		private static Dictionary<string, IPropertyInfo> _propLookup;

		private static PropertyInfo<int> SiteNoProperty;

		private static PropertyInfo<string> SiteNameProperty;

		/// <summary>
		/// Set by LoadMappings once the GUID column is mapped.
		/// </summary>
		private static bool _bUseGuidNo;

		[DisplayColumn("Row GUID", -1)]
		[Browsable(true)]
		public Guid GuidNo => _uniqueId;

		[DisplayColumn("Site #", -1)]
		public int SiteNo => GetProperty(SiteNoProperty);

		[DisplayColumn("Site Name", 0)]
		public string SiteName
		{
			get
			{
				return GetProperty(SiteNameProperty);
			}
			set
			{
				SetProperty(SiteNameProperty, value);
			}
		}

		static WHRetrieveBase()
		{
			_propLookup = new Dictionary<string, IPropertyInfo>();
			SiteNoProperty = RegisterProperty(new PropertyInfo<int>("SiteNo"));
			SiteNameProperty = RegisterProperty(new PropertyInfo<string>("SiteName"));
			_SchemaCategory = SchemaCategory.WH;
			InitPropertyList();
		}

		public V GetFieldValue<V>(string index)
		{
			return DataHelper.GetValueOrDefault<V>(((IObjectHelper)this)[index]);
		}

		private static void CacheStaticProperties()
		{
			List<IPropertyInfo> consolidatedList = Csla.Core.FieldManager.FieldDataManager.GetConsolidatedList(typeof(T));

			foreach (IPropertyInfo item in consolidatedList)
			{
				_propLookup[item.Name] = item;
			}
		}

		private static void InitPropertyList()
		{
			// Registers properties declared in T, such as VENDOR.VendorNumber, first, so the
			// dynamic pass below skips them.
			Csla.Core.FieldManager.FieldDataManager.ForceStaticFieldInit(typeof(T));
			List<FieldMap> list = Csla.WORMapper.CommandWithArg<List<FieldMap>, ValviVik.CribMaster.Data.DW.Utility.SourceFieldsCommand, Type>.Execute(typeof(S));
			// Built only once. A later LoadMappings call reuses the lookup.
			if (_propLookup.Count == 0)
			{
				InitPropertyList(list);
			}
		}

		private static void InitPropertyList(IList<FieldMap> fields)
		{
			IList<IPropertyInfo> propertyListCache = BusinessBase.GetPropertyListCache(typeof(T));
			foreach (FieldMap field in fields)
			{
				FieldMap f = field;
				if (propertyListCache.FirstOrDefault((IPropertyInfo x) => x.Name == f.PropertyName) == null)
				{
					// Creates a property typed by the field. For example, a bool? field named
					// VendorInactive becomes PropertyInfo<bool?>("VendorInactive").
					RegisterProperty((IPropertyInfo)Activator.CreateInstance(typeof(PropertyInfo<>).MakeGenericType(f.MemberType), f.PropertyName));
				}
			}

			CacheStaticProperties();
			_propertyManager = new DynamicPropertyManager<T>();
			// Copies the DisplayColumn attributes declared on S for use with T's properties.
			_propertyManager.AppendDisplayColumnAttributes(typeof(S));
		}

		protected override PropertyDescriptorCollection GetPropertyDescriptorCollection(Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(typeof(T), attributes);
		}

		protected override string GetPrimaryKeyMember()
		{
			if (_bUseGuidNo)
			{
				return "_uniqueId";
			}

			return base.GetPrimaryKeyMember();
		}

		/// <summary>
		/// Entry point called by Utility.OnDatabaseReset. The fast setters must be built before
		/// MapGuidNoIfExists adds its field.
		/// </summary>
		internal static void LoadMappings(ObjectSpace session)
		{
			List<FieldMap> list = Csla.WORMapper.CommandWithArg<List<FieldMap>, ValviVik.CribMaster.Data.DW.Utility.SourceFieldsCommand, Type>.Execute(typeof(S));
			if (_propLookup.Count == 0)
			{
				InitPropertyList(list);
			}

			ValviVik.CribMaster.Data.DW.Utility.LoadMappings(session, typeof(T), list);
			GenerateFastPropertySetters(session);
			_bUseGuidNo = ValviVik.CribMaster.Data.DW.Utility.MapGuidNoIfExists(session, typeof(T));
		}

		private static void GenerateFastPropertySetters(ObjectSpace session)
		{
			foreach (FieldMap field in session.Context.Mappings[typeof(T)].Fields)
			{
				// Every mapped field must already be in _propLookup, or this throws
				// KeyNotFoundException.
				IPropertyInfo propertyInfo = _propLookup[field.PropertyName];

				// Uses LoadProperty, so values read from the database bypass rules and
				// authorization checks.
				field.FastSetter = delegate (object target, object value)
				{
					((BusinessBase)(T)target).LoadProperty(propertyInfo, value);
				};
			}
		}

		object IObjectHelper.this[string memberName]
		{
			get
			{
				// Registered properties are checked first, then "_uniqueId". Any other name throws
				// ArgumentException.
				if (_propLookup.TryGetValue(memberName, out var value))
				{
					return base.GetProperty(value);
				}

				if (memberName == "_uniqueId")
				{
					return _uniqueId;
				}

				throw new ArgumentException("Unknown member " + memberName);
			}
			set
			{
				if (_propLookup.TryGetValue(memberName, out var value2))
				{
					LoadProperty(value2, value);
				}
				else
				{
					if (!(memberName == "_uniqueId"))
					{
						throw new ArgumentException("Unknown member " + memberName);
					}

					// Throws InvalidCastException if the value is not a Guid.
					_uniqueId = (Guid)value;
				}
			}
		}

		object IManagedProperty.GetProperty(IPropertyInfo propertyInfo)
		{
			return GetProperty(propertyInfo);
		}

		void IManagedProperty.SetProperty(IPropertyInfo propertyInfo, object value)
		{
			// Goes through the normal SetProperty path, unlike the indexer's setter, which uses
			// LoadProperty.
			SetProperty(propertyInfo, value);
		}

		/// <summary>
		/// No business or referential rules are registered for these types.
		/// </summary>
		protected override void AddBusinessRules()
		{
		}

		protected override void AddReferentialIntegrityRules()
		{
		}
	}
}
