// Small working replacement for XNA's Microsoft.Xna.Framework.Storage, which MonoGame does not have.
// The storage device is the user's home folder: each container is a real folder
// ~/SavedGames/AirSuP/<container name>. The asynchronous calls finish at once.

using System;
using System.IO;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        private readonly string wurzel;

        private StorageDevice(string pWurzel)
        {
            wurzel = pWurzel;
        }

        public bool IsConnected
        {
            // Fixed true in this stub; XNA's property reports whether the device is still
            // attached.
            get { return true; }
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile, Environment.SpecialFolderOption.DoNotVerify);
            return Fertig(new StorageDevice(Path.Combine(home, "SavedGames", "AirSuP")), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string ordner = Path.Combine(wurzel, displayName);
            Directory.CreateDirectory(ordner);
            return Fertig(new StorageContainer(ordner), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return ((Task<StorageContainer>)result).Result;
        }

        private static IAsyncResult Fertig<T>(T wert, AsyncCallback callback, object state)
        {
            Task<T> task = new Task<T>(s => wert, state);
            task.RunSynchronously();
            if (callback != null)
            {
                callback(task);
            }
            return task;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        private readonly string ordner;

        internal StorageContainer(string pOrdner)
        {
            ordner = pOrdner;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(ordner, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(ordner, file));
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(ordner, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(ordner, file), fileMode);
        }

        /// <summary>
        /// Empty in this stub, since each file call above already writes the folder directly; in
        /// XNA, disposing the container commits its changes.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
