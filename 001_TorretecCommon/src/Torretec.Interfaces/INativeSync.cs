/*
 * Lets shared code ask the platform to run a data sync.
 */
namespace Torretec.Interfaces
{
    public interface INativeSync
    {
        void DoDataSync();
    }
}
