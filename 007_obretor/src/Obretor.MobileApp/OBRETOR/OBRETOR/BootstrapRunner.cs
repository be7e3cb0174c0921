/*
 * Runs app startup steps through one shared instance: the constructor fixes the step order, and
 * Initialise awaits each step's Run in turn, so a step starts only after the previous one
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Torretec.Interfaces.Strategy;
using OBRETOR.Bootstrap;

namespace OBRETOR
{
    public class BootstrapRunner
    {
        /// <summary>
        /// Public and mutable, so callers can add, remove or reorder steps before Initialise runs.
        /// </summary>
        public List<IStrategy> Strategies;

        public static BootstrapRunner Instance {
            get {
                return _instance;
            }
        }

        private BootstrapRunner()
        {
            Strategies = new List<IStrategy>()
            {
                new SetupContainer(),
                new SetupDatabase(),
                new RegisterMessages(),
                new SetupIdentityConfiguration(),
                new SetupDatabaseMapping(),
                new SetupCustomUploadSyncActions(),
                new SetupCustomDownloadSyncActions()
            };
        
        }

        public async Task Initialise()
        {
            // If a step throws, the remaining steps are skipped.
            foreach(var s in Strategies)
                await s.Run();
        }

        private static BootstrapRunner _instance = new BootstrapRunner();
    }
}
