/*
 * Contract for one named cloud-stored file: metadata properties, whole-buffer and counted reads
 * and writes, and delete or forget. Each operation reports success as a bool or a count.
 */
using System;
using Steamworks;

namespace ZombieKiller
{
    public interface IRemoteFile
    {
        bool exists { get; }

        bool isPersisted { get; }

        string name { get; }

        int size { get; }

        ERemoteStoragePlatform syncPlatforms { get; set; }

        DateTime timestamp { get; }

        bool Delete();

        bool Forget();

        byte[] ReadAllBytes();

        int Read(byte[] pBuffer, int pCount);

        bool Write(byte[] pBuffer, int pCount);

        bool WriteAllBytes(byte[] pBuffer);
    }
}
