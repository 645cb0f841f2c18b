// Stand-in for Steamworks.NET: SteamRemoteStorage (Steam Cloud files), kept in a folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
	/// <summary>
	/// Steam Cloud files of the app, kept under Application.persistentDataPath + "/steam_remote".
	/// The quota, the cloud switches, forgotten files and sync platforms live for the run only.
	/// </summary>
	public static class SteamRemoteStorage
	{
		#region Constants

		/// <summary>
		/// Bytes the app may keep in the cloud.
		/// </summary>
		private const ulong QuotaBytes = 100UL * 1024UL * 1024UL;

		private const string FolderName = "steam_remote";

		#endregion

		#region Fields

		private static bool cloudEnabledForApp = true;
		private static readonly HashSet<string> forgottenFiles = new HashSet<string>(StringComparer.Ordinal);
		private static readonly Dictionary<string, ERemoteStoragePlatform> syncPlatforms = new Dictionary<string, ERemoteStoragePlatform>(StringComparer.Ordinal);

		#endregion

		#region Cloud state

		public static bool IsCloudEnabledForAccount()
		{
			return true;
		}

		public static bool IsCloudEnabledForApp()
		{
			return cloudEnabledForApp;
		}

		public static void SetCloudEnabledForApp(bool pEnabled)
		{
			cloudEnabledForApp = pEnabled;
		}

		public static bool GetQuota(out ulong pTotalBytes, out ulong pAvailableBytes)
		{
			ulong tmpUsed = UsedBytes();
			pTotalBytes = QuotaBytes;
			pAvailableBytes = tmpUsed >= QuotaBytes ? 0UL : QuotaBytes - tmpUsed;
			return true;
		}

		#endregion

		#region Files

		public static bool FileWrite(string pchFile, byte[] pvData, int cubData)
		{
			string tmpPath = PathOf(pchFile);
			if (tmpPath == null || pvData == null || cubData < 0 || cubData > pvData.Length)
			{
				return false;
			}

			ulong tmpTotal;
			ulong tmpAvailable;
			GetQuota(out tmpTotal, out tmpAvailable);
			ulong tmpOldSize = File.Exists(tmpPath) ? (ulong)new FileInfo(tmpPath).Length : 0UL;
			if ((ulong)cubData > tmpAvailable + tmpOldSize)
			{
				return false;
			}

			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(tmpPath));
				using (FileStream tmpStream = new FileStream(tmpPath, FileMode.Create, FileAccess.Write))
				{
					tmpStream.Write(pvData, 0, cubData);
				}
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}

			forgottenFiles.Remove(NameOf(pchFile));
			return true;
		}

		/// <summary>
		/// Reads up to cubDataToRead bytes of the file into pvData; returns the number read (0 when there is no such file).
		/// </summary>
		public static int FileRead(string pchFile, byte[] pvData, int cubDataToRead)
		{
			string tmpPath = PathOf(pchFile);
			if (tmpPath == null || pvData == null || !File.Exists(tmpPath))
			{
				return 0;
			}

			int tmpCount = Math.Min(cubDataToRead, pvData.Length);
			using (FileStream tmpStream = new FileStream(tmpPath, FileMode.Open, FileAccess.Read))
			{
				int tmpRead = 0;
				while (tmpRead < tmpCount)
				{
					int tmpChunk = tmpStream.Read(pvData, tmpRead, tmpCount - tmpRead);
					if (tmpChunk <= 0)
					{
						break;
					}

					tmpRead += tmpChunk;
				}

				return tmpRead;
			}
		}

		public static bool FileExists(string pchFile)
		{
			string tmpPath = PathOf(pchFile);
			return tmpPath != null && File.Exists(tmpPath);
		}

		public static bool FilePersisted(string pchFile)
		{
			return FileExists(pchFile) && !forgottenFiles.Contains(NameOf(pchFile));
		}

		/// <summary>
		/// Takes the file out of the cloud but keeps the local copy.
		/// </summary>
		public static bool FileForget(string pchFile)
		{
			if (!FileExists(pchFile))
			{
				return false;
			}

			forgottenFiles.Add(NameOf(pchFile));
			return true;
		}

		public static bool FileDelete(string pchFile)
		{
			if (!FileExists(pchFile))
			{
				return false;
			}

			File.Delete(PathOf(pchFile));
			forgottenFiles.Remove(NameOf(pchFile));
			syncPlatforms.Remove(NameOf(pchFile));
			return true;
		}

		public static int GetFileSize(string pchFile)
		{
			return FileExists(pchFile) ? (int)new FileInfo(PathOf(pchFile)).Length : 0;
		}

		/// <summary>
		/// Last write time of the file in seconds since 1970 (UTC), 0 when there is no such file.
		/// </summary>
		public static long GetFileTimestamp(string pchFile)
		{
			if (!FileExists(pchFile))
			{
				return 0L;
			}

			return new DateTimeOffset(File.GetLastWriteTimeUtc(PathOf(pchFile))).ToUnixTimeSeconds();
		}

		public static ERemoteStoragePlatform GetSyncPlatforms(string pchFile)
		{
			if (!FileExists(pchFile))
			{
				return ERemoteStoragePlatform.k_ERemoteStoragePlatformNone;
			}

			ERemoteStoragePlatform tmpPlatforms;
			return syncPlatforms.TryGetValue(NameOf(pchFile), out tmpPlatforms) ? tmpPlatforms : ERemoteStoragePlatform.k_ERemoteStoragePlatformAll;
		}

		public static bool SetSyncPlatforms(string pchFile, ERemoteStoragePlatform eRemoteStoragePlatform)
		{
			if (!FileExists(pchFile))
			{
				return false;
			}

			syncPlatforms[NameOf(pchFile)] = eRemoteStoragePlatform;
			return true;
		}

		public static int GetFileCount()
		{
			return ListFiles().Count;
		}

		/// <summary>
		/// Name and size of the file at iFile in name order; null and size 0 when the index is out of range.
		/// </summary>
		public static string GetFileNameAndSize(int iFile, out int pnFileSizeInBytes)
		{
			List<string> tmpFiles = ListFiles();
			if (iFile < 0 || iFile >= tmpFiles.Count)
			{
				pnFileSizeInBytes = 0;
				return null;
			}

			pnFileSizeInBytes = GetFileSize(tmpFiles[iFile]);
			return tmpFiles[iFile];
		}

		#endregion

		#region Private methods

		private static string Folder
		{
			get { return Path.Combine(Application.persistentDataPath, FolderName); }
		}

		/// <summary>
		/// Cloud names are relative paths with '/' separators; anything leaving the folder is refused.
		/// </summary>
		private static string NameOf(string pchFile)
		{
			return pchFile == null ? null : pchFile.Replace('\\', '/');
		}

		private static string PathOf(string pchFile)
		{
			string tmpName = NameOf(pchFile);
			if (string.IsNullOrEmpty(tmpName) || tmpName.StartsWith("/", StringComparison.Ordinal) || Path.IsPathRooted(tmpName))
			{
				return null;
			}

			string tmpFolder = Path.GetFullPath(Folder);
			string tmpPath = Path.GetFullPath(Path.Combine(tmpFolder, tmpName.Replace('/', Path.DirectorySeparatorChar)));
			if (!tmpPath.StartsWith(tmpFolder + Path.DirectorySeparatorChar, StringComparison.Ordinal))
			{
				return null;
			}

			return tmpPath;
		}

		private static List<string> ListFiles()
		{
			List<string> tmpFiles = new List<string>();
			string tmpFolder = Path.GetFullPath(Folder);
			if (Directory.Exists(tmpFolder))
			{
				foreach (string tmpPath in Directory.GetFiles(tmpFolder, "*", SearchOption.AllDirectories))
				{
					tmpFiles.Add(Path.GetRelativePath(tmpFolder, tmpPath).Replace(Path.DirectorySeparatorChar, '/'));
				}
			}

			tmpFiles.Sort(StringComparer.Ordinal);
			return tmpFiles;
		}

		private static ulong UsedBytes()
		{
			ulong tmpUsed = 0UL;
			foreach (string tmpName in ListFiles())
			{
				tmpUsed += (ulong)GetFileSize(tmpName);
			}

			return tmpUsed;
		}

		#endregion
	}
}
