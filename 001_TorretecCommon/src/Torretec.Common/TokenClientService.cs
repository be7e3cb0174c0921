/*
 * Each call sends an OAuth2 token request through IdentityModel to Authority plus /connect/token,
 * over one shared HttpClient. Configuration must be filled in first, since a null Authority makes
 * TokenEndpoint throw. Callers must check the returned TokenResponse for errors.
 */
using System.Net.Http;
using System.Threading.Tasks;
using IdentityModel.Client;

namespace Torretec.Common
{
    // Gets and refreshes the app's tokens from the identity server named by Configuration.
    public static class TokenClientService
    {
        public class TokenClientConfiguration
        {
            public string Authority { get; set; }
            public string ServicesApi { get; set; }
            public string ClientId { get; set; }
            public string ClientSecret { get; set; }
            public string Scope { get; set; }
            /// <summary>
            /// A trailing '/' on Authority is trimmed, so the endpoint never gets a double slash.
            /// </summary>
            public string TokenEndpoint => Authority.TrimEnd('/') + "/connect/token";
        }

        /// <summary>
        /// Every request reads this at call time, so replacing it takes effect on the next call.
        /// </summary>
        public static TokenClientConfiguration Configuration { get; set; } = new TokenClientConfiguration();

        /// <summary>
        /// Reused for every request rather than created per call.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Password grant with the configured scope.
        /// </summary>
        public static Task<TokenResponse> RequestResourceOwnerPasswordTokenAsync(string userName, string password)
        {
            return Client.RequestPasswordTokenAsync(new PasswordTokenRequest
            {
                Address = Configuration.TokenEndpoint,
                ClientId = Configuration.ClientId,
                ClientSecret = Configuration.ClientSecret,
                Scope = Configuration.Scope,
                UserName = userName,
                Password = password
            });
        }

        /// <summary>
        /// Client credentials grant; the scope comes from the caller, not from Configuration.
        /// </summary>
        public static Task<TokenResponse> RequestClientCredentialTokenAsync(string scope)
        {
            return Client.RequestClientCredentialsTokenAsync(new ClientCredentialsTokenRequest
            {
                Address = Configuration.TokenEndpoint,
                ClientId = Configuration.ClientId,
                ClientSecret = Configuration.ClientSecret,
                Scope = scope
            });
        }

        /// <summary>
        /// Refresh grant; no scope is sent, so under OAuth 2.0 the original grant's scope applies.
        /// </summary>
        public static Task<TokenResponse> RefreshTokenAsync(string refreshToken)
        {
            return Client.RequestRefreshTokenAsync(new RefreshTokenRequest
            {
                Address = Configuration.TokenEndpoint,
                ClientId = Configuration.ClientId,
                ClientSecret = Configuration.ClientSecret,
                RefreshToken = refreshToken
            });
        }
    }
}
