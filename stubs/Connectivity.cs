// Stand-in for Xam.Plugin.Connectivity: it answers from this machine's network.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }

        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        /// <summary>
        /// Settable in this stub, so tests can put in their own IConnectivity; the plugin's Current
        /// can only be read.
        /// </summary>
        public static IConnectivity Current { get; set; } = new NetworkConnectivity();
    }

    public class NetworkConnectivity : IConnectivity
    {
        public NetworkConnectivity()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) =>
                ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = e.IsAvailable });
        }

        public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
