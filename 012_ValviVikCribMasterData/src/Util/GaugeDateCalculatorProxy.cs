namespace ValviVik.CribMaster.Data.Util
{
	///<summary>
	///Proxy for IGaugeDateCalculator, must implement the appropriate interface
	///</summary>
	public class GaugeDateCalculatorProxy : IGaugeDateCalculator
	{
		private static IGaugeDateCalculator _proxy;

		///<summary>
		/// Must be set to appropriate proxy or interface (caller should be aware of legal state)
		///</summary>
		public static IGaugeDateCalculator Proxy
		{
			get { return _proxy; }
			set { _proxy = value; }
		}

		#region IGaugeDateCalculator Members
		public int RecalcGaugeDates(Gauge g)
		{
			// This throws a NullReferenceException if Proxy has not been assigned.
			return _proxy.RecalcGaugeDates(g);
		}
		#endregion
	}
}
