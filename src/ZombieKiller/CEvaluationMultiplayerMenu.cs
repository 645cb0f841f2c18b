/*
 * A menu that has the multiplayer evaluation controller calculate and display rewards before
 * activation, then uses the base menu's activation result.
 */
using UnityEngine;
using SolvoTix;

namespace ZombieKiller
{
	//--------------------------------------------------------------------
	//  CEvaluationMultiplayerMenu
	//--------------------------------------------------------------------
	public class CEvaluationMultiplayerMenu : CMenuBaseZK
	{
		[SerializeField]
		private CEvaluationMultiplayerController evaluationController = null;

		//--------------------------------------------------------------------
		public override bool OnBeforeActivate()
		{
			// Refreshing first means the texts are filled before the base activation logic runs.
			evaluationController.RefreshMenu();
			return base.OnBeforeActivate();
		}
	}
}
