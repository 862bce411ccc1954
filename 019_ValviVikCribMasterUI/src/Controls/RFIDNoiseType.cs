namespace ValviVik.CribMaster.UI.Controls
{
	/// <summary>
	/// The kind of audible feedback RFIDTagCaptureControl.MakeNoise gives for a read.
	/// </summary>
	public enum RFIDNoiseType
	{
		Good,
		Bad
	}
}
