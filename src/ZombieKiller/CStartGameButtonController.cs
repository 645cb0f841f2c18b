/*
 * At start, swaps the start button label from new game to continue once the player's map level is
 * above 0; at level 0 the scene's default labels stay.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
	public class CStartGameButtonController : CExtendedMonoBehaviour
	{
		[SerializeField]
		private GameObject textNewGame;
		[SerializeField]
		private GameObject textContinue;

		private void Start()
		{
			var levelIndex = CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel();
			if (levelIndex > 0)
			{
				textContinue.SetActive(true);
				textNewGame.SetActive(false);
			}
		}
	}
}
