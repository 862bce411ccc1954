/*
 * Opens a tab for taking a kit apart, starting from either a serialized item or a station.
 * Enabling depends on the target type and, for serials, on the kit's bin, certification and lock
 * state. The invoke step passes the crib bin and, when known, the serial ID to the disassembly
 * control.
 */
using System;
using System.Collections.Generic;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.UI.Controls;
using ValviVik.CribMaster.UI.Mdi;

namespace ValviVik.CribMaster.UI.Commands
{
    public class DisassembleKitCommand : UICommand
    {
        public DisassembleKitCommand()
            : base(@"DisassembleKitCommand", OnInvoke, OnEnable)
        {
            Permissions = "Kit:Assemble Kit";
            Description = "Disassemble Kit";
        }

        public static void OnEnable(object sender, EnableEventArgs e)
        {
            // A serial is enabled only if its item is a kit and it sits in a crib bin.
            if (e.Target is ValviVik.CribMaster.Data.ItemSerial)
            {
                var target = e.Target as ValviVik.CribMaster.Data.ItemSerial;
                if ((target.Item.IsItemType(ItemTypes.Kit)) && (!string.IsNullOrEmpty(target.CribBin)))
                {
                    // Null counts as 0 here. With CertifiedSystem = 1 and Locked = 1 the command
                    // stays disabled, but with Locked null or 0 it is enabled.
                    if (target.Item.CertifiedSystem.GetValueOrDefault(0) == 0
                        || target.Locked.GetValueOrDefault(0) == 0)
                    {
                        e.Enabled = true;
                        return;
                    }
                }
                e.Enabled = false;
                return;
            }
            // A station is enabled when its item is a kit. For targets of any other type, Enabled
            // is left as it was.
            if (e.Target is ValviVik.CribMaster.Data.STATION)
            {
                if ((e.Target as ValviVik.CribMaster.Data.STATION).ItemIsType(ItemTypes.Kit))
                {
                    e.Enabled = true;
                    return;
                }
                e.Enabled = false;
            }
        }

        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            // target is either a station or itemserial
            string cribBinId = string.Empty;
            // For a station target the serial ID stays empty, and only the crib bin is passed on.
            string serialId = string.Empty;
            if (e.Target is ValviVik.CribMaster.Data.ItemSerial)
            {
                var ist = (ValviVik.CribMaster.Data.ItemSerial)e.Target;
                cribBinId = ist.CribBin;
                serialId = ist.SerialID;
            }
            else if (e.Target is ValviVik.CribMaster.Data.STATION)
            {
                  
                cribBinId = (e.Target as ValviVik.CribMaster.Data.STATION).CribBin;
            }
            else
                throw new ArgumentException();
            // Both values are set on the control before it is added to the tab.
            UIController.AddTabbedControl(new DisassembleKitControl()
                                              {
                                                  SerialID=serialId,
                                                  CribBin=cribBinId
                                              }, "Disassemble Kit");
        }
    }
}
