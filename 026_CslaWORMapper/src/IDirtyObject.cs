using Csla;
using Csla.Core;
using Csla.Validation;
using Wilson.ORMapper;

namespace Csla.WORMapper
{
	/// <summary>
	/// Generic NVL interface for determining if a DirtyValue
	/// has changed, regardless of if a child object is being
	/// tested for dirty-ness.
	/// </summary>
	public interface IDirtyObject
	{
		/// <summary>
		/// The flag chooses whether dirty child objects count toward the result.
		/// </summary>
		bool IsDirtyProperty( bool bIncludeChildren );
	}
}
