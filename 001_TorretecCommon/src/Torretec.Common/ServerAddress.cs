using System;

namespace Torretec.Common
{
    // The backend's and the broker's addresses the code names stay the defaults; OBRETOR_SERVER (e.g.
    // http://127.0.0.1:5000) and OBRETOR_BROKER_HOST, where set, point them at another machine.
    public static class ServerAddress
    {
        public static string Of(string url)
        {
            var server = Environment.GetEnvironmentVariable("OBRETOR_SERVER");
            if (string.IsNullOrEmpty(server))
                return url;
            var named = new Uri(url);
            return server.TrimEnd('/') + named.PathAndQuery;
        }

        public static string BrokerHost(string host)
        {
            var broker = Environment.GetEnvironmentVariable("OBRETOR_BROKER_HOST");
            return string.IsNullOrEmpty(broker) ? host : broker;
        }
    }
}
