// Replacement for the EasyStorage library (not on NuGet), which saved files to an Xbox 360 or
// Windows storage container. Only the members the game calls are here. FolderSaveDevice keeps
// each container as a subfolder of the folder it is given, and each file as a file in it.
using System;
using System.IO;

namespace EasyStorage
{
    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        void SaveAsync(string containerName, string fileName, Action<Stream> saveAction);
        bool FileExists(string containerName, string fileName);
        bool Load(string containerName, string fileName, Action<Stream> loadAction);
    }

    public class FolderSaveDevice : IAsyncSaveDevice
    {
        readonly string root;

        public FolderSaveDevice(string root)
        {
            this.root = root;
        }

        public bool IsReady
        {
            get { return true; }
        }

        string PathOf(string containerName, string fileName)
        {
            return Path.Combine(root, containerName, fileName);
        }

        /// <summary>Writes the file before it returns.</summary>
        public void SaveAsync(string containerName, string fileName, Action<Stream> saveAction)
        {
            Directory.CreateDirectory(Path.Combine(root, containerName));
            using (FileStream stream = File.Create(PathOf(containerName, fileName)))
            {
                saveAction(stream);
            }
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(PathOf(containerName, fileName));
        }

        public bool Load(string containerName, string fileName, Action<Stream> loadAction)
        {
            if (!FileExists(containerName, fileName))
            {
                return false;
            }
            using (FileStream stream = File.OpenRead(PathOf(containerName, fileName)))
            {
                loadAction(stream);
            }
            return true;
        }
    }
}
