using System;
using System.Runtime.Serialization.Formatters;
using Csla.Core.FieldManager;

namespace Csla.WORMapper
{
	/// <summary>
	/// Provide a property info implementation that supports referencing
	/// a field name to use as key value lookup.
	/// </summary>
	/// <typeparam name="T">Type of object owned by property.</typeparam>
	/// <typeparam name="K">Type for Key.</typeparam>
	[Serializable]
	public class DependencyPropertyInfo<T, K> : Csla.PropertyInfo<T>
	{
		/// <summary>
		/// Foreign key associated with entity.
		/// </summary>
		public string KeyField { get; private set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of field property represents.</param>
		public DependencyPropertyInfo(string name) : base(name)
		{

		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of field property represents.</param>
		/// <param name="keyField">Key field indicating key for field data in an external cache.</param>
		public DependencyPropertyInfo(string name, string keyField) : this(name)
		{
			// With the one-argument constructor KeyField stays null.
			KeyField = keyField;
		}

		/// <summary>
		/// Return a new field data instance.
		/// </summary>
		/// <param name="name">The field name.</param>
		/// <returns>New strongly-typed field data instance.</returns>
		protected override IFieldData NewFieldData(string name)
		{
			// Makes the field manager store DependencyPropertyData, so each field value carries
			// its own key.
			return new DependencyPropertyData<T, K>(name);
		}
	}

	/// <summary>
	/// Provide a field data representation that also includes a reference
	/// to a key which can be used to lookup the proper value from an external cache
	/// such as a dictionary.
	/// </summary>
	/// <typeparam name="T">Type of field value.</typeparam>
	/// <typeparam name="K">Type for Key.</typeparam>
	[Serializable()]
	public class DependencyPropertyData<T, K> : FieldData<T>
	{
		private K _key;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">Name of field property represents.</param>
		public DependencyPropertyData(string name) : base(name)
		{
			// The key starts as default(K), null or zero, until KeyValue is set.
			_key = default(K);
		}

		/// <summary>
		/// Key value associated with key field.
		/// </summary>
		public K KeyValue
		{
			get {return _key;}
			set {_key = value;}
		}
	}

}
