/*
 * A settable web call result: success, data, error text and status code, plus IsConnected, which
 * the interface lacks.
 */
using System.Net;
using Torretec.Interfaces;

namespace Torretec.Common
{
    public class ApiResponse<T> : IApiResponse<T>
    {
        public bool IsConnected { get; set; }
        public bool Success { get; set; }
        public T Data { get; set; }
        public string Error { get; set; }
        public HttpStatusCode ErrorCode { get; set; }
    }
}
