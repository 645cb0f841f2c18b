namespace ZombieKiller
{
    using SolvoTix;

    /// <summary>
    /// Menu komponenta pre zobrazenie ohodnotenia po hre.
    /// </summary>
    public class CEvaluationBonusMenu : CMenuBaseZK
    {
        [UnityEngine.SerializeField]
        private CEvaluationBonusController evaluationController;

        public override bool OnBeforeActivate()
        {
            this.evaluationController.RefreshMenu();
            return base.OnBeforeActivate();
        }
    }
}
