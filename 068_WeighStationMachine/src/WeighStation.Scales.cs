// A piece of WeighStation (WeighStation.cs holds the rest): the door time, the scale deltas,
// the drift and the crib bin of a scale channel, which the scale protocol (ScaleCommand) and the
// hardware interface use.
using System;
using System.Linq;
using ValviVik.ATR.Hardware;
using ValviVik.ATR.Hardware.Hardware;

namespace WeighStationMachine
{
	public partial class WeighStation
	{
		internal static int GetDoorTime()
		{
			IWeighStation station = MachineManager.GlobalManager.Machines.Where(m => m is IWeighStation).Select(m => m as IWeighStation).FirstOrDefault();

			if (station != null)
			{
				WeighStationMachine.Properties.Settings settings = WeighStationMachine.Properties.Settings._cribSettings[station.Crib];
				if (settings == null)
				{
					return 4000;
				}

				if (settings != null && ((WeighStationMachineInterface)station.GetWeighStationMachineInterface()).DelayedReading)
				{
					return DOORDELAY + settings.DoorTime;
				}

				return settings.DoorTime;
			}

			return 4000;
		}

		private static readonly int DOORDELAY = 7000;

		// This is the interface used to talk to the scales
		private WeighStationMachineInterface _hardwareInterface;

		// get the drift for a given channel
		internal double GetMaxDrift(string id, int channel)
		{
			ScaleSize size = _hardwareInterface.GetScaleSize(id, channel);
			double max = smallDelta;

			switch (size)
			{
				case ScaleSize.Small:
					max = smallDelta;
					break;
				case ScaleSize.Medium:
					max = mediumDelta;
					break;
				case ScaleSize.Large:
					max = largeDelta;
					break;
				case ScaleSize.XtraLarge:
					max = xtraLargeDelta;
					break;
				default:
					break;
			}

			return max;
		}

		internal static readonly Double smallDelta = 0.004;
		internal static readonly Double mediumDelta = 0.02;
		internal static readonly Double largeDelta = 0.04;
		internal static readonly Double xtraLargeDelta = 0.12;

		internal static string GetCribBin(string id, int ch, int crib)
		{
			string cribBin = string.Empty;

			// Channels are zero-based in hardware; bin names use channel + 1.
			int display = ch + 1; // bins are 1 based


			if (MachineManager.GlobalManager.CribBinProvider != null)
			{
				var endsWith = string.Format("S{0}-{1}", id, display);
				var bins = MachineManager.GlobalManager.CribBinProvider(crib).Where(o => o.EndsWith(endsWith));

				// Safe guard against multiple bins referring to the same scale
				// In this case we don't know what bin to use to issue against
                if (bins.Count() > 1)
                {
                    MachineManager.GlobalManager.WriteToEventLog("Multiple bins refer to same scale (Ambiguous Bins) No Transaction recorded - {0} on Crib {1}", "SCALE ERROR", crib.ToString(), endsWith, crib);

                    return string.Empty;
                }

				cribBin = bins.FirstOrDefault();
			}

			// don't have a mapped bin go with the old method
			if(string.IsNullOrEmpty(cribBin))
				cribBin = string.Format("{0}-00-S{1}-{2}", crib, id, display);

		    return cribBin;
		}
	}
}
