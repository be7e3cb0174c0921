/*
 * Sends the app's HTTP requests and turns their outcomes into return values and events instead of
 * exceptions. Device registration and failed-call logging go through MakeUnAuthenticatedWebApiCall
 * to fixed server addresses. GetAsync and PostAsync resolve paths against
 * TokenClientService.Configuration and get their clients from CreateHttpClient, which first
 * refreshes the bearer token through RefreshTokenIfNeeded. HandleResponse forces a refresh after a
 * 401, and failures raise OnCallFail or OnError and, while LogFailedApiCalls is set, are posted
 * through SendFailedAPICall. The project id stored by SubscribeNotifications goes into the headers
 * built by MakeUnAuthenticatedWebApiCall and CreateHttpClient, so it reads 0 before that call.
 */
using Acr.UserDialogs;
using IdentityModel.Client;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Plugin.Connectivity;
using SQLite;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Torretec.Common
{
    public class WebApiCommsService : IWebApiComms
    {
        /// <summary>
        /// Reply of the latestVersion endpoint. Minimum versions are strings such as v42, read as
        /// whole numbers after every v is removed, so v42 becomes 42.
        /// </summary>
        public class LatestAppVersionInfo
        {
            public string MinimumRequiredAndroidAppVersion { get; set; }
            public string MinimumRequiredIosAppVersion { get; set; }
            public string AndroidAppUrl { get; set; }
            public string IosAppUrl { get; set; }
        }

        private readonly IRepoService<SQLiteAsyncConnection> Db;
        private readonly IMobileHelper _mobileHelper;
        /// <summary>
        /// Used to read GetAsync and PostAsync responses: null JSON values are skipped and enums
        /// may arrive as names through StringEnumConverter. PostAsync writes its request body with
        /// separate settings that lack the converter.
        /// </summary>
        private JsonSerializerSettings _serializerSettings;
        private readonly ICredentialService _credentialService;
        /// <summary>
        /// Zero until SubscribeNotifications stores it; it goes out in the MobileProjectId header
        /// and onto each FailedAPICall record.
        /// </summary>
        private int _projectId;
        /// <summary>
        /// Sent in the MobileAppVersion header and compared as a whole number with the minimum
        /// required version. The default Unknown doesn't parse, so it counts as 0 and any positive
        /// minimum triggers the update prompt.
        /// </summary>
        private string _appVersion;

        #region Events & Properties

        /// <summary>
        /// Raised with an anonymous object holding MethodName and the exception whenever a call or
        /// token request throws.
        /// </summary>
        public event EventHandler<object> OnError;
        /// <summary>
        /// Raised by GetAsync and PostAsync for a non-success status, with the URI, the payload,
        /// and the status plus body.
        /// </summary>
        public event EventHandler<object> OnCallFail;
        /// <summary>
        /// Raised with the failing TokenResponse when both the refresh-token grant and the password
        /// grant fail.
        /// </summary>
        public event EventHandler<object> OnTokenRefreshError;
        /// <summary>
        /// String returned by DeviceRegister; null when that call fails or the device is offline.
        /// </summary>
        public string LatestAppVersion { get; set; }

        /// <summary>
        /// While true, failed calls are reported to the server through SendFailedAPICall.
        /// </summary>
        public bool LogFailedApiCalls { get; set; } = true;

        public WebApiCommsService(IRepoService<SQLiteAsyncConnection> db, ICredentialService credentialService, IMobileHelper mobileHelper, string appVersion = "Unknown")
        {
            _serializerSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            _serializerSettings.Converters.Add(new StringEnumConverter());
            _credentialService = credentialService;
            _appVersion = appVersion;
            _mobileHelper = mobileHelper;
        }

        #endregion Events & Properties

        #region Device Registration

        /// <summary>
        /// Sends the device token in the field for the current platform and leaves the other null.
        /// It always returns true, since MakeUnAuthenticatedWebApiCall turns failures into a
        /// default result that is ignored here.
        /// </summary>
        public async Task<bool> UnSubscribeNotifications(string user, string token, string deviceId, int projectId)
        {
            var regData = new VMDeviceRegister
            {
                DeviceId = deviceId,
                DroidToken = Device.RuntimePlatform == "Android" ? token : null,
                iOSToken = Device.RuntimePlatform == "iOS" ? token : null,
                Username = user,
                ProjectId = projectId
            };
            await MakeUnAuthenticatedWebApiCall<VMDeviceRegister>(ServerAddress.Of("http://203.0.113.10:8097/api/DeviceUnRegister"), true, regData);

            return true;
        }

        public async Task<bool> SubscribeNotifications(string user, string token, string deviceId, int projectId)
        {
            // Stored before any request so that the MobileProjectId header of this call and later
            // calls carries the project.
            _projectId = projectId;
            var regData = new VMDeviceRegister
            {
                DeviceId = deviceId,
                DroidToken = Device.RuntimePlatform == "Android" ? token : null,
                iOSToken = Device.RuntimePlatform == "iOS" ? token : null,
                Username = user,
                ProjectId = projectId
            };
            var version = await MakeUnAuthenticatedWebApiCall<string>(ServerAddress.Of("http://203.0.113.10:8097/api/DeviceRegister"), true, regData);
            LatestAppVersion = version;

            var latestVersionInfo = await MakeUnAuthenticatedWebApiCall<LatestAppVersionInfo>(ServerAddress.Of($"http://203.0.113.10:8097/api/project/latestVersion/{projectId}"));
            // Null when offline, on a non-success status or on any exception, in which case no
            // version check is made.
            if (latestVersionInfo == null) return true;

            var localAppVersionInt = 0;
            var localVersion = _appVersion.Trim();
            // TryParse leaves 0 when the text isn't a whole number, such as 1.2.3.
            int.TryParse(localVersion, out localAppVersionInt);

            // Both platform minimums must be set; if either is empty, the check is skipped on both
            // platforms.
            if (string.IsNullOrEmpty(latestVersionInfo.MinimumRequiredIosAppVersion) ||
                string.IsNullOrEmpty(latestVersionInfo.MinimumRequiredAndroidAppVersion))
                return true;

            var minimumRequiredAppVersionInt = 0;
            if (Device.RuntimePlatform == "iOS")
            {
                var requiredVersion = latestVersionInfo.MinimumRequiredIosAppVersion.Replace("v", "").Trim();
                int.TryParse(requiredVersion, out minimumRequiredAppVersionInt);
            }
            else
            {
                var requiredVersion = latestVersionInfo.MinimumRequiredAndroidAppVersion.Replace("v", "").Trim();
                int.TryParse(requiredVersion, out minimumRequiredAppVersionInt);
            }

            // Local 41 with required v42 gives 41 < 42 and shows the prompt. An unparsable minimum
            // gives 0, so a non-negative local version shows no prompt.
            if (localAppVersionInt < minimumRequiredAppVersionInt)
            {
                var openUpdate = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig
                {
                    CancelText = "Close app",
                    Message =
                                "You are not on the latest required version to be able to use this application. Please update to the latest version",
                    OkText = "Update now",
                    Title = "Update Required"
                });

                // ConfirmAsync returns true for Update now. The app is terminated either way, but
                // when the user agreed, the store page opens first: the Android URL on Android,
                // the iOS URL otherwise.
                if (openUpdate)
                {
                    Device.OpenUri(new Uri(Device.RuntimePlatform == "Android" ? latestVersionInfo.AndroidAppUrl : latestVersionInfo.IosAppUrl));

                    _mobileHelper.TerminateApp();
                }
                else
                {
                    _mobileHelper.TerminateApp();
                }
            }

            return true;
        }

        #endregion Device Registration

        #region Generic Stuff
        /// <summary>
        /// Maps each listed character to an underscore except @, which is dropped, so a b@c-d
        /// becomes a_bc_d.
        /// </summary>
        private string RemoveInvalidChars(string val) => val.Replace("~", "_")
                .Replace("!", "_")
                .Replace("@", "")
                .Replace("#", "_")
                .Replace(";", "_")
                .Replace("%", "_")
                .Replace("^", "_")
                .Replace(" ", "_")
                .Replace("*", "_")
                .Replace("+", "_")
                .Replace("=", "_")
                .Replace("{", "_")
                .Replace("}", "_")
                .Replace("|", "_")
                .Replace("<", "_")
                .Replace(">", "_")
                .Replace("-", "_");

        /// <summary>
        /// Records a failure with a new Id, the local time and the current project id, and posts it
        /// without a token. Returns the Guid the server sends back, or Guid.Empty when that post
        /// fails.
        /// </summary>
        public async Task<Guid> SendFailedAPICall(string payload, string result, string type, string url, Guid user)
        {
            var call = new FailedAPICall
            {
                Id = Guid.NewGuid(),
                DateStamp = DateTime.Now,
                Payload = payload,
                Result = result,
                Type = type,
                Url = url,
                UserId = user,
                ProjectId = _projectId
            };
            return await MakeUnAuthenticatedWebApiCall<Guid>(ServerAddress.Of("http://203.0.113.10:8097/api/FailedAPICall"), true, call);
        }

        #endregion Generic Stuff
        #region RestService

        /// <summary>
        /// Creates a new HttpClient for each call, with gzip and deflate decompression, a
        /// five-minute timeout, and device, version and project headers but no token. Returns
        /// default(T) when offline, on a non-success status or on any exception.
        /// </summary>
        private async Task<T> MakeUnAuthenticatedWebApiCall<T>(string url, bool isPost = false, object postDataObject = null)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                    return default(T);

                var httpClientHandle = new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
                };
                var client = new HttpClient(httpClientHandle);
                client.DefaultRequestHeaders.Add("MobileDeviceId", _credentialService.DeviceId);
                client.DefaultRequestHeaders.Add("MobileAppVersion", _appVersion);
                client.DefaultRequestHeaders.Add("MobileProjectId", _projectId.ToString());
                client.Timeout = TimeSpan.FromMinutes(5);
                HttpResponseMessage response = null;

                if (isPost)
                {
                    // A POST with no object still sends an empty body.
                    var httpContent = new StringContent("");
                    if (postDataObject != null)
                    {
                        httpContent = new StringContent(JsonConvert.SerializeObject(postDataObject), Encoding.UTF8,
                            "application/json");
                    }

                    response = await client.PostAsync(new Uri(url), httpContent);
                }
                else
                {
                    response = await client.GetAsync(new Uri(url));
                }

                // The FailedAPICall check stops a failed logging post from logging itself again
                // and looping.
                if (!response.IsSuccessStatusCode && LogFailedApiCalls && !(postDataObject is FailedAPICall))
                {
                    var payloadData = "MakeUnAuthenticatedWebApiCall - " + JsonConvert.SerializeObject(postDataObject);
                    var resultData = $"{response.StatusCode} - {await response.Content.ReadAsStringAsync()}";
                    await SendFailedAPICall(payloadData, resultData, "POST", url, _credentialService.UserId);
                }

                if (response.IsSuccessStatusCode)
                {
                    var responseData = await response.Content.ReadAsStringAsync();

                    var raw = responseData.ToString();

                    // Deserialises the body on a thread-pool task.
                    return await
                            Task.Factory.StartNew(
                                () => JsonConvert.DeserializeObject<T>(raw));
                }

                return default(T);
            }
            catch (Exception err)
            {
                OnError?.Invoke(this, new { MethodName = "MakeUnAuthenticatedWebApiCall", Error = err });
                return default(T);
            }
        }

        /// <summary>
        /// Returns only Data, which the failure paths of GetAsync don't set.
        /// </summary>
        public async Task<TResult> GetAsyncDefaultOnFail<TResult>(string uri, string token = "",
            bool useAuthApi = false, bool useOwnUri = false)
        {
            var response = await GetAsync<TResult>(uri, token, useAuthApi, useOwnUri);
            return response.Data;
        }

        /// <summary>
        /// Resolves the URI in one of three ways, gets a client through CreateHttpClient, and wraps
        /// the outcome in an ApiResponse whose IsConnected is false only when the device is
        /// offline.
        /// </summary>
        public async Task<IApiResponse<TResult>> GetAsync<TResult>(string uri, string token = "", bool useAuthApi = false, bool useOwnUri = false)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                    return new ApiResponse<TResult>()
                    {
                        IsConnected = false,
                        Success = false
                    };

                // useOwnUri keeps the URI as given. useAuthApi joins it to Authority by plain
                // string concatenation, so one side must supply the slash. Otherwise Path.Combine
                // joins it to ServicesApi: base B and user/1 give B/user/1, while a uri starting
                // with / replaces the base.
                if (!useOwnUri)
                {
                    if (useAuthApi)
                    {
                        uri = TokenClientService.Configuration.Authority + uri;
                    }
                    else
                    {
                        uri = System.IO.Path.Combine(TokenClientService.Configuration.ServicesApi, uri);
                    }
                }

                // An empty token falls back to the stored access token, and a supplied token is
                // still checked for refresh, unlike in PostAsync.
                if (token == "") token = _credentialService.AccessToken;

                var client = await CreateHttpClient(token);

                System.Console.WriteLine($"========= GetAsync Start - {uri} ==========");
                var response = await client.GetAsync(uri);

                // On a 401, HandleResponse has already forced a token refresh, but this request
                // isn't repeated; it returns a failure and later calls use the new token.
                if (!await HandleResponse(response))
                {
                    System.Diagnostics.Debugger.Break();
                    OnCallFail?.Invoke(this, new
                    {
                        ClassMehtod = "GetAsync",
                        uri,
                        payload = "",
                        resultData = $"{response.StatusCode} - {await response.Content.ReadAsStringAsync()}"
                    });
                    System.Console.WriteLine($"========= GetAsync Error - {uri} ==========");
                    var errResp = await response.Content.ReadAsStringAsync();
                    System.Console.WriteLine("Error - " + errResp);
                    System.Console.WriteLine("=======================================");

                    // The payload is null for a GET, so only the status and body go into the
                    // result text.
                    if (LogFailedApiCalls)
                    {
                        var resultData = $"{response.StatusCode} - {await response.Content.ReadAsStringAsync()}";
                        await SendFailedAPICall(null, resultData, "GET", uri, _credentialService.UserId);
                    }

                    return new ApiResponse<TResult>()
                    {
                        IsConnected = true,
                        Success = false,
                        Error = await response.Content.ReadAsStringAsync(),
                        ErrorCode = response.StatusCode
                    };
                }

                System.Console.WriteLine($"========= GetAsync Success - {uri} ==========");
                var serialized = await response.Content.ReadAsStringAsync();

                // Deserialised off the calling thread with the shared settings.
                TResult result = await Task.Run(() => JsonConvert.DeserializeObject<TResult>(serialized, _serializerSettings));

                return new ApiResponse<TResult>()
                {
                    IsConnected = true,
                    Success = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { MethodName = "GetAsync", Error = ex });
                System.Console.WriteLine(ex.Message);
                // Exceptions still report IsConnected as true, and Error joins the message with
                // the inner exception's message, if any.
                return new ApiResponse<TResult>()
                {
                    IsConnected = true,
                    Success = false,
                    Error = ex.Message + " - " + ex.InnerException?.Message
                };
            }
        }

        /// <summary>
        /// Returns only Data, which the failure paths of PostAsync don't set.
        /// </summary>
        public async Task<TResult> PostAsyncDefaultOnFail<TResult>(string uri, object data, string token = "", string header = "")
        {
            var response = await PostAsync<TResult>(uri, data, token, header);
            return response.Data;
        }

        public async Task<IApiResponse<TResult>> PostAsync<TResult>(string uri, object data, string token = "",
            string header = "")
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                    return new ApiResponse<TResult>()
                    {
                        IsConnected = false,
                        Success = false
                    };

                // PostAsync always resolves the URI against ServicesApi with Path.Combine, with no
                // own-URI or auth-API option.
                uri = System.IO.Path.Combine(TokenClientService.Configuration.ServicesApi, uri);

                // Only the stored token is checked for expiry; a caller-supplied token is sent as
                // given, without refresh.
                var checkToken = true;
                if (token == "")
                    token = _credentialService.AccessToken;
                else
                    checkToken = false;

                var client = await CreateHttpClient(token, checkToken);
                // header names a request header whose value AddHeaderParameter fills with a new
                // Guid, so each call sends a distinct value.
                if (!string.IsNullOrEmpty(header))
                    AddHeaderParameter(client, header);

                var serObject = JsonConvert.SerializeObject(data, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });

                var content = new StringContent(serObject);
                // Setting ContentType replaces StringContent's default text/plain type.
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                System.Console.WriteLine($"========= PostAsync Start - {uri} ==========");
                var response = await client.PostAsync(uri, content);
                if (!await HandleResponse(response))
                {
                    OnCallFail?.Invoke(this, new
                    {
                        ClsMethod = "PostAsync",
                        uri,
                        Data = data,
                        payload = serObject,
                        resultData = $"{response.StatusCode} - {await response.Content.ReadAsStringAsync()}"
                    });

                    System.Console.WriteLine($"========= PostAsync Error - {uri} ==========");
                    System.Console.WriteLine($"Code - {response.StatusCode}");

                    var errResp = await response.Content.ReadAsStringAsync();
                    System.Console.WriteLine("Error - " + errResp);
                    System.Console.WriteLine("Package - " + serObject);

                    if (LogFailedApiCalls)
                    {
                        // The serialised request is appended to the result text, since the payload
                        // argument is null here.
                        var resultData = $"{response.StatusCode} - {await response.Content.ReadAsStringAsync()} : {serObject}";
                        await SendFailedAPICall(null, resultData, "POST", uri, _credentialService.UserId);
                    }

                    return new ApiResponse<TResult>()
                    {
                        IsConnected = true,
                        Success = false,
                        Error = await response.Content.ReadAsStringAsync(),
                        ErrorCode = response.StatusCode
                    };
                }

                System.Console.WriteLine($"========= PostAsync Success - {uri} ==========");
                var serialized = await response.Content.ReadAsStringAsync();

                // For string results the body is returned as raw text without JSON parsing, so a
                // body abc gives abc and a JSON string keeps its quotes.
                if (typeof(TResult) == typeof(string))
                {
                    return new ApiResponse<TResult>()
                    {
                        IsConnected = true,
                        Success = true,
                        Data = (TResult)Convert.ChangeType(serialized, typeof(TResult))
                    };
                }

                TResult result = await Task.Run(() => JsonConvert.DeserializeObject<TResult>(serialized, _serializerSettings));

                return new ApiResponse<TResult>()
                {
                    IsConnected = true,
                    Success = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { MethodName = "PostAsync", Error = ex });
                return new ApiResponse<TResult>()
                {
                    IsConnected = true,
                    Success = false,
                    Error = ex.Message + " - " + ex.InnerException?.Message
                };
            }
        }
        /// <summary>
        /// Builds a new client per call with a five-minute timeout and refreshes the token first if
        /// needed. The bearer header is omitted when the token ends up null or empty, which happens
        /// when every token request fails.
        /// </summary>
        private async Task<HttpClient> CreateHttpClient(string token = "", bool checkForRefresh = true)
        {
            var httpClient = new HttpClient(new HttpClientHandler
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
            });
            httpClient.Timeout = TimeSpan.FromMinutes(5);

            if (checkForRefresh)
                token = await RefreshTokenIfNeeded(token);

            httpClient.DefaultRequestHeaders.Add("MobileDeviceId", _credentialService.DeviceId);
            httpClient.DefaultRequestHeaders.Add("MobileAppVersion", _appVersion);
            httpClient.DefaultRequestHeaders.Add("MobileProjectId", _projectId.ToString());
            httpClient.DefaultRequestHeaders.Accept.Add(new
                            System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
            if (!string.IsNullOrEmpty(token))
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", token);

            return httpClient;
        }
        private void AddHeaderParameter(HttpClient httpClient, string parameter)
        {
            if (httpClient == null)
                return;

            if (string.IsNullOrEmpty(parameter))
                return;

            // The header value is a freshly generated Guid, not a value supplied by the caller.
            httpClient.DefaultRequestHeaders.Add(parameter, Guid.NewGuid().ToString());
        }
        /// <summary>
        /// Sets Basic authorization from IdentityModel's BasicAuthenticationHeaderValue, replacing
        /// any bearer header, and does nothing if either value is blank.
        /// </summary>
        private void AddBasicAuthenticationHeader(HttpClient httpClient, string clientId, string clientSecret)
        {
            if (httpClient == null)
                return;

            if (string.IsNullOrWhiteSpace(clientId) || string.IsNullOrWhiteSpace(clientSecret))
                return;

            httpClient.DefaultRequestHeaders.Authorization = new BasicAuthenticationHeaderValue(clientId, clientSecret);
        }

        #endregion
        /// <summary>
        /// Returns the token unchanged while TokenExpires is still ahead of UtcNow, unless force is
        /// set, so TokenExpires must be in UTC. Otherwise it tries the refresh token, then the
        /// stored username and password, saving the new tokens on success. If both fail, it raises
        /// OnTokenRefreshError and returns null.
        /// </summary>
        private async Task<string> RefreshTokenIfNeeded(string existingToken, bool force = false)
        {
            if (_credentialService.TokenExpires > DateTime.UtcNow && !force)
                return existingToken;

            TokenResponse tokenResponse;
            try
            {
                tokenResponse = await TokenClientService.RefreshTokenAsync(_credentialService.RefreshToken);
            }
            catch (System.Exception ex)
            {
                OnError?.Invoke(this, new { MethodName = "TokenClientService.RefreshTokenAsync", Error = ex });
                // FromException turns a thrown error into an error response, so thrown and
                // returned failures both flow through the IsError check below.
                tokenResponse = ProtocolResponse.FromException<TokenResponse>(ex);
            }

            if (!tokenResponse.IsError)
            {
                existingToken = tokenResponse.AccessToken;
                await _credentialService.SaveAccessToken(_credentialService.AccountName, tokenResponse.AccessToken, tokenResponse.RefreshToken);
            }
            else
            {
                try
                {
                    tokenResponse = await TokenClientService.RequestResourceOwnerPasswordTokenAsync(
                                    _credentialService.UserName,
                                   _credentialService.Password);
                }
                catch (System.Exception ex)
                {
                    OnError?.Invoke(this, new { MethodName = "TokenClientService.RequestResourceOwnerPasswordTokenAsync", Error = ex });
                    tokenResponse = ProtocolResponse.FromException<TokenResponse>(ex);
                }

                if (tokenResponse.IsError)
                {
                    OnTokenRefreshError?.Invoke(this, tokenResponse);
                    return null;
                }

                existingToken = tokenResponse.AccessToken;
                await _credentialService.SaveAccessToken(_credentialService.AccountName, tokenResponse.AccessToken, tokenResponse.RefreshToken);
            }

            return existingToken;
        }

        /// <summary>
        /// Returns whether the status was a success; a 401 forces a token refresh, while a 403 or
        /// any other failure does not.
        /// </summary>
        private async Task<bool> HandleResponse(HttpResponseMessage response)
        {
            if (!response.IsSuccessStatusCode)
            {
                var responseData = await response.Content.ReadAsStringAsync();

                if (response.StatusCode != HttpStatusCode.Forbidden &&
                    response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    _ = await RefreshTokenIfNeeded(_credentialService.AccessToken, true);
                }
            }

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Joins the relative URL to ServicesApi with the Uri constructor and sends it with a bare
        /// client that has no custom or authorization headers. Returns default(T) when offline, on
        /// failure or on any exception, without raising events. With base B/api the path x resolves
        /// to B/x, while B/api/ gives B/api/x.
        /// </summary>
        private async Task<T> MakeAuthenticatedWebApiCall<T>(string urlWithoutBaseUrl, bool isPost = false, object postDataObject = null)
        {
            try
            {
                // Built before the connectivity check, so a malformed ServicesApi throws and ends
                // in the catch.
                var baseAddress = new Uri(TokenClientService.Configuration.ServicesApi);
                if (!CrossConnectivity.Current.IsConnected)
                    return default(T);

                var httpClientHandle = new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
                };
                var client = new HttpClient(httpClientHandle);

                HttpResponseMessage response = null;

                if (isPost)
                {
                    var httpContent = new StringContent("");
                    if (postDataObject != null)
                    {
                        httpContent = new StringContent(JsonConvert.SerializeObject(postDataObject), Encoding.UTF8,
                            "application/json");
                    }

                    response = await client.PostAsync(new Uri(baseAddress, urlWithoutBaseUrl), httpContent);
                }
                else
                {
                    response = await client.GetAsync(new Uri(baseAddress, urlWithoutBaseUrl));
                }

                if (response.IsSuccessStatusCode)
                {
                    var responseData = await response.Content.ReadAsStringAsync();

                    var raw = responseData.ToString();

                    return await
                            Task.Factory.StartNew(
                                () => JsonConvert.DeserializeObject<T>(raw));
                }

                return default(T);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
