/*
 * Copies an existing crib into a new crib number inside one transaction. Create sets the source
 * crib, the caller fills in the new number, name and Copy flags, and a validation rule rejects a
 * number that is already in use. Update inserts the bare crib first, then copies each group of
 * settings whose flag is set. Bins are checked one by one, with offending fields nulled where
 * possible, and are saved with non-beacon bins ahead of beacons. A second crib Update writes the
 * copied options, and a summary of failed bins is left in CloneCribDetails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Csla;
using Csla.Validation;
using Csla.WORMapper;
using ValviVik.CribMaster.Util;
using BinTypes = ValviVik.CribMaster.Data.STATION.BinTypes;

namespace ValviVik.CribMaster.Data.Util
{
	[Serializable]
	public class CloneCribCommand : TransactionableObject<CloneCribCommand>
	{
		private static readonly PropertyInfo<int> CribToCloneProperty = RegisterProperty<int>(new PropertyInfo<int>("CribToClone"));
		public int CribToClone
		{
			get { return GetProperty(CribToCloneProperty); }
			set { SetProperty(CribToCloneProperty, value); }
		}

		/// <summary>
		/// Update passes this through Convert.ToInt16, so values outside the short range throw
		/// OverflowException there.
		/// </summary>
		private static readonly PropertyInfo<int> NewCribNumberProperty = RegisterProperty<int>(new PropertyInfo<int>("NewCribNumber"));
		public int NewCribNumber
		{
			get { return GetProperty(NewCribNumberProperty); }
			set { SetProperty(NewCribNumberProperty, value); }
		}

		private static readonly PropertyInfo<string> NewCribNameProperty = RegisterProperty<string>(new PropertyInfo<string>("NewCribName"));
		public string NewCribName
		{
			get { return GetProperty(NewCribNameProperty); }
			set { SetProperty(NewCribNameProperty, value); }
		}

		/// <summary>
		/// Each flag defaults to false, so with none set Update creates only a crib carrying the
		/// new number and name.
		/// </summary>
		public bool CopyCribOptions { get; set; }
		public bool CopyCribCustomFields { get; set; }
		public bool CopyCycleCountOptions { get; set; }
		public bool CopyBins { get; set; }
		public bool CopyItemAssignments { get; set; }
		public bool CopyATROptions { get; set; }
		public bool CopyCribAccess { get; set; }
		public bool CopyUDFConfiguration { get; set; }
		/// <summary>
		/// Update resets this to empty, and it stays empty unless some bins fail; it then holds a
		/// count line plus up to ten failure lines.
		/// </summary>
		public string CloneCribDetails { get; private set; }

		/// <summary>
		/// Only the source crib is set here; NewCribNumber, NewCribName and the Copy flags must be
		/// assigned before Update runs.
		/// </summary>
		public static CloneCribCommand Create(int Crib)
		{
			var helper = Csla.DataPortal.Create<CloneCribCommand>();
			helper.CribToClone = Crib;
			return helper;
		}

		protected override void AddBusinessRules()
		{
			base.AddBusinessRules();
			ValidationRules.AddRule<CloneCribCommand>(NewCribDoesNotExist, NewCribNumberProperty);
		}

		/// <summary>
		/// Fails with Error severity when Crib.Exists reports the number taken; for example, a
		/// NewCribNumber of 5 while crib 5 exists gives "Crib '5' already exists...".
		/// </summary>
		protected static bool NewCribDoesNotExist(CloneCribCommand target, RuleArgs e)
		{
			bool isValid = true;
			if (Crib.Exists(target.NewCribNumber))
			{
				isValid = false;
				e.Severity = RuleSeverity.Error;
				e.Description = string.Format("Crib '{0}' already exists. Enter a different Crib Number.", target.NewCribNumber);
			}
			return isValid;
		}

		public override void Update(TransactionContext transaction)
		{
			Stopwatch watch = new Stopwatch();
			watch.Start();

			CloneCribDetails = string.Empty;

			// Create the new crib...
			Crib newCrib = Crib.Create();
			newCrib.CribMember = Convert.ToInt16(NewCribNumber);
			newCrib.Name = NewCribName;

			// The new crib is inserted right after this, before anything is copied, so its row
			// exists before cycle count, ATR and crib access rows that carry its number are
			// written.
			Crib cribToClone = Crib.Get(CribToClone);

			// insert the new crib...
			newCrib.Update(transaction);

			// copy crib options if specified...
			if (CopyCribOptions)
			{
				// These values only change the in-memory crib; they reach the database through the
				// second newCrib.Update at the end.
				newCrib.CribType = cribToClone.CribType;
				newCrib.CribOrderType = cribToClone.CribOrderType;
				newCrib.Comments = cribToClone.Comments;
				newCrib.LabelPrinterName = cribToClone.LabelPrinterName;
				newCrib.CribArea = cribToClone.CribArea;
				newCrib.SiteID = cribToClone.SiteID;
				newCrib.ReturnToCrib = cribToClone.ReturnToCrib;
				newCrib.AlertEMailAddress = cribToClone.AlertEMailAddress;
				newCrib.ATRAlertEmailAddress = cribToClone.ATRAlertEmailAddress;
				newCrib.CribStockFromCrib = cribToClone.CribStockFromCrib;
				newCrib.ItemCentricOption = cribToClone.ItemCentricOption;
				newCrib.PrimaryCrib = cribToClone.PrimaryCrib;
				newCrib.AutoDeleteOption = cribToClone.AutoDeleteOption;
				newCrib.BinTypeOption = cribToClone.BinTypeOption;
				newCrib.CribCheckOutTimeLimit = cribToClone.CribCheckOutTimeLimit;
				newCrib.CribFODOption = cribToClone.CribFODOption;
				newCrib.TransferInPackageSize = cribToClone.TransferInPackageSize;
				newCrib.RequireWOForIssue = cribToClone.RequireWOForIssue;
				newCrib.OrderReviewOption = cribToClone.OrderReviewOption;
				newCrib.TrackSpaceOption = cribToClone.TrackSpaceOption;
				newCrib.CribStopOrdering = cribToClone.CribStopOrdering;
				newCrib.CribVendorOption = cribToClone.CribVendorOption;
				newCrib.CribVendorNumber = cribToClone.CribVendorNumber;
				newCrib.ReturnOption = cribToClone.ReturnOption;
			}
			// copy crib custom fields is specified...
			if (CopyCribCustomFields && cribToClone.CustomFields != null && cribToClone.CustomFields.Length > 0)
			{
				// Copies slot by slot into newCrib.CustomFields, so the new crib's array must be
				// at least as long as the source's.
				for (int x = 0; x < cribToClone.CustomFields.Length; x++)
				{
					newCrib.CustomFields[x] = cribToClone.CustomFields[x];
				}
			}
			// copy crib cyclecount options is specified...
			if (CopyCycleCountOptions)
			{
				// make a copy of each cycle count option...
				foreach (CycleCountSettings setting in cribToClone.CycleCountSettingsList)
				{
					CycleCountSettings newSetting = setting.CopyForCreate(false);
					// Each copied setting is re-pointed at the new crib number before it is added
					// to the new crib's list.
					newSetting.Crib = newCrib.CribMember;
					// add the new settings to the new crib
					newCrib.CycleCountSettingsList.Add(newSetting);
				}
			}
			// The UDF configuration is copied only when the source crib has a user override;
			// otherwise the new crib keeps its own.
			if (CopyUDFConfiguration && cribToClone.IsUserOverride)
			{
				var uoCopy = cribToClone.UserOverrideObject.CopyForCreate(false);
				newCrib.UserOverrideObject = uoCopy;
			}
			// copy bins if specified...
			if (CopyBins)
			{
				// Beacons go in a separate list so they can be rechecked and saved after the other
				// bins exist.
				var acceptedBins = WORMapperBusinessListBase<STATION>.Create();
				var acceptedBeacons = WORMapperBusinessListBase<STATION>.Create();
				var failedBins = new Dictionary<string, string>();
				// Container bins are skipped, and the remaining bins are ordered by numeric bin
				// type; the failure message counts this query again with Count().
				var binsToClone = cribToClone.BinList.Where(x => x.BinType.GetValueOrDefault() != (int)BinTypes.Container).OrderBy(x => x.BinType.GetValueOrDefault());
				foreach (STATION bin in binsToClone)
				{
					STATION newBin;
					if (CopyItemAssignments)
					{
						// make copy and synch crib number on the bins...
						newBin = bin.CopyForCreate(false);
						newBin.Crib = newCrib.CribMember;

						// reset calc fields...
						newBin.DateLastCount = null;
						newBin.DateLastIssue = null;
						newBin.DateLastRecalculated = null;
						newBin.DateLastReceipt = null;
						newBin.UsageThisMonth = null;
						newBin.OvrAltVendorNo = null;
						newBin.Quantity = 0;
						newBin.BinQuantity = 0;

						// update bin and beacon references based on cloned bin type...
						if (newBin.BinType == (byte)BinTypes.Beacon && !string.IsNullOrEmpty(bin.PrimaryCribBin))
						{
							// Re-points a beacon at the same bin in the new crib; the crib number
							// is padded to two digits, so crib 7 and a BinOf result of "A1" give
							// "07-A1".
							newBin.PrimaryCribBin = string.Format("{0:00}-{1}", newBin.Crib, STATION.BinOf(bin.PrimaryCribBin));
						}
						else if (newBin.BinType == (byte)BinTypes.Primary || newBin.BinType == (byte)BinTypes.Standard)
						{
							// Primary bins stay primary and standard bins stay standard, and
							// neither keeps a primary bin reference.
							newBin.BinType = (bin.BinType == (byte)BinTypes.Primary) ? (byte)BinTypes.Primary : (byte)BinTypes.Standard;
							newBin.PrimaryCribBin = null;
						}
						else
						{
							// Any other type, including a beacon with no primary reference,
							// becomes a plain standard bin.
							newBin.BinType = (byte)BinTypes.Standard;
							newBin.PrimaryCribBin = null;
						}
					}
					else
					{
						// create new bin with no item assignments...
						newBin = STATION.Create(newCrib.CribMember);
						// Without item assignments, only the bin location is carried over to a
						// fresh bin in the new crib.
						newBin.Bin = bin.Bin;
					}

					bool binValid = newBin.IsValid;
					if (!newBin.IsValid)
					{
						try
						{
							// any rule broken other than CribBin needs to be cleared to allow the insert of the bin...
							List<BrokenRule> resolvedRules = newBin.BrokenRulesCollection.Where(x => x.Severity == RuleSeverity.Error).ToList();
							bool beaconProblems = false;
							foreach (BrokenRule rule in resolvedRules)
							{
								if (rule.Property.Equals("CribBin", StringComparison.OrdinalIgnoreCase))
									break;

								// for bins that are beacons, the primary crib bin reference might be invalid, but it might still get fixed depending
								// on the order of the bins in the database, so just set a flag so we will not consider a bin with rules broken like
								// that to be successfully inserted...
								if (rule.Property.Equals("PrimaryCribBin"))
								{
									beaconProblems = true;
									continue;
								}

								StaticLogger<Utilities.Logger>.LogInfo("Clone Crib - CribBin '{3}' - Setting field '{0}' to NULL for rule '{1}' - {2}", rule.Property, rule.RuleName, rule.Description, newBin.CribBin);
								ReflectHelper.SetPropertyValue(newBin, rule.Property, null);
							}
							newBin.RecheckRules();
							// A bin passes if it is now valid, or if a PrimaryCribBin error was
							// seen and exactly one error remains. For example, a beacon with a bad
							// reference and a bad Description has Description nulled and is then
							// accepted with the one remaining error.
							binValid = newBin.IsValid || (beaconProblems && newBin.BrokenRulesCollection.Count(x => x.Severity == RuleSeverity.Error) == 1);
						}
						catch (Exception ex)
						{
							// On an exception the bin keeps the false result from the earlier
							// IsValid check and is reported as failed.
							StaticLogger<Utilities.Logger>.LogInfo("Clone Crib - Failed to resolve errors for '{0}' - {1}", newBin.CribBin, ex.Message);
						}
					}
					if (binValid)
					{
						if (newBin.BinType == (byte)BinTypes.Beacon)
							acceptedBeacons.Add(newBin);
						else
							acceptedBins.Add(newBin);
					}
					else
					{
						string info = string.Format("Failed to create bin '{0}' - {1}", newBin.CribBin, newBin.BrokenRulesCollection.First(x => x.Severity == RuleSeverity.Error).Description);
						StaticLogger<Utilities.Logger>.LogInfo("Clone Crib - {0}", info);
						failedBins.Add(newBin.CribBin, info);
					}
				}

				// Beacons are rechecked only after the other bins are saved, so references to the
				// newly saved primaries can pass. They are saved only inside this block, when at
				// least one non-beacon bin was accepted.
				if (acceptedBins.Count > 0)
				{
					StaticLogger<Utilities.Logger>.LogInfo("Clone Crib - Saving {0} bins", acceptedBins.Count);
					acceptedBins.Save();
					foreach (var item in acceptedBeacons)
					{
						item.RecheckRules();
					}
					acceptedBeacons.Save();
				}

				if (failedBins.Count > 0)
				{
					// fill in detail information for the response...
					var failedMessages = new StringBuilder();
					failedMessages.AppendLine(string.Format("Failed to create {0} of {1} bins. See log file for more details...", failedBins.Count, binsToClone.Count()));
					// Lists at most ten failures in dictionary order; with 13 failures this gives
					// ten lines plus "(3 additional failures...)".
					for (int x = 0; x < 10 && x < failedBins.Count; x++)
					{
						failedMessages.AppendLine(string.Format("{0} - {1}", failedBins.ElementAt(x).Key, failedBins.ElementAt(x).Value));
					}
					if (failedBins.Count > 10)
					{
						failedMessages.AppendLine(string.Format("({0} additional failures...)", failedBins.Count - 10));
					}
					CloneCribDetails = failedMessages.ToString();
				}
			}
			// copy ATR options if specified...
			if (CopyATROptions)
			{
				// if there are any, copy them into this new Crib
				var settingsList = ATRSettings.GetList("CRIB={0}", "ATRSettingsNo", cribToClone.CribMember);
				// ATR settings are read by the source crib number, ordered by ATRSettingsNo, then
				// each copy is pointed at the new crib and written straight away through the
				// transaction.
				foreach (ATRSettings setting in settingsList)
				{
					ATRSettings newSetting = setting.CopyForCreate(false);
					newSetting.Crib = newCrib.CribMember;
					newSetting.Update(transaction);
				}
			}
			if (CopyCribAccess)
			{
				// {0} is the source crib and {1} the new one; access rows are copied in one
				// statement, only for employees still present in EMPLOYEE.
				string sql = "INSERT INTO EMPLOYEECRIB(EMPLOYEEID, CRIB, CRIBACCESSOPTION) " +
					"SELECT EMPLOYEEID, {1}, CRIBACCESSOPTION FROM EMPLOYEECRIB WHERE CRIB={0} AND EXISTS(SELECT ID FROM EMPLOYEE WHERE ID = EMPLOYEEID)";
				transaction.ExecuteCommand(sql, cribToClone.CribMember, newCrib.CribMember);
			}

			// This second write stores the options, custom fields, cycle count settings and user
			// override set after the first insert.
			newCrib.Update(transaction);

			StaticLogger<Utilities.Logger>.LogInfo("Clone Crib - {0} -> {1} completed in {2}ms", CribToClone, NewCribNumber, watch.ElapsedMilliseconds);
		}
	}
}
