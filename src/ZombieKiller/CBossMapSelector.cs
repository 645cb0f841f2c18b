/*
 * Picks boss or non-boss content at Awake: one object is shown and the other is hidden. In
 * multiplayer the arena's level type decides. Otherwise the player's current map level is looked
 * up in the level controller.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class CBossMapSelector : CExtendedMonoBehaviour
	{
#pragma warning disable 649
		[SerializeField]
		[Tooltip( "Pokud je boss round, tenhle GO se deaktivuje" )]
		private GameObject noBossGameObject;

		[SerializeField]
		[Tooltip( "Pokud je boss round, tenhle GO se aktivuje" )]
		private GameObject bossGameObject;
#pragma warning restore 649


		private void Awake( )
		{
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{
				ELevelType multiplayerArenaLevelType = CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetLevelType();
				bool multiplayerArenaIsBossLvl = (multiplayerArenaLevelType == ELevelType.Boss);
				
				bossGameObject.SetActive(multiplayerArenaIsBossLvl);
				noBossGameObject.SetActive(!multiplayerArenaIsBossLvl);
				
				// The return keeps the single-player level lookup below from overriding the
				// arena's choice.
				return;
			}
			
			int actualLevel = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
			CSingleLevelInfo actualLevelInfo = CSingleton<CZombieKiller>.Instance.levelController.GetLevelInfo( actualLevel );

			bool isBossLevel = actualLevelInfo.levelType == ELevelType.Boss;
			
			bossGameObject.SetActive( isBossLevel );
			noBossGameObject.SetActive( !isBossLevel );
		}
	}
}
