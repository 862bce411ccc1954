using ValviVik.CribMaster.Crystal;
using ValviVik.CribMaster.Data;

namespace ValviVik.CribMaster.UI.Commands
{

	class PrintReservationCommand : UICommand
	{
		public PrintReservationCommand() : base("PrintReservationCommand", OnInvoke, OnEnable)
		{
			Description = "Print Reservation";
			Permissions = "Reports:Reservation";
		}

		private static void OnEnable(object sender, EnableEventArgs e)
		{
			// The target can be either a Reservation or just its number as an int, and OnInvoke
			// handles both.
			e.Enabled = (e.Target is Reservation) || (e.Target is int);
		}

		private static void OnInvoke(object sender, InvokeEventArgs e)
		{
			int reservationNo;
			// Any target that is not a Reservation is unboxed as an int. That cast only holds
			// because OnEnable allows no other type.
			if (e.Target is Reservation)
				reservationNo = ((Reservation)e.Target).ReservationNo;
			else
				reservationNo = (int)e.Target;

			CmCrystal.PrintOneRecordReport(
				"Reserve.Rpt", // Crystal report file path
				"Reservation.ReservationNo", // Crystal report package primary key id
				reservationNo, // keyId for selecting specific Crystal report row.
				global::ValviVik.Crystal.Interface.PrintCode.PRINT_ALL); // Crystal report print disposition.
		}
	}
}
