using System;

namespace Csla.WORMapper
{
  /// <summary>
	/// Custom attribute used to indicate that an object
	/// should always be executed on the local machine,
	/// regardless of whether Remoting is enabled.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ForceLocalAttribute : Attribute
	{
	}
}
