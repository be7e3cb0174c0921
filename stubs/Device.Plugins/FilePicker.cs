// Stand-in for Plugin.FilePicker: the document picker; the file is the one the person picks, which the driver queues.
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public FileData(string filePath, string fileName)
        {
            FilePath = filePath;
            FileName = fileName;
        }

        public string FilePath { get; }

        public string FileName { get; }
    }
}

namespace Plugin.FilePicker
{
    public class FilePickerImplementation
    {
        public Task<FileData> PickFile(string[] allowedTypes = null)
        {
            if (!CrossFilePicker.Files.TryDequeue(out var picked))
            {
                return Task.FromResult<FileData>(null);
            }
            return Task.FromResult(new FileData(Path.GetFullPath(picked), Path.GetFileName(picked)));
        }
    }

    public static class CrossFilePicker
    {
        public static FilePickerImplementation Current { get; } = new FilePickerImplementation();

        // Driver: the files the person picks, in order; none queued is a cancel (null).
        public static readonly ConcurrentQueue<string> Files = new ConcurrentQueue<string>();
    }
}
