/*
 * Pairs a type name with the ISyncAction it relates to, for success handling.
 */
using Torretec.Interfaces;
using System;

namespace Torretec.Common.Models
{
    public class SuccessProcessParams : ISuccessProcessParams
    {
        public SuccessProcessParams()
        {
        }

        public string Type { get; set; }
        public ISyncAction SyncAction { get; set; }
    }
}
