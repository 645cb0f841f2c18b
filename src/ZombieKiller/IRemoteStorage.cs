/*
 * Contract for cloud storage: account and app switches, file lookup by name or as a full list, and
 * quota returned through out parameters.
 */
using System.Collections.Generic;

namespace ZombieKiller
{
    public interface IRemoteStorage
    {
        bool isCloudEnabledForAccount { get; }

        bool isCloudEnabledForApp { get; set; }

        IRemoteFile GetFile(string name);

        List<IRemoteFile> GetFiles();

        bool GetQuota(out ulong totalBytes, out ulong availableBytes);
    }
}
