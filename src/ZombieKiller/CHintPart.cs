/*
 * Represents one step of a hint group; steps chain through nextPart. Activate shows the step,
 * records its index in the group and replays its tutor animation. ShowNextPart either activates
 * the next step or ends the whole hint. It then hides this step and closes a rate-us or promo menu
 * if one is current.
 */
using SolvoTix;
using JetBrains.Annotations;
using UnityEngine;

namespace ZombieKiller
{
    public class CHintPart : MonoBehaviour
    {
        [SerializeField] [CanBeNull] private CHintPart nextPart;

        [SerializeField] [Tooltip("Při provolání ShowNextPart zavře tuto část, pokud není specifikována následující část.")] 
        private bool closeIfNoNextPart;

        [SerializeField] [Tooltip("Pro přechod na následující část musí hráč kliknout na nějaké tlačítko, ne kamkoliv.")]
        private bool nextPartFromAction;

        [SerializeField] private CHintGroup group;

        [SerializeField] [CanBeNull] private CHintTutor tutor;

        private void Awake()
        {
            TryAssignTutor();
        }

        public void Activate()
        {
            gameObject.SetActive(true);
            group.activePartIndex = group.GetIndexOfPart(this);

            if (tutor != null)
            {
                // The tutor is hidden first so that ShowTutor restarts from its start position
                // with the bubble at zero scale.
                tutor.gameObject.SetActive(false);
                tutor.ShowTutor();
            }
        }

        public void Deactivate()
        {
            gameObject.SetActive(false);
        }

        public void ShowNextPart(bool pFromAction = true)
        {
            // A next step opens only when the trigger kind matches: true for a button action,
            // false for a tap anywhere. Otherwise an action, or closeIfNoNextPart, ends the hint
            // and resets the group to its first step, while a non-matching tap leaves this step
            // shown. Example: with nextPart set and nextPartFromAction false, a call with true
            // ends the hint.
            if (nextPart != null && nextPartFromAction == pFromAction)
            {
                nextPart.Activate();
            }
            else if (closeIfNoNextPart || pFromAction)
            {
                CSingleton<CMainMenuController>.Instance.hintManager.isAnyHintActive = false;
                group.activePartIndex = 0;
            }
            else
            {
                return;
            }
            

            gameObject.SetActive(false);

            CMenuBase actualMenu = CSingleton<CMainMenuController>.Instance.menuManager.GetActualMenu();
            if (actualMenu != null)
            {
                EGameMenuId menuId = (EGameMenuId) actualMenu.GetMenuId();
                if (menuId == EGameMenuId.RateUs || menuId == EGameMenuId.Promo)
                {
                    Debug.Log("Promo!");
                    CSingleton<CMainMenuController>.Instance.menuManager.CloseMenu((int) menuId, true, false);
                }
            }
        }

        private void TryAssignTutor()
        {
            if (tutor != null)
                return;

            //hledam do hloubky, protoze v nasem pripade je v dite-objektu v dite-objektu v dite-objektu... objekt
            CHintTutor[] tutors = transform.GetComponentsInChildren<CHintTutor>();

            // More than one tutor is logged and leaves tutor unassigned; finding none is allowed.
            if (tutors.Length > 1)
            {
                Debug.LogError($"{gameObject.name} has too many tutors!");
                return;
            }

            if (tutors.Length == 1)
            {
                tutor = tutors[0];
            }
        }
    }
}
