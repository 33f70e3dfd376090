// Device stand-in for Xamarin.Essentials' Connectivity, which throws outside a phone: the network
// counts as Internet while this machine has an interface other than loopback up, else None.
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

    public static class Connectivity
    {
        private static NetworkAccess? networkAccess;

        /// <summary>
        /// Read from the machine's interfaces until a test sets it.
        /// </summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                if (networkAccess.HasValue)
                {
                    return networkAccess.Value;
                }
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(network =>
                    network.OperationalStatus == OperationalStatus.Up && network.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkAccess.Internet : NetworkAccess.None;
            }
            set { networkAccess = value; }
        }
    }
}
