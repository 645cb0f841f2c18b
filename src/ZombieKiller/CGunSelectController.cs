/*
 * Controls the gun-selection screen: it shows the player's current day in the active language and
 * shifts five UI panels when an ad banner appears. Awake takes the coins controller from the same
 * GameObject, subscribes to language changes and records each panel's original vertical offsets.
 * When a banner loads, its pixel height is scaled to the layout's 810-unit reference height. Every
 * panel is then moved from those recorded offsets, instantly or over half a second, the three
 * blocks up by that height and the two arrow buttons down by half of it.
 */
using UnityEngine;
using UnityEngine.UI;
using Stores;
using SolvoTix;
using CodeStage.AntiCheat.ObscuredTypes;
using ZombieKiller;

namespace ZombieKiller
{
    /// <summary>
    /// Hlavny controller sceny GunSelect.
    /// </summary>

    public class CGunSelectController : CExtendedMonoBehaviour
    {
        #region SERIALIZED

        [SerializeField] [Tooltip("Povinne. Reference na text o poctu dnu.")]
        Text dayText;

        [SerializeField] [Tooltip("Povinne. Reference na gun select menu manager.")]
        public CGunSelectMenuManager gunSelectMenuManager;

        [SerializeField]
        public CCoinsController coinsController;

        [Space(10)]
        [SerializeField] [Tooltip("Povinne. Reference to panel below Rect Transform.")]
        public RectTransform panelBelowRectTransform = null;
        /// <summary>
        /// Original bottom and top offsets; MovePanels always works from these, and each pair below
        /// is captured once in GetOriginalOffsets.
        /// </summary>
        private float panelBelowOrigOffsetMinY;
        private float panelBelowOrigOffsetMaxY;

        [SerializeField] [Tooltip("Povinne. Reference to locked block Rect Transform.")]
        public RectTransform lockedBlockRectTransform = null;
        private float lockedBlockOrigOffsetMinY;
        private float lockedBlockOrigOffsetMaxY;

        [SerializeField] [Tooltip("Povinne. Reference to guns block Rect Transform.")]
        public RectTransform gunsBlockRectTransform = null;
        private float gunsBlockOrigOffsetMinY;
        private float gunsBlockOrigOffsetMaxY;

        [SerializeField] [Tooltip("Povinne. Reference to guns GoLeft button.")]
        public RectTransform gunsLeftRectTransform = null;
        private float gunsLeftOrigOffsetMinY;
        private float gunsLeftOrigOffsetMaxY;

        [SerializeField] [Tooltip("Povinne. Reference to guns GoRight button.")]
        public RectTransform gunsRightRectTransform = null;
        private float gunsRightOrigOffsetMinY;
        private float gunsRightOrigOffsetMaxY;

        #endregion

        #region UNITY metody

        private void Awake()
        {
            // Replaces any Inspector value with the CCoinsController on this GameObject.
            coinsController = GetComponent<CCoinsController>();
            CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
            Refresh();

            // Must run before MovePanels, which builds its start and end values from these
            // offsets.
            GetOriginalOffsets();
        }

        private void OnDestroy()
        {
            // Unsubscribes only while CTranslation reports that an instance exists.
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
        }

        #endregion


        //refresh textu s aktualnym dnom hraca
        public void Refresh()
        {
            // Label is the translated "GunSelected.Day" text, a space and the player's day number;
            // OnLanguageChanged calls this again to retranslate it.
            CPlayerData playerData = CSingleton<CZombieKiller>.Instance.GetPlayerData();
            dayText.text = CSingleton<CTranslation>.Instance.GetText("GunSelected.Day") + " " + playerData.GetDay();
        }

        public void OnBannerLoaded(Vector2 pBannerSize)
        {
            // movePanelsOnBannerFast chooses an instant move (time 0) over a 0.5 s tween.
            if (CSingleton<CZombieKiller>.Instance.movePanelsOnBannerFast)
                MovePanels(pBannerSize, 0.0f);
            else
                MovePanels(pBannerSize, 0.5f);
        }

