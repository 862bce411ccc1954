using System;

namespace Csla.WORMapper
{
	/// <summary>
	/// Names the database key (Base, CNS, WH, ...) whose connection a mapped class lives in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class DatabaseKeyAttribute : Attribute
	{
		public DatabaseKeyAttribute(string databaseKey)
		{
			DatabaseKey = databaseKey;
		}

		public string DatabaseKey { get; private set; }
	}
}
