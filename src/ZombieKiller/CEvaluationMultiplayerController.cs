/*
 * Tracks a player's multiplayer match results and turns them into coin rewards for the evaluation
 * screen. During play, the stat methods count shots and headshots, relay them over the network,
 * and store the per-zombie reward. SetWin and SetGameCanceled record the outcome. When the menu
 * opens, RefreshMenu computes rewards for the player and teammate from the shared multiplayer
 * statistics, then fills the texts. Incoming hit and headshot payloads are parsed as ASCII
 * "sender|value" strings and added to those statistics. The Continue button banks totalReward and
 * quits the game.
 */
using System.Text;
using SolvoTix;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
	//--------------------------------------------------------------------
	//  CEvaluationMultiplayerController
	//--------------------------------------------------------------------
	public class CEvaluationMultiplayerController : CExtendedMonoBehaviour
	{
		[SerializeField]
		[Tooltip("Povinne. Reference na header text.")]
		private Text headerText;

		[SerializeField]
		[Tooltip("Povinne. Reference na celkový reward text.")]
		private Text textTotalReward;

		[SerializeField]
		private Text textHeadshots;

		[SerializeField]
		private Text textHealth;

		[SerializeField]
		private Text textKillsResult;
		[SerializeField]
		private Text textKillsResultTeammate;

		[SerializeField]
		private Text textHeadshotsResult;
		[SerializeField]
		private Text textHeadshotsBonusResult;

		[SerializeField]
		private Text textZombieResult;
		[SerializeField]
		private Text textZombieResultTeammate;

		[SerializeField]
		private Text textHealthResult;

		[SerializeField]
		private Text textWinnerResult;
		[SerializeField]
		private Text textWinnerResultTeammate;

		[SerializeField]
		private Text textHeadshotsResultTeammate;
		[SerializeField]
		private Text textHeadshotsBonusResultTeammate;

		[SerializeField]
		private GameObject winner;
		[SerializeField]
		private GameObject winnerTeammate;

		[SerializeField]
		[Tooltip("Povinne. Reference na button continue.")]
		private GameObject buttonContinue;

		/// <summary>
		/// ObscuredInt, from the Anti-Cheat Toolkit, keeps these reward values encrypted in memory
		/// and converts implicitly to and from int.
		/// </summary>
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardZombie = 0;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardHeadshots = 0;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardHealth = 0;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardWinner = 0;
		/// <summary>
		/// Set by InitRewardDay, but CalculateRewards resets it to zero for multiplayer, so it
		/// never adds to the multiplayer total.
		/// </summary>
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardDay = 0;
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt totalReward = 0;
		private int numberOfShots;
		private int numberOfHits;
		private int numberOfHeadshots;
		private const string TEXT_NO = "0";
		private float levelRepetitionCoefficient = 0.2f;
		private const float ANIM_TIME = 1f;
		private bool isWin;
		private bool isCanceled;

		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardZombieTeammate = 0;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardHeadshotsTeammate = 0;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardHealthTeammate = 0;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardWinnerTeammate = 0;

		/// <summary>
		/// RefreshMenu does nothing unless this is true, so it must be set before the evaluation
		/// menu activates.
		/// </summary>
		public bool calculateRewards = false;

		/// <summary>
		/// Holds only the most recent value passed to AddZombieRewardStat. CalculateRewards
		/// multiplies both players' kill counts by it, so only that last value counts.
		/// </summary>
		CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rewardForOneZombie = 0;

		[Header("Glory")]
		[SerializeField]
		private GameObject gloryBlock;


		[SerializeField]
		private Text textWin;
		[SerializeField]
		private Text textLose;
		[SerializeField]
		private Text textCanceled;

		[SerializeField]
		private Image imageGlory;

		[SerializeField]
		private Image imageGloryCanceled;

		[SerializeField]
		private Text textRewardedGlory;

		[SerializeField]
		private Text textTeammateLeftGame;

		[SerializeField]
		private Text textPlayerLeftGame;

		//--------------------------------------------------------------------
		private void Awake()
		{
			CAssert.IsAssigned(textKillsResult);
			CAssert.IsAssigned(textHeadshotsResult);
			CAssert.IsAssigned(textHeadshotsBonusResult);
			CAssert.IsAssigned(textHealthResult);
			CAssert.IsAssigned(textZombieResult);

			CAssert.IsAssigned(textKillsResultTeammate);
			CAssert.IsAssigned(textHeadshotsResultTeammate);
			CAssert.IsAssigned(textHeadshotsBonusResultTeammate);

			CAssert.IsAssigned(textZombieResultTeammate);
			CAssert.IsAssigned(textWinnerResult);
			CAssert.IsAssigned(textWinnerResultTeammate);
			CAssert.IsAssigned(winner);
			CAssert.IsAssigned(winnerTeammate);

			CAssert.IsAssigned(gloryBlock);

			CAssert.IsAssigned(textWin);
			CAssert.IsAssigned(textLose);
			CAssert.IsAssigned(textCanceled);

			CAssert.IsAssigned(imageGlory);
			CAssert.IsAssigned(imageGloryCanceled);

			CAssert.IsAssigned(textTeammateLeftGame);
			CAssert.IsAssigned(textPlayerLeftGame);
			CAssert.IsAssigned(textRewardedGlory);
			// Redraws the texts, without animation, whenever the language changes. OnDestroy
			// removes this handler.
			CSingleton<CTranslation>.Instance.OnLanguageChanged += OnLanguageChanged;
		}
		//--------------------------------------------------------------------
		private void OnDestroy()
		{
			// Checks IsNull first, so nothing touches the translation singleton once it no longer
			// exists.
			if (!CSingleton<CTranslation>.IsNull)
			{
				CSingleton<CTranslation>.Instance.OnLanguageChanged -= OnLanguageChanged;
			}
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Refresh menu.
		/// </summary>
		public void RefreshMenu()
		{
			// Rewards must be calculated before RefreshText, because RefreshText only displays
			// values that CalculateRewards has already set.
			if (calculateRewards)
			{
				CalculateRewards();
				RefreshText();
			}
		}
		public void SetContinue()
		{
			// Banks whatever totalReward holds at this moment, including any change made by
			// MultiplyTotalReward.
			CCoinsController.AddCoinsToBank(totalReward);
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Add stat shots.
		/// </summary>
		/// <param name="pValue">Value.</param>
		public void AddShotsStat(int pValue = 1)
		{
			// Sends pValue over the network as enemy-hit data before adding it to the local shot
			// count. The default call counts one shot.
			CSingleton<CZombieKiller>.Instance.photonController.SetEnemyWasHit(pValue);
			numberOfShots += pValue;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Gets the shots stat.
		/// </summary>
		/// <returns>The shots stat.</returns>
		public int GetShotsStat()
		{
			return numberOfShots;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Add stat hits.
		/// </summary>
		public void AddHitsStat()
		{
			numberOfHits++;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Add reward for one killed zombie.
		/// </summary>
		/// <param name="pValue">Value.</param>
		public void AddZombieRewardStat(int pValue)
		{
			// The per-zombie value is overwritten, while the running zombie reward accumulates.
			// For example, calls with 10 and then 15 leave rewardForOneZombie at 15 and
			// rewardZombie at 25.
			rewardForOneZombie = pValue;
			rewardZombie += pValue;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Inits the reward day.
		/// </summary>
		/// <param name="pRewardDay">P reward day.</param>
		public void InitRewardDay(int pRewardDay)
		{
			rewardDay = pRewardDay;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Add headshots stat.
		/// </summary>
		public void AddHeadshotsStat()
		{
			CSingleton<CZombieKiller>.Instance.photonController.SetHeadshotEnemy();
			numberOfHeadshots++;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Sets the win.
		/// </summary>
		/// <param name="pIsWin">If set to <c>true</c> p is win.</param>
		public void SetWin(bool pIsWin)
		{
			isWin = pIsWin;
		}

		public void SetGameCanceled(bool pIsCanceled)
		{
			isCanceled = pIsCanceled;
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Refreshs the total reward text.
		/// </summary>
		/// <param name="animateValues">If set to <c>true</c> animate values.</param>
		public void RefreshTotalRewardText(bool animateValues = true)
		{
			if (animateValues)
			{
				// Only this animated path re-enables the Continue button, through
				// OnCompleteAnimationText. The direct text path leaves the button as it is.
				CMenuEffect.AnimateNumber(textTotalReward, 0, totalReward, ANIM_TIME, OnCompleteAnimationText);
			}
			else
			{
				textTotalReward.text = CMenuEffect.GetNumber(totalReward);
			}
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Multiplies the total reward.
		/// </summary>
		/// <param name="multiplyReward">Multiply reward.</param>
		public void MultiplyTotalReward(float multiplyReward)
		{
			// The cast truncates toward zero, so 155 × 1.5 = 232.5 becomes 232. The displayed
			// total is not updated until RefreshTotalRewardText is called.
			totalReward = (int)(totalReward * multiplyReward);
		}
		//--------------------------------------------------------------------
		public void OnPlayerHitEnemy(byte[] pContent)
		{
			if (pContent == null)
			{
				return;
			}
			// The payload is expected to be "sender|damage". Payloads with fewer than two fields
			// are ignored.
			string[] data = Encoding.ASCII.GetString(pContent).Split('|');
			if (data.Length < 2)
			{
				return;
			}
			string senderName = data[0];
			int damage;
			// If parsing fails, TryParse leaves damage at 0, and the hit is still recorded for the
			// sender.
			int.TryParse(data[1], out damage);
			CSingleton<CZombieKiller>.Instance.multiplayerStatistics.StatsAddHits(senderName, damage);
		}
		//--------------------------------------------------------------------
		public void OnPlayerHeadshotEnemy(byte[] pContent)
		{
			if (pContent == null)
			{
				return;
			}
			// No length check is needed for data[0], because Split always returns at least one
			// element. An empty payload gives an empty sender name.
			string[] data = Encoding.ASCII.GetString(pContent).Split('|');
			string senderName = data[0];
			CSingleton<CZombieKiller>.Instance.multiplayerStatistics.StatsHeadShot(senderName);
		}
		//--------------------------------------------------------------------
		private void OnLanguageChanged(CTranslation pTranslationText)
		{
			// Redraws from the stored reward values without recalculating them, and shows final
			// numbers at once instead of animating.
			RefreshText(false);
		}
		//--------------------------------------------------------------------
		private void RefreshText(bool animateValues = true)
		{
			if (isWin)
			{
				headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Win");
			}
			else
			{
				headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.Lose");
			}

			// Only the header assignment on the next line depends on this condition. Everything
			// after it runs in every game mode, despite the indentation.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode && isCanceled)
				headerText.text = CSingleton<CTranslation>.Instance.GetText("EvalutionMenu.GameCanceled");

				var myStats = CSingleton<CZombieKiller>.Instance.multiplayerStatistics.ReturnMyStats();
				var teammateStats = CSingleton<CZombieKiller>.Instance.multiplayerStatistics.ReturnTeammateStats();
		
				textKillsResult.text = myStats.Kills.ToString();
				textKillsResultTeammate.text = teammateStats.Kills.ToString();
				// Each marker needs strictly more kills, so a tie shows neither winner marker.
				winner.SetActive(myStats.Kills > teammateStats.Kills);
				winnerTeammate.SetActive(teammateStats.Kills > myStats.Kills);
		
				if (animateValues)
				{
					CMenuEffect.AnimateNumber(textZombieResult, 0, rewardZombie, ANIM_TIME);
					CMenuEffect.AnimateNumber(textZombieResultTeammate, 0, rewardZombieTeammate, ANIM_TIME);
				}
				else
				{
					textZombieResult.text = CMenuEffect.GetNumber(rewardZombie);
					textZombieResultTeammate.text = CMenuEffect.GetNumber(rewardZombieTeammate);
				}
		
				// Percentages come from the shared multiplayer statistics, not from this class's
				// local hit and headshot counters.
				float percenteageHeadShots = GetHeadshotsPercentage(myStats.HeadShots, myStats.Hits);
				float percenteageHeadShotsTeammate = GetHeadshotsPercentage(teammateStats.HeadShots, teammateStats.Hits);
				// The 50 passed to the translation matches the 50% threshold used below for both
				// the headshot and health bonuses.
				string textTargetHeadshots = CSingleton<CTranslation>.Instance.GetText(
					"EvalutionMenu.Headshots",
					50
				);
				textHeadshots.text = textTargetHeadshots;
		
				if (animateValues)
				{
					// Percentages are truncated for display, so 66.7 shows as "66%".
					CMenuEffect.AnimateNumberInText(textHeadshotsResult, string.Empty, "%", 0, (int)percenteageHeadShots, ANIM_TIME);
					CMenuEffect.AnimateNumberInText(textHeadshotsResultTeammate, string.Empty, "%", 0, (int)percenteageHeadShotsTeammate, ANIM_TIME);
				}
				else
				{
					textHeadshotsResult.text = ((int)percenteageHeadShots).ToString() + "%";
					textHeadshotsResultTeammate.text = ((int)percenteageHeadShotsTeammate).ToString() + "%";
				}
		
				// Below 50%, the bonus shows "0" regardless of rewardHeadshots. CalculateRewards
				// zeroes it in that case anyway.
				if (percenteageHeadShots >= 50f)
				{
					if (animateValues)
					{
						CMenuEffect.AnimateNumber(textHeadshotsBonusResult, 0, rewardHeadshots, ANIM_TIME);
					}
					else
					{
						textHeadshotsBonusResult.text = CMenuEffect.GetNumber(rewardHeadshots);
					}
				}
				else
				{
					textHeadshotsBonusResult.text = TEXT_NO;
				}
		
				if (percenteageHeadShotsTeammate >= 50f)
				{
					if(animateValues)
					{
						CMenuEffect.AnimateNumber(textHeadshotsBonusResultTeammate, 0, rewardHeadshotsTeammate, ANIM_TIME);
					}
					else
					{
						textHeadshotsBonusResultTeammate.text = CMenuEffect.GetNumber(rewardHeadshotsTeammate);
					}
				}
				else
				{
					textHeadshotsBonusResultTeammate.text = TEXT_NO;
				}
		
				// Uses the local player's health, clamped at zero and truncated. It is shown with
				// a "%" sign as is and compared with the same 50 threshold.
				float healthPercentage = Mathf.Max((int)CSingleton<CGameController>.Instance.playerController.healthController.health, 0);
				bool isHealthReward = healthPercentage >= 50f;
				string textHealthTaget = CSingleton<CTranslation>.Instance.GetText(
					"EvalutionMenu.Health",
					50
				);
				if (animateValues)
				{
					// The health line reads as the translated target followed by the value in
					// brackets, for example "… (80%)".
					CMenuEffect.AnimateNumberInText(textHealth, textHealthTaget + " (", "%)", 0, (int)healthPercentage, ANIM_TIME);
				}
				else
				{
					textHealth.text = textHealthTaget + " (" + ((int)healthPercentage).ToString() + "%)";
				}
		
				if (isHealthReward)
				{
					if (animateValues)
					{
						CMenuEffect.AnimateNumber(textHealthResult, 0, rewardHealth, ANIM_TIME);
					}
					else
					{
						textHealthResult.text = CMenuEffect.GetNumber(rewardHealth);
					}
				}
				else
				{
					textHealthResult.text = TEXT_NO;
				}
		
				if (animateValues)
				{
					CMenuEffect.AnimateNumber(textWinnerResult, 0, rewardWinner, ANIM_TIME);
					CMenuEffect.AnimateNumber(textWinnerResultTeammate, 0, rewardWinnerTeammate, ANIM_TIME);
				}
				else
				{
					textWinnerResult.text = CMenuEffect.GetNumber(rewardWinner);
					textWinnerResultTeammate.text = CMenuEffect.GetNumber(rewardWinnerTeammate);
				}
				RefreshTotalRewardText(animateValues);
		
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Calculates the rewards.
		/// </summary>
		private void CalculateRewards()
		{
			// Outside multiplayer mode nothing is recalculated, and the fields keep their
			// accumulated values.
			if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
			{

				if (isCanceled)
				{
					textTeammateLeftGame.enabled = true;
					textPlayerLeftGame.enabled = false;
					imageGlory.enabled = false;
					imageGloryCanceled.enabled = true;
					textWin.enabled = false;
					textLose.enabled = false;
					textCanceled.enabled = true;
					// On a cancelled match, gloryToReturn is added back and the glory change is
					// shown as zero.
					CSingleton<CZombieKiller>.Instance.AddGlory(CSingleton<CGameController>.Instance.gloryToReturn); // vraceni gloryu zpatky
					textRewardedGlory.text = CMenuEffect.GetPlusMinusNumberI(0);
				}
				else
				{
					textTeammateLeftGame.enabled = false;
					// The "player left" message appears only on a loss while the network
					// controller reports no connection.
					textPlayerLeftGame.enabled = !isWin && !CSingleton<CZombieKiller>.Instance.photonController.IsConnected;
					imageGlory.enabled = true;
					imageGloryCanceled.enabled = false;
					textWin.enabled = isWin;
					textLose.enabled = !isWin;
					textCanceled.enabled = false;

					if (isWin)
					{
						textRewardedGlory.text = CMenuEffect.GetPlusMinusNumberI(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).gainGlory);
						// On a win, the arena's gainGlory is always displayed. The returned stake
						// and the gain are only actually added when the debug config's glory value
						// is -1.
						if (CSingleton<CZombieKiller>.Instance.gameModeType == EGameModeType.MultiplayerGameMode
						    && CScriptableSingleton<CConfigDebug>.Instance.glory == -1)
						{
							CSingleton<CZombieKiller>.Instance.AddGlory(CSingleton<CGameController>.Instance.gloryToReturn);
							CSingleton<CZombieKiller>.Instance.AddGlory(CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).gainGlory);
						}
					}
					else
					{
						// A loss displays the arena's loseGlory as a negative change. No glory is
						// added or removed here.
						textRewardedGlory.text = CMenuEffect.GetPlusMinusNumberI(-CSingleton<CZombieKiller>.Instance.multiplayerArenas.GetMultiplayerArenaConfig(CSingleton<CZombieKiller>.Instance.cachedMapIdOfMultiplayer).loseGlory);
					}
				}


				CMultiplayerStatistics.PlayerStats myStats = CSingleton<CZombieKiller>.Instance.multiplayerStatistics.ReturnMyStats();
				CMultiplayerStatistics.PlayerStats teammateStats = CSingleton<CZombieKiller>.Instance.multiplayerStatistics.ReturnTeammateStats();

				gloryBlock.SetActive(true); 

				// Example: with 10 coins per zombie and 12 kills, rewardZombie is 120. With 9
				// headshots out of 15 hits (60%), 120 × 0.6 = 72, halved to 36.
				rewardZombie = myStats.Kills * (int)rewardForOneZombie;
				rewardZombieTeammate = teammateStats.Kills * (int)rewardForOneZombie;
				rewardHeadshots = (int)((int)rewardZombie * (GetHeadshotsPercentage(myStats.HeadShots, myStats.Hits) / 100f));
				rewardHeadshotsTeammate = (int)((int)rewardZombieTeammate * (GetHeadshotsPercentage(teammateStats.HeadShots, teammateStats.Hits) / 100f));
				// Integer halving drops the remainder, so 73 becomes 36.
				rewardHeadshots = rewardHeadshots / 2;
				rewardHeadshotsTeammate = rewardHeadshotsTeammate / 2;
				if (GetHeadshotsPercentage(myStats.HeadShots, myStats.Hits) < 50f)
				{
					rewardHeadshots = 0;
				}

				if (GetHeadshotsPercentage(teammateStats.HeadShots, teammateStats.Hits) < 50f)
				{
					rewardHeadshotsTeammate = 0;
				}

				// Both factors use integer division before multiplying. With health 80 and
				// rewardZombie 120, this gives 8 × 12 = 96, halved to 48. A zombie reward below 10
				// contributes nothing.
				rewardHealth = (CSingleton<CGameController>.Instance.playerController.healthController.health / 10) * ((int)rewardZombie / 10);
				rewardHealthTeammate = (CSingleton<CGameController>.Instance.playerController.healthController.health / 10) * ((int)rewardZombieTeammate / 10);
				rewardHealth = rewardHealth / 2;
				rewardHealthTeammate = rewardHealthTeammate / 2;
				if ((int)CSingleton<CGameController>.Instance.playerController.healthController.health < 50)
				{
					rewardHealth = 0;
				}

				rewardDay = 0;

				// In the example, the total before the winner bonus is 120 + 36 + 48 = 204.
				totalReward = (int)rewardZombie + (int)rewardHeadshots + (int)rewardHealth;

				rewardWinner = 0;
				rewardWinnerTeammate = 0;
				// The winner bonus is 20% of the player's own total, truncated: 204 × 0.2 = 40.8
				// becomes 40, making 244. With equal kills, neither player gets a bonus.
				if (myStats.Kills > teammateStats.Kills)
				{
					rewardWinner = (int)(totalReward * 0.2f);
				}

				if (myStats.Kills < teammateStats.Kills)
				{
					rewardWinnerTeammate = (int)(0.2 * ((int)rewardZombieTeammate + (int)rewardHeadshotsTeammate + (int)rewardHealthTeammate));
				}

				totalReward = (int)totalReward + (int)rewardWinner;
			}
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Gets the headshots percentage.
		/// </summary>
		/// <returns>The headshots percentage.</returns>
		/// <param name="pNumberOfHeadShots">P number of head shots.</param>
		/// <param name="pNumberOfHits">P number of hits.</param>
		private float GetHeadshotsPercentage(int pNumberOfHeadShots, int pNumberOfHits)
		{
			// Math.Max stops division by zero. With zero hits, the result is headshots × 100.
			// Example: 3 headshots from 4 hits gives 75. The result is not capped at 100.
			return (float)(pNumberOfHeadShots * 100) / Mathf.Max(pNumberOfHits, 1);
		}
		//--------------------------------------------------------------------
		/// <summary>
		/// Raises the complete animation text event.
		/// </summary>
		private void OnCompleteAnimationText()
		{
			// Runs when the total-reward count-up finishes, so Continue becomes usable after the
			// animation.
			buttonContinue.GetComponent<Button>().interactable = true;
		}
		//--------------------------------------------------------------------
		public void button_Continue()
		{
			// Coins are banked before QuitGame, so the reward is stored before the game is left.
			SetContinue();
			CSingleton<CGameController>.Instance.QuitGame();
		}
	}
}
