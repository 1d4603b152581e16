// Working replacement for Microsoft.Xna.Framework.Storage, which MonoGame lacks and no package
// serves. A PC has one device and no selector to show: the device is the folder SavedGames under
// the user's local application data, a container is a folder of its name in it, made when it is
// opened, and its files are real files. The callbacks are called at once with completed results.
using System;
using System.IO;
using System.Threading;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private readonly string folder;

        private StorageDevice(string folder)
        {
            this.folder = folder;
        }

        public bool IsConnected
        {
            get { return Directory.Exists(folder); }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SavedGames");
            Directory.CreateDirectory(folder);
            return Completed.Call(new StorageDevice(folder), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((Completed)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            return Completed.Call(new StorageContainer(Path.Combine(folder, displayName)), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((Completed)result).Value;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        public string[] GetFileNames(string searchPattern)
        {
            string[] files = Directory.GetFiles(folder, searchPattern);
            for (int i = 0; i < files.Length; i++)
                files[i] = Path.GetFileName(files[i]);
            return files;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// An operation that finished when it began: its wait handle is already set.
    /// </summary>
    internal sealed class Completed : IAsyncResult
    {
        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get; private set; }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get { return true; } }

        public static IAsyncResult Call(object value, AsyncCallback callback, object state)
        {
            Completed result = new Completed { Value = value, AsyncState = state, AsyncWaitHandle = new ManualResetEvent(true) };
            if (callback != null)
                callback(result);
            return result;
        }
    }
}
