/*
 * Tracks sync progress as two tallies keyed by Guid, one for totals and one for completed actions.
 * Each read sums them into counts and a whole-number percentage, and a null dictionary counts as
 * zero.
 */
using Torretec.Common.Sync;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torretec.Common.Models
{
    public class SyncActionProgress
    {
        public Dictionary<Guid, int> TotalSyncActions
        {
            get;
            set;
        } = new Dictionary<Guid, int>();

        public Dictionary<Guid, int> CompleteSyncActions
        {
            get;
            set;
        } = new Dictionary<Guid, int>();

        public int CurrentCount
        {
            get
            {
                var kv = CompleteSyncActions;
                if (kv == null)
                    return 0;
                else
                    return kv.ToList().Sum(o => o.Value);
            }
        }
        public int TotalCount
        {
            get
            {
                var kv = TotalSyncActions;
                if (kv == null)
                    return 0;
                else
                    return kv.ToList().Sum(o => o.Value);
            }
        }

        /// <summary>
        /// Integer division truncates: 3 of 8 complete gives 300 / 8 = 37. An empty total yields 0
        /// instead of dividing by zero.
        /// </summary>
        public int Perc => TotalCount == 0 ? 0 : CurrentCount * 100 / TotalCount;

        public bool SyncInProgress { get; set; }

        public String Type { get; set; }



    }
}
