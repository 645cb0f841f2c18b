/*
 * Holds the scene's five special round controllers so other code can reach them through
 * CGameController; the tutorial camera, for example, reaches tutorialRound this way. Awake asserts
 * that every reference was assigned in the inspector.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CSpecialRoundsManager : MonoBehaviour
    {
        [SerializeField]
        public CBonusRoundController bonusRound;
        [SerializeField]
        public CPriestRoundController priestRound;
        [SerializeField]
        public CTutorialRoundController tutorialRound;
        [SerializeField]
        public CSpiderRoundController spiderRound;
        [SerializeField]
        public CSniperRoundController sniperRound;

        private void Awake()
        {
            CAssert.IsAssigned(bonusRound);
            CAssert.IsAssigned(priestRound);
            CAssert.IsAssigned(tutorialRound);
            CAssert.IsAssigned(spiderRound);
            CAssert.IsAssigned(sniperRound);
        }
    }
}