        public void MovePanels (Vector2 pBannerSize, float time)
        {
            
            // Banner height in pixels scaled to a screen height of 810 units: a 100 px banner on a
            // 1620 px screen gives 50.
            float referenceHeight = pBannerSize.y / Screen.height * 810.0f;

            TweenPanel(panelBelowRectTransform, panelBelowOrigOffsetMinY, panelBelowOrigOffsetMaxY, referenceHeight, time);
            TweenPanel(lockedBlockRectTransform, lockedBlockOrigOffsetMinY, lockedBlockOrigOffsetMaxY, referenceHeight, time);
            TweenPanel(gunsBlockRectTransform, gunsBlockOrigOffsetMinY, gunsBlockOrigOffsetMaxY, referenceHeight, time);
            // The arrow buttons move the other way by half: with the same 50, their offsets change
            // by -25.
            TweenPanel(gunsLeftRectTransform, gunsLeftOrigOffsetMinY, gunsLeftOrigOffsetMaxY, -(referenceHeight / 2.0f), time);
            TweenPanel(gunsRightRectTransform, gunsRightOrigOffsetMinY, gunsRightOrigOffsetMaxY, -(referenceHeight / 2.0f), time);
        }

        void OnLanguageChanged(CTranslation pTranslationText)
        {
            Refresh();
        }

        private void TweenPanel(RectTransform rect, float origMinOffsetY, float origMaxOffsetY, float referenceHeight, float time)
        {
            // Times up to 0.01 s set the offsets at once instead of starting a tween; moving
            // bottom and top by the same amount shifts the rect without changing its height.
            if (time <= 0.010f)
            {
                MoveRectTransformMinYOffset(rect, origMinOffsetY + referenceHeight);
                MoveRectTransformMaxYOffset(rect, origMaxOffsetY + referenceHeight);
            }
            else
            {
                // Both tweens start from the original offsets, not the current ones, so repeated
                // calls do not add up: two calls with height 50 both end at original + 50.
                LeanTween.value(rect.gameObject, x =>
                {
                    MoveRectTransformMinYOffset(rect, x);
                }, origMinOffsetY, origMinOffsetY + referenceHeight, time);

                LeanTween.value(rect.gameObject, x =>
                {
                    MoveRectTransformMaxYOffset(rect, x);
                }, origMaxOffsetY, origMaxOffsetY + referenceHeight, time);
            }
        }

        /// <summary>
        /// Only the y component is replaced; x is kept.
        /// </summary>
        private void MoveRectTransformMinYOffset (RectTransform rect, float value)
        {
            rect.offsetMin = new Vector2(rect.offsetMin.x, value);
        }

        private void MoveRectTransformMaxYOffset(RectTransform rect, float value)
        {
            rect.offsetMax = new Vector2(rect.offsetMax.x, value);
        }

        private void GetOriginalOffsets()
        {
            RectTransform rt = panelBelowRectTransform;
            panelBelowOrigOffsetMinY = rt.offsetMin.y;
            panelBelowOrigOffsetMaxY = rt.offsetMax.y;

            rt = lockedBlockRectTransform;
            lockedBlockOrigOffsetMinY = rt.offsetMin.y;
            lockedBlockOrigOffsetMaxY = rt.offsetMax.y;

            rt = gunsBlockRectTransform;
            gunsBlockOrigOffsetMinY = rt.offsetMin.y;
            gunsBlockOrigOffsetMaxY = rt.offsetMax.y;

            rt = gunsLeftRectTransform;
            gunsLeftOrigOffsetMinY = rt.offsetMin.y;
            gunsLeftOrigOffsetMaxY = rt.offsetMax.y;

            rt = gunsRightRectTransform;
            gunsRightOrigOffsetMinY = rt.offsetMin.y;
            gunsRightOrigOffsetMaxY = rt.offsetMax.y;
        }
    }
}
