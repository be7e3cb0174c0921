/*
 * Writes bytes to a named file and returns the path it was stored under.
 */
using System.Threading.Tasks;

namespace Torretec.Interfaces
{
    public interface IFileProvider
    {
        Task<string> SaveFileToAppFolder(byte[] data, string fileName);
        Task<string> SaveFileToDisk(byte[] data, string fileName);
    }
}
