/*
 * Collects per-round gameplay statistics and reports them as one text line to Google Analytics;
 * other code sets the counters through the public properties. StartTracking resets the counters,
 * restarts the round timer and records the level type from the multiplayer arena or from the
 * current map level. PlayerDied freezes the timer into DeathTime. StopTracking records the last
 * weapon and its upgrades, optionally sends the summary and resets again. Update also checks every
 * 30th frame whether the look-around total passes a dpi-based threshold, and if so tells the
 * tutorial that the player moved.
 */
using SolvoTix;
using System.Text;
using UnityEngine;

namespace ZombieKiller
{
  public class CGAAnalyzeGameplay : MonoBehaviour
  {
    bool useMultipleBullets = false;
    int shots = 0;
    int succesfullShots = 0;
    int reloads = 0;
    int hits = 0;
    int succesfullHits = 0;
    int enemiesKilled = 0;
    float lookAroundLeftRight = 0;
    float deathTime = 0;
    EWeaponId weaponId;
    string shooterTypeWeaponUpgrades;
    ELevelType levelType;

    bool gameplayTimerEnabled = false;
    float gamePlayTimer = 0;

    /// <summary>
    /// Look-around distance the player must exceed during the first tutorial, set in Start from the
    /// screen dpi.
    /// </summary>
    float tutorialRotationThreshold = 0;
    bool tutorialTresholdSet = false;


    public int Shots { get => shots; set => shots = value; }
    public int SuccesfullShots { get => succesfullShots; set => succesfullShots = value; }
    public int Reloads { get => reloads; set => reloads = value; }
    public int Hits { get => hits; set => hits = value; }
    public int SuccesfullHits { get => succesfullHits; set => succesfullHits = value; }
    public int EnemiesKilled { get => enemiesKilled; set => enemiesKilled = value; }
    public float LookAroundLeftRight { get => lookAroundLeftRight; set => lookAroundLeftRight = value; }
    public float DeathTime { get => deathTime; set => deathTime = value; }
    public ELevelType LevelType { get => levelType; set => levelType = value; }
    public bool UseMultipleBullets { get => useMultipleBullets; set => useMultipleBullets = value; }
    public EWeaponId WeaponId { get => weaponId; set => weaponId = value; }
    public string ShooterTypeWeaponUpgrades { get => shooterTypeWeaponUpgrades; set => shooterTypeWeaponUpgrades = value; }

    private void Start()
    {
      // Scales with screen density: at 300 dpi the threshold is (4 / 300) * 300 = 4, and at 150
      // dpi it is 8. An unknown dpi of 0 gives 0, so any positive look-around passes.
      this.tutorialRotationThreshold = Screen.dpi > 0 ? (4 / Screen.dpi) * 300 : 0;
      this.tutorialTresholdSet = true;
    }

    private void Update()
    {
      if (this.gameplayTimerEnabled == true)
      {
        this.gamePlayTimer += Time.deltaTime;
      }

      // Limits the tutorial check to once every 30 frames; while the condition holds, it notifies
      // the tutorial on each of these checks.
      if(Time.frameCount % 30 == 0)
        CheckIfPlayerMovedInTutorial();
    }

    public void StartTracking()
    {
      StopGameLengthTimer();
      Reset();
      StartGameLengthTimer();

      if (CZombieKiller.Instance.gameModeType == EGameModeType.MultiplayerGameMode)
      {
        this.LevelType = CZombieKiller.Instance.multiplayerArenas.GetLevelType();
      }
      else
      {
        this.LevelType = CZombieKiller.Instance.levelController.GetLevelInfo(CZombieKiller.Instance.GetPlayerData().GetMapLevel()).levelType;
      }
    }

    public void PlayerDied()
    {
      StopGameLengthTimer();
      // The timer is stopped first, so DeathTime holds the seconds of play up to the death.
      this.DeathTime = this.gamePlayTimer;
    }

    public void StopTracking(bool sendAnalytics)
    {
      StopGameLengthTimer();
      // Weapon and upgrades are read here rather than counted, and Reset leaves these two fields
      // untouched.
      this.WeaponId = CGameController.Instance.playerController.weaponController.GetLastNonSpecialWeaponId();
      this.ShooterTypeWeaponUpgrades = CGameController.Instance.playerController.weaponController.ShooterTypeWeaponUpgrades();

      if (sendAnalytics)
      {
        SendGameplayAnalytics();
      }

      Reset();
    }

    void CheckIfPlayerMovedInTutorial()
    {
      if (CZombieKiller.Instance.playedInitialTutorial == false)
      {
        if (this.tutorialTresholdSet && this.LookAroundLeftRight > this.tutorialRotationThreshold)
        {
          CGameController.Instance.gameControlTutorial.PlayerMovedInAimZone();
        }
      }
    }

    private void SendGameplayAnalytics()
    {
      // Only single-player rounds are reported, and the string is logged against the current map
      // day.
      if (CZombieKiller.Instance.gameModeType == EGameModeType.SinglePlayerGameMode)
      {
        CGoogleAnalyticsZK.Instance.LogPlayerLoseDay(CZombieKiller.Instance.GetPlayerData().GetMapDay(), CreateFinalGameplayString());
      }
    }

    private string CreateFinalGameplayString()
    {
      var stringBuilder = new StringBuilder();

      stringBuilder.Append("LevelType:").Append(this.LevelType).Append(" || ");
      
      stringBuilder.Append("GunName:").Append(this.WeaponId).Append(" || ");
      stringBuilder.Append("WeaponUpgrades:").Append(this.ShooterTypeWeaponUpgrades).Append(" || ");
      stringBuilder.Append("GunMultipleBullets(Shotgun):").Append(this.UseMultipleBullets).Append("  ");
      stringBuilder.Append("GunShotsAll:").Append(this.Shots).Append("  ");
      stringBuilder.Append("GunShotsSuccesfull:").Append(this.SuccesfullShots).Append(" || ");

      stringBuilder.Append("MeleeHitsAll:").Append(this.Hits).Append("  ");
      stringBuilder.Append("MeleeHitsSuccesfull:").Append(this.SuccesfullHits).Append(" || ");

      stringBuilder.Append("Reloads: ").Append(this.Reloads).Append(" || ");

      stringBuilder.Append("EnemiesKilled:").Append(this.EnemiesKilled + " || ");

      stringBuilder.Append("LookAroundLR:").Append(this.LookAroundLeftRight).Append(" || ");

      stringBuilder.Append("DeathTime:").Append(this.DeathTime);

      return stringBuilder.ToString();
    }

    private void StartGameLengthTimer()
    {
      this.gamePlayTimer = 0;
      this.gameplayTimerEnabled = true;
    }

    private void StopGameLengthTimer()
    {
      this.gameplayTimerEnabled = false;
    }

    /// <summary>
    /// Clears every counter and the level type; the timer is handled separately by
    /// StartGameLengthTimer and StopGameLengthTimer.
    /// </summary>
    private void Reset()
    {
      this.UseMultipleBullets = false;
      this.Shots = 0;
      this.SuccesfullShots = 0;
      this.Reloads = 0;
      this.Hits = 0;
      this.SuccesfullHits = 0;
      this.EnemiesKilled = 0;
      this.LookAroundLeftRight = 0;
      this.DeathTime = 0;
      this.LevelType = ELevelType.None;
    }

  }
}
