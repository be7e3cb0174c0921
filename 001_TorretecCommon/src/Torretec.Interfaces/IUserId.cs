/*
 * Anything that carries the GUID of a user.
 */
using System;

namespace Torretec.Interfaces
{
    public interface IUserId
    {
        Guid UserId { get; set; }
    }
}
