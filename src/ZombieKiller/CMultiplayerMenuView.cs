/*
 * Shows one multiplayer arena entry in the menu: its location name and image, coin reward range,
 * glory won or lost, and whether the player may enter. Init stores the arena config and the
 * player's glory, subscribes to language changes once, can scatter decorative stains over the map,
 * builds the lock state and then applies the online state. Refresh only reapplies the online
 * state, and the play buttons pass the stored config to the main menu controller, both only after
 * a successful Init. Entry needs enough glory and the required weapon unlocked. Otherwise the
 * location image is grayed and the lock block marks each condition as met or not.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CMultiplayerMenuView : MonoBehaviour
    {
        /// <summary>
        /// Set only at the end of a successful Init. It gates Refresh, both play buttons and the
        /// one-time language subscription.
        /// </summary>
        private bool initialized;

        private CConfigMultiplayerArena multiplayerLevelConfig;

        private int playerGlory;

        /// <summary>
        /// Alpha given to the online buttons' text and icon while offline. Online restores alpha 1.
        /// </summary>
        private float notInteractableAlpha = 0.5f;

        /// <summary>
        /// Percent chances. Each is compared as Random.Range(0, 100) &lt; chance, so 80 passes for
        /// rolls 0..79, which is 80 of the 100 possible values.
        /// </summary>
        private int chanceToShowEffect = 80;

        /// <summary>
        /// Burn, tattered, coffee and blood are each rolled independently in ShowOnMapEffect, but
        /// only after this outer chance has passed.
        /// </summary>
        private int chanceToShowBottomBurnEffect = 40;

        private int chanceToShowBottomTatteredEffect = 40;

        private int chanceToShowCoffeeEffect = 60;

        private int chanceToShowBloodEffect = 80;

        // General
        [Header("General")]
        [SerializeField]
        private GameObject cantPlayBlock;

        [SerializeField]
        private GameObject canPlayBlock;

        // Images
        [Header("Images")]
        [SerializeField]
        private Image locationImage;

        [SerializeField]
        private Image gunBlockGun;

        [SerializeField]
        private Image gunBlock;

        [SerializeField]
        private Image gloryBlock;

        [SerializeField]
        private Image gloryBlockBadge;

        [SerializeField]
        [Space(5)]
        private Image playWithFriendIcon;

        // Texts
        [Header("Texts")]
        [SerializeField]
        private Text minMaxCoinRewardText;

        [SerializeField]
        private Text needGloryText;

        [SerializeField]
        private Text gunBlockUnlockedText;

        [SerializeField]
        private Text gunBlockLockedText;

        [SerializeField]
        private Text gloryBlockUnlockedText;

        [SerializeField]
        private Text gloryBlockLockedText;

        [SerializeField]
        [Space(5)]
        private Text playWithFriendText;

        [SerializeField]
        private Text startOnlineGameText;

        [SerializeField]
        [Space(5)]
        private Text gainGloryText;

        [SerializeField]
        private Text loseGloryText;

        [SerializeField]
        [Space(5)]
        private Text locationText;

        // Sprites
        [Header("Sprites")]
        [SerializeField]
        private Sprite unlocked;

        [SerializeField]
        private Sprite locked;

        // Buttons
        [Header("Buttons")]
        [SerializeField]
        private Button playWithFriendButton;

        [SerializeField]
        private Button playOnlineButton;

        // Pulse
        [Header("Pulse")]
        [SerializeField]
        private CScaleAnimationComponent playOnlineAnimationComponent;

        // Map Manager Images
        [Header("Map Manager Images")]
        [SerializeField]
        private Image burnImage;

        [SerializeField]
        private Image tearImage;

        [SerializeField]
        private Image bloodImage;

        [SerializeField]
        private Image coffeeImage;

        // Materials
        [Header("Materials")]
        [SerializeField]
        private Material grayMaterial;

        /// <summary>
        /// Checks every inspector reference the view uses, except locationImage, before Init or the
        /// buttons touch them.
        /// </summary>
        private void Awake()
        {
            CAssert.IsAssigned(cantPlayBlock);
            CAssert.IsAssigned(canPlayBlock);

            CAssert.IsAssigned(locked);
            CAssert.IsAssigned(unlocked);

            CAssert.IsAssigned(gunBlock);
            CAssert.IsAssigned(gloryBlock);
            CAssert.IsAssigned(gunBlockGun);
            CAssert.IsAssigned(gloryBlockBadge);

            CAssert.IsAssigned(gloryBlockUnlockedText);
            CAssert.IsAssigned(gloryBlockLockedText);
            CAssert.IsAssigned(gunBlockUnlockedText);
            CAssert.IsAssigned(gunBlockLockedText);

            CAssert.IsAssigned(minMaxCoinRewardText);
            CAssert.IsAssigned(needGloryText);
            CAssert.IsAssigned(gainGloryText);
            CAssert.IsAssigned(loseGloryText);

            CAssert.IsAssigned(playWithFriendButton);
            CAssert.IsAssigned(playOnlineButton);

            CAssert.IsAssigned(playWithFriendIcon);
            CAssert.IsAssigned(playWithFriendText);
            CAssert.IsAssigned(startOnlineGameText);

            CAssert.IsAssigned(locationText);

            CAssert.IsAssigned(playOnlineAnimationComponent);

            CAssert.IsAssigned(bloodImage);
            CAssert.IsAssigned(tearImage);
            CAssert.IsAssigned(burnImage);
            CAssert.IsAssigned(coffeeImage);

            CAssert.IsAssigned(grayMaterial);
        }

        /// <summary>
        /// A null config only logs and returns, leaving the previous config, glory and initialized
        /// flag as they were. Config and glory must be stored before SetMultiplayerMenu, which
        /// reads both fields.
        /// </summary>
        public void Init(CConfigMultiplayerArena pMultiplayerLevelConfig, int pPlayerGlory, bool pOnline, bool pRefreshMapEffects = false)
        {
            if (pMultiplayerLevelConfig == null)
            {
                Debug.LogError("CMultiplayerMenuView .. Init() .. pMultiplayerLevelConfig == null");
                return;
            }

            this.multiplayerLevelConfig = pMultiplayerLevelConfig;
            this.playerGlory = pPlayerGlory;

            locationText.text = CTranslation.Instance.GetText(multiplayerLevelConfig.localityTranslationKey);

            // The handler is added only on the first successful Init, so calling Init again for
            // another arena does not subscribe twice.
            if (!this.initialized)
            {
                CTranslation.Instance.OnLanguageChanged += RefreshTranslations;
            }

            // With the default false, the stains keep whatever placement and visibility an earlier
            // call gave them.
            if (pRefreshMapEffects)
            {
                CheckMapStateImagesBackground();
            }

            this.SetMultiplayerMenu();

            CheckPlayerOnline(pOnline);

            // Set last, so a view whose Init returned early on a null config still ignores Refresh
            // and the buttons.
            this.initialized = true;
        }

        /// <summary>
        /// Updates the stored glory and the button states only. The lock blocks and grayed image
        /// are rebuilt only by the next Init.
        /// </summary>
        public void Refresh(int pPlayerGlory, bool pOnline)
        {
            if (!this.initialized)
            {
                return;
            }

            this.playerGlory = pPlayerGlory;

            this.CheckPlayerOnline(pOnline);
        }

        /// <summary>
        /// Does nothing before Init or when the main menu controller singleton is missing.
        /// </summary>
        public void button_Play()
        {
            if (!CMainMenuController.IsNull && initialized)
            {
                CMainMenuController.Instance.multiplayerMenuController.PlayMultiplayerArena(multiplayerLevelConfig);
            }
        }

        public void button_PlayWithFriend()
        {
            if (!CMainMenuController.IsNull && initialized)
            {
                CMainMenuController.Instance.multiplayerMenuController.PlayWithFriend(multiplayerLevelConfig);
            }
        }

        /// <summary>
        /// Fills the static texts and chooses between the playable block and the lock block. It
        /// reads multiplayerLevelConfig and playerGlory, so those must be set first.
        /// </summary>
        private void SetMultiplayerMenu()
        {
            // Number format
            this.minMaxCoinRewardText.text = CMenuEffect.GetNumber(multiplayerLevelConfig.minReward, "{0:#,0}") + " - " + CMenuEffect.GetNumber(multiplayerLevelConfig.maxReward, "{0:#,0}");
            this.gainGloryText.text = CMenuEffect.GetPlusMinusNumberI(multiplayerLevelConfig.gainGlory);
            // loseGlory is negated before formatting, so it appears as a loss. For example,
            // loseGlory 20 is passed as -20.
            this.loseGloryText.text = CMenuEffect.GetPlusMinusNumberI(-multiplayerLevelConfig.loseGlory);

            // Sprite
            string locationSprite = multiplayerLevelConfig.arenaLocationSprite;
            // An empty name is only logged. Resources.Load still runs and returns null when no
            // sprite is found, leaving the image without a sprite.
            if (string.IsNullOrEmpty(locationSprite))
            {
                Debug.LogError(locationSprite + " Missing sprite in multiplayer arena config!");
            }
            Sprite s = Resources.Load<Sprite>(locationSprite);
            locationImage.sprite = s;

            // Conditions
            if (playerGlory >= multiplayerLevelConfig.minGloryToPlay)
            {
                if (CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(multiplayerLevelConfig.requiredWeaponToPlay).unlocked)
                {
                    // A null material returns the image to the default UI material. This clears
                    // any gray an earlier Init on the same view applied.
                    locationImage.material = null;
                    this.cantPlayBlock.SetActive(false);
                    this.canPlayBlock.SetActive(true);
                }
                else
                {
                    locationImage.material = this.grayMaterial;

                    // Recomputed so each lock row can show its own condition. In this branch glory
                    // is already enough, so only the gun row shows as locked. For example,
                    // minGloryToPlay 1400 with glory 1500 and the weapon locked gives glory
                    // unlocked and gun locked.
                    bool gloryConditionIsMet = playerGlory >= multiplayerLevelConfig.minGloryToPlay;
                    bool gunConditionIsMet = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(multiplayerLevelConfig.requiredWeaponToPlay).unlocked;

                    // The sprite and the enabled text pair both follow the same flag, so exactly
                    // one of the two gun texts is visible.
                    this.gunBlock.sprite = gunConditionIsMet ? unlocked : locked;
                    this.gunBlockUnlockedText.enabled = gunConditionIsMet;
                    this.gunBlockLockedText.enabled = !gunConditionIsMet;

                    string gunConditionMetSpriteName = multiplayerLevelConfig.gunSprite;
                    if (string.IsNullOrEmpty(gunConditionMetSpriteName))
                    {
                        Debug.LogError(gunConditionMetSpriteName + " Missing sprite in multiplayer arena config!");
                    }
                    Sprite sGun = Resources.Load<Sprite>(gunConditionMetSpriteName);
                    gunBlockGun.sprite = sGun;
                    gunBlockGun.preserveAspect = true;

                    this.gloryBlock.sprite = gloryConditionIsMet ? unlocked : locked;
                    this.gloryBlockUnlockedText.enabled = gloryConditionIsMet;
                    this.gloryBlockLockedText.enabled = !gloryConditionIsMet;
                    this.needGloryText.text = CMenuEffect.GetNumber(multiplayerLevelConfig.minGloryToPlay, "{0:#,0}") + "+"; // e.g. 1 400+

                    string gloryConditionMetSpriteName = multiplayerLevelConfig.badgeSprite;
                    if (string.IsNullOrEmpty(gloryConditionMetSpriteName))
                    {
                        Debug.LogError(gloryConditionMetSpriteName + " Missing sprite in multiplayer arena config!");
                    }
                    Sprite sBadge = Resources.Load<Sprite>(gloryConditionMetSpriteName);
                    gloryBlockBadge.sprite = sBadge;

                    // The two blocks are toggled as a pair, so exactly one of them is active after
                    // this method.
                    this.cantPlayBlock.SetActive(true);
                    this.canPlayBlock.SetActive(false);
                }
            }
            else
            {
                // Reached when glory is below minGloryToPlay. The weapon may still be unlocked, so
                // both rows are evaluated again. For example, glory 900 against a minimum of 1400
                // with the weapon unlocked shows glory locked and gun unlocked.
                locationImage.material = this.grayMaterial;

                bool gloryConditionIsMet = playerGlory >= multiplayerLevelConfig.minGloryToPlay;
                bool gunConditionIsMet = CSingleton<CZombieKiller>.Instance.weaponDataManager.GetPlayerWeaponData(multiplayerLevelConfig.requiredWeaponToPlay).unlocked;

                this.gunBlock.sprite = gunConditionIsMet ? unlocked : locked;
                this.gunBlockUnlockedText.enabled = gunConditionIsMet;
                this.gunBlockLockedText.enabled = !gunConditionIsMet;

                string gunConditionMetSpriteName = multiplayerLevelConfig.gunSprite;
                if (string.IsNullOrEmpty(gunConditionMetSpriteName))
                {
                    Debug.LogError(gunConditionMetSpriteName + " Missing sprite in multiplayer arena config!");
                }
                Sprite sGun = Resources.Load<Sprite>(gunConditionMetSpriteName);
                gunBlockGun.sprite = sGun;
                gunBlockGun.preserveAspect = true;

                this.gloryBlock.sprite = gloryConditionIsMet ? unlocked : locked;
                this.gloryBlockUnlockedText.enabled = gloryConditionIsMet;
                this.gloryBlockLockedText.enabled = !gloryConditionIsMet;
                this.needGloryText.text = CMenuEffect.GetNumber(multiplayerLevelConfig.minGloryToPlay, "{0:#,0}") + "+"; // e.g. 1 400+

                string gloryConditionMetSpriteName = multiplayerLevelConfig.badgeSprite;
                if (string.IsNullOrEmpty(gloryConditionMetSpriteName))
                {
                    Debug.LogError(gloryConditionMetSpriteName + " Missing sprite in multiplayer arena config!");
                }
                Sprite sBadge = Resources.Load<Sprite>(gloryConditionMetSpriteName);
                gloryBlockBadge.sprite = sBadge;

                this.cantPlayBlock.SetActive(true);
                this.canPlayBlock.SetActive(false);
            }
        }

        /// <summary>
        /// Online and offline drive both buttons together. Offline disables them and fades their
        /// text and icon to notInteractableAlpha.
        /// </summary>
        private void CheckPlayerOnline(bool pOnline)
        {
            this.playOnlineButton.interactable = pOnline;
            SetNotInteractableTextColor(ref this.startOnlineGameText, this.notInteractableAlpha, pOnline);

            this.playWithFriendButton.interactable = pOnline;
            SetNotInteractableTextColor(ref this.playWithFriendText, this.notInteractableAlpha, pOnline);
            SetNotInteractableImageColor(ref this.playWithFriendIcon, this.notInteractableAlpha, pOnline);

            // The pulse is switched only when its current state differs from pOnline, so an
            // already running pulse is not restarted on every Refresh.
            if (playOnlineAnimationComponent.ActivatedPulse() != pOnline)
            {
                if (pOnline)
                {
                    playOnlineAnimationComponent.StartPulse();
                }
                else
                {
                    playOnlineAnimationComponent.StopPulse(true);
                }
            }
        }

        /// <summary>
        /// Keeps the RGB of the current color and replaces only alpha, with 1 when online or pAlpha
        /// when offline.
        /// </summary>
        private void SetNotInteractableTextColor(ref Text pRef, float pAlpha, bool pOnline)
        {
            pRef.color = pOnline ? new Color(pRef.color.r, pRef.color.g, pRef.color.b, 1f) : new Color(pRef.color.r, pRef.color.g, pRef.color.b, pAlpha);
        }

        private void SetNotInteractableImageColor(ref Image pRef, float pAlpha, bool pOnline)
        {
            pRef.color = pOnline ? new Color(pRef.color.r, pRef.color.g, pRef.color.b, 1f) : new Color(pRef.color.r, pRef.color.g, pRef.color.b, pAlpha);
        }

        /// <summary>
        /// Removes the language handler so the translation singleton stops calling into a destroyed
        /// view. The IsNull check skips this when the singleton no longer exists.
        /// </summary>
        private void OnDestroy()
        {
            if (!CTranslation.IsNull)
            {
                CTranslation.Instance.OnLanguageChanged -= RefreshTranslations;
            }
        }

        #region Localization Tools Overrides

        /// <summary>
        /// The passed translation is not used. The text is fetched again through
        /// CTranslation.Instance with the stored arena's key.
        /// </summary>
        private void RefreshTranslations(CTranslation pTranslationText)
        {
            locationText.text = CTranslation.Instance.GetText(multiplayerLevelConfig.localityTranslationKey);
        }

        #endregion

        #region Map Manager

        /// <summary>
        /// Reseeds Unity's shared Random from the tick count plus the frame count, so each call can
        /// produce a different stain layout. When the outer roll fails, all four stain images are
        /// hidden.
        /// </summary>
        private void CheckMapStateImagesBackground() // BACKGROUND
        {
            Random.InitState(System.Environment.TickCount + Time.frameCount);
            if (Random.Range(0, 100) < chanceToShowEffect)
            {
                ShowOnMapEffect();
            }
            else
            {
                this.burnImage.enabled = false;
                this.tearImage.enabled = false;
                this.bloodImage.enabled = false;
                this.coffeeImage.enabled = false;
            }
        }

        /// <summary>
        /// Burn and tattered each hide the other when they are shown, so when both rolls pass, only
        /// the tear stays visible. Coffee and blood are rolled independently of these two and of
        /// each other.
        /// </summary>
        private void ShowOnMapEffect()
        {
            if (Random.Range(0, 100) < chanceToShowBottomBurnEffect)
            {
                ShowBottomBurnMapEffect();
                this.tearImage.enabled = false;
            }

            if (Random.Range(0, 100) < chanceToShowBottomTatteredEffect)
            {
                ShowBottomTatteredMapEffect();
                this.burnImage.enabled = false;
            }

            if (Random.Range(0, 100) < chanceToShowCoffeeEffect)
            {
                ShowCoffeeMapEffect();
            }

            if (Random.Range(0, 100) < chanceToShowBloodEffect)
            {
                ShowBloodMapEffect();
            }
        }

        /// <summary>
        /// Mirrors the burn horizontally on a 50/50 roll through a negative x scale. It then places
        /// it at local x in -400..400 and y in 0..40.
        /// </summary>
        private void ShowBottomBurnMapEffect()
        {
            if (Random.Range(0, 100) < 50)
            {
                burnImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                burnImage.rectTransform.localScale = new Vector3(-1, 1, 1);
            }
            burnImage.rectTransform.localPosition = new Vector3(Random.Range(-400f, 400f), Random.Range(0f, 40f), 0);
            this.burnImage.enabled = true;
        }

        private void ShowBottomTatteredMapEffect()
        {
            if (Random.Range(0, 100) < 50)
            {
                tearImage.rectTransform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                tearImage.rectTransform.localScale = new Vector3(-1, 1, 1);
            }
            // Same mirroring as the burn, with a slightly wider x range of -450..450 and a lower y
            // range of 0..30.
            tearImage.rectTransform.localPosition = new Vector3(Random.Range(-450f, 450f), Random.Range(0f, 30f), 0);
            this.tearImage.enabled = true;
        }

        private void ShowCoffeeMapEffect()
        {

            // Random.Range with ints excludes the upper bound, so this gives 0 or 1 and picks the
            // left or right band. The int y range gives -450..-1.
            if (Random.Range(0, 2) == 0)
            {
                coffeeImage.rectTransform.localPosition = new Vector3(Random.Range(-600f, -300f), Random.Range(-450, 0), 0);
            } else 
            { 
                coffeeImage.rectTransform.localPosition = new Vector3(Random.Range(300f, 600f), Random.Range(-450, 0), 0);
            }

            // Rotated to a whole number of degrees from 0 to 359 around z.
            coffeeImage.rectTransform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 360));
            this.coffeeImage.enabled = true;
        }

        private void ShowBloodMapEffect()
        {

            if (Random.Range(0, 100) < 50)
            {
                // Each axis scales independently by 0.5..1, so the stain can be squashed. The else
                // branch negates only x, which mirrors it.
                bloodImage.rectTransform.localScale = new Vector3(Random.Range(0.5f, 1f), Random.Range(0.5f, 1f), Random.Range(0.5f, 1f));
            }
            else
            {
                bloodImage.rectTransform.localScale = new Vector3(-Random.Range(0.5f, 1f), Random.Range(0.5f, 1f), Random.Range(0.5f, 1f));
            }

            if (Random.Range(0, 2) == 0) 
            {
                // Placed in a left or right band of x 200..410. The int y range gives -250..-114.
                bloodImage.rectTransform.localPosition = new Vector3(Random.Range(-410f, -200f), Random.Range(-250, -113), 0);
            }
            else 
            {
                bloodImage.rectTransform.localPosition = new Vector3(Random.Range(200f, 410f), Random.Range(-250, -113), 0);
            }

            bloodImage.rectTransform.localEulerAngles = new Vector3(0, 0, Random.Range(0, 360));
            this.bloodImage.enabled = true;
        }
        #endregion
    }
}
