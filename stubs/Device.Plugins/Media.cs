// Stand-in for Plugin.Media: camera and gallery; each photo or video is the file the person picks, which the driver queues.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Full,
        Medium,
        MaxWidthHeight
    }

    public enum VideoQuality
    {
        Medium,
        High
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;

        public int CompressionQuality { get; set; } = 100;

        public int? MaxWidthHeight { get; set; }

        public bool SaveMetaData { get; set; } = true;
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }

        public bool SaveToAlbum { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
        public VideoQuality Quality { get; set; } = VideoQuality.High;

        public TimeSpan DesiredLength { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public void Dispose()
        {
        }
    }
}

namespace Plugin.Media
{
    public class MediaImplementation
    {
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(Store(options, "Pictures", "IMG", ".jpg"));
        }

        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options)
        {
            return Task.FromResult(Store(options, "Movies", "VID", ".mp4"));
        }

        /// <summary>
        /// Options are ignored here; the plugin resizes and compresses the picked photo to them.
        /// </summary>
        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            if (!CrossMedia.Files.TryDequeue(out var picked))
            {
                return Task.FromResult<MediaFile>(null);
            }
            var folder = Path.Combine(FileSystem.AppDataDirectory, "Pictures", "temp");
            return Task.FromResult(Copy(picked, folder, Path.GetFileNameWithoutExtension(picked), Path.GetExtension(picked)));
        }

        /// <summary>
        /// The queued file is copied unchanged: size, compression, metadata, album and video
        /// quality options are ignored here, whereas the plugin opens the camera and applies them.
        /// </summary>
        private static MediaFile Store(StoreCameraMediaOptions options, string kind, string prefix, string defaultExtension)
        {
            if (!CrossMedia.Files.TryDequeue(out var picked))
            {
                return null;
            }
            var name = string.IsNullOrEmpty(options.Name) ? prefix + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") : options.Name;
            var extension = Path.GetExtension(name);
            if (extension.Length == 0)
            {
                extension = defaultExtension;
            }
            var folder = Path.Combine(FileSystem.AppDataDirectory, kind, options.Directory ?? "");
            return Copy(picked, folder, Path.GetFileNameWithoutExtension(name), extension);
        }

        private static MediaFile Copy(string source, string folder, string name, string extension)
        {
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name + extension);
            for (var i = 1; File.Exists(path); i++)
            {
                path = Path.Combine(folder, name + "_" + i + extension);
            }
            File.Copy(source, path);
            return new MediaFile(path);
        }
    }

    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();

        // Driver: the files the person picks or shoots, in order; each take or pick uses one, and none queued is a cancel (null).
        public static readonly ConcurrentQueue<string> Files = new ConcurrentQueue<string>();
    }
}
