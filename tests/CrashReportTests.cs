/*
 * Checks that an exception thrown in an Android callback and an unobserved faulted task each show
 * up on the server as a failed API call, matched by its Result text. The list is read under
 * Store.Gate because the server adds to it from another thread.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using Xunit;

namespace OBRETOR.Tests
{
    public class CrashReportTests
    {
        [Fact]
        public void UnhandledAndUnobservedExceptionsReachTheServer()
        {
            using (var app = new AppHarness())
            {
                Func<string, bool> reported = result => { lock (app.Store.Gate) return app.Store.FailedApiCalls.Any(c => (string)c["Result"] == result); };
                AndroidEnvironment.Dispatch(() => throw new InvalidOperationException("crash in a callback"));
                AppHarness.WaitUntil(() => reported("UnhandledExceptionRaiser log"));

                Fault();
                AppHarness.WaitUntil(() =>
                {
                    // A collection and finalizer run on each poll is what lets the runtime notice
                    // the faulted task that nobody observed.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    return reported("UnobservedTaskException log");
                });
            }
        }

        static void Fault()
        {
            // The continuation ignores its antecedent, so the fault is never observed; waiting on
            // the continuation ensures the task has faulted before Fault returns.
            Task.Run(() => throw new InvalidOperationException("nobody awaits this")).ContinueWith(_ => { }).Wait();
        }
    }
}
