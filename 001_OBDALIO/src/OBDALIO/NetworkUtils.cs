/*
 * Reads the local network setup: a hardware address, the IPv4 address used for outbound traffic, a
 * free TCP port, the subnet mask of a given address and the broadcast address derived from it.
 * GetBroadcastAddress falls back on GetSubnetMask, which scans every interface's IPv4 unicast
 * addresses for an exact match.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace OBDALIO
{
    public static class NetworkUtils
    {
        /// <summary>
        /// Keeps the first nonempty physical address in interface order, and later interfaces
        /// cannot replace it. The result is an empty string when no interface has one.
        /// </summary>
        public static string GetMacAddress()
        {
            string macAddress = "";
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var adapter in nics)
            {
                var newMacAddress = adapter.GetPhysicalAddress().ToString();
                if (string.IsNullOrEmpty(macAddress))
                    macAddress = newMacAddress;
            }
            return macAddress;
        }

        public static IPAddress GetLocalIPAddress()
        {            
            // Connecting a UDP socket sends no packets; it only makes the OS choose a route, and
            // LocalEndPoint then shows the local IPv4 address on that route.
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
            {
                socket.Connect("8.8.8.8", 65530);
                IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                return endPoint.Address;
            }
        }

        public static int GetFreeTcpPort()
        {
            // Port 0 makes the OS assign a free loopback port. After Stop the port is released, so
            // another process can take it before the caller binds it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static IPAddress GetBroadcastAddress(IPAddress address, IPAddress mask = null)
        {
            mask = mask ?? GetSubnetMask(address);
            Byte[] ipAdressBytes = address.GetAddressBytes();
            Byte[] subnetMaskBytes = mask.GetAddressBytes();

            Byte[] broadcastAddress = new Byte[ipAdressBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
            {
                broadcastAddress[i] = (Byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
            }
            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Throws ArgumentException when no interface holds the address as an IPv4 unicast address.
        /// </summary>
        public static IPAddress GetSubnetMask(IPAddress address)
        {
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicastIPAddressInformation in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (unicastIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (address.Equals(unicastIPAddressInformation.Address))
                        {
                            return unicastIPAddressInformation.IPv4Mask;
                        }
                    }
                }
            }
            throw new ArgumentException(string.Format("Can't find subnetmask for IP address '{0}'", address));
        }
    }
}
