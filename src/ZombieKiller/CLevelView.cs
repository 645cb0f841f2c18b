/*
 * Drives one level marker on the level-select map. It positions the marker, draws a path sprite
 * back to the previous marker, and picks its tag, photo, badge, region, arrow and decoration
 * sprites from the main menu's levelSelectMapManager. It also tilts and gray-tints those pieces,
 * and wires the click to a callback. Init wires the click and SetLevel fills the visuals. Every
 * rebuild first resets the region, arrow and map-item images and then sets them again, so the same
 * view can be reused for a different level. Sizes come from sprite bounds multiplied by
 * pixelCountPerUnit.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace ZombieKiller
{
    /// <summary>
    /// Derives from CLinkedLevelView&lt;CLevel&gt;, which supplies Level and the hook for the
    /// previous view that this class overrides to draw the connecting path.
    /// </summary>
    public class CLevelView : CLinkedLevelView<CLevel>
    {
        private bool levelIsFinished;
        /// <summary>
        /// Tag sprite bounds in world units, chosen by CheckLevelType and read later to size the
        /// main image; level types outside the switch keep whatever size was stored before.
        /// </summary>
        private Vector2 spriteSize;

        [Header("General")]
        [SerializeField] private CScaleAnimationComponent scaleAnimationComponent;
        
        [Header("Level View")]
        [SerializeField] private Button button;
        [SerializeField] private Text text;
        [SerializeField] private RectTransform rectTransform;
        [Header("Level view Images")]
        [SerializeField] private Image image;
        [SerializeField] private Image finishedImage;
        [SerializeField] private Image photoImage;
        [SerializeField] private Image pathImage;
        [SerializeField] private Image regionImage;
        [SerializeField] private Image onMapItemImage;
        [SerializeField] private Image[] regionArrowsImages;
        [SerializeField] private Material grayMaterial;

        private UnityAction<CLevel> OnButtonClickAction;

        /// <summary>
        /// Converts sprite bounds (units) to UI sizes, e.g. bounds 0.8 by 0.6 become a 80 by 60
        /// sizeDelta.
        /// </summary>
        private float pixelCountPerUnit = 100f;

        //////////////////////////////////////////////////////////////////////////
        // MonoBehaviour
        //////////////////////////////////////////////////////////////////////////

        private void Awake()
        {
            // Only serialized references are checked here; regionArrowsImages is not, yet
            // SetArrowForRegion reads its first element whenever a region sprite exists.
            CAssert.IsAssigned(button);
            CAssert.IsAssigned(text);
            CAssert.IsAssigned(rectTransform);
            CAssert.IsAssigned(image);
            CAssert.IsAssigned(finishedImage);
            CAssert.IsAssigned(photoImage);
            CAssert.IsAssigned(pathImage);
            CAssert.IsAssigned(regionImage);
            CAssert.IsAssigned(onMapItemImage);
            CAssert.IsAssigned(scaleAnimationComponent);
            CAssert.IsAssigned(grayMaterial);
        }

        private void OnDestroy()
        {
            // Dropping references and the callback on destroy stops this view from keeping the
            // listener target or the material reachable.
            button = null;
            text = null;
            rectTransform = null;
            OnButtonClickAction = null;
            grayMaterial = null;
        }

        //////////////////////////////////////////////////////////////////////////
        // Public
        //////////////////////////////////////////////////////////////////////////

        public void Init(UnityAction<CLevel> OnButtonClickAction)
        {
            // A null callback returns early, so any listener from an earlier Init stays wired.
            if (OnButtonClickAction == null)
            {
                return;
            }

            this.OnButtonClickAction = OnButtonClickAction;

            // Clearing first keeps repeated Init calls from stacking listeners, which would
            // otherwise invoke the callback several times per click.
            button.onClick.RemoveAllListeners();

            button.onClick.AddListener(OnButtonClick);
        }
        private void OnButtonClick()
        {
            // Passes the level currently bound to this view, so the callback sees the latest
            // SetLevel even if Init ran earlier.
            if (OnButtonClickAction != null)
                OnButtonClickAction.Invoke(Level);
        }

        public override void SetLevel(CLevel level, CLinkedLevelView<CLevel> prevLevelView, CLinkedLevelView<CLevel> nextLevelView)
        {
            // Placed before base.SetLevel because OnPrevLevelViewSet measures the path from this
            // view's world position, which has to be current whenever that hook fires.
            rectTransform.localPosition = level.ViewPosition;
            base.SetLevel(level, prevLevelView, nextLevelView);
            SetInitialSpriteForLevelView(level);
        }

        /// <summary>
        /// Stretches and rotates pathImage to connect this marker to the previous one; the previous
        /// view must already be positioned, since its world position is read here.
        /// </summary>
        protected override void OnPrevLevelViewSet(CLinkedLevelView<CLevel> prevLevelView)
        {
            base.OnPrevLevelViewSet(prevLevelView);

            // The first level on the map has no predecessor, so no path is drawn.
            if (prevLevelView == null)
            {
                pathImage.enabled = false;
                return;
            }

            pathImage.enabled = true;

            // A random path sprite is picked on each call, so the path look can change every time
            // the view is rebuilt.
            Sprite sprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.pathSprites.RandomValue();
            pathImage.sprite = sprite;

            Vector3 positionDiff = prevLevelView.transform.position - this.transform.position;
            // Points the path at the previous marker, e.g. a predecessor directly to the left
            // gives diff (-1, 0) and an angle of 180 degrees.
            float angle = Mathf.Atan2(positionDiff.y, positionDiff.x) * Mathf.Rad2Deg;
            pathImage.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // Past 90 degrees the rotated sprite would be drawn upside down, so for a predecessor
            // on the left or straight above/below the y scale is made negative to mirror it back;
            // Abs keeps the sign from piling up across calls.
            if (positionDiff.x > 0)
                pathImage.transform.localScale = new Vector3(
                    pathImage.transform.localScale.x,
                    Mathf.Abs(pathImage.transform.localScale.y) * 1,
                    pathImage.transform.localScale.z);
            else
                pathImage.transform.localScale = new Vector3(
                    pathImage.transform.localScale.x,
                    Mathf.Abs(pathImage.transform.localScale.y) * -1,
                    pathImage.transform.localScale.z);

            // World distance is divided by the lossy x scale to get local units, e.g. 2 world
            // units at scale 0.01 give a width of 200; the height comes from the sprite bounds,
            // e.g. 0.3 units gives 30.
            pathImage.rectTransform.sizeDelta = new Vector2(
                Vector2.Distance(this.transform.position, prevLevelView.transform.position) / this.rectTransform.lossyScale.x,
                sprite.bounds.size.y * pixelCountPerUnit);
        }

        /// <summary>
        /// Rebuilds every visual for pLevel in a fixed order: resets first, then sets type visuals,
        /// map item, seasonal item, region and arrow. The arrow must follow the region because it
        /// only appears once regionImage.sprite is set.
        /// </summary>
        public void SetInitialSpriteForLevelView(CLevel pLevel)
        {
            SetInitialButtonValues();

            // Shows a 1-based number, e.g. Number 0 displays "1"; CheckLevelType runs afterwards
            // and replaces this with a label for bonus, sniper and boss levels.
            text.text = (pLevel.Number + 1).ToString();
            levelIsFinished = pLevel.LevelFinished;

            CheckLevelType(pLevel);
            SetOnMapItem(pLevel);
            // When the date check passes and a seasonal item exists for this level, it overwrites
            // the regular map item set just before.
            if (CSeasonalGraphicsMenuController.DateIsFromRange()) SetOnXMasMapItem(pLevel);
            SetMapRegionForLevel(pLevel);
            SetArrowForRegion(pLevel);

            text.enabled = true;
            // spriteSize must have been filled by CheckLevelType above; finishedImage needs a
            // sprite assigned or reading its bounds fails.
            image.rectTransform.sizeDelta = spriteSize * pixelCountPerUnit;
            finishedImage.rectTransform.sizeDelta = finishedImage.sprite.bounds.size * pixelCountPerUnit;

            // A boss without a matching photo leaves the sprite null, so sizing is skipped.
            if (photoImage.sprite != null)
                photoImage.rectTransform.sizeDelta = photoImage.sprite.bounds.size * pixelCountPerUnit;

            SetColorAndPositionOfTexts(pLevel.LevelType);

            SetTagAndPhotoRotation(pLevel);

            if (pLevel.IsUnlocked)
                button.interactable = true;
            else
                button.interactable = false;

            // Only the last unlocked level pulses; every other level stops the pulse, with the
            // argument passed as true.
            if (pLevel.IsLastUnlocked)
                scaleAnimationComponent.StartPulse();
            else
                scaleAnimationComponent.StopPulse(true);
        }
           
        //////////////////////////////////////////////////////////////////////////
        // Private
        //////////////////////////////////////////////////////////////////////////

        private void SetInitialButtonValues()
        {
            SetInitialMapRegion();
            SetInitialRegionArrow();
            SetInitialOnMapItem();
            image.preserveAspect = true;
            levelIsFinished = false;
        }

        private void SetInitialOnMapItem()
        {
            onMapItemImage.sprite = null;
            onMapItemImage.enabled = false;
            onMapItemImage.rectTransform.localEulerAngles = Vector3.zero;
        }

        /// <summary>
        /// Places the level's decoration with its offset, and either a fixed rotation or a random
        /// tilt between 0 and 359 degrees; when no item exists for the level, the reset state stays
        /// in place.
        /// </summary>
        private void SetOnMapItem(CLevel pLevel)
        {
            var onMapItems = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.GetMapItem(pLevel.Number);
            if (onMapItems != null)
            {
                onMapItemImage.sprite = onMapItems.mapItem;
                onMapItemImage.rectTransform.localPosition = onMapItems.itemOffset;
                if (onMapItems.useRandomRotation)
                    onMapItemImage.rectTransform.localEulerAngles = new Vector3(0, 0, Random.Range(0f, 359f));
                else
                    onMapItemImage.rectTransform.localEulerAngles = onMapItems.staticRotation;

                onMapItemImage.enabled = true;
                onMapItemImage.rectTransform.sizeDelta = onMapItemImage.sprite.bounds.size * pixelCountPerUnit;
            }
        }

        /// <summary>
        /// Same placement as SetOnMapItem but from the seasonal item set; because it runs second,
        /// it wins when both exist.
        /// </summary>
        private void SetOnXMasMapItem(CLevel pLevel)
        {
            var xMasOnMapItems = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.GetXMasMapItem(pLevel.Number);
            if (xMasOnMapItems != null)
            {
                onMapItemImage.sprite = xMasOnMapItems.mapItem;
                onMapItemImage.rectTransform.localPosition = xMasOnMapItems.itemOffset;
                if (xMasOnMapItems.useRandomRotation)
                    onMapItemImage.rectTransform.localEulerAngles = new Vector3(0, 0, Random.Range(0f, 359f));
                else
                    onMapItemImage.rectTransform.localEulerAngles = xMasOnMapItems.staticRotation;

                onMapItemImage.enabled = true;
                onMapItemImage.rectTransform.sizeDelta = onMapItemImage.sprite.bounds.size * pixelCountPerUnit;
            }
        }

        private void SetInitialMapRegion()
        {
            regionImage.sprite = null;
            regionImage.enabled = false;
        }

        private void SetMapRegionForLevel(CLevel pLevel)
        {
            var levelRegion = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.GetMapRegion(pLevel.Number);
            if (levelRegion != null)
            {
                regionImage.sprite = levelRegion.mapRegionSprite;
                regionImage.rectTransform.localPosition = levelRegion.mapOffset;
                regionImage.enabled = true;
                regionImage.rectTransform.sizeDelta = regionImage.sprite.bounds.size * pixelCountPerUnit;
                // Grays the region when the player's level is below this level's number, e.g.
                // player level 4 with level number 5 gives gray, and number 4 or lower gives the
                // default material.
                regionImage.material = ((CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() < pLevel.Number) ? grayMaterial : null);
            }
            
        }

        private void SetInitialRegionArrow()
        {
            for (int i = 0; i < regionArrowsImages.Length; i++)
            {
                regionArrowsImages[i].sprite = null;
                regionArrowsImages[i].enabled = false;
            }
        }

        /// <summary>
        /// Only the first arrow image is ever shown; the rest stay disabled from
        /// SetInitialRegionArrow. It sits at the region's position shifted by the region's
        /// arrowOffset.
        /// </summary>
        private void SetArrowForRegion(CLevel pLevel)
        {
            if (regionImage.sprite != null)
            {
                var image = regionArrowsImages[0];
                image.rectTransform.localPosition = regionImage.rectTransform.localPosition;
                image.sprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.regionArrowSprite;
                var levelRegion = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.GetMapRegion(pLevel.Number);
                if (levelRegion != null)
                    image.rectTransform.localPosition += new Vector3(levelRegion.arrowOffset.x, levelRegion.arrowOffset.y, 0);
                image.enabled = true;
                image.rectTransform.sizeDelta = image.sprite.bounds.size * pixelCountPerUnit;
            }
        }

        /// <summary>
        /// Chooses the tag sprite, label, finished-badge position and photo for each level type.
        /// Normal levels get a random round tag and no photo. Bonus, sniper and boss levels get
        /// fixed tags and a badge offset to the tag's side: (61, 6) for bonus and sniper, (54, 6)
        /// for boss.
        /// </summary>
        private void CheckLevelType(CLevel pLevel)
        {
            switch (pLevel.LevelType)
            {
                case ELevelType.Normal:
                    Sprite normalRoundTagSprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.normalRoundSprites.RandomValue();
                    image.sprite = normalRoundTagSprite;
                    spriteSize = normalRoundTagSprite.bounds.size;
                    if (pLevel.LevelFinished)
                    {
                        finishedImage.enabled = true;
                        finishedImage.rectTransform.localPosition = Vector3.zero;
                    }
                    else
                        finishedImage.enabled = false;
                    photoImage.enabled = false;
                    photoImage.sprite = null;
                    // The gray rule matches the region one: photos of levels above the player's
                    // level use grayMaterial.
                    photoImage.material = ((CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() < pLevel.Number) ? grayMaterial : null);
                    break;
                case ELevelType.Bonus:
                    Sprite bonusRoundTagSprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bonusRoundTagSprite;
                    image.sprite = bonusRoundTagSprite;
                    spriteSize = bonusRoundTagSprite.bounds.size;
                    text.text = "ARENA";
                    if (pLevel.LevelFinished)
                    {
                        finishedImage.enabled = true;
                        finishedImage.rectTransform.localPosition = new Vector3(61, 6, 0);
                    }
                    else
                        finishedImage.enabled = false;
                    photoImage.enabled = true;
                    photoImage.sprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bonusRoundSprite;
                    photoImage.material = ((CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() < pLevel.Number) ? grayMaterial : null);
                    break;
                case ELevelType.Sniper:
                    Sprite sniperRoundTagSprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.sniperRoundTagSprite;
                    image.sprite = sniperRoundTagSprite;
                    spriteSize = sniperRoundTagSprite.bounds.size;
                    text.text = "SNIPER";
                    if (pLevel.LevelFinished)
                    {
                        finishedImage.enabled = true;
                        finishedImage.rectTransform.localPosition = new Vector3(61, 6, 0);
                    }
                    else
                        finishedImage.enabled = false;
                    photoImage.enabled = true;
                    photoImage.sprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.sniperRoundSprite;
                    photoImage.material = ((CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() < pLevel.Number) ? grayMaterial : null);
                    break;
                case ELevelType.Boss:
                    Sprite bossRoundTagSprite = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bossRoundTagSprite;
                    image.sprite = bossRoundTagSprite;
                    spriteSize = bossRoundTagSprite.bounds.size;
                    text.text = "BOSS";
                    if (pLevel.LevelFinished)
                    {
                        finishedImage.enabled = true;
                        finishedImage.rectTransform.localPosition = new Vector3(54, 6, 0);
                    }
                    else
                        finishedImage.enabled = false;
                    photoImage.enabled = true;
                    // select boss sprite based on boss type in level
                    Sprite bossPhoto = null;

                    // Scans every entry without stopping, so if several entries share the boss
                    // type, the last one wins.
                    for (int i = 0; i < CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bossSprites.Length; i++)
                    {
                        if (pLevel.BossType == CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bossSprites[i].enemyType)
                        {
                            bossPhoto = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bossSprites[i].bossSprite;
                        }
                    }

                    // With no match the photo is cleared instead of keeping a sprite from the
                    // level this view showed before.
                    if (bossPhoto != null)
                    {
                        photoImage.sprite = bossPhoto;
                    }
                    else
                    {
                        photoImage.sprite = null;
                    }

                    photoImage.material = ((CSingleton<CZombieKiller>.Instance.GetPlayerData().GetLevel() < pLevel.Number) ? grayMaterial : null);
                    break;
                default:
                    break;
            }
        }

        private void SetTagAndPhotoRotation(CLevel pLevel)
        {
            // The player's level, and about half of the others at random, stay upright; the rest
            // get a random tilt, up to 15 degrees for the tag and up to 12 for the photo.
            if (UnityEngine.Random.Range(0, 2) == 1 || pLevel.IsPlayer)
            {
                image.rectTransform.localEulerAngles = new Vector3(
                        rectTransform.localEulerAngles.x,
                        rectTransform.localEulerAngles.y,
                        0);
                photoImage.rectTransform.localEulerAngles = new Vector3(
                        rectTransform.localEulerAngles.x,
                        rectTransform.localEulerAngles.y,
                        0);
            }
            else
            {
                image.rectTransform.localEulerAngles = new Vector3(
                    rectTransform.localEulerAngles.x,
                    rectTransform.localEulerAngles.y,
                    Random.Range(-15f, 15f));
                photoImage.rectTransform.localEulerAngles = new Vector3(
                    rectTransform.localEulerAngles.x,
                    rectTransform.localEulerAngles.y,
                    Random.Range(12f, -12f));
            }
            
        }

        /// <summary>
        /// Normal levels center the label; the other typed levels nudge it to (1, 1). Each type
        /// takes its colour from the map manager, and None leaves the text untouched.
        /// </summary>
        private void SetColorAndPositionOfTexts(ELevelType pLevelType)
        {
            switch (pLevelType)
            {
                case ELevelType.Normal:
                    text.rectTransform.localPosition = new Vector3(0, 0, 0);
                    text.color = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.normalTextColor;
                    break;
                case ELevelType.Bonus:
                    text.rectTransform.localPosition = new Vector3(1, 1, 0);
                    text.color = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bonusTextColor;
                    break;
                case ELevelType.Boss:
                    text.rectTransform.localPosition = new Vector3(1, 1, 0);
                    text.color = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.bossTextColor;
                    break;
                case ELevelType.Sniper:
                    text.rectTransform.localPosition = new Vector3(1, 1, 0);
                    text.color = CSingleton<CMainMenuController>.Instance.levelSelectMapManager.sniperTextColor;
                    break;
                case ELevelType.None:
                    break;
                default:
                    break;
            }
        }
    }
}
