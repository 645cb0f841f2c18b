/*
 * Drives the level-select map screen. It builds the level list and hands it to the level selector,
 * then scrolls a strip of three background tiles that are recycled from one end to the other. Each
 * tile gets random stains whenever it is placed. InitializeMapManager sets the recycle border from
 * the screen height; until then the border is 0. InitialMoveBackgroundsByValue lays out the tiles,
 * and MoveBackgroundsByValue takes each scroll delta. Decoration images sit in arrays indexed the
 * same way as rectMapBackgrounds, and the lookup methods return the configured entry that starts
 * at an exact level.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoTix;
using System;
using System.Collections.Generic;

namespace ZombieKiller
{
    public class CLevelSelectMapManager : MonoBehaviour 
    {
        #region SerializedMembers

        /// <summary>
        /// Receives the level list in Setup and is also the target of every level-view click.
        /// </summary>
        [SerializeField]
        private CLevelSelect levelSelect;

        /// <summary>
        /// Its transform is cast to RectTransform, so this must be a UI object or the cast throws.
        /// </summary>
        [SerializeField]
        private GameObject mapBackgroundsHolder;
        
        /// <summary>
        /// Needs at least three entries, because InitialMoveBackgroundsByValue writes indices 0 to
        /// 2. Index i also selects burnImages[i], tearImages[i], bloodImages[i] and
        /// coffeeImages[i], so those arrays must be at least as long.
        /// </summary>
        [SerializeField]
        private RectTransform[] rectMapBackgrounds;

        /// <summary>
        /// Per-tile decoration images, switched on and off by CheckMapStateImagesBackground each
        /// time their tile is placed.
        /// </summary>
        [Header("Map Manager Images")]

        [SerializeField]
        private Image[] burnImages;

        [SerializeField]
        private Image[] tearImages;

        [SerializeField]
        private Image[] bloodImages;

        [SerializeField]
        private Image[] coffeeImages;

        #endregion

        #region MemberVariables
        /// <summary>
        /// In this class the sprites are only checked in Awake and the colours are not read at all.
        /// </summary>
        [Header("Sprites for LevelViews")]

        [Space(8)]
        public Sprite[] normalRoundSprites;

        public Sprite[] pathSprites;

        [Space(8)]
        public Sprite bossRoundTagSprite;

        public Sprite bonusRoundTagSprite;

        public Sprite sniperRoundTagSprite;

        public Sprite bonusRoundSprite;

        public Sprite sniperRoundSprite;

        public Sprite regionArrowSprite;

        public BossSprite[] bossSprites;

        /// <summary>
        /// Matched by exact startingLevel in GetMapRegion.
        /// </summary>
        public MapRegion[] mapRegions;

        public OnMapItems[] mapItems;

        public XMasOnMapItems[] xMasMapItems;

        [Header("Colors for LevelViews")]

        public Color normalTextColor;

        public Color bonusTextColor;

        public Color bossTextColor;

        public Color sniperTextColor;
        #endregion

        #region PrivateMembers
        /// <summary>
        /// Width of one tile; three tiles span 3 × 1680 = 5040, the jump used when a tile is
        /// recycled.
        /// </summary>
        private const int backgroundWidth = 1680;
        /// <summary>
        /// Distance from this object's x beyond which a tile is recycled; it stays 0 until
        /// InitializeMapManager runs.
        /// </summary>
        private float borderValue;
        /// <summary>
        /// Percent chances: Random.Range(0, 100) returns 0 to 99, so a test of "&lt; 75" passes 75
        /// times in 100.
        /// </summary>
        private int chanceToShowEffect = 75;
        private int chanceToShowBottomBurnEffect = 50;
        private int chanceToShowBottomTatteredEffect = 50;
        private int chanceToShowCoffeeEffect = 30;
        private int chanceToShowBloodEffect = 40;
        #endregion

        /// <summary>
        /// The array checks only log an error; nothing here disables the component or stops later
        /// code.
        /// </summary>
        private void Awake()
        {
            CAssert.IsAssigned(bossRoundTagSprite);
            CAssert.IsAssigned(bonusRoundTagSprite);
            CAssert.IsAssigned(sniperRoundTagSprite);
            CAssert.IsAssigned(bonusRoundSprite);
            CAssert.IsAssigned(sniperRoundSprite);
            CAssert.IsAssigned(regionArrowSprite);

            if (bossSprites.Length == 0)
            {
                Debug.LogError("CLevelSelectMapManager bossSprites not assigned");
            }

            if (mapRegions.Length == 0)
            {
                Debug.LogError("CLevelSelectMapManager mapRegions not assigned");
            }

            if(mapItems.Length != 0)
            {
                for(int i = 0; i < mapItems.Length; i++)
                {
                    if(mapItems[i] == null)
                    {
                        Debug.LogError("CLevelSelectMapManager mapItem with index " + i + " is not assigned");
                    }
                }
            }

            if(xMasMapItems.Length != 0)
            {
                for(int i = 0; i < xMasMapItems.Length; i++)
                {
                    if(xMasMapItems[i] == null)
                    {
                        Debug.LogError("CLevelSelectMapManager xMasMapItem with index " + i + " is not assigned");
                    }
                }
            }
        }

        /// <summary>
        /// Passed to levelSelect.Setup as the click callback, so a clicked level goes straight back
        /// to levelSelect.MovePlayerToPosition.
        /// </summary>
        private void OnLevelViewClick(CLevel level)
        {
            levelSelect.MovePlayerToPosition(level);
        }


        /// <summary>
        /// Screen height is scaled against 810, so at 1080 pixels the border is 1080 / 810 × 1680 ×
        /// 1.7 = 3808. One CLevel is made for each index from 0 to count - 1, and Setup also gets
        /// the player's stored map level.
        /// </summary>
        public void InitializeMapManager()
        {
            borderValue = (Screen.height / 810f) * backgroundWidth * 1.7f;
            List<CLevel> lLevelList = new List<CLevel>();
            for(int i = 0; i < CSingleton<CZombieKiller>.Instance.levelController.GetLevelsCount(); i++)
            {
                lLevelList.Add(new CLevel(i));
            }
            levelSelect.Setup(lLevelList, CSingleton<CZombieKiller>.Instance.GetPlayerData().GetMapLevel(), OnLevelViewClick);
        }

        /// <summary>
        /// Adds the delta to the holder's current position. A delta of exactly 0 counts as forward.
        /// Each tile is tested once per call, so it moves by at most one 5040 jump even after a
        /// large delta.
        /// </summary>
        public void MoveBackgroundsByValue(float pDelta)
        {
            RectTransform lMapBackgroundsHolder = (RectTransform)mapBackgroundsHolder.transform;
            lMapBackgroundsHolder.localPosition += new Vector3(pDelta, 0);

            CheckBackgroundPosition(pDelta >= 0);
        }

        /// <summary>
        /// Sets the holder to an absolute x instead of adding to it. The three tiles are then
        /// placed at -1680, 0 and +1680 from this object's world x, keeping their y and z, and each
        /// gets fresh decorations.
        /// </summary>
        public void InitialMoveBackgroundsByValue(float pDelta)
        {
            RectTransform lMapBackgroundsHolder = (RectTransform)mapBackgroundsHolder.transform;
            lMapBackgroundsHolder.localPosition = new Vector3(pDelta,0);

            rectMapBackgrounds[0].position = new Vector3(this.transform.position.x - backgroundWidth, rectMapBackgrounds[0].position.y, rectMapBackgrounds[0].position.z);
            CheckMapStateImagesBackground(0);
            rectMapBackgrounds[1].position = new Vector3(this.transform.position.x, rectMapBackgrounds[1].position.y, rectMapBackgrounds[1].position.z);
            CheckMapStateImagesBackground(1);
            rectMapBackgrounds[2].position = new Vector3(this.transform.position.x + backgroundWidth, rectMapBackgrounds[2].position.y, rectMapBackgrounds[2].position.z);
            CheckMapStateImagesBackground(2);

        }

        /// <summary>
        /// Linear search for an exact startingLevel match. A level inside a region but not at its
        /// start returns null, and with duplicate start levels the first entry wins.
        /// </summary>
        public MapRegion GetMapRegion(int pValue)
        {
            for (int i = 0; i < mapRegions.Length; i++)
            {
                if (mapRegions[i].startingLevel == pValue)
                {
                    return mapRegions[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same exact-match search as GetMapRegion, over mapItems.
        /// </summary>
        public OnMapItems GetMapItem(int pValue)
        {
            for (int i = 0; i < mapItems.Length; i++)
            {
                if (mapItems[i].startingLevel == pValue)
                {
                    return mapItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Same exact-match search, over xMasMapItems.
        /// </summary>
        public XMasOnMapItems GetXMasMapItem(int pValue)
        {
            for(int i = 0; i < xMasMapItems.Length; i++)
            {
                if(xMasMapItems[i].startingLevel == pValue)
                {
                    return xMasMapItems[i];
                }
            }
            return null;
        }

        #region PrivateMethods

        private void CheckBackgroundPosition(bool pForward)
        {
            for(int i = 0; i < rectMapBackgrounds.Length; i++)
            {
                CheckElementPosition(rectMapBackgrounds[i], i, pForward);
            }
        }

        /// <summary>
        /// Moving forward, a tile whose world x passes this object's x + borderValue has its local
        /// x reduced by 5040, three tile widths, which sends it to the far end of the strip. Moving
        /// backward mirrors this on the left side. Either way the moved tile is redecorated.
        /// </summary>
        private void CheckElementPosition(RectTransform pPosition, int pMapBackgroundsIndex, bool pForward)
        {
            if (pForward)
            {
                if (pPosition.position.x > (this.transform.position.x + borderValue))
                {
                    rectMapBackgrounds[pMapBackgroundsIndex].transform.localPosition += new Vector3(-5040, 0);
                    CheckMapStateImagesBackground(pMapBackgroundsIndex);
                }
            }
            else
            {
                if (pPosition.position.x < (this.transform.position.x - borderValue))
                {
                    rectMapBackgrounds[pMapBackgroundsIndex].transform.localPosition += new Vector3(5040, 0);
                    CheckMapStateImagesBackground(pMapBackgroundsIndex);
                }
            }
        }

        /// <summary>
        /// Reseeds Unity's shared Random state from the tick count, the frame count and the tile
        /// index, so every later UnityEngine.Random call follows this seed. Multiplying the index
        /// by 7919 gives each tile a different seed within the same tick and frame. If the 75
        /// percent roll fails, all four images are hidden.
        /// </summary>
        private void CheckMapStateImagesBackground(int pIndex)
        {
            UnityEngine.Random.InitState(Environment.TickCount + Time.frameCount + pIndex * 7919);
            if (UnityEngine.Random.Range(0, 100) < chanceToShowEffect)
            {
                ShowOnMapEffect(pIndex);
            }
            else
            {
                burnImages[pIndex].enabled = false;
                tearImages[pIndex].enabled = false;
                bloodImages[pIndex].enabled = false;
                coffeeImages[pIndex].enabled = false;
            }
        }
        
        /// <summary>
        /// Clears all four images, then rolls four chances. Burn and tear never show together: a
        /// passing tear roll hides the burn. Coffee (30) and blood (40) are independent, so even
        /// after the 75 percent roll there is a 0.5 × 0.5 × 0.7 × 0.6 = 10.5 percent chance that
        /// nothing is shown.
        /// </summary>
        private void ShowOnMapEffect(int pIndex)
        {
            burnImages[pIndex].enabled = false;
            tearImages[pIndex].enabled = false;
            bloodImages[pIndex].enabled = false;
            coffeeImages[pIndex].enabled = false;
            if (UnityEngine.Random.Range(0, 100) < chanceToShowBottomBurnEffect)
            {
                ShowBottomBurnMapEffect(pIndex);
                tearImages[pIndex].enabled = false;
            }
            if (UnityEngine.Random.Range(0, 100) < chanceToShowBottomTatteredEffect)
            {
                ShowBottomTatteredMapEffect(pIndex);
                // When both rolls pass, the tear stays and the burn is hidden.
                burnImages[pIndex].enabled = false;
            }
            if (UnityEngine.Random.Range(0, 100) < chanceToShowCoffeeEffect)
            {
                ShowCoffeeMapEffect(pIndex);
            }
            if (UnityEngine.Random.Range(0, 100) < chanceToShowBloodEffect)
            {
                ShowBloodMapEffect(pIndex);
            }
        }

        /// <summary>
        /// A negative x scale mirrors the burn half the time. It is then placed at a random float x
        /// from -400 to 400 and y from 0 to 40, in tile-local units.
        /// </summary>
        private void ShowBottomBurnMapEffect(int pIndex)
        {
            if(UnityEngine.Random.Range(0, 100) < 50)
            {
                burnImages[pIndex].rectTransform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                burnImages[pIndex].rectTransform.localScale = new Vector3(-1, 1, 1);
            }
            
            burnImages[pIndex].rectTransform.localPosition = new Vector3(UnityEngine.Random.Range(-400f, 400f), UnityEngine.Random.Range(0, 40f), 0);
            burnImages[pIndex].enabled = true;
        }

        /// <summary>
        /// Same as the burn, but with x from -450 to 450 and y from 0 to 30.
        /// </summary>
        private void ShowBottomTatteredMapEffect(int pIndex)
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                tearImages[pIndex].rectTransform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                tearImages[pIndex].rectTransform.localScale = new Vector3(-1, 1, 1);
            }
            tearImages[pIndex].rectTransform.localPosition = new Vector3(UnityEngine.Random.Range(-450f, 450f), UnityEngine.Random.Range(0, 30f), 0);
            tearImages[pIndex].enabled = true;
        }

        private void ShowCoffeeMapEffect(int pIndex)
        {
            // y and the rotation use the int overload, giving whole numbers from -450 to 449 and
            // from 0 to 359 degrees; x is a float from -600 to 600.
            coffeeImages[pIndex].rectTransform.localPosition = new Vector3(UnityEngine.Random.Range(-600f, 600f), UnityEngine.Random.Range(-450, 450), 0);
            coffeeImages[pIndex].rectTransform.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
            coffeeImages[pIndex].enabled = true;
        }

        /// <summary>
        /// Each axis gets an independent random scale from 0.5 to 1, with x negated half the time
        /// to mirror. Position is a float x from -410 to 410 and a whole-number y from -250 to 249,
        /// and rotation is 0 to 359 degrees.
        /// </summary>
        private void ShowBloodMapEffect(int pIndex)
        {
            if(UnityEngine.Random.Range(0, 100) < 50)
            {
                bloodImages[pIndex].rectTransform.localScale = new Vector3(UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f));
            }
            else
            {
                bloodImages[pIndex].rectTransform.localScale = new Vector3(-UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f), UnityEngine.Random.Range(0.5f, 1f));
            }
            bloodImages[pIndex].rectTransform.localPosition = new Vector3(UnityEngine.Random.Range(-410f, 410f), UnityEngine.Random.Range(-250, 250), 0);
            bloodImages[pIndex].rectTransform.localEulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
            bloodImages[pIndex].enabled = true;
        }

        #endregion

        #region Helper classes

        /// <summary>
        /// Serializable, so arrays of these helper classes show as editable entries in the
        /// Inspector.
        /// </summary>
        [Serializable]
        public class BossSprite
        {
            public EEnemyType enemyType;
            public Sprite bossSprite;
        }

        [Serializable]
        public class MapRegion
        {
            public int startingLevel;
            public Sprite mapRegionSprite;
            public Vector2 mapOffset;
            public Vector2 arrowOffset;
        }

        /// <summary>
        /// Only startingLevel is read here, as the key for GetMapItem; the other fields are
        /// returned to the caller with the entry.
        /// </summary>
        [Serializable]
        public class OnMapItems
        {
            public int startingLevel;
            public Sprite mapItem;
            public Vector2 itemOffset;
            public bool useRandomRotation;
            public Vector3 staticRotation;
        }

        /// <summary>
        /// Same layout as OnMapItems, but kept in its own array and looked up by GetXMasMapItem.
        /// </summary>
        [Serializable]
        public class XMasOnMapItems
        {
            public int startingLevel;
            public Sprite mapItem;
            public Vector2 itemOffset;
            public bool useRandomRotation;
            public Vector3 staticRotation;
        }

        #endregion
    }
}
