// Stand-in for the OBRETOR backend: the generic sync calls per table, files, linked contacts, activities and the data export.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public static class Sync
    {
        private static readonly Dictionary<string, string[]> ServerOwned = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Person"] = new[] { "SubscriptionStatusTypeId", "RegistrationDate", "TrialEndDate", "SubscriptionPaymentDay", "SubscriptionAnniversaryDate" }
        };

        public static JObject Save(Store store, string table, JObject record)
        {
            lock (store.Gate)
            {
                var id = Store.GuidOf(record, "Id") ?? Guid.Empty;
                var existing = id == Guid.Empty ? null : store.Get(table, id);
                if (existing != null && ServerOwned.TryGetValue(table, out var names))
                    foreach (var name in names)
                    {
                        record.Remove(name);
                        if (Store.ValueOf(existing, name) != null)
                            record[name] = Store.ValueOf(existing, name).DeepClone();
                    }
                record["ServerCreated"] = true;
                return store.Put(table, record);
            }
        }

        private static IEnumerable<JObject> Where(Store store, string table, string property, Guid? value) => store.All(table).Where(r => Store.GuidOf(r, property) == value);

        private static JObject WithCabinet(Store store, JObject document)
        {
            var copy = (JObject)document.DeepClone();
            var cabinet = store.Get("FileCabinet", Store.GuidOf(document, "Id").Value);
            if (cabinet != null)
                copy["FileCabinet"] = cabinet.DeepClone();
            return copy;
        }

        internal static void Map(IEndpointRouteBuilder app, Store store)
        {
            app.MapGet("/api/{type}/{id:guid}", (string type, Guid id) =>
            {
                var record = store.Get(type, id);
                return record == null ? Program.Error(404, $"No {type} {id}") : Program.Json(record);
            });

            app.MapGet("/api/{type}", (string type) => Program.Json(Program.Rows(store.All(type))));

            app.MapPost("/api/{type}/create", async (string type, HttpRequest request) =>
            {
                if (!(await Program.Body(request) is JObject record))
                    return Program.Error(400, "A JSON object is expected");
                return Program.Json(new JObject { ["Id"] = Save(store, type, record)["Id"] });
            });

            app.MapPost("/api/{type}/update/{id:guid?}", async (string type, Guid? id, HttpRequest request) =>
            {
                if (!(await Program.Body(request) is JObject record))
                    return Program.Error(400, "A JSON object is expected");
                if (id != null)
                    record["Id"] = id.Value.ToString();
                if ((Store.GuidOf(record, "Id") ?? Guid.Empty) == Guid.Empty)
                    return Program.Error(400, "The record has no Id");
                return Program.Json(Save(store, type, record)["Id"]);
            });

            app.MapMethods("/api/{type}/delete/{id:guid}", new[] { "GET", "POST", "DELETE" }, (string type, Guid id) =>
            {
                store.Delete(type, id);
                return Program.Json(id);
            });

            app.MapGet("/api/{type}/perUser/{userId:guid}", (string type, Guid userId) =>
            {
                var used = Vehicles.OfPerson(store, userId).Select(v => Store.GuidOf(v, type + "Id")).Where(g => g != null).ToHashSet();
                return Program.Json(Program.Rows(store.All(type).Where(r => used.Contains(Store.GuidOf(r, "Id")) || Store.GuidOf(r, "PersonId") == userId || Store.GuidOf(r, "UserId") == userId)));
            });

            app.MapGet("/api/PersonLinkedContact/perPerson/{userId:guid}", (Guid userId) => Program.Json(Program.Rows(Where(store, "PersonLinkedContact", "PersonId", userId))));

            app.MapPost("/api/activity/activities", async (HttpContext context) =>
            {
                var ids = ((await Program.Body(context.Request) as JObject)?.GetValue("AffectedIds", StringComparison.OrdinalIgnoreCase) as JArray ?? new JArray())
                    .Select(t => Guid.TryParse(t.ToString(), out var g) ? g : Guid.Empty).ToHashSet();
                var user = Program.UserId(context);
                return Program.Json(Program.Rows(store.All("Activity").Where(a => ids.Contains(Store.GuidOf(a, "Id").Value) && (Store.GuidOf(a, "PersonId") ?? user) == user)));
            });

            app.MapPost("/api/FileCabinetDocument/uploadNewFilesMobile", async (HttpContext context) =>
            {
                var body = await Program.Body(context.Request) as JObject;
                var document = Store.ValueOf(body, "document") as JObject;
                if (document == null || (Store.GuidOf(document, "Id") ?? Guid.Empty) == Guid.Empty || Store.ValueOf(document, "Data") == null)
                    return Program.Error(400, "A document with Id and Data is expected");
                var cabinet = Store.ValueOf(body, "fileCabinet") as JObject ?? new JObject();
                cabinet["Id"] = document["Id"];
                if (Store.ValueOf(cabinet, "ChangedById") == null)
                    cabinet["ChangedById"] = Program.UserId(context).ToString();
                foreach (var name in new[] { "FileCabinet", "SmallFilePath", "FullSizeFilePath", "IsSelected" })
                    document.Remove(name);
                lock (store.Gate)
                {
                    Save(store, "FileCabinet", cabinet);
                    return Program.Json(new JObject { ["Id"] = Save(store, "FileCabinetDocument", document)["Id"] });
                }
            });

            app.MapPost("/api/FileCabinetDocument/getImagesSmall", async (HttpRequest request) =>
            {
                var ids = (Store.ValueOf(await Program.Body(request) as JObject, "ids") as JArray ?? new JArray()).Select(t => Guid.TryParse(t.ToString(), out var g) ? g : Guid.Empty);
                return Program.Json(new JArray(ids.Select(id => store.Get("FileCabinetDocument", id)).Where(d => d != null).Select(d => WithCabinet(store, d))));
            });

            app.MapGet("/api/FileCabinetDocument/detail/{id:guid}", (Guid id) =>
            {
                var document = store.Get("FileCabinetDocument", id);
                return document == null ? Program.Error(404, $"No document {id}") : Program.Json(WithCabinet(store, document));
            });

            app.MapGet("/api/Person/ExportData", (HttpContext context) =>
            {
                var user = Program.UserId(context);
                var export = new JObject
                {
                    ["Person"] = store.Get("Person", user)?.DeepClone(),
                    ["Vehicles"] = Program.Rows(Vehicles.OfPerson(store, user)),
                    ["LinkedContacts"] = Program.Rows(Where(store, "PersonLinkedContact", "PersonId", user))
                };
                store.SendMail(store.EmailOf(user), "Your data export", export.ToString(Formatting.Indented));
                return Program.Json(true);
            });
        }
    }
}
