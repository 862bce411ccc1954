/*
 * Holds one scheduled report run (interval code, run time, delivery by server print or email, last
 * and next run dates, creation data) and persists it through the mapper, with report selection and
 * criteria kept in a lazily loaded IRangerBO tied to BinaryImageNo. Update saves that ranger
 * object first and copies its image number back before the schedule row is written, while Delete
 * removes the row and then its image. Changing ExecuteInterval or CustomDateType recomputes
 * NextExecuteDate through GetNextScheduledReportDate, which turns an interval code, a reference
 * time and an "HH:mm:ss" run time into the next run. Validation rules registered in
 * AddBusinessRules check and normalize the fields, and a nested command builds the per-employee
 * schedule list.
 */
using System;
using System.Collections;
using Csla.Validation;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;
using ValviVik.CribMaster.Data.Ranger;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data
{
	/// <summary>
	///  ReportSchedule Object
	/// </summary>
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.None)]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Create, "Reports:Schedule Reports")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Edit, "Reports:Schedule Reports")]
	[Csla.WORMapper.Util.Permission(Csla.WORMapper.Util.PermissionType.Delete, "Reports:View Scheduled Reports")]
	[System.ComponentModel.DataObject(true)]
	[Serializable()]
	public class ReportSchedule: PersistBase<ReportSchedule>, IPrimaryDescription, Wilson.ORMapper.IObjectHelper, IComparable<ReportSchedule>
	{
		/// <summary>
		/// Must be assigned before RangerBO is first read: the getter invokes it with the current
		/// BinaryImageNo, which is null for a schedule that has never been saved.
		/// </summary>
		public static Func<int?, IRangerBO> RangerBOFactory;

		/// <summary>
		/// Each backing field's name is also the string key used by the mapper indexer, by
		/// OnPropertyChanging and by IsDirtyField("_executeInterval"), so renaming a field means
		/// changing those strings too.
		/// </summary>
		private int _reportScheduleNo;
		private byte _executeInterval;
		private string _executeTime;
		private string _parameterFileName;
		private string _printerName;
		private bool? _serverPrint;
		private string _faxPhone;
		private string _emailAddress;
		private DateTime? _lastExecuteDate;
		private DateTime? _nextExecuteDate;
		private string _employeeID;
		private string _reportDescription;
		private int? _customDateType;
		private int? _binaryImageNo;
		private DateTime? _creationDate;

		/// <summary>
		/// RangerBO is a managed property so FieldManager.FieldExists can tell whether it has been
		/// loaded yet.
		/// </summary>
		static Csla.PropertyInfo<IRangerBO> RangerBOProperty = RegisterProperty<IRangerBO>(new Csla.PropertyInfo<IRangerBO>("RangerBO"));
		
		/// <summary>
		/// True when the loaded or assigned ranger object has a binary image whose ImageSourceType
		/// is not 8; read by Update and by CheckChangeIsCppSchedule.
		/// </summary>
		public bool IsCppSchedule { get; set; }

		public IRangerBO RangerBO
		{
			get
			{
				// Lazy load on first access. IsCppSchedule is computed after LoadProperty because
				// GetSavedCppScheduleType reads RangerBO again; the field exists by then, so it
				// gets the loaded value instead of re-entering this branch.
				if (!FieldManager.FieldExists(RangerBOProperty))
				{
					LoadProperty(RangerBOProperty, RangerBOFactory.Invoke(BinaryImageNo));
					IsCppSchedule = GetSavedCppScheduleType();
				}

				return GetProperty(RangerBOProperty);
			}
			set
			{
				// Comparing against the getter means even the first assignment loads the old
				// object through the factory before replacing it.
				if (value != RangerBO)
				{
					SetProperty(RangerBOProperty, value);
					IsCppSchedule = GetSavedCppScheduleType();
				}
			}
		}

		/// <summary>
		/// Requires a non-null RangerBO; a missing image gives false, so only a saved image with a
		/// source type other than 8 counts.
		/// </summary>
		private bool GetSavedCppScheduleType()
		{
			return (RangerBO.BinaryImageObject != null) && RangerBO.BinaryImageObject.ImageSourceType != 8;
		}

		public bool IsCustomInterval
		{
			get { return _executeInterval == 2; }
		}

		/// <summary>
		/// The ranger object is saved before base.Update so the image number it receives can be
		/// copied into BinaryImageNo and written with the schedule row. For an old-style schedule
		/// it is not saved; MarkOld is called only if the object implements it. Reading RangerBO
		/// here may trigger the lazy load.
		/// </summary>
		public override void Update(TransactionContext context)
		{
			if (RangerBO != null)
			{
				if (!IsCppSchedule)
				{
					((ISimpleTransaction)RangerBO).Update(context);

					if (RangerBO.BinaryImageObject != null)
					{
						BinaryImageNo = RangerBO.BinaryImageObject.BinaryImageNo;
					}
				}
				else
				{
					MethodCaller.CallMethodIfImplemented(RangerBO, "MarkOld");
				}
			}

			base.Update(context);
			// Warning-level broken rules, such as the "saved in new format" notice from
			// CheckChangeIsCppSchedule, are dropped once the save has gone through.
			Csla.WORMapper.Validation.BrokenRulesAnalyzer.RemoveBrokenRules(BrokenRulesCollection, RuleSeverity.Warning);
		}

		/// <summary>
		/// The schedule row is deleted first, then its BinaryImage in the same transaction; a null
		/// or zero BinaryImageNo skips the image delete.
		/// </summary>
		public override void Delete(TransactionContext transaction)
		{
			base.Delete(transaction);
			if (BinaryImageNo.GetValueOrDefault() != 0)
			{
				WORMapperBusinessBase<BinaryImage>.Delete(transaction, BinaryImageNo.Value);
			}
		}

		/// <summary>
		/// Calls base.Update directly, skipping this class's Update override, so only the two dates
		/// are persisted: the ranger object is not saved and warnings are not cleared.
		/// </summary>
		internal void UpdateScheduleDates(TransactionContext context, DateTime last, DateTime next)
		{
			LastExecuteDate = last;
			NextExecuteDate = next;
			base.Update(context);
		}

		/// <summary>
		/// Calculated property that ReportChosen is attached to by name; it reads the count
		/// straight from the ranger object.
		/// </summary>
		public int NumberOfReportsChoosen
		{
			get
			{
				return RangerBO.ReportsChoosen.Count;
			}
		}

		/// <summary>
		/// Runs only the rules attached to NumberOfReportsChoosen, which is ReportChosen.
		/// </summary>
		public void NeedToRecountReportsChoosen()
		{
			ValidationRules.CheckRules("NumberOfReportsChoosen");
		}

		public void ReCheckRules()
		{
			ValidationRules.CheckRules();
		}

		/// <summary>
		/// Called by the ExecuteInterval setter after the field changes and before its
		/// PropertyChanged event.
		/// </summary>
		void OnExecuteIntervalChanged()
		{
			RecomputeNextExecuteDate();
		}

		void OnCustomDateTypeChanged()
		{
			RecomputeNextExecuteDate();
		}

		/// <summary>
		/// Uses the current time as the reference. Example: ExecuteInterval 2 with CustomDateType 3
		/// passes 23, which selects the custom-range branch of GetNextScheduledReportDate; interval
		/// 2 with no custom type leaves NextExecuteDate unchanged.
		/// </summary>
		public void RecomputeNextExecuteDate()
		{
			// Interval 2 is the custom interval, so CustomDateType shifted by 20 is passed in
			// place of the interval code.
			if (ExecuteInterval == 2 && !CustomDateType.HasValue)
			{
				return;
			}
			NextExecuteDate = GetNextScheduledReportDate(ExecuteInterval == 2 ?
											CustomDateType.Value + 20 : ExecuteInterval,
											DateTimeHelper.CurrentTime, ExecuteTime);
		}

		/// <summary>
		/// ExecuteInterval already defaults to 0, so the setter sees no change and no date
		/// recompute happens. All rules are checked at the end so a new object starts with its
		/// broken rules listed, such as the missing description and missing action.
		/// </summary>
		protected override void DataPortal_Create()
		{
			base.DataPortal_Create();
			ExecuteInterval = 0;
			CreationDate = DateTimeHelper.Now;
			EmployeeID = EMPLOYEE.CurrentUserIDProvider();
			ValidationRules.CheckRules();
		}

		/// <summary>
		/// Walks the chosen reports and stops at the first failure: an invalid entry or one with no
		/// filename denies, and so does a report the employee lacks permission for. A filename that
		/// finds no Reports row leaves the result true, as do a null RangerBO and an empty
		/// selection.
		/// </summary>
		public bool HasPermission(EMPLOYEE e)
		{
			bool hasPermission = true;

			if (RangerBO != null)
			{
				foreach (ChosenReport rd in RangerBO.ReportsChoosen)
				{
					if (!rd.IsValid || string.IsNullOrEmpty(rd.ReportFilename))
					{
						hasPermission = false;
					}

					if (hasPermission)
					{
						Reports r = Reports.GetWithRptFileName(rd.ReportFilename);

						if (r != null)
						{
							hasPermission = e.HasPermission(r);
						}
					}

					if (!hasPermission)
					{
						break;
					}
				}
			}

			return hasPermission;
		}

		/// <summary>
		/// Registered on both ServerPrint and EmailAddress; passes when an email address is set or
		/// ServerPrint is true. StopProcessing false lets the other rules on the same property
		/// still run.
		/// </summary>
		protected static bool ValidActions(ReportSchedule target, RuleArgs e)
		{
			if (string.IsNullOrEmpty(target.EmailAddress) &&
				(target.ServerPrint == null || target.ServerPrint == false))
			{
				e.Description = "A report schedule requires at least one action";
				e.StopProcessing = false;
				return false;
			}
			return true;
		}
		protected static bool ValidEMail(ReportSchedule target, RuleArgs e)
		{

			return true;
		}

		/// <summary>
		/// A last run later than DateTime.Now is reported at Information severity.
		/// </summary>
		protected static bool ValidLastRunDate(ReportSchedule target, RuleArgs e)
		{
			bool isValid = true;

			if (target.LastExecuteDate.HasValue && target.LastExecuteDate > DateTime.Now)
			{
				e.Description = "Last Executed in the future?";
				e.Severity = RuleSeverity.Information;
				isValid = false;
			}

			return isValid;
		}
		/// <summary>
		/// With interval 0 and no date, and with another interval and no date, the rule sets a
		/// message but still returns true; only a next date before DateTime.Today returns false, so
		/// a time earlier today passes.
		/// </summary>
		protected static bool ValidNextRunDate(ReportSchedule target, RuleArgs e)
		{
			bool isValid = true;

			if (target.ExecuteInterval == 0)
			{
				if (!target.NextExecuteDate.HasValue)
				{
					e.Description = "Report will not run until a Next Run Date is Entered";
					e.Severity = RuleSeverity.Information;
				}
			}

			else if (!target.NextExecuteDate.HasValue)
			{
				e.Description = "This Schedule will not start until the Next Run Date is entered";
				e.Severity = RuleSeverity.Warning;
			}
			else if (target.NextExecuteDate.HasValue && target.NextExecuteDate < DateTime.Today)
			{
				e.Description = "Next Execute Date should not be in the past - report will run right away";
				e.Severity = RuleSeverity.Warning;
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Rewrites ExecuteTime into two-digit "HH:mm:ss" form and always passes. Missing or
		/// non-numeric parts become 0: "9:5" becomes "09:05:00" and "abc" becomes "00:00:00".
		/// Values are not range-checked, so "25" becomes "25:00:00". GetNextScheduledReportDate
		/// indexes three parts of this string, and this is the form that gives it three.
		/// </summary>
		protected static bool ValidExecuteTime(ReportSchedule target, RuleArgs e)
		{
			if (!string.IsNullOrEmpty(target.ExecuteTime))
			{
				string[] strTime = target.ExecuteTime.Split(new char[] { ':' });

				int iHour = 0;
				int iMinute = 0;
				int iSecond = 0;
				if (strTime.Length != 0)
				{
					try
					{
						iHour = Convert.ToInt32(strTime[0]);
					}
					catch (System.Exception)
					{ }
				}

				if (strTime.Length > 1)
				{
					try
					{
						iMinute = Convert.ToInt32(strTime[1]);
					}
					catch (System.Exception)
					{ }
				}
				if (strTime.Length > 2)
				{
					try
					{
						iSecond = Convert.ToInt32(strTime[2]);
					}
					catch (System.Exception)
					{ }
				}

				// Assigning through the setter raises change events only when the normalized text
				// differs from what was entered.
				target.ExecuteTime = string.Format("{0:00}:{1:00}:{2:00}", iHour, iMinute, iSecond);
			}
			return true;
		}

		/// <summary>
		/// Only acts when interval 2 has just been set (the field is dirty) and no custom type is
		/// chosen. It picks the first CustomDateType matching AllowRptScheduling = 1, and setting
		/// it triggers the date recompute that RecomputeNextExecuteDate skipped while the type was
		/// missing.
		/// </summary>
		protected static bool DefaultCustomType(ReportSchedule target, RuleArgs e)
		{
			if (target.ExecuteInterval == 2 && target.IsDirtyField("_executeInterval"))
			{
				if (!target.CustomDateType.HasValue)
				{
					CustomDateType customDateType = WORMapperBusinessBase<CustomDateType>.GetFirst("AllowRptScheduling = 1", "CustomDateTypeNo");

					if (customDateType != null)
					{
						target.CustomDateType = customDateType.CustomDateTypeNo;
					}
				}
			}

			return true;
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			// Rules are keyed by property name; NumberOfReportsChoosen and IsCppSchedule carry
			// rules even though no stored field backs them.
			ValidationRules.AddRule(CommonRules.StringRequired, "ReportDescription");
			ValidationRules.AddRule<ReportSchedule>(UniqueName, "ReportDescription");
			ValidationRules.AddRule<ReportSchedule>(ReportChosen, "NumberOfReportsChoosen");
			ValidationRules.AddRule<ReportSchedule>(ValidActions, "ServerPrint");
			ValidationRules.AddRule<ReportSchedule>(ValidActions, "EmailAddress");
			ValidationRules.AddRule<ReportSchedule>(ValidEMail, "EmailAddress");
			ValidationRules.AddRule<ReportSchedule>(ValidLastRunDate, "LastExecuteDate");
			ValidationRules.AddRule<ReportSchedule>(ValidNextRunDate, "NextExecuteDate");
			ValidationRules.AddRule<ReportSchedule>(DefaultCustomType, "ExecuteInterval");
			ValidationRules.AddRule<ReportSchedule>(ValidExecuteTime, "ExecuteTime");

			ValidationRules.AddRule<ReportSchedule>(CheckChangeIsCppSchedule, "IsCppSchedule");
			// The true argument makes the dependency two-way, so ValidActions is checked again
			// whichever of ServerPrint and EmailAddress changes.
			ValidationRules.AddDependentProperty("ServerPrint", "EmailAddress", true);
			// The reports chosen are counted again when the schedule gets its reports (the report page's)
			ValidationRules.AddDependentProperty("RangerBO", "NumberOfReportsChoosen");
		}

		/// <summary>
		/// Either at least one chosen report or a non-empty ReportRptName satisfies this rule; only
		/// when both are missing does it fail at Error severity.
		/// </summary>
		protected static bool ReportChosen(ReportSchedule target, RuleArgs e)
		{
			bool isValid = true;

			if (target.NumberOfReportsChoosen == 0 &&
				string.IsNullOrEmpty(target.RangerBO.ReportRptName))
			{
				isValid = false;
				e.Severity = RuleSeverity.Error;
				e.Description = "You need to choose at least one report to print on the General Tab";
			}

			return isValid;
		}

		/// <summary>
		/// Three outcomes: a changed flag that is now true is an Error, which blocks the save; a
		/// changed flag that is now false is a Warning, cleared after Update; an unchanged
		/// old-style schedule only gets an Information note.
		/// </summary>
		protected static bool CheckChangeIsCppSchedule(ReportSchedule target, RuleArgs e)
		{
			bool isValid = true;

			if (target.IsDirtyProperty("IsCppSchedule"))
			{
				isValid = false;

				if (target.IsCppSchedule)
				{
					e.Severity = RuleSeverity.Error;
					e.Description = "Cannot save old style report schedule";
				}
				else
				{
					e.Severity = RuleSeverity.Warning;
					e.Description = "Report will be saved in new format. You will no longer be able to edit the schedule with Cm 7.9 or earlier software";
					isValid = false;
				}
			}
			else if (target.IsCppSchedule)
			{
				e.Description = "This is an old style report. Changes to report selection and criteria will not be saved.";
				e.Severity = RuleSeverity.Information;
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// A null or empty id falls back to the current user before the command runs through the
		/// data portal.
		/// </summary>
		public static IList GetEmployeeFilteredReportScheduleList(string EmployeeId)
		{
			if (string.IsNullOrEmpty(EmployeeId))
			{
				EmployeeId = EMPLOYEE.GetCurrentUserId();
			}

			return GetEmployeeFilteredReportListCommand.Execute(EmployeeId);
		}

		/// <summary>
		/// Returns null for interval 0, for interval 1 with a past or missing fromDateTime, and for
		/// a custom range with no end date. Most codes take hour, minute and second from
		/// executeTime; codes 1, 16 and 17 ignore it, and code 15 uses only its minute and second.
		/// </summary>
		public static DateTime? GetNextScheduledReportDate(int iIntervalType, DateTime? fromDateTime, string executeTime)
		{
			DateTime now = DateTimeHelper.CurrentTime;
			DateTime? nextDate = null;
			int hour = 0;
			int minute = 0;
			int second = 0;

			// executeTime must have three colon-separated parts, the form ValidExecuteTime
			// produces; StringToInt turns any non-numeric part into 0.
			if (!string.IsNullOrEmpty(executeTime))
			{
				string[] timeParts = executeTime.Split(new char[] { ':' });
				hour = StringToInt(timeParts[0]);
				minute = StringToInt(timeParts[1]);
				second = StringToInt(timeParts[2]);
			}

			// Custom codes arrive as CustomDateType + 20. The run falls on the day after the
			// current range's end, or after the next range's end when the current one has none.
			// Example: a range ending on the 31st at run time "06:00:00" gives the 1st of the
			// following month at 06:00:00.
			if (iIntervalType >= 20)
			{
				CustomDateRange.DateRangeArgs rangeArgs = new CustomDateRange.DateRangeArgs();
				rangeArgs.RangeType = iIntervalType;
				CustomDateRange.GetThisCustomRangeDates(rangeArgs);

				if (!rangeArgs.ToDate.HasValue)
				{
					CustomDateRange.GetNextCustomRangeDates(rangeArgs);
				}

				if (rangeArgs.ToDate.HasValue)
				{
					DateTime dayAfter = rangeArgs.ToDate.Value.AddDays(1);
					nextDate = new DateTime(dayAfter.Year, dayAfter.Month, dayAfter.Day, hour, minute, second);
				}

				return nextDate;
			}

			switch (iIntervalType)
			{
				// Tomorrow at the run time, even if today's run time has not yet passed.
				case 3:
					{
						DateTime tomorrow = now.AddDays(1);
						nextDate = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, hour, minute, second);
						break;
					}

				// Twice a month, on the 1st and the 16th. With a reference time, today is taken at
				// that time-of-day; if today is the 1st or 16th and that time is still ahead, it
				// steps back a day so today is picked. Example: now the 16th at 08:00 with
				// reference 09:00 gives the 15th, so day 16 is chosen, at the run time.
				case 14:
					{
						if (fromDateTime.HasValue)
						{
							DateTime start = new DateTime(now.Year, now.Month, now.Day,
								fromDateTime.Value.Hour, fromDateTime.Value.Minute, fromDateTime.Value.Second);

							if ((start.Day == 1 || start.Day == 16) && start > now)
							{
								start = start.AddDays(-1);
							}

							now = start;
						}
						else
						{
							now = new DateTime(now.Year, now.Month, now.Day);
						}

						int day = now.Day;
						int month = now.Month;
						int year = now.Year;

						// Days 16 and later roll to the 1st of next month, with December going to
						// January of the next year; days 1 to 15 give the 16th. Example: 20
						// December gives 1 January.
						if (day > 15)
						{
							day = 1;
							if (month < 12)
							{
								month++;
							}
							else
							{
								month = 1;
								year++;
							}
						}
						else
						{
							day = 16;
						}

						nextDate = new DateTime(year, month, day, hour, minute, second);
						break;
					}

				// Monthly on the 1st, with the same step back when today is the 1st and the
				// reference time is still ahead. Example: 1 March at 07:00 with reference 09:00
				// steps to 28 February, so the result is 1 March at the run time.
				case 5:
					{
						if (fromDateTime.HasValue)
						{
							DateTime start = new DateTime(now.Year, now.Month, now.Day,
								fromDateTime.Value.Hour, fromDateTime.Value.Minute, fromDateTime.Value.Second);

							if (start.Day == 1 && start > now)
							{
								start = start.AddDays(-1);
							}

							now = start;
						}
						else
						{
							now = new DateTime(now.Year, now.Month, now.Day);
						}

						int month = now.Month;
						int year = now.Year;

						if (month < 12)
						{
							month++;
						}
						else
						{
							month = 1;
							year++;
						}

						nextDate = new DateTime(year, month, 1, hour, minute, second);
						break;
					}

				// The 1st of January of next year.
				case 6:
					nextDate = new DateTime(now.Year + 1, 1, 1, hour, minute, second);
					break;

				// Returns the reference time itself when it is not earlier than now; the run time
				// is not applied.
				case 1:
					if (fromDateTime.HasValue && !(fromDateTime < now))
					{
						nextDate = fromDateTime;
					}
					else
					{
						nextDate = null;
					}
					break;

				case 0:
					nextDate = null;
					break;

				// The next clock hour at the run time's minute and second; the run time's hour is
				// ignored. Example: 10:40 with "00:15:00" gives 11:15:00.
				case 15:
					{
						DateTime nextHour = now.AddHours(1);
						nextDate = new DateTime(nextHour.Year, nextHour.Month, nextHour.Day, nextHour.Hour, minute, second);

						if (nextDate < now)
						{
							nextDate = nextHour;
						}
						break;
					}

				// Codes 16 and 17 are fixed offsets from now, five and ten minutes.
				case 16:
					nextDate = now.AddMinutes(5);
					break;

				case 17:
					nextDate = now.AddMinutes(10);
					break;

				default:
					{
						// DayOfWeek + 1 numbers days Sunday = 1 through Saturday = 7. Code 4
						// targets weekdays 2 to 6; other codes target day iIntervalType - 6, so
						// codes 7 to 13 map to Sunday through Saturday.
						bool weekdaysOnly = iIntervalType == 4;
						int today = (int)now.DayOfWeek + 1;
						int nextWeekday = today + 1;

						if (fromDateTime.HasValue)
						{
							DateTime current = now;
							now = new DateTime(current.Year, current.Month, current.Day, hour, minute, second);

							// With a reference time, today is the target if the run time is still
							// ahead and today is a weekday. Otherwise the target is the next
							// weekday, with Friday, Saturday and Sunday going to Monday (2).
							if (weekdaysOnly)
							{
								if (now > current)
								{
									nextWeekday = (today >= 2 && today <= 6) ? today : 2;
								}
								else
								{
									nextWeekday = today < 6 ? today + 1 : 2;
								}
							}
						}
						else
						{
							now = new DateTime(now.Year, now.Month, now.Day, hour, minute, second);

							if (weekdaysOnly)
							{
								nextWeekday = today < 6 ? today + 1 : 2;
							}
						}

						nextDate = now;

						int targetDay = weekdaysOnly ? nextWeekday : iIntervalType - 6;
						int daysToAdd = 0;
						int difference = today - targetDay;

						// Same day: the run rolls forward only if the current hour and minute have
						// reached the run time, with seconds ignored. Weekday mode moves one day,
						// or three from Friday; weekly mode moves seven days.
						if (difference == 0)
						{
							DateTime currentTime = DateTimeHelper.CurrentTime;

							if (currentTime.Hour > nextDate.Value.Hour ||
								(currentTime.Hour == nextDate.Value.Hour && currentTime.Minute >= nextDate.Value.Minute))
							{
								if (weekdaysOnly)
								{
									daysToAdd = 1;
									if (today == 6)
									{
										daysToAdd += 2;
									}
								}
								else
								{
									daysToAdd = 7;
								}
							}
						}
						else if (difference > 0)
						{
							daysToAdd = 7 - difference;
						}
						else
						{
							daysToAdd = -difference;
						}

						nextDate = nextDate.Value.AddDays(daysToAdd);
						break;
					}
			}

			return nextDate;
		}

		/// <summary>
		/// Null, empty, non-numeric and overflowing input all give 0, because Convert.ToInt32's
		/// exceptions are caught.
		/// </summary>
		private static int StringToInt(string strIn)
		{
			int result = 0;

			if (!string.IsNullOrEmpty(strIn))
			{
				try
				{
					result = Convert.ToInt32(strIn);
				}
				catch (System.Exception)
				{ }
			}

			return result;
		}

		/// <summary>
		/// Computes dates for a stored schedule without saving them. When args.ExecuteInterval is
		/// set, interval, custom type and run time all come from args; otherwise all three come
		/// from the schedule. The stored NextExecuteDate is the reference time, and LastExecuteDate
		/// is set to now. If the schedule is not found, args are left untouched.
		/// </summary>
		public static void GetNextReportDates(GetNextReportDatesArgs args)
		{
			ReportSchedule schedule = Get(args.RptSchNo);

			if (schedule != null)
			{
				byte interval = 0;
				int? customDateType = 0;
				string executeTime = string.Empty;

				if (args.ExecuteInterval.HasValue)
				{
					interval = args.ExecuteInterval.Value;
					customDateType = args.CustomDateType;
					executeTime = args.ExecuteTime;
				}
				else
				{
					interval = schedule.ExecuteInterval;
					customDateType = schedule.CustomDateType;
					executeTime = schedule.ExecuteTime;
				}

				if (interval == 2)
				{
					// Interval 2 adds 20 to the custom type so the custom-range branch is taken,
					// matching RecomputeNextExecuteDate.
					args.NextExecuteDate = GetNextScheduledReportDate((byte)(customDateType.Value + 20), schedule.NextExecuteDate, executeTime);
				}
				else
				{
					args.NextExecuteDate = GetNextScheduledReportDate(interval, schedule.NextExecuteDate, executeTime);
				}

				args.LastExecuteDate = DateTimeHelper.CurrentTime;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string PrimaryDescription
		{
			get { return ReportDescription; }
		}

		/// <summary>
		/// Primary key, also returned by GetPrimaryKeyValue and used to order schedules in
		/// CompareTo.
		/// </summary>
		[System.ComponentModel.DataObjectField(true, true)]
		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("No.", 10)]
		public int ReportScheduleNo
		{
			get { return _reportScheduleNo; }
			internal set
			{
				if (_reportScheduleNo != value)
				{
					OnPropertyChanging("ReportScheduleNo", _reportScheduleNo, "_reportScheduleNo");
					_reportScheduleNo = value;
					OnPropertyChanged("ReportScheduleNo");
				}
			}
		}

		[DisplayColumn("Run Interval", 2)]
		public byte ExecuteInterval
		{
			get { return _executeInterval; }
			set
			{
				if (_executeInterval != value)
				{
					// The field name passed here is what IsDirtyField("_executeInterval") checks
					// in DefaultCustomType.
					OnPropertyChanging("ExecuteInterval", _executeInterval, "_executeInterval");
					_executeInterval = value;
					// The recompute runs before OnPropertyChanged, so NextExecuteDate is already
					// updated when the interval change is announced.
					OnExecuteIntervalChanged();
					OnPropertyChanged("ExecuteInterval");
				}
			}
		}

		/// <summary>
		/// Changing the run time does not recompute NextExecuteDate; only ExecuteInterval and
		/// CustomDateType do.
		/// </summary>
		[DisplayColumn("Run Time", 4)]
		public string ExecuteTime
		{
			get { return _executeTime; }
			set
			{
				if (_executeTime != value)
				{
					OnPropertyChanging("ExecuteTime", _executeTime, "_executeTime");
					_executeTime = value;
					OnPropertyChanged("ExecuteTime");
				}
			}
		}

		public string ParameterFileName
		{
			get { return _parameterFileName; }
			set
			{
				if (_parameterFileName != value)
				{
					OnPropertyChanging("ParameterFileName", _parameterFileName, "_parameterFileName");
					_parameterFileName = value;
					OnPropertyChanged("ParameterFileName");
				}
			}
		}

		public string PrinterName
		{
			get { return _printerName; }
			set
			{
				if (_printerName != value)
				{
					OnPropertyChanging("PrinterName", _printerName, "_printerName");
					_printerName = value;
					OnPropertyChanged("PrinterName");
				}
			}
		}

		[DisplayColumn("Server Print?", 7)]
		public bool? ServerPrint
		{
			get { return _serverPrint; }
			set
			{
				if (_serverPrint != value)
				{
					OnPropertyChanging("ServerPrint", _serverPrint, "_serverPrint");
					_serverPrint = value;
					OnPropertyChanged("ServerPrint");
				}
			}
		}

		public string FaxPhone
		{
			get { return _faxPhone; }
			set
			{
				if (_faxPhone != value)
				{
					OnPropertyChanging("FaxPhone", _faxPhone, "_faxPhone");
					_faxPhone = value;
					OnPropertyChanged("FaxPhone");
				}
			}
		}

		[DisplayColumn("Email To", 8)]
		public string EmailAddress
		{
			get { return _emailAddress; }
			set
			{
				if (_emailAddress != value)
				{
					OnPropertyChanging("EmailAddress", _emailAddress, "_emailAddress");
					_emailAddress = value;
					OnPropertyChanged("EmailAddress");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Last Run", 6)]
		public DateTime? LastExecuteDate
		{
			get { return _lastExecuteDate; }
			internal set
			{
				if (_lastExecuteDate != value)
				{
					OnPropertyChanging("LastExecuteDate", _lastExecuteDate, "_lastExecuteDate");
					_lastExecuteDate = value;
					// The stored value has its milliseconds stripped; the inequality check above
					// compares the value before stripping.
					Utilities.StripMilliseconds(ref _lastExecuteDate);
					OnPropertyChanged("LastExecuteDate");
				}
			}
		}

		[DisplayColumn("Next Run", 5)]
		public DateTime? NextExecuteDate
		{
			get { return _nextExecuteDate; }
			set
			{
				if (_nextExecuteDate != value)
				{
					OnPropertyChanging("NextExecuteDate", _nextExecuteDate, "_nextExecuteDate");
					_nextExecuteDate = value;
					Utilities.StripMilliseconds(ref _nextExecuteDate);
					OnPropertyChanged("NextExecuteDate");
				}
			}
		}

		[DisplayColumn("Created By", 1)]
		public string EmployeeID
		{
			get { return _employeeID; }
			set
			{
				if (_employeeID != value)
				{
					OnPropertyChanging("EmployeeID", _employeeID, "_employeeID");
					_employeeID = value;
					OnPropertyChanged("EmployeeID");
				}
			}
		}

		[DisplayColumn("Description", 0)]
		public string ReportDescription
		{
			get { return _reportDescription; }
			set
			{
				if (_reportDescription != value)
				{
					OnPropertyChanging("ReportDescription", _reportDescription, "_reportDescription");
					_reportDescription = value;
					OnPropertyChanged("ReportDescription");
				}
			}
		}

		/// <summary>
		/// Used only when ExecuteInterval is 2, where it is offset by 20 to select a custom date
		/// range.
		/// </summary>
		[DisplayColumn("Custom Interval", 3)]
		public int? CustomDateType
		{
			get { return _customDateType; }
			set
			{
				if (_customDateType != value)
				{
					OnPropertyChanging("CustomDateType", _customDateType, "_customDateType");
					_customDateType = value;
					OnCustomDateTypeChanged();
					OnPropertyChanged("CustomDateType");
				}
			}
		}

		/// <summary>
		/// Set by Update from the ranger object's image; the RangerBO factory receives it, and
		/// Delete uses it to remove that image.
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		public int? BinaryImageNo
		{
			get { return _binaryImageNo; }
			internal set
			{
				if (_binaryImageNo != value)
				{
					OnPropertyChanging("BinaryImageNo", _binaryImageNo, "_binaryImageNo");
					_binaryImageNo = value;
					OnPropertyChanged("BinaryImageNo");
				}
			}
		}

		[System.ComponentModel.ReadOnly(true)]
		[DisplayColumn("Date Created", 9)]
		public DateTime? CreationDate
		{
			get { return _creationDate; }
			internal set
			{
				if (_creationDate != value)
				{
					OnPropertyChanging("CreationDate", _creationDate, "_creationDate");
					_creationDate = value;
					Utilities.StripMilliseconds(ref _creationDate);
					OnPropertyChanged("CreationDate");
				}
			}
		}

		protected ReportSchedule()
		{
		}

		/// <summary>
		/// Passes startTracking to the base class.
		/// </summary>
		public ReportSchedule(bool startTracking)
			: base(startTracking)
		{
		}

		public override object GetPrimaryKeyValue()
		{
			return _reportScheduleNo;
		}

		protected override string GetPrimaryKeyMember()
		{
			return "_reportScheduleNo";
		}

		/// <summary>
		/// The mapper reads and writes fields by name here, bypassing the property setters, so
		/// loading raises no change events and causes no date recompute. An unknown name throws.
		/// </summary>
		object Wilson.ORMapper.IObjectHelper.this[string memberName]
		{
			get
			{
				switch (memberName)
				{
					case "_reportScheduleNo": return _reportScheduleNo;
					case "_executeInterval": return _executeInterval;
					case "_executeTime": return _executeTime;
					case "_parameterFileName": return _parameterFileName;
					case "_printerName": return _printerName;
					case "_serverPrint": return _serverPrint;
					case "_faxPhone": return _faxPhone;
					case "_emailAddress": return _emailAddress;
					case "_lastExecuteDate": return _lastExecuteDate;
					case "_nextExecuteDate": return _nextExecuteDate;
					case "_employeeID": return _employeeID;
					case "_reportDescription": return _reportDescription;
					case "_customDateType": return _customDateType;
					case "_binaryImageNo": return _binaryImageNo;
					case "_creationDate": return _creationDate;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
				}
			}
			set
			{
				// A null value during loading is ignored, which leaves the field at its default.
				if (value == null && IsLoading)
				{
					return;
				}

				switch (memberName)
				{
					case "_reportScheduleNo": _reportScheduleNo = (int)value; break;
					case "_executeInterval": _executeInterval = (byte)value; break;
					case "_executeTime": _executeTime = (string)value; break;
					case "_parameterFileName": _parameterFileName = (string)value; break;
					case "_printerName": _printerName = (string)value; break;
					case "_serverPrint": _serverPrint = (bool?)value; break;
					case "_faxPhone": _faxPhone = (string)value; break;
					case "_emailAddress": _emailAddress = (string)value; break;
					case "_lastExecuteDate": _lastExecuteDate = (DateTime?)value; break;
					case "_nextExecuteDate": _nextExecuteDate = (DateTime?)value; break;
					case "_employeeID": _employeeID = (string)value; break;
					case "_reportDescription": _reportDescription = (string)value; break;
					case "_customDateType": _customDateType = (int?)value; break;
					case "_binaryImageNo": _binaryImageNo = (int?)value; break;
					case "_creationDate": _creationDate = (DateTime?)value; break;
					default:
						throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
				}
			}
		}

		/// <summary>
		/// Orders schedules by ReportScheduleNo; equal numbers compare as 0.
		/// </summary>
		public int CompareTo(ReportSchedule other)
		{
			if (_reportScheduleNo == other._reportScheduleNo)
			{
				return 0;
			}

			return _reportScheduleNo > other._reportScheduleNo ? 1 : -1;
		}

		[Serializable()]
		private class GetEmployeeFilteredReportListCommand : CommandWithArg<WORMapperEditableRootList<ReportSchedule>, GetEmployeeFilteredReportListCommand, string>
		{
			/// <summary>
			/// Runs through the data portal with the employee id as its argument.
			/// </summary>
			protected override void DataPortal_Execute()
			{
				_result = GetEmployeeFilteredReportScheduleList(EMPLOYEE.Get(_arg));
			}

			/// <summary>
			/// A null employee falls back to the current user, and if still null the list is empty.
			/// A user with all report permissions gets the full editable list as loaded: not
			/// filtered, not cloned and with no purge. Otherwise each schedule whose image source
			/// type is 11 is logged, deleted and saved at once. The remaining schedules are
			/// included as clones only when they have at least one chosen report and pass
			/// HasPermission, so schedules relying on ReportRptName alone are left out. Reading
			/// RangerBO loads each schedule's ranger object through the factory.
			/// </summary>
			private static WORMapperEditableRootList<ReportSchedule> GetEmployeeFilteredReportScheduleList(EMPLOYEE e)
			{
				bool allPermissions = ReportSecurity.HasAllReportPermissions();
				e = e ?? EMPLOYEE.Get(EMPLOYEE.GetCurrentUserId());
				WORMapperEditableRootList<ReportSchedule> result = WORMapperEditableRootList<ReportSchedule>.Create();

				if (e != null)
				{
					WORMapperEditableRootList<ReportSchedule> theSchedules = GetEditableRootList("");

					if (allPermissions)
					{
						return theSchedules;
					}

					foreach (ReportSchedule r in theSchedules)
					{
						// Delete schedules whose report parameters could not be processed
						if (r.RangerBO != null && r.RangerBO.BinaryImageObject != null && r.RangerBO.BinaryImageObject.ImageSourceType == 11)
						{
							ValviVik.CribMaster.Data.EventLog.LogAnEvent("Report Sechedule Deleted - Could not Process report parameters", EventLogTypes.Medium,
								"Schedule-Bad Deleted", r.ReportDescription);
							r.Delete();
							r.Save();
						}
						else
						if ((r.RangerBO != null) && r.RangerBO.ReportsChoosen.Count > 0 && r.HasPermission(e))
						{
							result.Add(r.Clone());
						}
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Carries input and output for GetNextReportDates: RptSchNo chooses the schedule, a
		/// non-null ExecuteInterval switches on the CustomDateType and ExecuteTime overrides, and
		/// the two dates are filled in as results.
		/// </summary>
		public class GetNextReportDatesArgs
		{
			public int RptSchNo { get; set; }
			public DateTime? LastExecuteDate;
			public DateTime? NextExecuteDate;
			public byte? ExecuteInterval;
			public int? CustomDateType;
			public string ExecuteTime;

			public GetNextReportDatesArgs(int rptSchNo)
			{
				RptSchNo = rptSchNo;
			}
		}
	}
}
