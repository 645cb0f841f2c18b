/*
 * Sniper round camera component that works like the bonus one but forwards its named call to the
 * sniper round controller.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ZombieKiller
{
	public class CSniperRoundCameraController : CBonusRoundCameraController
	{
		[SkipRename]
		public override void animation_SwitchBackToPlayerCamera()
		{
			CSingleton<CGameController>.Instance.specialRoundsManager.sniperRound.SwitchBackToPlayerCamera();
		}
	}
}
