using System;


namespace Csla.WORMapper
{
	/// <summary>
	/// A concrete class to use for a single criteria value that we want to
	/// pass to a datamapping layer.  It is a simple datapass-thru class
	/// allowing a developer to easily package up a single list criteria for
	/// an operation that still expects a criteria object.
	/// </summary>
	[Serializable]
	public class SingleCriteria<T>
		: CriteriaBase
	{
		private T _value;

		public T Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Wraps a single value for a data portal call; the type goes to CriteriaBase as the
		/// business object type to build.
		/// </summary>
		public SingleCriteria(Type type, T value)
			: base(type)
		{
			_value = value;
		}
	}
}
