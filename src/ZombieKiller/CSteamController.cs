using UnityEngine;
#if !DISABLESTEAMWORKS
	using Steamworks;
#endif

namespace ZombieKiller
{
    public class CSteamController : CExtendedMonoBehaviour
    {
    }	
}
