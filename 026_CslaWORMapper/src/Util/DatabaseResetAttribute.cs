using System;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// Marks a class whose static method (taking the database key) Cfg calls when the connection
	/// for a database key is (re)established. An empty or null key means every database key.
	/// Higher priorities run first.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public class DatabaseResetAttribute : Attribute
	{
		public DatabaseResetAttribute(string methodName)
			: this(methodName, null, ResetPriority.None)
		{
		}

		public DatabaseResetAttribute(string methodName, string databaseKey)
			: this(methodName, databaseKey, ResetPriority.None)
		{
		}

		public DatabaseResetAttribute(string methodName, string databaseKey, ResetPriority priority)
			: this(methodName, databaseKey, (int)priority)
		{
		}

		public DatabaseResetAttribute(string methodName, string databaseKey, int priority)
		{
			MethodName = methodName;
			DatabaseKey = databaseKey;
			Priority = priority;
		}

		public string MethodName { get; private set; }

		public string DatabaseKey { get; private set; }

		public int Priority { get; private set; }

		/// <summary>
		/// True when this reset applies to the given database key.
		/// </summary>
		public bool AppliesTo(string databaseKey)
		{
			return string.IsNullOrEmpty(DatabaseKey) || string.Equals(DatabaseKey, databaseKey, StringComparison.OrdinalIgnoreCase);
		}
	}
}
