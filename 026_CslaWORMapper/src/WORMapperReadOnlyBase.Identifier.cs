using System;

namespace Csla.WORMapper
{
	public abstract partial class WORMapperReadOnlyBase<T>
	{
		/// <summary>
		/// The key to fetch, carried by a SingleCriteria; a subclass with its own criteria
		/// overrides this.
		/// </summary>
		protected virtual object GetUniqueIdentifier(object businessCriteria)
		{
			Type type = businessCriteria.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(SingleCriteria<>))
				return type.GetProperty("Value").GetValue(businessCriteria, null);
			throw new NotImplementedException();
		}
	}
}
