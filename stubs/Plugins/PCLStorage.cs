// Stand-in for PCLStorage, which no registry here serves: the app's local storage folder is
// LocalApplicationData, the folder the Android head copies the database into.
using System;
using System.IO;

namespace PCLStorage
{
    public interface IFolder
    {
        string Path { get; }
    }

    public class FileSystem
    {
        private class Folder : IFolder
        {
            public string Path { get; set; }
        }

        public static FileSystem Current { get; } = new FileSystem();

        public IFolder LocalStorage => new Folder { Path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) };
    }

    public static class PortablePath
    {
        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }
    }
}
