using Csla.WORMapper;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Class in which actual components of a kit are merged with expected components of a kit
	/// </summary>
	public class KitComponentMerger
	{
		
	}
}
