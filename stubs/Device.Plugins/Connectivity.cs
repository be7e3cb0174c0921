// Stand-in for Plugin.Connectivity: the phone's network, online over Wi-Fi until the driver takes it offline.
using System;
using System.Collections.Generic;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType
    {
        Cellular,
        WiFi
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public class ConnectivityImplementation
    {
        private ConnectionType? _connection = ConnectionType.WiFi;

        // A new app process (Phone.Reset) starts without the old one's handlers.
        public ConnectivityImplementation()
        {
            Xamarin.Forms.Stubs.Phone.Resetting += () => ConnectivityChanged = null;
        }

        public bool IsConnected => _connection != null;

        public IEnumerable<ConnectionType> ConnectionTypes
        {
            get
            {
                var connection = _connection;
                return connection == null ? new ConnectionType[0] : new[] { connection.Value };
            }
        }

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        internal void Set(ConnectionType? connection)
        {
            if (_connection == connection)
            {
                return;
            }
            _connection = connection;
            // Android tells of the change on the main thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = connection != null }));
        }
    }

    public static class CrossConnectivity
    {
        public static bool IsSupported => true;

        public static ConnectivityImplementation Current { get; } = new ConnectivityImplementation();

        // Driver: the phone goes offline, or online over the given connection; ConnectivityChanged is raised on a change.
        public static void SetConnected(bool connected, ConnectionType type = ConnectionType.WiFi)
        {
            Current.Set(connected ? type : (ConnectionType?)null);
        }
    }
}
