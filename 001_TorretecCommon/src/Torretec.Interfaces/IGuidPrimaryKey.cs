/*
 * Anything whose primary key is a settable GUID Id.
 */
using System;

namespace Torretec.Interfaces
{
    public interface IGuidPrimaryKey
    {
        Guid Id { get; set; }
    }
}
