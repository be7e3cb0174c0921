// Stand-in for Plugin.Geolocator: the position the phone reports, which the driver sets (Cape Town by default).
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public Position()
        {
        }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public DateTimeOffset Timestamp { get; set; } = DateTimeOffset.Now;
    }

    public class ListenerSettings
    {
    }
}

namespace Plugin.Geolocator
{
    public class GeolocatorImplementation
    {
        /// <summary>
        /// Always true here; the plugin checks the device for a location provider.
        /// </summary>
        public bool IsGeolocationAvailable => true;

        public bool IsGeolocationEnabled => CrossGeolocator.Enabled;

        public bool IsListening { get; private set; }

        public Task<Position> GetLastKnownLocationAsync()
        {
            return Task.FromResult(CrossGeolocator.Position);
        }

        /// <summary>
        /// Only sets IsListening here: the arguments are ignored and no position updates follow,
        /// unlike the plugin.
        /// </summary>
        public Task<bool> StartListeningAsync(TimeSpan minimumTime, double minimumDistance, bool includeHeading = false, ListenerSettings listenerSettings = null)
        {
            IsListening = true;
            return Task.FromResult(true);
        }

        public Task<bool> StopListeningAsync()
        {
            var wasListening = IsListening;
            IsListening = false;
            return Task.FromResult(wasListening);
        }
    }

    public static class CrossGeolocator
    {
        public static GeolocatorImplementation Current { get; } = new GeolocatorImplementation();

        // Driver: where the phone is (null: no fix yet).
        public static Position Position { get; set; } = new Position(-33.9249, 18.4241);

        // Driver: false when the person has switched location off.
        public static bool Enabled { get; set; } = true;
    }
}
