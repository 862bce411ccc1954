using System;

namespace Csla.WORMapper
{
	/// <summary>
	/// Puts a value in the CSLA local context for the length of a using block (restoring the
	/// previous value at the end), so code further down the call chain can read it.
	/// </summary>
	public class AutoLocalContext<T> : IDisposable
	{
		private readonly string _key;
		private readonly bool _hadPrevious;
		private readonly object _previous;

		public AutoLocalContext(T value)
			: this(value, null)
		{
		}

		public AutoLocalContext(T value, string name)
		{
			_key = GetKey(name);
			_hadPrevious = Csla.ApplicationContext.LocalContext.Contains(_key);
			_previous = _hadPrevious ? Csla.ApplicationContext.LocalContext[_key] : null;
			Csla.ApplicationContext.LocalContext[_key] = value;
		}

		/// <summary>
		/// The value set by the innermost enclosing block, or default(T) outside any.
		/// </summary>
		public static T GetCurrent()
		{
			return GetCurrent(null);
		}

		public static T GetCurrent(string name)
		{
			object value = Csla.ApplicationContext.LocalContext[GetKey(name)];
			return value is T ? (T)value : default(T);
		}

		public void Dispose()
		{
			if (_hadPrevious)
				Csla.ApplicationContext.LocalContext[_key] = _previous;
			else
				Csla.ApplicationContext.LocalContext.Remove(_key);
		}

		private static string GetKey(string name)
		{
			return "AutoLocalContext:" + typeof(T).FullName + ":" + name;
		}
	}
}
