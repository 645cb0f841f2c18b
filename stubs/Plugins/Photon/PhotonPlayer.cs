// Stand-in for Photon PUN (classic): PhotonPlayer, one client in a room (the local one or another).
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// A player: actor number (ID, -1 outside a room), nickname and custom properties.
/// </summary>
public class PhotonPlayer
{
	#region Fields

	private readonly Hashtable customProperties = new Hashtable();

	#endregion

	#region Constructors

	public PhotonPlayer(bool pIsLocal, int pActorID, string pName)
	{
		this.IsLocal = pIsLocal;
		this.ID = pActorID;
		this.NickName = pName;
	}

	#endregion

	#region Properties

	/// <summary>
	/// Actor number in the room; -1 outside a room.
	/// </summary>
	public int ID { get; internal set; }

	public string NickName { get; set; }

	public bool IsLocal { get; private set; }

	/// <summary>
	/// The player's custom properties (a missing key reads as null).
	/// </summary>
	public Hashtable CustomProperties
	{
		get { return this.customProperties; }
	}

	#endregion

	#region Public methods

	/// <summary>
	/// Merges the properties in; a key set to null is removed.
	/// </summary>
	public void SetCustomProperties(Hashtable pProperties)
	{
		if (pProperties == null)
		{
			return;
		}

		foreach (KeyValuePair<object, object> tmpEntry in pProperties)
		{
			if (tmpEntry.Value == null)
			{
				this.customProperties.Remove(tmpEntry.Key);
			}
			else
			{
				this.customProperties[tmpEntry.Key] = tmpEntry.Value;
			}
		}
	}

	public override string ToString()
	{
		return "#" + this.ID.ToString("00") + " '" + this.NickName + "'" + (this.IsLocal ? " (local)" : string.Empty);
	}

	#endregion
}
