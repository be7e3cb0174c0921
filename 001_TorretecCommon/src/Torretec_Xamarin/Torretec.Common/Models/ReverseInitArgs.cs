/*
 * Event arguments that carry one untyped result object back to the handler.
 */
using System;

namespace Torretec.Common.Models
{
    public class ReverseInitArgs : EventArgs
    {
        public Object ReturnedData { get; set; }
    }
}
