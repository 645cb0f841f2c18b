/*
 * Camera component whose one public method can be called by name and forwards to the bonus round
 * controller's SwitchBackToPlayerCamera through the game controller singleton.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CBonusRoundCameraController : MonoBehaviour
	{
		public GameObject screenFade;

		[SkipRename]
		public virtual void animation_SwitchBackToPlayerCamera()
		{
			CSingleton<CGameController>.Instance.specialRoundsManager.bonusRound.SwitchBackToPlayerCamera();
		}
	}
}
