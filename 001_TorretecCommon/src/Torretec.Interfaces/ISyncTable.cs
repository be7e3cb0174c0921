/*
 * A GUID-keyed record that also flags whether the server created it.
 */
namespace Torretec.Interfaces
{
    public interface ISyncTable : IGuidPrimaryKey
    {
        bool ServerCreated { get; set; }
    }
}
