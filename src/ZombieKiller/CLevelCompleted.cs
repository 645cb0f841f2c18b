/*
 * Shows the level completed group on request and keeps its text translated. The text is loaded in
 * Awake and reloaded on every language change, and OnDestroy unsubscribes only while the
 * translation singleton still exists.
 */
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CLevelCompleted : CExtendedMonoBehaviour
    {
        [SerializeField]
        [Tooltip("Povinné. Skupina s level completed informaciou")]
        private GameObject levelCompletedGroup;

        [SerializeField]
        [Tooltip("Level completed text.")]
        private Text levelCompletedText;

        private void Awake()
        {
            CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
            // The text is loaded right away, so it is correct before any language change arrives.
            Refresh();
        }

        private void OnDestroy()
        {
            // NOTE: language
            if (!CSingleton<CTranslation>.IsNull)
            {
                CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
            }
        }

        public void SetAnim(bool pValue = true)
        {
            // anim is not declared here, so it comes from CExtendedMonoBehaviour. Only its enabled
            // flag is set.
            anim.enabled = pValue;
        }

        public void ShowLevelCompletedGroup()
        {
            levelCompletedGroup.SetActive(true);
        }

        // ReSharper disable once UnusedParameter.Local
        private void OnLanguageChanged(CTranslation pTranslationText)
        {
            Refresh();
        }

        private void Refresh()
        {
            levelCompletedText.text = CSingleton<CTranslation>.Instance.GetText("MainGame.LevelCompleted");
        }
    }
}
