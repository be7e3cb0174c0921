using System.Threading.Tasks;
using Torretec.Common;
using Torretec.Interfaces.Strategy;
using OBRETOR.Bootstrap.Constants;

namespace OBRETOR.Bootstrap
{
    // Points the token client and the web API at the OBRETOR server (ServerAddress lets a setting move it).
    class SetupIdentityConfiguration : IStrategy
    {
        public async Task Run()
        {
            var server = ServerAddress.Of("http://203.0.113.10:8097/");
            TokenClientService.Configuration = new TokenClientService.TokenClientConfiguration
            {
                Authority = server,
                ServicesApi = server,
                ClientId = Config.AppName,
                Scope = "portal_api offline_access"
            };
        }
    }
}
