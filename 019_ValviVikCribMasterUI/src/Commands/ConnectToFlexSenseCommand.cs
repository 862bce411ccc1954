/*
 * Two menu commands open a FlexSense device's web page on port 8080, one by host name and one by
 * the address in SystemInfo. Each enable handler accepts only a NetStatDetail whose chosen field
 * is non-empty and whose StationNumber loads a FlexSense crib, and invoke builds the URL from that
 * field.
 */
using ValviVik.CribMaster.BOL.ATR;
using Csla.WORMapper;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Util;
using ValviVik.CribMaster.BOL;
using ValviVik.CribMaster.UI.Util;

namespace ValviVik.CribMaster.UI.Commands
{
    class ConnectToFlexSenseDeviceNameCommand : UICommand
    {
        public ConnectToFlexSenseDeviceNameCommand() : base("ConnectToFlexSenseDeviceName", OnInvoke, OnEnable) { }


        public static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = false;
            if (e.Target is NetStatDetail)
            {
                var summary = (NetStatDetail)e.Target;
                // The && skips the crib lookup when the host name is empty.
                e.Enabled = !string.IsNullOrEmpty(summary.DeviceComputerName) && WORMapperBusinessBase<Crib>.Get(summary.StationNumber).CribType.Value == (short)CribTypes.FlexSense;

            }
        }

        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var computerName = ((NetStatDetail)e.Target).DeviceComputerName;
            Shell.Execute(LinkedFiles.PrepareLinkName(string.Format("http://{0}:8080", computerName)), "open", string.Empty);


        }
    }

    class ConnectToFlexSenseIPAddressCommand : UICommand
    {
        public ConnectToFlexSenseIPAddressCommand() : base("ConnectToFlexSenseIPAddress", OnInvoke, OnEnable) { }


        public static void OnEnable(object sender, EnableEventArgs e)
        {
            e.Enabled = false;
            if (e.Target is NetStatDetail)
            {
                var summary = (NetStatDetail)e.Target;
                // Same rule as the host-name command, keyed on SystemInfo.
                e.Enabled = !string.IsNullOrEmpty(summary.SystemInfo) && WORMapperBusinessBase<Crib>.Get(summary.StationNumber).CribType.Value == (short)CribTypes.FlexSense;

            }
        }

        public static void OnInvoke(object sender, InvokeEventArgs e)
        {
            var ipAddress = ((NetStatDetail)e.Target).SystemInfo;
            Shell.Execute(LinkedFiles.PrepareLinkName(string.Format("http://{0}:8080", ipAddress)), "open", string.Empty);


        }
    }
}
