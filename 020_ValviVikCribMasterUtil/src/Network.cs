/*
 * Resolves mapped-drive paths to UNC names through mpr.dll and picks local network adapters to
 * read an identity from. GetNetwork is the hub: it scans the system's interfaces in order, returns
 * the first one the predicate accepts, and can fall back to the first interface of all. The MAC
 * and IPv4 helpers format whatever adapter it yields. DefaultNetworkFilter accepts any adapter
 * that is up, so the default methods report on the first such adapter. ConnectSocket is separate:
 * it resolves a host name and tries each address until a TCP connection succeeds.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;

namespace ValviVik.CribMaster.Util
{
    public static class Network
	{
        const int NO_ERROR = 0;
        const int ERROR_MORE_DATA = 234;
        const int ERROR_NOT_CONNECTED = 2250;
        const int UNIVERSAL_NAME_INFO_LEVEL = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct UNIVERSAL_NAME_INFO
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpUniversalName;
        }

        [DllImport("mpr.dll")]
        private static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel,
            ref UNIVERSAL_NAME_INFO lpBuffer, ref int lpBufferSize);

        [DllImport("mpr", CharSet=CharSet.Auto)]
        private static extern int WNetGetUniversalName(
                string lpLocalPath,
                int dwInfoLevel,
                IntPtr lpBuffer,
                ref  int lpBufferSize);

        /// <summary>
        /// Uses the two-call pattern. The first call, with a zero size, only learns through
        /// ERROR_MORE_DATA how many bytes the result needs, and the second call fills a buffer of
        /// that size. PtrToStructure copies the UNC string into a managed string before the finally
        /// block frees the native memory. Any other return code, such as one for a path that is not
        /// a network connection, is raised as a Win32Exception carrying that code.
        /// </summary>
        public static string ConvertLocalPathToUnc(string mappedDrive)
        {
            UNIVERSAL_NAME_INFO uni = new UNIVERSAL_NAME_INFO();
            int size = 0;

            // first call the WNetGetUniversalName to get the size.
            int apiRet = WNetGetUniversalName(mappedDrive, UNIVERSAL_NAME_INFO_LEVEL, (IntPtr)IntPtr.Size, ref size);

            if (ERROR_MORE_DATA == apiRet)
            {
                IntPtr buffer = Marshal.AllocHGlobal(size);
                try
                {
                    // now get the UNC name
                    apiRet = WNetGetUniversalName(mappedDrive, UNIVERSAL_NAME_INFO_LEVEL, buffer, ref size);

                    if (apiRet == NO_ERROR)
                    {
                        // Pointer -> Structrure
                        uni = (UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(buffer, typeof(UNIVERSAL_NAME_INFO));
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }

            if (apiRet == NO_ERROR)
            {
                return uni.lpUniversalName;
            }

            throw new System.ComponentModel.Win32Exception(apiRet);
        }

        public static NetworkInterface GetDefaultNetwork()
        {
            return GetNetwork(DefaultNetworkFilter , true);
        }

        public static bool DefaultNetworkFilter(NetworkInterface adapter)
        {
            return adapter.OperationalStatus == OperationalStatus.Up;
        }

        /// <summary>
        /// Returns the first interface, in the order the system lists them, that decide accepts.
        /// When none match and bFirstAsDefault is true, the first interface of all is returned even
        /// though decide rejected it. Null comes back only when the system lists no interfaces or
        /// the fallback is off.
        /// </summary>
        public static NetworkInterface GetNetwork(Func<NetworkInterface,bool> decide, bool bFirstAsDefault)
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            NetworkInterface ifcDefault = null;

            foreach (NetworkInterface ifc in interfaces)
            {
                if (decide(ifc))
                {
                    ifcDefault = ifc;
                    break;
                }
            }

            if (ifcDefault == null && interfaces.Length > 0 && bFirstAsDefault)
            {
                ifcDefault = interfaces[0];
            }

            return ifcDefault;
        }

        /// <summary>
        /// Always allows the fallback to the first interface, so string.Empty here means the system
        /// listed no interface at all, or the chosen one has no physical address.
        /// </summary>
        public static string GetMACAddress(Func<NetworkInterface,bool> decide)
        {
            var ifc = GetNetwork(decide, true);
            return ifc != null ? GetFormattedMACAddress(ifc) : string.Empty;
        }

        public static string GetDefaultMACAddress()
        {
            return GetMACAddress(DefaultNetworkFilter);
        }

        public static IPAddress GetDefaultIPAddress()
        {
            NetworkInterface ifc = GetDefaultNetwork();
            return ifc != null ? GetDefaultIPAddress(ifc) : null;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits followed by a hyphen; bytes 0x00, 0x1A,
        /// 0x2B give "00-1A-2B" once TrimEnd drops the last hyphen. An adapter with no physical
        /// address yields an empty string.
        /// </summary>
        public static string GetFormattedMACAddress(NetworkInterface adapter)
        {
            StringBuilder sb = new StringBuilder();

            byte[] bytes = adapter.GetPhysicalAddress().GetAddressBytes();

            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2") + "-");
            }

            return sb.ToString().TrimEnd('-');
        }

        /// <summary>
        /// Returns the first IPv4 unicast address in the adapter's list, so an adapter carrying
        /// only IPv6 addresses gives null.
        /// </summary>
        public static IPAddress GetDefaultIPAddress(NetworkInterface ifc)
        {
            IPInterfaceProperties adapterProperties = ifc.GetIPProperties();

            foreach (var addr in adapterProperties.UnicastAddresses)
            {
                if (addr.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return addr.Address;
                }
            }

            return null;
        } 
		
		/// <summary>
		/// Tries the resolved addresses in DNS order and returns the first socket that connects;
		/// the caller owns that socket and must close it. Null means no address accepted the
		/// connection, while a failed name lookup throws from Dns.GetHostEntry instead.
		/// </summary>
		public static Socket ConnectSocket(string server, int port)
		{
			Socket socket = null; 
			IPHostEntry hostEntry = null;
			
			// Get host related information.
			hostEntry = Dns.GetHostEntry(server);
			
			// Loop through the AddressList to obtain the supported AddressFamily. This is to avoid 
			// an exception that occurs when the host IP Address is not compatible with the address family
			// (typical in the IPv6 case).
			foreach(IPAddress address in hostEntry.AddressList)
			{
				IPEndPoint ipe = new IPEndPoint(address, port);
				Socket tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
				
				// Connect throws when an address is refused or unreachable; that socket is closed
				// and the loop moves on so later addresses are still tried.
				try
				{
					tempSocket.Connect(ipe);
				}
				catch (SocketException)
				{
					tempSocket.Close();
					continue;
				}
				
				if(tempSocket.Connected)
				{
					socket = tempSocket;
					break;
				}
				else
				{
					continue;
				}
			}
			
			return socket;
		}
    }
}
