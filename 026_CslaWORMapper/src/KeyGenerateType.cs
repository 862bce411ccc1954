namespace Csla.WORMapper
{
	/// <summary>
	/// How a record key is obtained: none, generated, or provided.
	/// </summary>
	public enum KeyGenerateType
	{
		none,
		generate,
		provided		
	}
}
