/*
 * Supplies per-bin weighing values for the weigh station helper. It reads the local ATR station
 * record for a crib-bin and copies its unit weight, last transaction weight, bin quantity and
 * effective default quantity into the inherited WeighBinArgs properties, logging each value it
 * reads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValviVik.ATR.BOL;
using ValviVik.ATR.Controls;
using ValviVik.ATR.Controls.Screens;
using ValviVik.ATR.Data;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;
using ValviVik.ATR.MachineManagement;
using ValviVik.ATR.MachineManagement.Hardware;
using ValviVik.ATR.MachineManagement.MachineSpecificBL;
using ValviVik.CribMaster.BOL.Managers;
using ValviVik.CribMaster.BOL.Managers.Receiving;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using WeighStationMachine.Properties;
using WeighStationMachine;
using WORMapper = Csla.WORMapper;

namespace WeighStationUtilities
{
	public partial class WeighStationHelper
	{
		public class HelperWeighBinArgs : WeighBinArgs
		{
			public HelperWeighBinArgs(string cribBin) : base(cribBin)
			{
			}

			/// <summary>
			/// Null fields fall back to zero. If no station row exists for the bin, only a log line
			/// is written and the inherited properties keep whatever values they already had.
			/// </summary>
			protected override void GetVals(string cribBin)
			{
				ValviVik.ATR.Data.STATION sTATION = WORMapper.WORMapperBusinessBase<ValviVik.ATR.Data.STATION>.Get(cribBin);
				if (sTATION != null)
				{
					decimal? unitWeight = sTATION.UnitWeight;
					// A unit weight counts only when it is above 0.00000001 and the bin has an
					// item. Otherwise SingleItemWeight is NaN, which makes numeric comparisons
					// against it, such as the kit check in WeighStationHelper, evaluate false.
					if (unitWeight.GetValueOrDefault(0.0m) > 0.00000001m && !string.IsNullOrEmpty(sTATION.Item))
					{
						SingleItemWeight = (double)unitWeight.Value;
					}
					else
					{
						SingleItemWeight = double.NaN;
					}
					PrevBinWeight = (double)sTATION.LastTransWeight.GetValueOrDefault(0.0m);
					MachineManager.OnDebugLogEvent(this, $"Previous bin weight from sdf: {PrevBinWeight}");
					CurrentBinQty = sTATION.BinQuantity.GetValueOrDefault(0);
					MachineManager.OnDebugLogEvent(this, $"Current (pre-transaction) bin quantity from sdf: {CurrentBinQty}");
					DefaultQuantity = sTATION.EffectiveDefaultQty;
					MachineManager.OnDebugLogEvent(this, $"Default issue quantity from sdf: {DefaultQuantity}");
				}
				else
				{
					MachineManager.OnLogEvent(this, $"Unable to find cribbin {cribBin} in local database");
				}
			}
		}
	}
}
