// Stand-in for the OBRETOR backend: the plain sign-in service (token endpoint, HS256 bearer tokens) and the user, device and diagnostics calls.
using System;
using System.Buffers.Text;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public class Caller
    {
        public Guid? UserId { get; set; }
        public string ClientId { get; set; }
    }

    public static class Auth
    {
        private static readonly string[] Anonymous = { "/api/user/usernameAvailable", "/api/user/forgotPasswordPost", "/api/FailedAPICall", "/api/DeviceRegister", "/api/DeviceUnRegister", "/api/project/latestVersion/" };
        private static readonly string[] AnyToken = { "/api/user/createMobile" };

        internal static bool Admit(HttpContext context, Store store)
        {
            var path = context.Request.Path.Value ?? "";
            if (!path.StartsWith("/api/", StringComparison.OrdinalIgnoreCase) || Anonymous.Any(p => Matches(path, p)))
                return true;
            var caller = Read(context.Request, store);
            if (caller == null)
            {
                context.Response.StatusCode = 401;
                context.Response.Headers["WWW-Authenticate"] = "Bearer error=\"invalid_token\"";
                return false;
            }
            if (caller.UserId == null && !AnyToken.Any(p => Matches(path, p)))
            {
                context.Response.StatusCode = 403;
                return false;
            }
            context.Items["caller"] = caller;
            return true;
        }

        private static bool Matches(string path, string prefix) => prefix.EndsWith("/") ? path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) : string.Equals(path.TrimEnd('/'), prefix, StringComparison.OrdinalIgnoreCase);

        public static Caller Read(HttpRequest request, Store store)
        {
            var header = request.Headers.Authorization.ToString();
            if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return null;
            var claims = Verify(header.Substring(7).Trim(), store);
            if (claims == null)
                return null;
            var sub = Store.GuidOf(claims, "sub");
            if (sub != null && store.FindUser(sub.Value) == null)
                return null;
            return new Caller { UserId = sub, ClientId = (string)claims["client_id"] };
        }

        public static string Sign(JObject claims, Store store)
        {
            var head = Base64Url.EncodeToString(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
            var body = Base64Url.EncodeToString(Encoding.UTF8.GetBytes(claims.ToString(Formatting.None)));
            var signature = HMACSHA256.HashData(store.Secret, Encoding.ASCII.GetBytes(head + "." + body));
            return head + "." + body + "." + Base64Url.EncodeToString(signature);
        }

        public static JObject Verify(string token, Store store)
        {
            try
            {
                var parts = token.Split('.');
                if (parts.Length != 3)
                    return null;
                var expected = HMACSHA256.HashData(store.Secret, Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]));
                if (!CryptographicOperations.FixedTimeEquals(expected, Base64Url.DecodeFromChars(parts[2])))
                    return null;
                var claims = JObject.Parse(Encoding.UTF8.GetString(Base64Url.DecodeFromChars(parts[1])));
                return (long)claims["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? claims : null;
            }
            catch (FormatException)
            {
                return null;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static IResult TokenError(string error, string description, int status = 400) =>
            Results.Text(new JObject { ["error"] = error, ["error_description"] = description }.ToString(Formatting.None), "application/json", null, status);

        private static IResult Issue(Store store, User user, string clientId, string scope)
        {
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new JObject { ["jti"] = Guid.NewGuid().ToString("N"), ["client_id"] = clientId, ["scope"] = scope, ["iat"] = now, ["exp"] = now + store.TokenLifetimeSeconds };
            var response = new JObject();
            if (user != null)
            {
                claims["sub"] = user.Id.ToString();
                claims["name"] = user.UserName;
                claims["email"] = user.Email;
                var refresh = Base64Url.EncodeToString(RandomNumberGenerator.GetBytes(32));
                lock (store.Gate)
                    store.RefreshTokens[refresh] = user.Id;
                response["refresh_token"] = refresh;
            }
            response["access_token"] = Sign(claims, store);
            response["token_type"] = "Bearer";
            response["expires_in"] = store.TokenLifetimeSeconds;
            response["scope"] = scope;
            return Program.Json(response);
        }

        internal static void Map(IEndpointRouteBuilder app, Store store)
        {
            app.MapPost("/connect/token", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType)
                    return TokenError("invalid_request", "form post expected");
                var form = await request.ReadFormAsync();
                string clientId = form["client_id"], secret = form["client_secret"];
                var basic = request.Headers.Authorization.ToString();
                if (basic.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                {
                    var pair = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6).Trim())).Split(':', 2);
                    clientId = Uri.UnescapeDataString(pair[0]);
                    secret = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : null;
                }
                if (store.Clients.Count > 0 && !store.Clients.Any(c => c.ClientId == clientId && c.ClientSecret == secret))
                    return TokenError("invalid_client", "unknown client or wrong secret", 401);
                string scope = form["scope"];
                switch ((string)form["grant_type"])
                {
                    case "password":
                        var user = store.FindUser((string)form["username"]);
                        if (user == null || user.Password != (string)form["password"])
                            return TokenError("invalid_grant", "invalid_username_or_password");
                        return Issue(store, user, clientId, scope);
                    case "client_credentials":
                        if (!string.IsNullOrEmpty(scope) && scope.Split(' ').Any(s => s != "portal_api"))
                            return TokenError("invalid_scope", "client credentials may only ask for portal_api");
                        return Issue(store, null, clientId, string.IsNullOrEmpty(scope) ? "portal_api" : scope);
                    case "refresh_token":
                        Guid userId;
                        lock (store.Gate)
                        {
                            if (!store.RefreshTokens.TryGetValue(form["refresh_token"].ToString(), out userId))
                                return TokenError("invalid_grant", "unknown or used refresh token");
                            store.RefreshTokens.Remove(form["refresh_token"].ToString());
                        }
                        var owner = store.FindUser(userId);
                        return owner == null ? TokenError("invalid_grant", "user no longer exists") : Issue(store, owner, clientId, scope);
                    default:
                        return TokenError("unsupported_grant_type", "grant_type must be password, client_credentials or refresh_token");
                }
            });

            app.MapGet("/api/user/passwordChangeRequired", (HttpContext context) => Program.Json(store.FindUser(Program.UserId(context)).PasswordChangeRequired));

            app.MapGet("/api/user/usernameAvailable", (HttpRequest request) =>
            {
                var name = Uri.UnescapeDataString(request.QueryString.Value?.TrimStart('?') ?? "").Trim();
                if (name.Length == 0)
                    return Program.Error(400, "No user name given");
                return store.FindUser(name) == null ? Program.Json(true) : Program.Error(400, "User name already in use");
            });

            app.MapPost("/api/user/createMobile", async (HttpRequest request) =>
            {
                var dto = await Program.Body(request) as JObject;
                var email = Store.ValueOf(dto, "Email")?.ToString()?.Trim();
                var password = Store.ValueOf(dto, "Password")?.ToString();
                if (string.IsNullOrEmpty(email) || !email.Contains('@'))
                    return Program.Error(400, "A valid email address is required");
                if (string.IsNullOrEmpty(password) || password != Store.ValueOf(dto, "ConfirmPassword")?.ToString())
                    return Program.Error(400, "Password and confirmation do not match");
                lock (store.Gate)
                {
                    if (store.FindUser(email) != null)
                        return Program.Error(400, "User name already in use");
                    foreach (var name in new[] { "Id", "Password", "ConfirmPassword", "ActiveSubscription", "FriendlySubscriptionStatus", "DisplayName", "ServerCreated" })
                        dto.Remove(name);
                    dto["Email"] = email;
                    dto["Status"] = 0;
                    dto["RegistrationDate"] = Store.Now();
                    dto["TrialEndDate"] = DateTime.Now.AddMonths(1).ToString("o");
                    dto["SubscriptionStatusTypeId"] = Payments.TrialStatus;
                    dto["IsSubscribed"] = false;
                    return Program.Json(store.AddUser(email, password, dto).Id);
                }
            });

            app.MapPost("/api/user/forgotPasswordPost", async (HttpRequest request) =>
            {
                var email = Store.ValueOf((await Program.Body(request)) as JObject, "Email")?.ToString();
                var user = store.FindUser(email);
                if (user == null)
                    return Program.Error(404, "No user with that email address");
                var temporary = Convert.ToHexString(RandomNumberGenerator.GetBytes(4)).ToLowerInvariant();
                lock (store.Gate)
                {
                    user.Password = temporary;
                    user.PasswordChangeRequired = true;
                }
                store.SendMail(store.EmailOf(user.Id), "Password reset", "Your temporary password is: " + temporary);
                return Program.Json(true);
            });

            app.MapPost("/api/user/changePassword", async (HttpContext context) =>
            {
                var model = await Program.Body(context.Request) as JObject;
                var user = store.FindUser(Program.UserId(context));
                var newPassword = Store.ValueOf(model, "NewPassword")?.ToString();
                if (user.Password != Store.ValueOf(model, "OldPassword")?.ToString())
                    return Program.Error(400, "Old password is wrong");
                if (string.IsNullOrEmpty(newPassword) || newPassword != Store.ValueOf(model, "ConfirmPassword")?.ToString())
                    return Program.Error(400, "New password and confirmation do not match");
                lock (store.Gate)
                {
                    user.Password = newPassword;
                    user.PasswordChangeRequired = false;
                    store.Dirty = true;
                }
                return Program.Json(true);
            });

            app.MapPost("/api/FailedAPICall", async (HttpRequest request) =>
            {
                var call = await Program.Body(request) as JObject ?? new JObject();
                if ((Store.GuidOf(call, "Id") ?? Guid.Empty) == Guid.Empty)
                    call["Id"] = Guid.NewGuid().ToString();
                lock (store.Gate)
                {
                    store.FailedApiCalls.Add(call);
                    store.Dirty = true;
                }
                return Program.Json(call["Id"]);
            });

            app.MapPost("/api/DeviceRegister", async (HttpRequest request) =>
            {
                var device = await Program.Body(request) as JObject;
                var deviceId = Store.ValueOf(device, "DeviceId")?.ToString();
                if (string.IsNullOrEmpty(deviceId))
                    return Program.Error(400, "DeviceId is required");
                device["Registered"] = Store.Now();
                lock (store.Gate)
                {
                    store.Devices.RemoveAll(d => (string)d["DeviceId"] == deviceId);
                    store.Devices.Add(device);
                    store.Dirty = true;
                }
                return Program.Json(Store.ValueOf(Project(store, (int?)Store.ValueOf(device, "ProjectId") ?? 0), "LatestVersion") ?? JValue.CreateNull());
            });

            app.MapPost("/api/DeviceUnRegister", async (HttpRequest request) =>
            {
                var deviceId = Store.ValueOf(await Program.Body(request) as JObject, "DeviceId")?.ToString();
                int removed;
                lock (store.Gate)
                {
                    removed = store.Devices.RemoveAll(d => (string)d["DeviceId"] == deviceId);
                    store.Dirty = true;
                }
                return Program.Json(removed > 0);
            });

            app.MapGet("/api/project/latestVersion/{id:int}", (int id) => Program.Json((JToken)Project(store, id) ?? JValue.CreateNull()));
        }

        private static JObject Project(Store store, int id)
        {
            lock (store.Gate)
                return store.Projects.FirstOrDefault(p => (int?)Store.ValueOf(p, "Id") == id);
        }
    }
}
