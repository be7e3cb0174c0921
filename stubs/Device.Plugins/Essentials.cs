// Stand-in for Xamarin.Essentials: app info, the app data folder, clipboard, share sheet, phone dialer and experimental features, on a phone that is this process.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        // Driver may set it; by default the version of the program that runs.
        public static string VersionString { get; set; } = (Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(1, 0, 0)).ToString(3);

        // Android's version code. Driver may set it; by default "1", a new Android app's version code.
        public static string BuildString { get; set; } = "1";
    }

    public static class FileSystem
    {
        public const string AppDataVariable = "OBRETOR_APP_DATA";

        private static readonly object _lock = new object();
        private static string _appDataDirectory;

        // Driver may set it (or the OBRETOR_APP_DATA variable); by default a folder of this process under the temp folder.
        public static string AppDataDirectory
        {
            get
            {
                lock (_lock)
                {
                    if (_appDataDirectory == null)
                    {
                        var fromEnvironment = Environment.GetEnvironmentVariable(AppDataVariable);
                        _appDataDirectory = string.IsNullOrEmpty(fromEnvironment)
                            ? Path.Combine(Path.GetTempPath(), "obretor-appdata-" + Environment.ProcessId)
                            : fromEnvironment;
                    }
                    Directory.CreateDirectory(_appDataDirectory);
                    return _appDataDirectory;
                }
            }
            set
            {
                lock (_lock)
                {
                    _appDataDirectory = value;
                }
            }
        }
    }

    public static class Clipboard
    {
        private static volatile string _text;

        public static Task SetTextAsync(string text)
        {
            _text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync()
        {
            return Task.FromResult(_text);
        }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }
    }

    public class ShareFile
    {
        public ShareFile(string fullPath)
        {
            FullPath = fullPath ?? throw new ArgumentNullException(nameof(fullPath));
        }

        public string FullPath { get; }
    }

    public class ShareMultipleFilesRequest
    {
        public string Title { get; set; }

        public System.Collections.Generic.List<ShareFile> Files { get; set; } = new System.Collections.Generic.List<ShareFile>();
    }

    public static class Share
    {
        // Recorded: each share sheet the app opened.
        public static readonly ConcurrentQueue<ShareTextRequest> Requests = new ConcurrentQueue<ShareTextRequest>();

        // Recorded: each share sheet opened with files (every file exists when shared).
        public static readonly ConcurrentQueue<ShareMultipleFilesRequest> FileRequests = new ConcurrentQueue<ShareMultipleFilesRequest>();

        public static Task RequestAsync(ShareMultipleFilesRequest request)
        {
            if (request?.Files == null || request.Files.Count == 0)
            {
                throw new ArgumentException("No files to share.", nameof(request));
            }
            foreach (var file in request.Files)
            {
                if (!File.Exists(file.FullPath))
                {
                    throw new FileNotFoundException("The file to share does not exist.", file.FullPath);
                }
            }
            FileRequests.Enqueue(request);
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            Requests.Enqueue(request);
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        // Recorded: each number the dialer was opened with.
        public static readonly ConcurrentQueue<string> Opened = new ConcurrentQueue<string>();

        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }
            Opened.Enqueue(number);
        }
    }

    public static class ExperimentalFeatures
    {
        public static void Enable(params string[] featureNames)
        {
            // Every feature the stand-in has is on.
        }
    }
}

namespace Xamarin.Essentials
{
    // The app's preferences, kept in a file in the app data folder so that they outlive a restart.
    public static class Preferences
    {
        private static readonly object _lock = new object();

        private static string FilePath => System.IO.Path.Combine(FileSystem.AppDataDirectory, "preferences.json");

        public static string Get(string key, string defaultValue)
        {
            lock (_lock)
            {
                return Load().TryGetValue(key, out var value) ? value : defaultValue;
            }
        }

        public static void Set(string key, string value)
        {
            lock (_lock)
            {
                var values = Load();
                values[key] = value;
                Save(values);
            }
        }

        public static void Remove(string key)
        {
            lock (_lock)
            {
                var values = Load();
                values.Remove(key);
                Save(values);
            }
        }

        private static System.Collections.Generic.Dictionary<string, string> Load()
        {
            return System.IO.File.Exists(FilePath)
                ? System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, string>>(System.IO.File.ReadAllText(FilePath))
                : new System.Collections.Generic.Dictionary<string, string>();
        }

        private static void Save(System.Collections.Generic.Dictionary<string, string> values)
        {
            System.IO.File.WriteAllText(FilePath, System.Text.Json.JsonSerializer.Serialize(values));
        }
    }
}
