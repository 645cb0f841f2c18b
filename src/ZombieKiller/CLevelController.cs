namespace ZombieKiller
{
	/// <summary>
	/// The table of the game's levels: which enemy wave config each single-player level plays, on which map and as which type of level,
	/// the tutorial level, the damage multipliers of every map and the wave configs of the multiplayer arenas.
	/// </summary>
	/// Single-player level N plays CConfigEnemyWaveN for N from 0 to 152; the levels after it play CConfigEnemyWave187 to CConfigEnemyWave199 in order.
	/// A wave config that only calls GenerateBonusRoundEnemy is a bonus round (map DirtyRound, a melee weapon); a config that spawns a boss
	/// is a boss level of that boss; the one-type shooting-gallery configs (one lane, twenty or more units) are sniper rounds (map SniperStreetRound).
	public class CLevelController : CLevelControllerBase
	{
		#region Constants
		/// <summary>
		/// Damage of the sniper rifle in a sniper round: one shot kills any enemy that a sniper round spawns.
		/// </summary>
		private const int SNIPER_ROUND_DAMAGE = 1000;

		/// <summary>
		/// Melee weapons of the bonus rounds, taken in turn.
		/// </summary>
		private static readonly EWeaponId[] BONUS_ROUND_WEAPONS = new EWeaponId[] { EWeaponId.KnifePro, EWeaponId.PitchforkPro, EWeaponId.AxePro };
		#endregion

		#region Private fields
		private int bonusRoundCount;
		#endregion

		#region Constructor
		public CLevelController()
		{
			this.AddMapInfos();
			this.AddSinglePlayerLevels();
			this.AddTutorialLevel();
			this.AddMultiplayerLevels();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Damage multipliers of each map: grenade, sniper, shop knife and barrel.
		/// </summary>
		private void AddMapInfos()
		{
			this.AddMapInfo(EMap.Tutorial, 1, 1, 1, 1);
			this.AddMapInfo(EMap.Church, 1, 1, 1, 1);
			this.AddMapInfo(EMap.Hospital, 1, 1, 1, 1);
			this.AddMapInfo(EMap.Forest, 1, 1, 2, 1);
			this.AddMapInfo(EMap.PoliceStation, 1, 1, 2, 1);
			this.AddMapInfo(EMap.Underground, 1, 1, 2, 1);
			this.AddMapInfo(EMap.UndegroundBasecamp, 1, 1, 3, 1);
			this.AddMapInfo(EMap.UndegroundBasecamp2, 1, 1, 3, 1);
			this.AddMapInfo(EMap.Street, 1, 1, 3, 1);
			this.AddMapInfo(EMap.Motel, 1, 1, 4, 1);
			this.AddMapInfo(EMap.NuclearPowerPlant, 1, 1, 4, 1);
			this.AddMapInfo(EMap.Ship, 1, 1, 5, 1);
			this.AddMapInfo(EMap.Quarantine, 1, 1, 5, 1);
			this.AddMapInfo(EMap.DirtyRound, 1, 1, 1, 1);
			this.AddMapInfo(EMap.SniperStreetRound, 1, 1, 1, 1);
			this.AddMapInfo(EMap.ArenaChurch, 1, 1, 1, 1);
			this.AddMapInfo(EMap.ArenaHospital, 1, 1, 1, 1);
			this.AddMapInfo(EMap.ArenaStreet, 1, 1, 3, 1);
		}

		/// <summary>
		/// The single-player levels in the order the player plays them.
		/// </summary>
		private void AddSinglePlayerLevels()
		{
			// Church: Burned, Terrorist, PrisonerBaby; the priest scene at level 9.
			this.AddNormal(EMap.Church, new CConfigEnemyWave0());
			this.AddNormal(EMap.Church, new CConfigEnemyWave1());
			this.AddNormal(EMap.Church, new CConfigEnemyWave2());
			this.AddNormal(EMap.Church, new CConfigEnemyWave3());
			this.AddNormal(EMap.Church, new CConfigEnemyWave4());
			this.AddNormal(EMap.Church, new CConfigEnemyWave5());
			this.AddNormal(EMap.Church, new CConfigEnemyWave6());
			this.AddNormal(EMap.Church, new CConfigEnemyWave7());
			this.AddNormal(EMap.Church, new CConfigEnemyWave8());
			this.AddLevelBoss(EMap.Church, ELevelType.Boss, new CConfigEnemyWave9(), EEnemyType.BossPriest);
			this.AddBonus(new CConfigEnemyWave10());

			// Hospital: Surgery and Doctor.
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave11());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave12());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave13());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave14());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave15());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave16());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave17());
			this.AddNormal(EMap.Hospital, new CConfigEnemyWave18());
			this.AddLevelBoss(EMap.Hospital, ELevelType.Boss, new CConfigEnemyWave19(), EEnemyType.BossDoubleDoctor);
			this.AddBonus(new CConfigEnemyWave20());

			// Forest: Prisoner, Runner, Terrorist; the bat boss.
			this.AddNormal(EMap.Forest, new CConfigEnemyWave21());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave22());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave23());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave24());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave25());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave26());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave27());
			this.AddNormal(EMap.Forest, new CConfigEnemyWave28());
			this.AddLevelBoss(EMap.Forest, ELevelType.Boss, new CConfigEnemyWave29(), EEnemyType.BossBat);
			this.AddBonus(new CConfigEnemyWave30());

			// Police station: Clown and Soldier; the mutant boss.
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave31());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave32());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave33());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave34());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave35());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave36());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave37());
			this.AddNormal(EMap.PoliceStation, new CConfigEnemyWave38());
			this.AddLevelBoss(EMap.PoliceStation, ELevelType.Boss, new CConfigEnemyWave39(), EEnemyType.BossMutant);
			this.AddBonus(new CConfigEnemyWave40());

			// Underground: Rat and Bat; the big rat boss.
			this.AddNormal(EMap.Underground, new CConfigEnemyWave41());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave42());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave43());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave44());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave45());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave46());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave47());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave48());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave49());
			this.AddBonus(new CConfigEnemyWave50());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave51());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave52());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave53());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave54());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave55());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave56());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave57());
			this.AddNormal(EMap.Underground, new CConfigEnemyWave58());
			this.AddLevelBoss(EMap.Underground, ELevelType.Boss, new CConfigEnemyWave59(), EEnemyType.BossBigRat);
			this.AddBonus(new CConfigEnemyWave60());

			// Underground basecamp: PrisonerPro and Spider.
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave61());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave62());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave63());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave64());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave65());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave66());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave67());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave68());
			this.AddNormal(EMap.UndegroundBasecamp, new CConfigEnemyWave69());
			this.AddBonus(new CConfigEnemyWave70());

			// Underground basecamp 2: the spider scene at level 79.
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave71());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave72());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave73());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave74());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave75());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave76());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave77());
			this.AddNormal(EMap.UndegroundBasecamp2, new CConfigEnemyWave78());
			this.AddLevelBoss(EMap.UndegroundBasecamp2, ELevelType.Boss, new CConfigEnemyWave79(), EEnemyType.BossSpider);
			this.AddBonus(new CConfigEnemyWave80());

			// Street: PrisonerPro, FootballPlayer, Spider.
			this.AddNormal(EMap.Street, new CConfigEnemyWave81());
			this.AddNormal(EMap.Street, new CConfigEnemyWave82());
			this.AddNormal(EMap.Street, new CConfigEnemyWave83());
			this.AddNormal(EMap.Street, new CConfigEnemyWave84());
			this.AddNormal(EMap.Street, new CConfigEnemyWave85());
			this.AddNormal(EMap.Street, new CConfigEnemyWave86());
			this.AddNormal(EMap.Street, new CConfigEnemyWave87());
			this.AddSniper(new CConfigEnemyWave88());
			this.AddNormal(EMap.Street, new CConfigEnemyWave89());
			this.AddBonus(new CConfigEnemyWave90());

			// Motel: Bellhop; the big foot boss.
			this.AddNormal(EMap.Motel, new CConfigEnemyWave91());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave92());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave93());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave94());
			this.AddSniper(new CConfigEnemyWave95());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave96());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave97());
			this.AddNormal(EMap.Motel, new CConfigEnemyWave98());
			this.AddLevelBoss(EMap.Motel, ELevelType.Boss, new CConfigEnemyWave99(), EEnemyType.BossBigFoot);
			this.AddBonus(new CConfigEnemyWave100());

			// Nuclear power plant: MoleRat and Scorpion; the worm boss.
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave101());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave102());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave103());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave104());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave105());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave106());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave107());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave108());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave109());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave110());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave111());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave112());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave113());
			this.AddBonus(new CConfigEnemyWave114());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave115());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave116());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave117());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave118());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave119());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave120());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave121());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave122());
			this.AddNormal(EMap.NuclearPowerPlant, new CConfigEnemyWave123());
			this.AddLevelBoss(EMap.NuclearPowerPlant, ELevelType.Boss, new CConfigEnemyWave124(), EEnemyType.BossWorm);
			this.AddBonus(new CConfigEnemyWave125());

			// Ship: Dog and Sheriff; the butcher boss.
			this.AddNormal(EMap.Ship, new CConfigEnemyWave126());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave127());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave128());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave129());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave130());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave131());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave132());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave133());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave134());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave135());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave136());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave137());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave138());
			this.AddBonus(new CConfigEnemyWave139());
			this.AddSniper(new CConfigEnemyWave140());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave141());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave142());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave143());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave144());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave145());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave146());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave147());
			this.AddNormal(EMap.Ship, new CConfigEnemyWave148());
			this.AddLevelBoss(EMap.Ship, ELevelType.Boss, new CConfigEnemyWave149(), EEnemyType.BossButcher);
			this.AddBonus(new CConfigEnemyWave150());

			// Quarantine: Dog, MiniWorm, then Hazard, General and Trenchcoat; the last boss.
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave151());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave152());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave187());
			this.AddSniper(new CConfigEnemyWave188());
			this.AddBonus(new CConfigEnemyWave189());
			this.AddSniper(new CConfigEnemyWave190());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave191());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave192());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave193());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave194());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave195());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave196());
			this.AddNormal(EMap.Quarantine, new CConfigEnemyWave197());
			this.AddSniper(new CConfigEnemyWave198());
			this.AddLevelBoss(EMap.Quarantine, ELevelType.Boss, new CConfigEnemyWave199(), EEnemyType.BossHitler);
		}

		/// <summary>
		/// The level played in the tutorial game mode (GetLevelInfo returns it whatever level is asked).
		/// </summary>
		private void AddTutorialLevel()
		{
			this.firstTutorialChurch = new CSingleLevelInfo(new CConfigEnemyWaveTutorial(), EMap.Tutorial, ELevelType.Normal);
		}

		/// <summary>
		/// The wave configs of every multiplayer arena; the index in each arena's list is the wave config id sent to the other players.
		/// </summary>
		private void AddMultiplayerLevels()
		{
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena0());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena1());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena2());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena3());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena4());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena5());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena6());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena7());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena8());
			this.AddMultiplayerLevel(EMap.ArenaChurch, new CConfigEnemyWaveChurchArena9());

			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena0());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena1());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena2());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena3());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena4());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena5());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena6());
			this.AddMultiplayerLevel(EMap.ArenaHospital, new CConfigEnemyWaveHospitalArena7());

			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena0());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena1());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena2());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena3());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena4());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena5());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena6());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena7());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena8());
			this.AddMultiplayerLevel(EMap.ArenaStreet, new CConfigEnemyWaveStreetArena9());
		}

		private void AddNormal(EMap pMap, CConfigEnemyWave pConfig)
		{
			this.AddLevel(pMap, ELevelType.Normal, pConfig);
		}

		/// <summary>
		/// A bonus round on the DirtyRound map, played with the next melee weapon of BONUS_ROUND_WEAPONS at its own damage.
		/// </summary>
		private void AddBonus(CConfigEnemyWave pConfig)
		{
			EWeaponId tmpWeaponId = BONUS_ROUND_WEAPONS[this.bonusRoundCount % BONUS_ROUND_WEAPONS.Length];
			this.bonusRoundCount++;
			this.AddLevelBonus(EMap.DirtyRound, ELevelType.Bonus, pConfig, tmpWeaponId);
		}

		/// <summary>
		/// A sniper round on the SniperStreetRound map, played with the sniper rifle.
		/// </summary>
		private void AddSniper(CConfigEnemyWave pConfig)
		{
			this.AddLevelSniper(EMap.SniperStreetRound, ELevelType.Sniper, pConfig, EWeaponId.SniperSwissZFKar, SNIPER_ROUND_DAMAGE);
		}
		#endregion
	}
}
