/*
 * Wraps Steamworks' SteamRemoteStorage behind IRemoteStorage: cloud-enabled flags, quota, and
 * listing or looking up files as CRemoteFile objects bound to this instance. CreateInstance keeps
 * one current instance in a static field under a lock and disposes the previous one before
 * returning a new one. Disposing only sets a flag. Later calls go through CheckDisposed, which
 * logs an error and still lets the Steam call run.
 */
using SolvoTix;
using Steamworks;
using System;
using System.Collections.Generic;

namespace ZombieKiller
{
    /// <see cref="IRemoteStorage"/>
    public class CRemoteStorage : IRemoteStorage, IDisposable
    {
        /// <summary>
        /// Obtain instance through CreateInstance and use the 'using' keyword to guarantee disposal when work with it is done.
        /// </summary>
        /// <param name="appID">Steam application ID</param>
        internal CRemoteStorage(uint appID)
        {
        }

        /// <summary>
        /// Dispose sets this once and nothing clears it; CheckDisposed is its only reader here.
        /// </summary>
        internal bool isDisposed { get; private set; }

        #region Public methods

        public bool isCloudEnabledForAccount
        {
            // This getter runs no disposal check, unlike the other Steam-backed members.
            get { return SteamRemoteStorage.IsCloudEnabledForAccount(); }
        }

        public bool isCloudEnabledForApp
        {
            get
            {
                CheckDisposed();
                return SteamRemoteStorage.IsCloudEnabledForApp();
            }
            set
            {
                CheckDisposed();
                SteamRemoteStorage.SetCloudEnabledForApp(value);
            }
        }

        public List<IRemoteFile> GetFiles()
        {
            CheckDisposed();
            List<IRemoteFile> files = new List<IRemoteFile>();
            // The count is read once before the loop. The size from GetFileNameAndSize is
            // discarded, and names keep Steam's casing, whereas GetFile lowercases its argument.
            for (int count = SteamRemoteStorage.GetFileCount(), index = 0; index < count; ++index)
            {
                int fileSize;
                string name = SteamRemoteStorage.GetFileNameAndSize(index, out fileSize);
                CRemoteFile file = new CRemoteFile(this, name);
                files.Add(file);
            }

            return files;
        }

        public bool GetQuota(out ulong totalBytes, out ulong availableBytes)
        {
            CheckDisposed();
            return SteamRemoteStorage.GetQuota(out totalBytes, out availableBytes);
        }

        /// <summary>
        /// Repeat calls do nothing, and no Steam resource is released here; only the flag changes.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                isDisposed = true;
            }
        }

        #endregion Public methods

        #region Instance methods

        public IRemoteFile GetFile(string name)
        {
            CheckDisposed();
            // The name is lowercased with the invariant culture, so "Save.DAT" and "save.dat"
            // yield files with the same name. A null name throws a NullReferenceException.
            return new CRemoteFile(this, name.ToLowerInvariant());
        }

        public static CRemoteStorage CreateInstance(uint appID)
        {
            // The lock makes dispose-and-replace atomic across threads. Callers still holding the
            // old instance keep a disposed object whose calls log errors.
            lock (sync)
            {
                if (instance != null)
                {
                    instance.Dispose();
                    instance = null;
                }
                CRemoteStorage throwAway = new CRemoteStorage(appID);
                instance = throwAway;
                return throwAway;
            }
        }

        #endregion Instance methods

        #region Private methods

        private void CheckDisposed()
        {
            // Logs instead of throwing, so a caller using a disposed instance goes on to the Steam
            // call.
            if (isDisposed)
            {
                CDebug.LogError("Instance is no longer valid.");
            }
        }

        #endregion Private methods

        #region Private members

        /// <summary>
        /// Both fields are static, so one lock and one current instance are shared by the whole
        /// process.
        /// </summary>
        private static object sync = new object();
        private static CRemoteStorage instance;

        #endregion Private members
    }
}
