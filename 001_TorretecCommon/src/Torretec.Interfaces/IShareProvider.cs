/*
 * Shares a list of file paths with a message through the platform.
 */
using System.Collections.Generic;

namespace Torretec.Interfaces
{
    public interface IShareProvider
    {
        void ShareFiles(List<string> files, string message);
    }
}
