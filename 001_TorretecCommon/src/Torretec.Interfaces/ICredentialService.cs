/*
 * Sign-in state: user id and name, password, tokens with their expiry and a per-install device id.
 * Async methods save everything, save only tokens, delete, or report whether a name and password
 * exist.
 */
using System;
using System.Threading.Tasks;

namespace Torretec.Interfaces
{
    public interface ICredentialService
    {
        Guid UserId { get; }
        string UserName { get; }
        string Password { get; }
        string AccountName { get; }
        string AccessToken { get; }
        string RefreshToken { get; }
        DateTime TokenExpires { get; }
        string DeviceId { get; }

        Task SaveCredentials(string userName, string password, string accessToken, string refreshToken);
        Task SaveAccessToken(string accountName, string accessToken, string refreshToken);
        Task DeleteCredentials();
        Task<bool> DoCredentialsExist();
    }
}
