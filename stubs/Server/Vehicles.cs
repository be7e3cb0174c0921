// Stand-in for the OBRETOR backend: a person's vehicles and offers with SearchParams filtering, sorting, paging and column selection, and the lookup search.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public static class Vehicles
    {
        private enum Compare { Required, Contains, Equals, AtLeast, AtMost }

        private static readonly Dictionary<string, string> SearchParents = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["VehicleModel"] = "VehicleMakeId",
            ["VehicleVariant"] = "VehicleModelId"
        };

        private static readonly string[] ClientOnly = { "VehicleFileCabinets", "VehicleOffers", "ReceivedFromPerson", "BodyType", "ConditionType", "FuelType", "TransmissionType", "VehicleMake", "VehicleModel", "VehicleVariant", "LoadingPicture", "PicturePath", "AnySearchField", "MinYear", "MaxYear", "MinMileage", "MaxMileage", "MinRetail", "MaxRetail", "MinTrade", "MaxTrade" };

        public static List<JObject> OfPerson(Store store, Guid personId)
        {
            lock (store.Gate)
            {
                var linked = store.All("PersonVehicle").Where(l => Store.GuidOf(l, "PersonId") == personId).Select(l => Store.GuidOf(l, "VehicleId")).ToHashSet();
                return store.All("Vehicle").Where(v => linked.Contains(Store.GuidOf(v, "Id")) || Store.GuidOf(v, "ChangedById") == personId).ToList();
            }
        }

        private static JObject WithChildren(Store store, JObject vehicle)
        {
            var copy = (JObject)vehicle.DeepClone();
            var id = Store.GuidOf(vehicle, "Id");
            copy["VehicleFileCabinets"] = Program.Rows(store.All("VehicleFileCabinet").Where(c => Store.GuidOf(c, "VehicleId") == id));
            copy["VehicleOffers"] = Program.Rows(store.All("VehicleOffer").Where(o => Store.GuidOf(o, "VehicleId") == id));
            return copy;
        }

        public static JToken Resolve(Store store, JObject row, string column)
        {
            var dot = column.IndexOf('.');
            if (dot < 0)
                return Store.ValueOf(row, column);
            var head = column.Substring(0, dot);
            var rest = column.Substring(dot + 1);
            if (Store.ValueOf(row, head) is JObject nested)
                return Resolve(store, nested, rest);
            var id = Store.GuidOf(row, head + "Id");
            var target = id == null ? null : store.FindRecord(head, id.Value);
            return target != null ? Resolve(store, target, rest) : Store.ValueOf(row, column.Replace('.', '_'));
        }

        private static Compare KindOf(JToken filter)
        {
            var kind = Store.ValueOf((JObject)filter, "WhereExpressionType");
            var name = kind?.Type == JTokenType.String ? kind.ToString() : null;
            var number = name == null ? (int?)kind ?? 2 : -1;
            if (number == 0 || number == 5 || number == 6 || name == "And" || name == "AndAlso")
                return Compare.Required;
            if (number == 1 || name == "Contains")
                return Compare.Contains;
            if (number == 3 || number == 8 || name?.StartsWith("GreaterThanOrEqual") == true)
                return Compare.AtLeast;
            if (number == 4 || number == 9 || name?.StartsWith("LessThanOrEqual") == true)
                return Compare.AtMost;
            return Compare.Equals;
        }

        private static string Text(JToken value) => value is JValue v && v.Value != null ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : null;

        private static int Order(string a, string b)
        {
            if (decimal.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && decimal.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                return x.CompareTo(y);
            if (!Guid.TryParse(a, out _) && DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var e))
                return d.ToUniversalTime().CompareTo(e.ToUniversalTime());
            if (Guid.TryParse(a, out var g) && Guid.TryParse(b, out var h))
                return g.CompareTo(h);
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static bool Test(string value, string wanted, Compare kind)
        {
            if (value == null || wanted == null)
                return false;
            switch (kind)
            {
                case Compare.Contains: return value.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
                case Compare.AtLeast: return Order(value, wanted) >= 0;
                case Compare.AtMost: return Order(value, wanted) <= 0;
                default: return Order(value, wanted) == 0;
            }
        }

        public static List<JObject> Search(Store store, IEnumerable<JObject> rows, JObject search, out int total)
        {
            var groups = new List<List<JObject>>();
            foreach (JObject filter in Store.ValueOf(search, "Filters") as JArray ?? new JArray())
            {
                var kind = KindOf(filter);
                var last = groups.LastOrDefault();
                var searchable = kind == Compare.Contains || kind == Compare.Equals;
                if (searchable && last != null && (KindOf(last[0]) == Compare.Contains || KindOf(last[0]) == Compare.Equals)
                    && string.Equals(Text(Store.ValueOf(last[0], "FilterValue")), Text(Store.ValueOf(filter, "FilterValue")), StringComparison.OrdinalIgnoreCase))
                    last.Add(filter);
                else
                    groups.Add(new List<JObject> { filter });
            }
            bool Passes(JObject row, JObject filter, Compare kind) => Test(Text(Resolve(store, row, Text(Store.ValueOf(filter, "ColumnName")) ?? "")), Text(Store.ValueOf(filter, "FilterValue")), kind);
            var found = rows.Where(row => groups.All(g => g.Count == 1 ? Passes(row, g[0], KindOf(g[0])) : g.Any(f => Passes(row, f, Compare.Contains)))).ToList();

            var sort = Store.ValueOf(search, "Sort") as JObject;
            var key = Text(Store.ValueOf(sort, "Key"));
            var direction = (int?)Store.ValueOf(sort, "Type") ?? 0;
            if (!string.IsNullOrEmpty(key) && direction != 0)
            {
                Comparison<JObject> byKey = (a, b) =>
                {
                    string x = Text(Resolve(store, a, key)), y = Text(Resolve(store, b, key));
                    var c = x == null || y == null ? (x == null ? 0 : 1) - (y == null ? 0 : 1) : Order(x, y);
                    return direction > 0 ? -c : c;
                };
                found = found.OrderBy(r => r, Comparer<JObject>.Create(byKey)).ThenBy(r => Text(r["Id"])).ToList();
            }

            total = found.Count;
            var start = Math.Max(0, (int?)Store.ValueOf(search, "StartCount") ?? 0);
            var size = (int?)Store.ValueOf(search, "PageSize") ?? 0;
            var page = found.Skip(start).Take(size > 0 ? size : int.MaxValue);
            var columns = (Store.ValueOf(search, "SelectedColumns") as JArray)?.Select(Text).Where(c => !string.IsNullOrEmpty(c)).ToList();
            if (columns == null || columns.Count == 0)
                return page.Select(r => (JObject)r.DeepClone()).ToList();
            return page.Select(row =>
            {
                var projected = new JObject();
                foreach (var column in columns)
                {
                    var value = Resolve(store, row, column);
                    if (value != null)
                        projected[column.Replace('.', '_')] = value.DeepClone();
                }
                return projected;
            }).ToList();
        }

        private static IResult Denied(HttpContext context, Guid userId) => Program.UserId(context) == userId ? null : Program.Error(403, "Only your own records");

        private static List<JObject> Listed(Store store, Guid userId, int? flag) =>
            OfPerson(store, userId).Where(v => flag != 1 || ((int?)Store.ValueOf(v, "Status") ?? 0) != 2).Select(v => WithChildren(store, v)).ToList();

        internal static void Map(IEndpointRouteBuilder app, Store store)
        {
            app.MapPost("/api/vehicle/lazyPerson/{userId:guid}/{flag:int?}", async (HttpContext context, Guid userId, int? flag) =>
            {
                var search = await Program.Body(context.Request) as JObject ?? new JObject();
                return Denied(context, userId) ?? Program.Json(new JArray(Search(store, Listed(store, userId, flag), search, out _)));
            });

            app.MapPost("/api/vehicle/lazyPersonCount/{userId:guid}/{flag:int?}", async (HttpContext context, Guid userId, int? flag) =>
            {
                var search = await Program.Body(context.Request) as JObject ?? new JObject();
                if (Denied(context, userId) is IResult denied)
                    return denied;
                Search(store, Listed(store, userId, flag), search, out var total);
                return Program.Json(total);
            });

            app.MapPost("/api/vehicleOffer/lazyPerson/{userId:guid}/{vehicleId:guid}", async (HttpContext context, Guid userId, Guid vehicleId) =>
            {
                var search = await Program.Body(context.Request) as JObject ?? new JObject();
                if (Denied(context, userId) is IResult denied)
                    return denied;
                if (!OfPerson(store, userId).Any(v => Store.GuidOf(v, "Id") == vehicleId))
                    return Program.Error(404, $"No vehicle {vehicleId} for this person");
                return Program.Json(new JArray(Search(store, store.All("VehicleOffer").Where(o => Store.GuidOf(o, "VehicleId") == vehicleId), search, out _)));
            });

            app.MapPost("/api/vehicle/updateMobile/{id:guid}", async (HttpContext context, Guid id) =>
            {
                if (!(await Program.Body(context.Request) is JObject vehicle))
                    return Program.Error(400, "A vehicle is expected");
                var user = Program.UserId(context);
                var update = (bool?)Store.ValueOf(vehicle, "ServerCreated") == true;
                foreach (var name in ClientOnly)
                    vehicle.Remove(name);
                lock (store.Gate)
                {
                    var stored = (JObject)store.Get("Vehicle", id)?.DeepClone() ?? new JObject();
                    if (store.Get("Vehicle", id) != null && !OfPerson(store, user).Any(v => Store.GuidOf(v, "Id") == id))
                        return Program.Error(403, "Not your vehicle");
                    stored.Merge(vehicle);
                    stored["Id"] = id.ToString();
                    Sync.Save(store, "Vehicle", stored);
                    if (!OfPerson(store, user).Any(v => Store.GuidOf(v, "Id") == id))
                        Sync.Save(store, "PersonVehicle", new JObject { ["Id"] = Guid.NewGuid().ToString(), ["Status"] = 0, ["Datestamp"] = Store.Now(), ["ChangedById"] = user.ToString(), ["PersonId"] = user.ToString(), ["VehicleId"] = id.ToString() });
                }
                return update ? Program.Json(id) : Program.Json(new JObject { ["Id"] = id.ToString() });
            });

            app.MapGet("/api/{type}/searchAuto/{**rest}", (string type, string rest) =>
            {
                var parts = (rest ?? "").Split('/');
                SearchParents.TryGetValue(type, out var parentKey);
                Guid? parent = null;
                var text = rest ?? "";
                if (parentKey != null && (parts.Length > 1 || Guid.TryParse(parts[0], out _)))
                {
                    parent = Guid.TryParse(parts[0], out var g) ? g : (Guid?)null;
                    text = string.Join("/", parts.Skip(1));
                }
                var found = store.All(type)
                    .Where(r => parent == null || Store.GuidOf(r, parentKey) == parent)
                    .Where(r => (Text(Store.ValueOf(r, "Name")) ?? "").IndexOf(text.Trim(), StringComparison.OrdinalIgnoreCase) >= 0)
                    .OrderBy(r => Text(Store.ValueOf(r, "Name")), StringComparer.OrdinalIgnoreCase)
                    .Take(50)
                    .Select(r => new JObject { ["Id"] = r["Id"], ["Name"] = Store.ValueOf(r, "Name"), ["VehicleMakeId"] = Store.ValueOf(r, "VehicleMakeId"), ["VehicleModelId"] = Store.ValueOf(r, "VehicleModelId") });
                return Program.Json(new JArray(found));
            });
        }
    }
}
