/*
 * Money hour bonus button: on Awake and on every opening of its menu it shows the configured
 * reward and refreshes the button state, and it schedules a one-time notification tracked in
 * player prefs.
 */
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace ZombieKiller
{
    /// <summary>
    /// Button for hour bonus - hour bonus is visible only in menu.
    /// </summary>
    public class CHourBonusButtonMoney : CHourBonusButtonMenu
    {
        [NonSerialized]
        public ObscuredInt currentReward;

        [SerializeField, Tooltip("Reference na sve menu.")]
        private CMenuBase menuBase;

        /// <summary>
        /// Stored in player prefs and saved on each set, so it holds across sessions.
        /// </summary>
        public bool sentFirst3HNotification
        {
            get
            {
                return CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_FIRST_3H_NOTIFICATION);
            }
            set
            {
                CPlayerPrefsX.SetBool(CPlayerPrefsInfo.C_FIRST_3H_NOTIFICATION, value);
                CPlayerPrefsX.Save();
            }
        }

        protected override void Awake()
        {
            // Checked before use because Awake subscribes to its open event.
            CAssert.IsAssigned(menuBase);
            base.Awake();

            menuBase.OnMenuOpen += ReInit;

            ReInit();
            SendFirst3HNotification();
        }

        public void ReInit()
        {
            AssignRewardText();
            RefreshButton();
        }

        public override void ResetClickAction()
        {
            CPlayerPrefsX.SetBool("finishedFirstBonusCountdown", true);
            // A click restarts the countdown at 3 * 60 * 60 = 10800 seconds before the base
            // handler runs.
            GetEventController().UpdateDuration(GetEventId(), 3 * 60 * 60, true);
            base.ResetClickAction();
        }

        private void SendFirst3HNotification()
        {
            // Runs once: the flag is set right after scheduling, so later Awakes skip it.
            if (!sentFirst3HNotification)
            {
                CNotificationsUT.SetNotificationInMinutes(4, 777, CSingleton<CTranslation>.Instance.GetText("Notifications.HourBonusHeader"),
                    CSingleton<CTranslation>.Instance.GetText("Notifications.HourBonusDesc"), "custom_notification2", null);

                sentFirst3HNotification = true;
            }
        }

        private void AssignRewardText()
        {
            // Read again on each ReInit, so a changed config value shows on the next menu open.
            currentReward = CScriptableSingleton<CConfigGame>.Instance.Get3HourReward();

            textReward.text = CMenuEffect.GetNumber((int)currentReward, "{0:#,0}");
        }
    }
}
