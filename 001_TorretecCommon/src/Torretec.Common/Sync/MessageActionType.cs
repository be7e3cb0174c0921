/*
 * Sync actions stored in a byte; zero, the default, means Update.
 */
namespace Torretec.Common.Sync
{
    public enum MessageActionType : byte
    {
        Update = 0,
        Create = 1,
        Delete = 2
    }
}
