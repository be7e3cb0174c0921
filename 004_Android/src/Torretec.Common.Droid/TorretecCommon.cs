/*
 * Init must run before shared code resolves these services: it registers one instance each of the
 * helper, file, share and keyboard services in FreshTinyIoC's current container.
 * FileProvider.SaveFileToAppFolder returns paths relative to the app data folder, and
 * MobileHelper.GetCorrectPathForFile joins them back onto it, so the two must keep using the same
 * folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using FreshTinyIoC;
using Plugin.CurrentActivity;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Torretec.Interfaces;
using Xamarin.Essentials;

namespace Torretec.Common.Droid
{
    // The company's Android set-up: registers the platform services that the shared code resolves.
    public static class TorretecCommon
    {
        // appSecret: the app's monitoring key (empty: none); appName: the folder under the app data folder that holds the app's files.
        public static void Init(string appSecret, Activity activity, string appName)
        {
            var container = FreshTinyIoCContainer.Current;
            container.Register<IMobileHelper>(new MobileHelper(activity));
            container.Register<IFileProvider>(new FileProvider(appName));
            container.Register<IShareProvider>(new ShareProvider());
            container.Register<IKeyboardActions>(new KeyboardActions());
        }

        class MobileHelper : IMobileHelper
        {
            readonly Activity _activity;

            public MobileHelper(Activity activity)
            {
                _activity = activity;
            }

            /// <summary>
            /// Finishes the activity that is current at call time, or else the one given to Init;
            /// with neither, nothing happens.
            /// </summary>
            public void TerminateApp()
            {
                (CrossCurrentActivity.Current.Activity ?? _activity)?.Finish();
            }

            // Stored paths are relative to the app data folder (FileProvider) or full (camera and gallery files).
            public string GetCorrectPathForFile(string path)
            {
                // Empty, rooted or URI-like paths come back unchanged; "app/photo.jpg" becomes
                // AppDataDirectory/app/photo.jpg.
                if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path) || path.Contains("://"))
                    return path;
                return Path.Combine(FileSystem.AppDataDirectory, path);
            }

            public byte[] GetBlob(string path)
            {
                // Resolves a relative path first, then reads the whole file into memory; a missing
                // file throws.
                return File.ReadAllBytes(GetCorrectPathForFile(path));
            }

            public async Task<List<MediaFile>> OpenGalleryMultiplePhotos(PickMediaOptions options)
            {
                var picked = new List<MediaFile>();
                // Opens the picker again after each pick until it returns null, as on cancel, so
                // the photos are chosen one at a time.
                for (var file = await CrossMedia.Current.PickPhotoAsync(options); file != null; file = await CrossMedia.Current.PickPhotoAsync(options))
                    picked.Add(file);
                // An empty selection gives null, not an empty list, so callers must check for
                // null.
                return picked.Count == 0 ? null : picked;
            }
        }

        class FileProvider : IFileProvider
        {
            readonly string _appName;

            public FileProvider(string appName)
            {
                _appName = appName;
            }

            public Task<string> SaveFileToAppFolder(byte[] data, string fileName)
            {
                // Returns the relative form appName/fileName, which GetCorrectPathForFile turns
                // back into the full path it was written to.
                var stored = Path.Combine(_appName, fileName);
                Write(Path.Combine(FileSystem.AppDataDirectory, stored), data);
                return Task.FromResult(stored);
            }

            public Task<string> SaveFileToDisk(byte[] data, string fileName)
            {
                // Unlike SaveFileToAppFolder, this returns the full path, under
                // Public/Pictures/appName inside the app data folder.
                var path = Path.Combine(FileSystem.AppDataDirectory, "Public", "Pictures", _appName, fileName);
                Write(path, data);
                return Task.FromResult(path);
            }

            static void Write(string path, byte[] data)
            {
                // Missing folders are created first; an existing file is overwritten.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
            }
        }

        class ShareProvider : IShareProvider
        {
            public void ShareFiles(List<string> files, string message)
            {
                // A null or empty list shares nothing.
                if (files == null || files.Count == 0)
                    return;
                // The share task isn't awaited, so this returns as soon as the request starts.
                Share.RequestAsync(new ShareMultipleFilesRequest { Title = message, Files = files.Select(f => new ShareFile(f)).ToList() });
            }
        }

        class KeyboardActions : IKeyboardActions
        {
            // No soft keyboard is shown here, so there is none to hide.
            public void HideKeyboard()
            {
            }
        }
    }
}
