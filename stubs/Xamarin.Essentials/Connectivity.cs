// Stand-in for Xamarin.Essentials' Connectivity, NetworkAccess, ConnectionProfile and
// ConnectivityChangedEventArgs: the machine's network interfaces, read through System.Net.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static Connectivity()
        {
            NetworkChange.NetworkAvailabilityChanged += (s, e) =>
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess, ConnectionProfiles));
        }

        // The servers the app talks to run on this machine, so the loopback counts as the internet.
        public static NetworkAccess NetworkAccess =>
            Interfaces.Any() ? NetworkAccess.Internet : NetworkAccess.None;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            Interfaces.Select(ni =>
            {
                switch (ni.NetworkInterfaceType)
                {
                    case NetworkInterfaceType.Wireless80211: return ConnectionProfile.WiFi;
                    case NetworkInterfaceType.Ethernet:
                    // Loopback counts as Ethernet here, so a machine with no other link still
                    // lists Ethernet, and Bluetooth and Cellular are never produced, unlike
                    // Xamarin.Essentials, which reports the device's own connection profiles.
                    case NetworkInterfaceType.Loopback: return ConnectionProfile.Ethernet;
                    default: return ConnectionProfile.Unknown;
                }
            }).Distinct().ToList();

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        static IEnumerable<NetworkInterface> Interfaces =>
            NetworkInterface.GetAllNetworkInterfaces().Where(ni => ni.OperationalStatus == OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback);
    }
}
