// Stand-in for Steamworks.NET: the id structs (CSteamID, CGameID, PublishedFileId_t), each one 64-bit value.
using System;

namespace Steamworks
{
	/// <summary>
	/// A Steam user id: 8 bytes and no references, so it fits the native callback records.
	/// </summary>
	[Serializable]
	public struct CSteamID : IEquatable<CSteamID>
	{
		public ulong m_SteamID;

		public bool Equals(CSteamID pOther)
		{
			return this.m_SteamID == pOther.m_SteamID;
		}

		public override bool Equals(object pObject)
		{
			return pObject is CSteamID && this.Equals((CSteamID)pObject);
		}

		public override int GetHashCode()
		{
			return this.m_SteamID.GetHashCode();
		}

		public override string ToString()
		{
			return this.m_SteamID.ToString();
		}
	}

	/// <summary>
	/// A game id: 8 bytes and no references, so it fits the native callback records.
	/// </summary>
	[Serializable]
	public struct CGameID : IEquatable<CGameID>
	{
		public ulong m_GameID;

		public bool Equals(CGameID pOther)
		{
			return this.m_GameID == pOther.m_GameID;
		}

		public override bool Equals(object pObject)
		{
			return pObject is CGameID && this.Equals((CGameID)pObject);
		}

		public override int GetHashCode()
		{
			return this.m_GameID.GetHashCode();
		}

		public override string ToString()
		{
			return this.m_GameID.ToString();
		}
	}

	/// <summary>
	/// A workshop item id: 8 bytes and no references, so it fits the native callback records.
	/// </summary>
	[Serializable]
	public struct PublishedFileId_t : IEquatable<PublishedFileId_t>
	{
		public ulong m_PublishedFileId;

		public bool Equals(PublishedFileId_t pOther)
		{
			return this.m_PublishedFileId == pOther.m_PublishedFileId;
		}

		public override bool Equals(object pObject)
		{
			return pObject is PublishedFileId_t && this.Equals((PublishedFileId_t)pObject);
		}

		public override int GetHashCode()
		{
			return this.m_PublishedFileId.GetHashCode();
		}

		public override string ToString()
		{
			return this.m_PublishedFileId.ToString();
		}
	}
}
