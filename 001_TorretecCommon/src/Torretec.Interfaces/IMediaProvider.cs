/*
 * Takes or picks a photo, or records a video, through the Media plugin, with or without options.
 * Each result is a MediaFile.
 */
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Torretec.Interfaces
{
    public interface IMediaProvider
    {
        Task<MediaFile> TakePhoto();
        Task<MediaFile> TakePhoto(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhoto();
        Task<MediaFile> PickPhoto(PickMediaOptions options);
        Task<MediaFile> TakeVideo();
    }
}
