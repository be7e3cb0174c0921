/*
 * Platform services for shared code: closing the app, resolving stored file paths, reading file
 * bytes and picking several gallery photos.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Torretec.Interfaces
{
    public interface IMobileHelper
    {
        void TerminateApp();
        string GetCorrectPathForFile(string path);
        byte[] GetBlob(string path);
        Task<List<MediaFile>> OpenGalleryMultiplePhotos(PickMediaOptions options);
    }
}
