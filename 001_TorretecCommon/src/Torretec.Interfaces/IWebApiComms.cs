/*
 * Web API access. GET and POST return an IApiResponse with typed data, or error text and status
 * code. Other calls log a failed call with its payload, result, type, URL and user, and subscribe
 * or unsubscribe a device's notifications for a user and project.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Torretec.Interfaces
{
    public interface IWebApiComms
    {
        Task<IApiResponse<TResult>> GetAsync<TResult>(string uri, string token = "", bool useAuthApi = false, bool useOwnUri = false);
        Task<IApiResponse<TResult>> PostAsync<TResult>(string uri, object data, string token = "", string header = "");
        Task<Guid> SendFailedAPICall(string payload, string result, string type, string url, Guid user);
        Task<bool> SubscribeNotifications(string user, string token, string deviceId, int projectId);
        Task<bool> UnSubscribeNotifications(string user, string token, string deviceId, int projectId);
    }

    public interface IApiResponse<T>
    {
        bool Success { get; }
        T Data { get; }
        string Error { get; }
        HttpStatusCode ErrorCode { get; }
    }
}
