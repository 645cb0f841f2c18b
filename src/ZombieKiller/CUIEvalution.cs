/*
 * Handles the Continue button on a level results screen. It finds the evaluation controller on the
 * same GameObject once in Awake, then banks the results through it before quitting the game.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    //--------------------------------------------------------------------
    /// <summary>
    /// User Interface results of level.
    /// </summary>
    public class CUIEvalution : MonoBehaviour
    {
        #region Member Variables
        [System.NonSerialized]
        private CEvaluationController evaluationController;
        #endregion // Member Variables


        //--------------------------------------------------------------------
        #region Regular Methods
        //--------------------------------------------------------------------
        void Awake()
        {
            // The controller must be on this same GameObject. Otherwise the field stays null and
            // button_Continue throws a NullReferenceException.
            evaluationController = GetComponent<CEvaluationController>();
        }
        //--------------------------------------------------------------------
        /// <summary>
        /// Continues with evaluation of results and return to the main menu.
        /// </summary>
        public void button_Continue()
        {
            // The results are banked before QuitGame leaves the level, so the earned reward is
            // stored first.
            evaluationController.SetContinue();
            CSingleton<CGameController>.Instance.QuitGame();
        }
		#endregion // Regular Methods
    }
}
