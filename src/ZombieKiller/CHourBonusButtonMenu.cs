/*
 * Menu variant of the hour bonus button: the event controller comes from the main menu singleton,
 * and the event id is the one set in the inspector.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    /// <summary>
    /// Button for hour bonus - hour bonus is visible only in menu.
    /// </summary>
    public class CHourBonusButtonMenu : CHourBonusButton
    {
        [SerializeField]
        protected Text textReward;

        [SerializeField]
        private EEventId eventid = EEventId.None;

        protected override CEventControllerNew GetEventController()
        {
            return CSingleton<CMainMenuController>.Instance.eventController;
        }

        protected override int GetEventId()
        {
            // A None id is logged but still returned as its int value.
            if (eventid == EEventId.None)
            {
                Debug.LogError("No id specified!");
            }

            return (int)eventid;
        }
    }
}
