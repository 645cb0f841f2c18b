/*
 * Shows the start-of-level banner: a day number and, for bonus, boss and sniper levels, a
 * translated label, using either the standard or the boss group. SetTypeOfLevel stores the day and
 * level type, then fills the texts and shows the matching graphics. Between Awake and OnDestroy,
 * Refresh also runs on the translation singleton's language change event, so the texts follow the
 * active language. Tutorial mode plays the tutorial cutscene in place of the level-type switch,
 * and the debug config can skip every cutscene.
 */
using SolvoTix;

namespace ZombieKiller {

   public class CLevelWelcome : CExtendedMonoBehaviour {
      [UnityEngine.Tooltip("Povinné. Skupina s úvodní informací pro levely: Normal, Bonus, Sniper")]
      [UnityEngine.SerializeField]
	    private UnityEngine.GameObject standartWelcome;
      [UnityEngine.Tooltip("Povinné. Skupina s úvodní informací pro levely: Boss.")]
      [UnityEngine.SerializeField]
      public UnityEngine.GameObject bossWelcome;
      [UnityEngine.Tooltip("Day XX.")]
      [UnityEngine.SerializeField]
	    private UnityEngine.UI.Text textDay;
      [UnityEngine.Tooltip("Day XX speciálně pro boss round.")]
      [UnityEngine.SerializeField]
	    private UnityEngine.UI.Text textDayBoss;
      [UnityEngine.Tooltip("'blank', 'setkání s bossem', 'bonus round'.")]
      [UnityEngine.SerializeField]
	    private UnityEngine.UI.Text textLevelType;
      [UnityEngine.SerializeField]
	    private UnityEngine.RectTransform textBackground;

	    /// <summary>
	    /// Keeps its old value in multiplayer calls that pass no day.
	    /// </summary>
	    private int currentDay;

	    public ELevelType levelType;

      [UnityEngine.Header("Multiplayer region")]
      [UnityEngine.Tooltip("The day begins. - no number")]
      [UnityEngine.SerializeField]
      private UnityEngine.UI.Text multiplayerTextDay;

      void Awake() {
    	    CAssert.IsAssigned(standartWelcome);
          CAssert.IsAssigned(bossWelcome);
    	    CAssert.IsAssigned(textDay);
    	    CAssert.IsAssigned(textDayBoss);
    	    CAssert.IsAssigned(textLevelType);
    	    CAssert.IsAssigned(textBackground);
          CAssert.IsAssigned(multiplayerTextDay);

    	    // Subscribed here and removed in OnDestroy, so the handler never outlives this object.
    	    CSingleton<SolvoTix.CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
      }

      private void OnDestroy() {
    	    // Unsubscribes only while CSingleton does not report the translation instance as null.
    	    if (!CSingleton<SolvoTix.CTranslation>.IsNull) {
    		    CSingleton<SolvoTix.CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
    	    }
      }

      public void SetTypeOfLevel(ELevelType pLevelType, int pDay = -1) {
          // A multiplayer call with the default pDay of -1 shows the number-free multiplayer text
          // in place of the day counter and leaves currentDay as it was.
          if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && pDay == -1) {
              textDay.enabled = false;
              multiplayerTextDay.enabled = true;
          }
          else {
              textDay.enabled = true;
              multiplayerTextDay.enabled = false;
              currentDay = pDay;
          }

          levelType = pLevelType;

          Refresh();

          ShowWelcomeGraphics();
    	}

      public void SetAnim(bool pValue = true) {
    	    anim.enabled = pValue;
      }

      private void OnLanguageChanged(SolvoTix.CTranslation pTranslationText) {
    	    Refresh();
      }

      private void ShowWelcomeGraphics() {
        Refresh();
          // Both groups are hidden and the label shown first, so each branch below only switches
          // on what it needs.
          textLevelType.gameObject.SetActive(true);
          standartWelcome.SetActive(false);
          bossWelcome.SetActive(false);

        // The tutorial turns on neither welcome group; it only plays its cutscene and aligns the
        // background.
        if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.TutorialGameMode) {
            if (!CScriptableSingleton<CConfigDebug>.Instance.dontShowCutScenes)
            {
                UnityEngine.Debug.Log("Tut cutscene");
                CSingleton<CGameController>.Instance.specialRoundsManager.tutorialRound.PlayWelcomeAnimation(true); ; // Tutorial cutscene

            }
            AlignTextBackground();
            
      return;
        }

        switch (levelType) {
              case ELevelType.Bonus:
                  if (!CScriptableSingleton<CConfigDebug>.Instance.dontShowCutScenes) {
                      CSingleton<CGameController>.Instance.specialRoundsManager.bonusRound.PlayWelcomeAnimation(true); // Bonus cutscene
                  }
                  standartWelcome.SetActive(true);
                  AlignTextBackground();
                  break;
              case ELevelType.Boss:
                  bossWelcome.SetActive(true);
                  AlignTextBackground();
                  break;
              case ELevelType.Sniper:
                  if (!CScriptableSingleton<CConfigDebug>.Instance.dontShowCutScenes) {
                      CSingleton<CGameController>.Instance.specialRoundsManager.sniperRound.PlayWelcomeAnimation(true); // Sniper cutscene
                  }
                  standartWelcome.SetActive(true);
                  AlignTextBackground();
                  break;
              // Normal levels hide the label and skip the background alignment.
              default:// --- Normal day 1-12
                  standartWelcome.SetActive(true);
                  textLevelType.gameObject.SetActive(false);
                  break;
          }

      }
      private void Refresh() {
    	    // Combines the translated word and the number with a space between them, so day 5
    	    // shows as the translated word followed by " 5".
    	    var day = CSingleton<SolvoTix.CTranslation>.Instance.GetText("MainGame.LevelWelcome.Day") + " " + currentDay;
    	    textDay.text = day;

    	    // Normal levels have no case here, so the label keeps its previous text;
    	    // ShowWelcomeGraphics hides it for them.
    	    switch (levelType) {
    		    case ELevelType.Bonus:
    			    textLevelType.text = CSingleton<SolvoTix.CTranslation>.Instance.GetText("MainGame.LevelWelcome.BonusRound");
    			    break;
    		    case ELevelType.Boss:
    			    textDayBoss.text = day;
    			    textLevelType.text = CSingleton<SolvoTix.CTranslation>.Instance.GetText("MainGame.LevelWelcome.BossRound");
    			    break;
    		    case ELevelType.Sniper:
    			    textLevelType.text = CSingleton<SolvoTix.CTranslation>.Instance.GetText("MainGame.LevelWelcome.SniperRound");
    			    break;
    	    }
      }

      /// <summary>
      /// Moves the background to the midpoint of the two texts' local y plus 10 and keeps its x and
      /// z. Day text at 40 and label at -20 give (40 + -20) / 2 + 10 = 20.
      /// </summary>
      private void AlignTextBackground() { //centrovani pozadi
    	    double z1 = textDay.GetComponent<UnityEngine.RectTransform>().localPosition.y;
    	    double z2 = textLevelType.GetComponent<UnityEngine.RectTransform>().localPosition.y;

          textBackground.localPosition = new UnityEngine.Vector3(textBackground.localPosition.x, (float)((z1 + z2) / 2) + 10f, textBackground.localPosition.z);
      }

    }
}
