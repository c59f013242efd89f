// Replaces the framework's file helpers (not in the repo) with System.IO.
using System.IO;

namespace Braroro.Elvovia.Libs.IO
{
    public enum WriteMode
    {
        Overwrite,
        Append,
    }

    public interface IFileHelper
    {
        /// <summary>Appends the content, creating the file and its folder when missing.</summary>
        void WriteToFile(string path, string content);

        void WriteToFile(string path, WriteMode mode, string content);

        string GetFileName(string path);

        string GetDirectoryName(string path);
    }

    public class FileHelper : IFileHelper
    {
        public void WriteToFile(string path, string content) => WriteToFile(path, WriteMode.Append, content);

        public void WriteToFile(string path, WriteMode mode, string content)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(directory);
            if (mode == WriteMode.Append)
            {
                File.AppendAllText(path, content);
            }
            else
            {
                File.WriteAllText(path, content);
            }
        }

        public string GetFileName(string path) => Path.GetFileName(path);

        public string GetDirectoryName(string path) => Path.GetDirectoryName(Path.GetFullPath(path));
    }

    /// <summary>Watches a folder for changes of the files that match a filter.</summary>
    public interface IFileSystemWatcher
    {
        string Filter { get; set; }

        string Path { get; set; }

        bool EnableRaisingEvents { get; set; }

        event FileSystemEventHandler Changed;

        event FileSystemEventHandler Deleted;
    }

    public class FileSystemWatcherAdapter : FileSystemWatcher, IFileSystemWatcher
    {
    }
}
