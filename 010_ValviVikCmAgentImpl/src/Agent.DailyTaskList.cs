using System;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.BOL.Util;
using static ValviVik.CribMaster.Data.PO;
using ValviVik.CribMaster.Data.Util;
using Csla.WORMapper;
using Csla;
using Csla.Data;

namespace ValviVik.CmAgentImpl
{
	public partial class Agent
	{
		#region Daily Agent Task Delegates
		/// <summary>
		/// Gets a list of available Daily Agent Tasks as metadata DailyAgentList 
		/// </summary>
		private static readonly DailyAgentTaskInfo[] _dailyTasks = 
		{
			new DailyAgentTaskInfo(1,ValviVik.CribMaster.BOL.Properties.Resources.IDS_OPTIONS_BACKUP, true, Frequency.Daily, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.BackupDatabase(context);} },
			new DailyAgentTaskInfo(2,"Auto Create Scheduled WOs", false, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return ContextHelper.IsPMLicensed && GlobalSettingsCache.Get("Options", "AutoCreateScheduledWO", false); },
					TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { DailyAgentTask.AutoCreateScheduledWOs(context); } },
			new DailyAgentTaskInfo(3,ValviVik.CribMaster.BOL.Properties.Resources.IDS_COMPUTEWONEEDSREPORT, true, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return ContextHelper.IsPMLicensed && GlobalSettingsCache.Get("Purchasing", "CheckWONeeds", true); },
					TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { DailyAgentTask.CheckWONeeds(context); } },
			new DailyAgentTaskInfo(4,ValviVik.CribMaster.BOL.Properties.Resources.IDS_COMPUTERESERVATIONNEEDS, true, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return GlobalSettingsCache.Get("Purchasing", "ReservationsUseLeadTime", true);},
					TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.CheckReservationNeeds(context); } },
			new DailyAgentTaskInfo(5,ValviVik.CribMaster.BOL.Properties.Resources.IDS_VERIFYEXISTINGSYSTEMTRANSFERS, true, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return GlobalSettingsCache.Get("Purchasing", "AutoDeleteSysTransfers",false);},
					TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.VerifyExistingSystemTransfers(context); } },
			new DailyAgentTaskInfo(6,ValviVik.CribMaster.BOL.Properties.Resources.IDS_CHECKTRANSFERS, true, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return GlobalSettingsCache.Get("Purchasing", "TransferSurplus",false);} },
			new DailyAgentTaskInfo(7,ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOPURCHASE, true, Frequency.Daily, License.Primary)
				{ AdditionalOptionCheck = () => { return DailyAgentTask.AutoPurchaseNeedsToRun(); },
					TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.AutoPurchase(context); },
					AutoBeginTrans = PostPOProcessor.IsTransactionable},  
			new DailyAgentTaskInfo(8,ValviVik.CribMaster.BOL.Properties.Resources.IDS_AUTOSATELITETRANSFERS, true, Frequency.Daily, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.AutomaticSatelliteTransfers(context,null,null); } },
			new DailyAgentTaskInfo(9,ValviVik.CribMaster.BOL.Properties.Resources.IDS_WEEKLYCHECK, true, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 700, "Employee", "ID", "Name", "Employee"); } },
			new DailyAgentTaskInfo(10,"Employee Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE EMPLOYEE SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(11,"User1 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 701, "User1", "ID", "Name", "User1");} },
			new DailyAgentTaskInfo(12,"User1 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER1 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(13,"User2 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 702, "User2", "ID", "Name", "User2");} },
			new DailyAgentTaskInfo(14,"User2 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER2 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(15,"User3 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 703, "User3", "ID", "Name", "User3");} },
			new DailyAgentTaskInfo(16,"User3 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER3 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(17,"User4 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 704, "User4", "ID", "Name", "User4");} },
			new DailyAgentTaskInfo(18,"User4 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER4 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(19,"Inventry Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 705, "Item", "ItemNumber", "Description1", "Inventry");} },
			new DailyAgentTaskInfo(20,"Inventry Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Inventry SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(21,"User5 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 706, "User5", "ID", "Name", "User5");} },
			new DailyAgentTaskInfo(22,"User5 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER5 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(23,"User6 Write Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteWeeklyEvents(context, 707, "User6", "ID", "Name", "User6");} },
			new DailyAgentTaskInfo(24,"User6 Clear Weekly", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER6 SET WeekToDate=0 WHERE WeekToDate IS NULL OR WeekToDate <> 0");} },
			new DailyAgentTaskInfo(25,ValviVik.CribMaster.BOL.Properties.Resources.IDS_MONTHLYCHECK, true, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 700, "Employee", "ID", "Name", "Employee");} },
			new DailyAgentTaskInfo(26,"Employee Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Employee SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(27,"User1 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 701, "User1", "ID", "Name", "User1");} },
			new DailyAgentTaskInfo(28,"User1 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE USER1 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(29,"User2 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 702, "User2", "ID", "Name", "User2");} },
			new DailyAgentTaskInfo(30,"User2 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User2 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(31,"User3 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 703, "User3", "ID", "Name", "User3");} },
			new DailyAgentTaskInfo(32,"User3 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User3 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(33,"User4 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 704, "User4", "ID", "Name", "User4");} },
			new DailyAgentTaskInfo(34,"User4 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User4 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(35,"Inventry Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 705, "Item", "ItemNumber", "Description1", "Inventry");} },
			new DailyAgentTaskInfo(36,"Inventry Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Inventry SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(37,"User5 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 706, "User5", "ID", "Name", "User5");} },
			new DailyAgentTaskInfo(38,"User5 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User5 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(39,"User6 Write Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteMonthlyEvents(context, 707, "User6", "ID", "Name", "User6");} },
			new DailyAgentTaskInfo(40,"User6 Clear Monthly", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User6 SET MonthToDate=0 WHERE MonthToDate IS NULL OR MonthToDate <> 0"); } },
			new DailyAgentTaskInfo(41,ValviVik.CribMaster.BOL.Properties.Resources.IDS_YEARLYCHECK, true, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 700, "Employee", "ID", "Name", "Employee");} },
			new DailyAgentTaskInfo(42,"Employee Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Employee SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(43,"User1 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 701, "User1", "ID", "Name", "User1");} },
			new DailyAgentTaskInfo(44,"User1 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User1 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(45,"User2 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 702, "User2", "ID", "Name", "User2");} },
			new DailyAgentTaskInfo(46,"User2 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User2 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(47,"User3 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 703, "User3", "ID", "Name", "User3");} },
			new DailyAgentTaskInfo(48,"User3 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User3 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(49,"User4 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 704, "User4", "ID", "Name", "User4");} },
			new DailyAgentTaskInfo(50,"User4 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User4 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(51,"Inventry Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 705, "Item", "ItemNumber", "Description1", "Inventry");} },
			new DailyAgentTaskInfo(52,"Inventry Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Inventry SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(53,"User5 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 706, "User5", "ID", "Name", "User5");} },
			new DailyAgentTaskInfo(54,"User5 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User5 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(55,"User6 Write Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.WriteYearlyEvents(context, 707, "User6", "ID", "Name", "User6");} },
			new DailyAgentTaskInfo(56,"User6 Clear Yearly", false, Frequency.Yearly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE User6 SET LastYear=YearToDate, YearToDate=0 WHERE YearToDate IS NULL OR LastYear IS NULL OR YearToDate <> 0 OR YearToDate <> LastYear"); } },
			new DailyAgentTaskInfo(57,"Monthly Trans Purge", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM Trans WHERE Transdate < {0}", task.PassedDate); } },
			new DailyAgentTaskInfo(58,"Monthly PODetail Purge", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM PoDetail WHERE DateOrdered < {0}",task.PassedDate); } },
			new DailyAgentTaskInfo(59,"Monthly PO Purge", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM Po WHERE PODate < {0} AND NOT EXISTS (SELECT * FROM PODETAIL WHERE PODETAIL.PONUMBER = PO.PONUMBER)",task.PassedDate); } },
			new DailyAgentTaskInfo(60,"Insure StationHistory Records Exists", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.InsureStatsionHistoryRecords(context); } },
			new DailyAgentTaskInfo(61,"Roll Bin Monthly History Data", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.RollStatsionHistory(context); }},
			new DailyAgentTaskInfo(62,"Clear UsageThisMonth (Monthly)", false, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("UPDATE Station Set UsageThisMonth = 0");}},
			new DailyAgentTaskInfo(63,"Purge BinLabel (Weekly)", false, Frequency.Weekly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM BinLabel WHERE DateOfRun < {0}",task.PassedDate); }},
			new DailyAgentTaskInfo(64,"Compute Weekly Statistics", true, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.SaveDBStatistics(context,0); }},
			new DailyAgentTaskInfo(65,"Compute Monthly Statistics", true, Frequency.Monthly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.SaveDBStatistics(context,10); }},
			new DailyAgentTaskInfo(66,ValviVik.CribMaster.BOL.Properties.Resources.IDS_CYCLECOUNTINGCHECK, true, Frequency.Daily, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.CycleCountCheck(context); } },
			new DailyAgentTaskInfo(67,"Print UnPrinted POs", false, Frequency.Daily, License.Any)
				{ AdditionalOptionCheck = () => { return LocalSettingsCache.Get("Advanced", "PrintUnPrinted", false); },
					TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PrintUnPrintedPOs(context); } },
			new DailyAgentTaskInfo(68,"Purge Event Log (Daily)", true, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeEventLog(context); }},
			new DailyAgentTaskInfo(69,"Purge Picklist (Weekly)", false, Frequency.Weekly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("DELETE FROM PickList"); }},
			new DailyAgentTaskInfo(70,"Purge Orphaned PoDetail (Weekly)", false, Frequency.Weekly, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { context.ExecuteCommand("DELETE FROM PODETAIL WHERE not exists (SELECT * FROM PO WHERE PO.PONumber = PODETAIL.PONumber)"); }},
			new DailyAgentTaskInfo(71,"Purge Orphaned TransDetail (Weekly)", false, Frequency.Weekly, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("DELETE FROM TRANSDETAIL WHERE not exists (SELECT * FROM TRANS WHERE TRANS.transnumber = TRANSDETAIL.TransNo)"); }},
			new DailyAgentTaskInfo(72,"Purge Audit Records (Monthly)", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM TableAuditHistory WHERE AuditDate < {0}",task.PassedDate); }},
			new DailyAgentTaskInfo(73,"Purge Reservations (Monthly)", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeReservations(context,task.PassedDate);} },
			new DailyAgentTaskInfo(74,"Log Version to GlobalSettings (Weekly)", false, Frequency.Weekly, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.LogVersionList(context);} },
			new DailyAgentTaskInfo(75,"Purge Temp Pending Order Records (Weekly)", false, Frequency.Weekly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete From PendingOrder Where PendingOrderType = 2");} },
			new DailyAgentTaskInfo(76,"Purge ASN (Weekly)", false, Frequency.Weekly, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeASN(context);} },
			new DailyAgentTaskInfo(77,"Purge Temporary Files (Weekly)", false, Frequency.Weekly, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeTmpFiles(context); }},
			new DailyAgentTaskInfo(78,"Purge Work Orders - Closed and Rejected (Weekly)", false, Frequency.Weekly, License.Primary,true)
				{ AdditionalOptionCheck = () => { return MonthsToRetainWOs > 0;},
					TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeWOs(context); }},
			new DailyAgentTaskInfo(79,"Purge Empty Temp Bins (Daily)", false, Frequency.Daily, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeEmptyTemporaryBins(context); }},
			new DailyAgentTaskInfo(80,"Purge Login History (Daily)", false, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeLogin(context); }},
			new DailyAgentTaskInfo(81,"Purge Inactive Users (Daily)", true, Frequency.Daily, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeInactiveUsers(context); }},
			new DailyAgentTaskInfo(82,"Purge RFID Transactions (Weekly)", true, Frequency.Weekly, License.Primary,true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("Delete FROM RFIDTRANS WHERE CaptureDate < {0}",task.PassedDate); }},
			new DailyAgentTaskInfo(83,"Purge Orphan RFID Activity (Weekly)", false, Frequency.Weekly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("DELETE FROM RFIDACTIVITY WHERE NOT EXISTS (SELECT * FROM RFIDTRANS WHERE RFIDTRANS.RFIDTransNo = RFIDACTIVITY.RFIDTransNo)");} },
			new DailyAgentTaskInfo(84,"Purge Orphan RFID Activity (Daily)", false, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { DailyAgentTask.RecordServerLicenseExpiration(context);} } ,
			new DailyAgentTaskInfo(85,"Monthly Orphan PO Links Purge (Monthly)", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { context.ExecuteCommand("DELETE FROM LINKEDFILES WHERE TABLETYPE = 17 AND NOT EXISTS (SELECT * FROM PO WHERE PO.PONUMBER = LINKEDFILES.KEYNAME)"); }},
			new DailyAgentTaskInfo(86,"Auto-scrap Checkouts (Daily)", false, Frequency.Daily, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { DailyAgentTask.DoCheckOutAutoScrap(context); }},
			new DailyAgentTaskInfo(87,"Purge Camera Records (Daily)", false, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { DailyAgentTask.PurgeCameraRecords(context); }},
			new DailyAgentTaskInfo(88,"Purge Success Directory (Daily)", false, Frequency.Daily, License.Any, true)
				{ TaskDelegate = delegate(DailyAgentTask task, TransactionContext context) { ValviVik.CribMaster.BOL.Util.Misc.CleanTempDirectory(SuccessDir, 7); }},
			new DailyAgentTaskInfo(89,"Notify License Expiring", false, Frequency.Weekly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.NotifyLicenseExpiring(context); }},
			new DailyAgentTaskInfo(90,"Notify License Expiring", false, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.AutoCloseExpiredReservations(context); }},
			new DailyAgentTaskInfo(91,"Update Average Inventory Statistics", false, Frequency.Daily, License.Primary)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.UpdateDailyAverageInventory(context); }},
			new DailyAgentTaskInfo(92,"Monthly Statistics Purge", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { context.ExecuteCommand("DELETE FROM CRIBSTATISTICS WHERE STATISTICSDATE < {0}",task.PassedDate); }},
			new DailyAgentTaskInfo(93,"Monthly Batch Log Purge", false, Frequency.Monthly, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.PurgeBatchTransactions(context); }},
			new DailyAgentTaskInfo(94,"Calculate Dashboard Summaries", true, Frequency.Daily, License.Primary, true)
				{ TaskDelegate = delegate(DailyAgentTask task,TransactionContext context) { DailyAgentTask.RunGenerateDashboardSummaries(context); }},

			//Add new agent tasks above this line
			//DO NOT REUSE OR RENUMBER existing tasks
			new DailyAgentTaskInfo(1000,"Daily Tasks Complete", false, Frequency.Daily, License.Any)
		};
		#endregion Daily Agent Task Delegates

		#region Daily Agent Task Private Variables
		/// <summary>
		/// Set while a recalculation of all bins is in progress.
		/// </summary>
		public static bool recalcInitiated = false;
		#endregion Daily Agent Task Private Variables
	}
}
