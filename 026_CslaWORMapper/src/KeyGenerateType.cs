namespace Csla.WORMapper
{
	/// <summary>
	/// How a record key is obtained: none, generated, or provided.
	/// </summary>
	public enum KeyGenerateType
	{
		none,
		generate,
		provided,
		// The names the data layer uses:
		Key = generate,
		Index = generate,
		Existing = provided,
		DefaultNew = none
	}
}
