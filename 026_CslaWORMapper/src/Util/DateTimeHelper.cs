using System;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// The time every stamp is taken from: the machine's clock shifted by TimeOffset minutes, so
	/// a client can follow the database server's clock (UseDatabaseTime / DatabaseTimeOffset).
	/// </summary>
	public static class DateTimeHelper
	{
		/// <summary>
		/// Minutes added to the local clock; 0 leaves it unchanged.
		/// </summary>
		public static int TimeOffset { get; set; }

		public static DateTime Now
		{
			get { return DateTime.Now.AddMinutes(TimeOffset); }
		}

		public static DateTime CurrentTime
		{
			get { return Now; }
		}

		public static DateTime CurrentDate
		{
			get { return Now.Date; }
		}

		public static DateTime Today
		{
			get { return Now.Date; }
		}
	}
}
