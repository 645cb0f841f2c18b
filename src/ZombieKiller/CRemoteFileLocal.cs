/*
 * Implements IRemoteFile over one local disk file given as a FileInfo, so code written against the
 * remote-storage interface can use files on disk. The name is the path string passed in, and
 * exists and isPersisted both report FileInfo.Exists. Size and timestamp come from the file's
 * length and last write time. Each read or write opens and closes its own FileStream. Delete and
 * Write turn any exception into false, Forget and setting syncPlatforms throw
 * NotSupportedException, and the reported platform is always Windows.
 */
using SolvoTix;
using Steamworks;
using System;
using System.IO;

namespace ZombieKiller
{
    /// <see cref="IRemoteFile"/>
    public class CRemoteFileLocal : IRemoteFile
    {
        private string pathToFile;
        private FileInfo fileInfo;

        /// <summary>
        /// The path and the FileInfo are stored separately, and nothing here checks that they refer
        /// to the same file.
        /// </summary>
        internal CRemoteFileLocal(string path, FileInfo pFileInfo)
        {
            pathToFile = path;
            fileInfo = pFileInfo;
        }

        public bool Delete()
        {
            try
            {
                fileInfo.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool exists
        {
            get { return fileInfo.Exists; }
        }

        public bool Forget()
        {
            throw new NotSupportedException();
        }

        public bool isPersisted
        {
            get { return exists; }
        }

        public string name
        {
            get { return pathToFile; }
        }

        /// <summary>
        /// Reads from the start of the file into buffer at index 0. The return value is what one
        /// FileStream.Read call delivered, which can be fewer than count.
        /// </summary>
        public int Read(byte[] buffer, int count)
        {
            if (count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("count", "Number of bytes to read must be less than equal to buffer length.");
            }
            using (FileStream fileStream = fileInfo.OpenRead())
            {
                return fileStream.Read(buffer, 0, count);
            }
        }

        public byte[] ReadAllBytes()
        {
            // The array is sized from the current file length and filled by a single Read from
            // offset 0.
            byte[] bytes = new byte[size];
            Read(bytes, bytes.Length);
            return bytes;
        }

        public int size
        {
            // The long length is cast to int, so lengths above int.MaxValue do not fit.
            get { return (int)fileInfo.Length; }
        }

        public ERemoteStoragePlatform syncPlatforms
        {
            get { return ERemoteStoragePlatform.k_ERemoteStoragePlatformWindows; }
            set { throw new NotSupportedException(); }
        }

        public System.DateTime timestamp
        {
            get { return fileInfo.LastWriteTime; }
        }

        public bool Write(byte[] buffer, int count)
        {
            try
            {
                // FileInfo.Create creates or truncates the file, so the write replaces all earlier
                // contents with the first count bytes of buffer.
                using (FileStream fileStream = fileInfo.Create())
                {
                    fileStream.Write(buffer, 0, count);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool WriteAllBytes(byte[] buffer)
        {
            return Write(buffer, buffer.Length);
        }
    }
}
