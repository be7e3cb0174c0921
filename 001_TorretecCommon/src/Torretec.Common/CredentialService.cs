/*
 * Each value is a preference entry keyed by its property's nameof, so the getters, the save
 * methods and DeleteCredentials must keep the same keys. UserId and TokenExpires decode the saved
 * access token on every read, so they change as soon as SaveAccessToken stores a new token.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Torretec.Interfaces;
using Xamarin.Essentials;

namespace Torretec.Common
{
    // Keeps the signed-in user's name, password and tokens in the app's preferences; the user id and the token's
    // expiry are read from the access token's claims, and the device id is made once per install.
    public class CredentialService : ICredentialService
    {
        /// <summary>
        /// A missing token, a missing "sub" claim or a value that isn't a GUID all give Guid.Empty.
        /// </summary>
        public Guid UserId => Guid.TryParse(Claim("sub"), out Guid id) ? id : Guid.Empty;
        public string UserName => Preferences.Get(nameof(UserName), null);
        public string Password => Preferences.Get(nameof(Password), null);
        public string AccountName => UserName;
        public string AccessToken => Preferences.Get(nameof(AccessToken), null);
        public string RefreshToken => Preferences.Get(nameof(RefreshToken), null);
        /// <summary>
        /// "exp" holds seconds since the Unix epoch, converted here to UTC. With no token or claim,
        /// the result is DateTime.MinValue, earlier than any real time.
        /// </summary>
        public DateTime TokenExpires => long.TryParse(Claim("exp"), out long exp) ? DateTimeOffset.FromUnixTimeSeconds(exp).UtcDateTime : DateTime.MinValue;

        public string DeviceId
        {
            get
            {
                var deviceId = Preferences.Get(nameof(DeviceId), null);
                // Created on first read and then reused. DeleteCredentials leaves it alone, so it
                // survives sign-out.
                if (deviceId == null)
                {
                    deviceId = Guid.NewGuid().ToString();
                    Preferences.Set(nameof(DeviceId), deviceId);
                }
                return deviceId;
            }
        }

        public Task SaveCredentials(string userName, string password, string accessToken, string refreshToken)
        {
            Preferences.Set(nameof(UserName), userName);
            Preferences.Set(nameof(Password), password);
            return SaveAccessToken(userName, accessToken, refreshToken);
        }

        public Task SaveAccessToken(string accountName, string accessToken, string refreshToken)
        {
            Preferences.Set(nameof(AccessToken), accessToken);
            Preferences.Set(nameof(RefreshToken), refreshToken);
            return Task.CompletedTask;
        }

        public Task DeleteCredentials()
        {
            Preferences.Remove(nameof(UserName));
            Preferences.Remove(nameof(Password));
            Preferences.Remove(nameof(AccessToken));
            Preferences.Remove(nameof(RefreshToken));
            return Task.CompletedTask;
        }

        public Task<bool> DoCredentialsExist()
        {
            return Task.FromResult(!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Password));
        }

        private string Claim(string name)
        {
            var parts = AccessToken?.Split('.');
            if (parts == null || parts.Length < 2)
                return null;
            // The payload is the token's second dot-separated part in base64url. '-' and '_'
            // become '+' and '/', and '=' padding brings the length to a multiple of four: a
            // 22-character payload gets (4 - 22 % 4) % 4 = 2, and a 24-character one gets 0.
            var payload = parts[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
            // If the decoded JSON lacks the claim, ?. gives null.
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))[name]?.ToString();
        }
    }
}
