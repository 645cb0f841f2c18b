/*
 * Just before the menu activates, recalculates and redraws the evaluation controller's rewards,
 * then runs the base activation.
 */
using SolvoTix;

namespace ZombieKiller
{
	/// <summary>
	/// Evaluation menu.
	/// </summary>
	public class CEvaluationMenu : CMenuBaseZK
	{
		[UnityEngine.SerializeField] private CEvaluationController evaluationController;

		#region Public Method.
		public override bool OnBeforeActivate()
		{
			this.evaluationController.RefreshMenu();
			return base.OnBeforeActivate();
		}
		#endregion
	}
}
