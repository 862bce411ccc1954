namespace LannoNix
{
	/// <summary>
	/// Host services for a Obtabex machine; zone lookups are always scoped by crib number.
	/// </summary>
	public interface IObtabexHelper : ValviVik.ATR.MachineManagement.IReceive
	{
		System.Collections.Generic.IEnumerable<int> GetZoneList(int crib);

		ObtabexMachine Machine { get; set; }

		bool OnUserFeedbackRequest(string msg);

		bool IsLockerZone(int crib, int zone);

		void RescindTransaction(string cribBin);
	}
}
