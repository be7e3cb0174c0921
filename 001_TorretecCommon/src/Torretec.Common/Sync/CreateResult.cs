/*
 * Carries the Guid identifier that a create operation returns.
 */
using System;

namespace Torretec.Common.Sync
{
    public class CreateResult
    {
        public Guid Id { get; set; }
    }
}
