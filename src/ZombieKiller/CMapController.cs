/*
 * Per-map settings and entry points for the game controller: 2D and 3D ambient sound loops, an
 * optional special round sound, quality switching through a CItemForQualityManager on the same
 * object, enemy spawn points and target transforms, and ambient colours for the PC version.
 * Quality is applied in Awake and again in Start. PlayMapAmbientSounds must run before
 * StopAmbientSounds, or there are no sources to stop. Enemy targets use 1-based indices, where 0
 * means pick one at random.
 */
using SolvoTix;
using Beebyte.Obfuscator;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using Translation;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace ZombieKiller
{
    public class CMapController : CExtendedMonoBehaviour
    {
        [SerializeField]
        private EGameAmbientSoundLoops[] mapAmpientSoundLoops;

        [SerializeField]
        private CPlayAmbient3DSound[] mapAmbient3DSoundLoops;
        /// <summary>
        /// The 2D sources returned by the sound manager, kept so StopAmbientSounds can stop them;
        /// the list is created in Awake.
        /// </summary>
        private List<AudioSource> ambients;
        
        [SerializeField]
        private CSpecialRoundSoundBase specialRoundSound;

          //reference na objekty, se kterými lze v této mapě interagovat turn-based kamerou
        [SerializeField]
        [Tooltip("Objekt, se kterým může interagovat objekt z jiné scény a spustit jeho animaci.")]
        public Animator interactableObject;

        [SerializeField]
        [Tooltip("Nepovinné. Speciální kamera pro tuto mapu. Používá se např v cutscéně.")]
        public Camera mapCamera;

        //reference na objekty, které lze přimo ovládat
        [SerializeField]
        [Tooltip("Objekty, se kterými lze interagovat.")]
        public List<GameObject> interactableObjects;

        [SerializeField]
        [Tooltip("Objekty, které si vynstancují do GameControlleru pod canvas")]
        private List<GameObject> canvasGOForGameController;

        [SerializeField]
        [Tooltip("Povinné. Správce navmeshů. Pokud není reference přiřazena, budou enemáci chodit po původním navmeshi s defaultním agentem.")]
        public CNavmeshManager navmeshManager;

        [SerializeField]
        private List<CSpawnPoint> spawnPoints = new List<CSpawnPoint>();

        [SerializeField]
        [Tooltip("Korekce kamery hráče.")]
        private Vector3 playerCameraPositionCorrect = Vector3.zero;

        [SerializeField]
        public Transform[] playerSpawnPoint;

        [SerializeField]
        public List<Transform> enemyTargets;

        [Header("Ambient color(only for PC version)")]
        [SerializeField]
        private Color skyColor = new Color(0.9f, 0.9f, 0.9f);
        [SerializeField]
        private Color equatorColor = new Color(0.75f, 0.75f, 0.75f);
        [SerializeField]
        private Color groundColor = new Color(0.75f, 0.75f, 0.75f);

        /// <summary>
        /// Lets the getter call GetComponent only once, even when no component is found and the
        /// cached value stays null.
        /// </summary>
        private bool qualityManagerInited = false;
        private CItemForQualityManager _itemQualityManager;
        public CItemForQualityManager itemQualityManager
        {
            get
            {
                if (!qualityManagerInited)
                {
                    _itemQualityManager = GetComponent<CItemForQualityManager>();
                    qualityManagerInited = true;
                }

                return _itemQualityManager;
            }

            // Assigning a value before the first read leaves the flag unset, so that first read
            // still replaces the value with the result of GetComponent.
            set { _itemQualityManager = value; }
        }

        private void Awake()
        {
            if(!CSingleton<CZombieKiller>.Instance.cutScenesManager.CanPlayCutScene())
            {
                //pokud je hra v modu cutscény, tak nemusím mít updatovaný navmesh, protože enemáci vůbec nejsou ve scéně
                CAssert.IsAssigned(navmeshManager); //reference nemusí být, ale nechean tu nechám
            }

            // The list must exist before PlayMapAmbientSounds adds to it.
            ambients = new List<AudioSource>();
            SetQuality(CSingleton<CZombieKiller>.Instance.settings.Quality);
        }

        void Start()
        {
            // The same quality setting is applied again in Start, after the Awake of every object
            // has run.
            SetQuality(CSingleton<CZombieKiller>.Instance.settings.Quality);
        }

        public void PlaySpecialRoundSound()
        {
            if (specialRoundSound != null)
                specialRoundSound.PlaySound();
        }

        public Vector3 GetCameraPlayerPositionCorrection()
        {
            return playerCameraPositionCorrect;
        }

        public void SetQuality(int pQuality)
        {
            itemQualityManager.RefreshAll(pQuality);
        }

        public void PlayMapAmbientSounds()
        {

            if (mapAmpientSoundLoops != null)
                for (int i = 0; i < mapAmpientSoundLoops.Length; i++)
                {
                    // Each call adds new sources; if this method runs twice, both sets stay in the
                    // list and StopAmbientSounds stops all of them.
                    ambients.Add(CSingleton<CZombieKiller>.Instance.soundManager.PlayAmbientSound2D(mapAmpientSoundLoops[i], true));
                }

            if (mapAmbient3DSoundLoops != null)
                for (int i = 0; i < mapAmbient3DSoundLoops.Length; i++)
                    mapAmbient3DSoundLoops[i].PlayAmbient();
        }

        public void StopAmbientSounds()
        {
            // Stops every 2D source recorded by PlayMapAmbientSounds; the list keeps its entries
            // afterwards.
            if (mapAmpientSoundLoops != null)
                for (int i = 0; i < ambients.Count; i++)
                    ambients[i].Stop();

            if (mapAmbient3DSoundLoops != null)
                for (int i = 0; i < mapAmbient3DSoundLoops.Length; i++)
                    mapAmbient3DSoundLoops[i].StopAmbient();
        }
        
        public List<CSpawnPoint> GetAllSpawnPoints()
        {
            // Returns the serialized list itself, so changes made by callers change the map's
            // list.
            return spawnPoints;
        }
        

        /// <summary>
        /// Works on 1-based indices. An index of 0, or one above the count, becomes a random index
        /// from 1 to Count inclusive, because the int upper bound of Random.Range is exclusive.
        /// With 3 targets, 0 or 5 gives 1, 2 or 3, and 2 stays 2; with no targets the method
        /// returns 0.
        /// </summary>
        public int GetEnemyTargetIndex(int pTargetIndex)
        {
            if (enemyTargets.Count == 0)
            {
                return 0;
            }

            int targetIndex = pTargetIndex;

            if (pTargetIndex == 0 || pTargetIndex > enemyTargets.Count)
            {
                targetIndex = UnityEngine.Random.Range(1, enemyTargets.Count + 1);
            }

            return targetIndex;
        }

        /// <summary>
        /// Uses the same index rule as GetEnemyTargetIndex but converts it to 0-based, so index 2
        /// returns enemyTargets[1]. With no targets, the player's transform becomes the target.
        /// </summary>
        public Transform GetEnemyTarget(int pTargetIndex)
        {
            if (enemyTargets.Count == 0)
            {
                return CSingleton<CGameController>.Instance.playerController.transform;
            }

            int targetIndex = pTargetIndex - 1;

            if (pTargetIndex == 0 || pTargetIndex > enemyTargets.Count)
            {
                targetIndex = UnityEngine.Random.Range(0, enemyTargets.Count);
            }

            return enemyTargets[targetIndex];
        }

        /// <summary>
        /// Builds a new list on each call, holding only the spawn points not removed from random
        /// selection; the list can be empty.
        /// </summary>
        public List<CSpawnPoint> GetRandomableSpawnPoints()
        {
            List<CSpawnPoint> tmpSpawnPoints = new List<CSpawnPoint>();
            foreach (CSpawnPoint tmpSP in spawnPoints)
            {
                if (tmpSP.removeFromRandomSelection == false)
                    tmpSpawnPoints.Add(tmpSP);
            }

            return tmpSpawnPoints;
        }

        public List<GameObject> GetAllCanvasGameObjects()
        {
            return canvasGOForGameController;
        }

        /// <summary>
        /// The sky, equator and ground colours default to light greys and are read only through
        /// these getters.
        /// </summary>
        public Color GetAmbientSkyColor() {
            return skyColor;
        }

        public Color GetAmbientEquatorColor() {
            return equatorColor;
        }

        public Color GetAmbientGroundColor() {
            return groundColor;
        }
    }
}
