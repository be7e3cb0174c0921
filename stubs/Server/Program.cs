// Stand-in for the OBRETOR backend: the process entry, the in-process start for tests and the request pipeline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var urls = Arg(args, "--urls") ?? Environment.GetEnvironmentVariable("ASPNETCORE_URLS") ?? "http://127.0.0.1:8097";
            using (var server = StubServer.Start(urls, Arg(args, "--seed"), Arg(args, "--data"), true))
            {
                Console.WriteLine("OBRETOR server stand-in listening on " + server.BaseAddress);
                server.WaitForShutdown();
            }
        }

        private static string Arg(string[] args, string name)
        {
            var i = Array.FindIndex(args, a => a == name);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : null;
        }

        internal static IResult Json(object value) => Results.Text(value is JToken t ? t.ToString(Formatting.None) : JsonConvert.SerializeObject(value, Store.JsonSettings), "application/json");

        internal static JArray Rows(IEnumerable<JObject> rows) => new JArray(rows.Select(r => r.DeepClone()));

        internal static IResult Error(int status, string message) => Results.Text(JsonConvert.SerializeObject(message), "application/json", null, status);

        internal static async Task<JToken> Body(HttpRequest request)
        {
            var text = await new StreamReader(request.Body).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(text) ? JValue.CreateNull() : JsonConvert.DeserializeObject<JToken>(text, Store.JsonSettings);
        }

        internal static Guid UserId(HttpContext context) => ((Caller)context.Items["caller"]).UserId.Value;
    }

    public sealed class StubServer : IDisposable
    {
        private readonly WebApplication _app;

        public string BaseAddress { get; }
        public Store Store { get; }

        private StubServer(WebApplication app, Store store, string baseAddress)
        {
            _app = app;
            Store = store;
            BaseAddress = baseAddress;
        }

        public static StubServer Start(int port = 0, string seedFile = null, string dataFile = null) => Start("http://127.0.0.1:" + port, seedFile, dataFile, false);

        public static StubServer Start(string urls, string seedFile, string dataFile, bool logRequests)
        {
            var store = Store.Open(seedFile, dataFile);
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = new string[0] });
            builder.WebHost.UseUrls(urls);
            builder.Logging.ClearProviders();
            var app = builder.Build();

            app.Use(async (context, next) =>
            {
                if (!Auth.Admit(context, store))
                    return;
                try
                {
                    await next();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"OBRETOR server stand-in: {context.Request.Method} {context.Request.Path} failed: {e}");
                    throw;
                }
                if (logRequests)
                    Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
                if (store.Dirty)
                    store.Save();
            });

            Auth.Map(app, store);
            Sync.Map(app, store);
            Vehicles.Map(app, store);
            Payments.Map(app, store);

            app.Start();
            var address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
            return new StubServer(app, store, address.TrimEnd('/') + "/");
        }

        public void WaitForShutdown() => _app.WaitForShutdown();

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
            Store.Save();
        }
    }
}
