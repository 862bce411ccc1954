using System;

namespace Csla.WORMapper
{
	/// <summary>
	/// A strongly typed EventArgs class that can be used any time args are being
	/// passed for a type T.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ObjectEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Carries one typed object with an event.
		/// </summary>
		private T _object;

		/// <summary>
		/// Gets a strongly typed reference to the event's object.
		/// </summary>
		public T EventObject
		{
			get { return _object; }
		}


		public ObjectEventArgs( T obj )
		{
			_object = obj;
		}

	}
}
