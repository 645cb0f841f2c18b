/*
 * Wraps one named Steam cloud file and forwards each operation to the matching SteamRemoteStorage
 * call with the stored name. Every member except name first runs CheckDisposed against the owning
 * CRemoteStorage. ReadAllBytes and WriteAllBytes are built on size, Read and Write, so they get
 * the same count and disposed checks.
 */
using System;
using SolvoTix;
using Steamworks;

namespace ZombieKiller
{
	/// <summary>
	/// One file of the Steam cloud, read and written through SteamRemoteStorage.
	/// </summary>
	/// <see cref="IRemoteFile"/>
	public class CRemoteFile : IRemoteFile
	{
		#region Private members

		/// <summary>
		/// Only its isDisposed flag is read, and only by CheckDisposed.
		/// </summary>
		private readonly CRemoteStorage storage;
		private readonly string fileName;

		#endregion Private members

		#region Constructor

		internal CRemoteFile(CRemoteStorage pStorage, string pName)
		{
			this.storage = pStorage;
			this.fileName = pName;
		}

		#endregion Constructor

		#region Properties

		public bool exists
		{
			get
			{
				this.CheckDisposed();
				return SteamRemoteStorage.FileExists(this.fileName);
			}
		}

		public bool isPersisted
		{
			get
			{
				this.CheckDisposed();
				return SteamRemoteStorage.FilePersisted(this.fileName);
			}
		}

		public string name
		{
			// Has no disposed check, so the name can still be read after the storage is disposed.
			get { return this.fileName; }
		}

		public int size
		{
			get
			{
				this.CheckDisposed();
				return SteamRemoteStorage.GetFileSize(this.fileName);
			}
		}

		public ERemoteStoragePlatform syncPlatforms
		{
			get
			{
				this.CheckDisposed();
				return SteamRemoteStorage.GetSyncPlatforms(this.fileName);
			}
			set
			{
				this.CheckDisposed();
				SteamRemoteStorage.SetSyncPlatforms(this.fileName, value);
			}
		}

		/// <summary>
		/// Steam keeps the time of the last write in Unix seconds (UTC).
		/// </summary>
		public DateTime timestamp
		{
			get
			{
				this.CheckDisposed();
				return DateTimeOffset.FromUnixTimeSeconds(SteamRemoteStorage.GetFileTimestamp(this.fileName)).UtcDateTime;
			}
		}

		#endregion Properties

		#region Public methods

		public bool Delete()
		{
			this.CheckDisposed();
			return SteamRemoteStorage.FileDelete(this.fileName);
		}

		public bool Forget()
		{
			this.CheckDisposed();
			return SteamRemoteStorage.FileForget(this.fileName);
		}

		public byte[] ReadAllBytes()
		{
			// The buffer is sized from the current file size and then cut down to the number of
			// bytes actually read; a negative result gives an empty array. Example: size 100 with
			// 60 bytes read returns an array of 60.
			byte[] tmpBytes = new byte[this.size];
			int tmpRead = this.Read(tmpBytes, tmpBytes.Length);
			if (tmpRead != tmpBytes.Length)
			{
				Array.Resize(ref tmpBytes, Math.Max(0, tmpRead));
			}
			return tmpBytes;
		}

		public int Read(byte[] pBuffer, int pCount)
		{
			// The count is checked before the disposed check, so a count that is too large throws
			// even after disposal; a null buffer fails here when Length is read.
			if (pCount > pBuffer.Length)
			{
				throw new ArgumentOutOfRangeException("pCount", "Number of bytes to read must be less than equal to buffer length.");
			}
			this.CheckDisposed();
			return SteamRemoteStorage.FileRead(this.fileName, pBuffer, pCount);
		}

		public bool Write(byte[] pBuffer, int pCount)
		{
			// Same check as Read: the count may not exceed the buffer length.
			if (pCount > pBuffer.Length)
			{
				throw new ArgumentOutOfRangeException("pCount", "Number of bytes to write must be less than equal to buffer length.");
			}
			this.CheckDisposed();
			return SteamRemoteStorage.FileWrite(this.fileName, pBuffer, pCount);
		}

		public bool WriteAllBytes(byte[] pBuffer)
		{
			// Writes the whole buffer.
			return this.Write(pBuffer, pBuffer.Length);
		}

		#endregion Public methods

		#region Private methods

		private void CheckDisposed()
		{
			// Only logs an error, so the caller's Steam call still runs afterwards.
			if (this.storage.isDisposed)
			{
				CDebug.LogError("Instance is no longer valid.");
			}
		}

		#endregion Private methods
	}
}
