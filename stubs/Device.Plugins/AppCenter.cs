// Stand-in for Microsoft.AppCenter (Crashes): errors the app reports, recorded for the driver.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        // Recorded: each error the app tracked, with its properties.
        public static readonly ConcurrentQueue<(Exception Exception, IDictionary<string, string> Properties)> Errors = new ConcurrentQueue<(Exception Exception, IDictionary<string, string> Properties)>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Errors.Enqueue((exception, properties));
        }
    }
}
