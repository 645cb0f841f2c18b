/*
 * Claims the periodic coin bonus: schedules a reminder notification 180 minutes (three hours)
 * ahead, resets the bonus button, adds its current reward as coins and plays the bonus effect.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CUIHourBonusButton : CExtendedMonoBehaviour
    {
        CHourBonusButtonMoney hourBonusButton;


        private void Awake()
        {
            hourBonusButton = GetComponent<CHourBonusButtonMoney>();
            CAssert.IsAssigned(hourBonusButton);
        }

        public void button_GetBonus()
        {
            CNotificationsUT.SetNotificationInMinutes(180, 777, CSingleton<CTranslation>.Instance.GetText("Notifications.HourBonusHeader"), CSingleton<CTranslation>.Instance.GetText("Notifications.HourBonusDesc"), "custom_notification2");
            hourBonusButton.ResetClickAction();
            // currentReward is cast to int before it is added, tagged as the three-hour bonus.
            CSingleton<CMainMenuController>.Instance.gunSelectController.coinsController.AddCoins((int)hourBonusButton.currentReward, ETypeOfAddCoins.ThreeHourBonus);
            CSingleton<CMainMenuController>.Instance.effectsManager.HourBonusEffect();
        }
    }
}
