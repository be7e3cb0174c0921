// Stand-in for the OBRETOR backend: the Peach Payments helper (checkouts stay unpaid; only a test's own call, Store.CompletePayment, completes one).
using System;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace Stubs.Server
{
    public partial class Store
    {
        public bool CompletePayment(string checkoutId, bool success = true)
        {
            lock (Gate)
            {
                var registration = All("PeachUserRegistration").FirstOrDefault(r => (string)r["CheckoutId"] == checkoutId);
                if (registration == null)
                    return false;
                Checkouts[checkoutId] = success;
                registration = (JObject)registration.DeepClone();
                registration["RegistrationSuccess"] = success;
                registration["RegistrationId"] = success ? Convert.ToHexString(RandomNumberGenerator.GetBytes(16)) : null;
                Payments.Result(registration, checkoutId, this);
                Put("PeachUserRegistration", registration);
                var payment = All("PeachPayment").FirstOrDefault(p => (string)p["CheckOutId"] == checkoutId);
                if (payment == null)
                    return true;
                payment = (JObject)payment.DeepClone();
                payment["PaymentSuccess"] = success;
                payment["ProcessedAmount"] = success ? payment["Amount"] : null;
                payment["TransactionId"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
                Payments.Result(payment, checkoutId, this);
                Put("PeachPayment", payment);
                var personId = GuidOf(registration, "PersonId").Value;
                if (success && GuidOf(payment, "SubscriptionPaymentId") != null && Get("Person", personId) is JObject stored)
                {
                    var person = (JObject)stored.DeepClone();
                    person["SubscriptionStatusTypeId"] = Payments.ActiveStatus;
                    person["IsSubscribed"] = true;
                    person["SubscriptionAnniversaryDate"] = Now();
                    Put("Person", person);
                }
                return true;
            }
        }
    }

    public static class Payments
    {
        public const string ActiveStatus = "b1058504-1841-4bff-a149-8b798140ef2b";
        public const string TrialStatus = "4960f37b-4c5b-4464-8e37-9074241d8389";
        public const string SuspendedStatus = "51e854dc-ead4-4467-b545-9cb257dcc7b4";
        public const decimal MonthlyAmount = 500m;

        internal static void Result(JObject record, string checkoutId, Store store)
        {
            var reported = store.Checkouts.TryGetValue(checkoutId, out var success);
            record["ResultCode"] = !reported ? "000.200.000" : success ? "000.100.110" : "800.100.151";
            record["ResultCodeDescription"] = !reported ? "transaction pending" : success ? "Request successfully processed" : "transaction declined";
        }

        private static JObject Registration(Store store, Guid user)
        {
            var hasCard = store.All("PeachUserRegistration").Any(r => Store.GuidOf(r, "PersonId") == user && (bool?)r["RegistrationSuccess"] == true);
            var registration = new JObject
            {
                ["Id"] = Guid.NewGuid().ToString(), ["Status"] = 0, ["Datestamp"] = Store.Now(), ["ChangedBy"] = user.ToString(), ["PersonId"] = user.ToString(),
                ["CheckoutId"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)), ["IsDefault"] = !hasCard, ["ServerCreated"] = true
            };
            return store.Put("PeachUserRegistration", registration);
        }

        internal static void Map(IEndpointRouteBuilder app, Store store)
        {
            app.MapGet("/api/peachPaymentsHelper/registrationToken", (HttpContext context) =>
            {
                lock (store.Gate)
                    return Program.Json(Registration(store, Program.UserId(context)));
            });

            app.MapGet("/api/peachPaymentsHelper/registerSubscription/{day:int}", (HttpContext context, int day) =>
            {
                if (day < 1 || day > 31)
                    return Program.Error(400, "Payment day must be 1 to 31");
                var user = Program.UserId(context);
                var today = DateTime.Today;
                var next = new DateTime(today.Year, today.Month, Math.Min(day, DateTime.DaysInMonth(today.Year, today.Month)));
                if (next < today)
                {
                    var month = today.AddMonths(1);
                    next = new DateTime(month.Year, month.Month, Math.Min(day, DateTime.DaysInMonth(month.Year, month.Month)));
                }
                var days = (next - today).Days;
                var amount = days == 0 ? MonthlyAmount : Math.Round(MonthlyAmount * days / DateTime.DaysInMonth(today.Year, today.Month), 2);
                lock (store.Gate)
                {
                    var registration = Registration(store, user);
                    var subscription = store.Put("SubscriptionPayment", new JObject { ["Status"] = 0, ["Datestamp"] = Store.Now(), ["ChangedBy"] = user.ToString(), ["PersonId"] = user.ToString(), ["DateToRequest"] = next.ToString("o"), ["ServerCreated"] = true });
                    var payment = store.Put("PeachPayment", new JObject
                    {
                        ["Status"] = 0, ["Datestamp"] = Store.Now(), ["ChangedBy"] = user.ToString(), ["Amount"] = amount, ["Currency"] = "ZAR", ["Type"] = "DB",
                        ["CheckOutId"] = registration["CheckoutId"], ["SubscriptionPaymentId"] = subscription["Id"], ["ServerCreated"] = true
                    });
                    if (store.Get("Person", user) is JObject stored)
                    {
                        var person = (JObject)stored.DeepClone();
                        person["SubscriptionPaymentDay"] = day;
                        store.Put("Person", person);
                    }
                    return Program.Json(new JObject { ["Item1"] = registration.DeepClone(), ["Item2"] = payment.DeepClone() });
                }
            });

            app.MapPost("/api/peachPaymentsHelper/regResult", async (HttpContext context) =>
            {
                var report = await Program.Body(context.Request) as JObject ?? new JObject();
                var checkoutId = Store.ValueOf(report, "CheckoutId")?.ToString();
                var user = Program.UserId(context);
                lock (store.Gate)
                {
                    var stored = store.All("PeachUserRegistration").FirstOrDefault(r => (string)r["CheckoutId"] == checkoutId && Store.GuidOf(r, "PersonId") == user);
                    if (stored == null)
                        return Program.Error(404, "Unknown checkout");
                    var registration = (JObject)stored.DeepClone();
                    Result(registration, checkoutId, store);
                    store.Put("PeachUserRegistration", registration);
                    var payment = (JObject)store.All("PeachPayment").FirstOrDefault(p => (string)p["CheckOutId"] == checkoutId)?.DeepClone();
                    if (payment != null)
                    {
                        Result(payment, checkoutId, store);
                        store.Put("PeachPayment", payment);
                    }
                    store.Put("PeachPaymentAudit", new JObject
                    {
                        ["Status"] = 0, ["Datestamp"] = Store.Now(), ["ChangedBy"] = user.ToString(), ["PeachPaymentId"] = payment?["Id"] ?? Guid.Empty.ToString(),
                        ["PeachUserRegistrationId"] = registration["Id"], ["ResultJson"] = report.ToString(Newtonsoft.Json.Formatting.None), ["ResultCode"] = registration["ResultCode"],
                        ["ResultCodeDescription"] = registration["ResultCodeDescription"], ["ResultSuccess"] = registration["RegistrationSuccess"], ["PaymentType"] = payment == null ? "RG" : "DB"
                    });
                    return Program.Json(new JObject { ["Item1"] = registration.DeepClone(), ["Item2"] = payment?.DeepClone() });
                }
            });

            app.MapGet("/api/peachPaymentsHelper/resendInvoice/{id:guid}", (HttpContext context, Guid id) =>
            {
                var user = Program.UserId(context);
                var payment = store.Get("PeachPayment", id);
                if (payment == null || Store.GuidOf(payment, "ChangedBy") != user)
                    return Program.Error(404, "Unknown payment");
                if ((bool?)payment["PaymentSuccess"] != true)
                    return Program.Error(400, "Only a completed payment has an invoice");
                store.SendMail(store.EmailOf(user), "Invoice " + id, $"Payment {payment["TransactionId"]} of {payment["Currency"]} {payment["ProcessedAmount"]} on {payment["Datestamp"]}");
                return Program.Json(true);
            });
        }
    }
}
