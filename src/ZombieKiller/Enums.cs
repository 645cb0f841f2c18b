/*
 * Shared enumerations for weapons, enemies, maps, menus, sound categories, shop items and network
 * calls. Most of them start with None at 0, so an unset field reads as None. A member without an
 * explicit value is one more than the member before it, so inserting a member shifts every later
 * number, while appending one keeps them. Unity stores enum fields in assets as integers, so
 * reordering members changes saved selections. Some enum pairs list the same members in the same
 * order and so share numbers; others with related names do not.
 */
namespace ZombieKiller
{
    /// <summary>
    /// None is 0, SwitchingOn is 1 and SwitchingOff is 5.
    /// </summary>
    public enum EWeaponState
    {
        None,
        SwitchingOn,
        Idle,
        Reloading,
        Attacking,
        SwitchingOff
    }

    /// <summary>
    /// The last four members, 6 to 9, are named like the four EShopItemID items, but the numbers
    /// differ: Grenade is 2 there, while GrenadeTimer is 6 here.
    /// </summary>
    public enum EEventId
    {
        None,
        HourBonus,
        GiftItem,
        RateUs,
        Promo,
        TopDeal,
        GrenadeTimer,
        SniperAmmoTimer,
        FirstAidKitTimer,
        KnifeTimer
    }

    /// <summary>
    /// Each category after None has a sound enum below with a matching name. The category number is
    /// separate from the member numbers inside those enums.
    /// </summary>
    public enum ESoundCat
    {
        None,
        MenuSounds,
        GameShootingSounds,
        GameReloadingSounds,
        GameCasingsShellsSounds,
        GameWeaponEmptySounds,
        GameMeleeAttackSounds,
        GameAmbientLoopSounds,
        GameEnvironmentSounds,
        GameEvaluationSounds,
        GamePlayerSounds,
        GameEnemyAttackSounds,
        GameEnemyIdleSounds,
        GameEnemyDeathSounds,
        GameEnemyAdditionalSounds
    }

    public enum EMusicClip
    {
        None,
        Menu,
        Game,
        Fight,
        GameTutorial,
        MenuXMas
    }

    public enum EMenuSound
    {
        None,
        StandartButton,
        CoinEffect,
        CoinSmallExplosionEffect,
        MenuShootingEffect,
        GunSelectWeaponSlide,
        HintMultiplayerLockBreak
    }

    public enum EGameModeType
    {
        None,
        SinglePlayerGameMode,
        TutorialGameMode,
        MultiplayerGameMode
    }

    /// <summary>
    /// Values are explicit and grouped by where each menu lives, not by number. Together they cover
    /// 0 to 18 with no gaps, so the next free value is 19. Reusing a taken number would make two
    /// names equal.
    /// </summary>
    public enum EGameMenuId
    {
        None = 0,
        Options = 1,
        StandardPopup = 2,
        RateUs = 3,
        Promo = 8,
        TopDeal = 18,

        MainMenu_BaseMenu = 4,
        MainMenu_GunSelect = 5,
        MainMenu_Multiplayer = 6,
        MainMenu_BuyMenu = 9,
        MainMenu_Reward = 10,
        MainMenu_ShopMenu = 14,
        MainMenu_LevelSelectMap = 15,
        MainMenu_Multiplayer_PlayWithFriend = 16,

        InGame_PauseMenu = 7,
        InGame_EvaluationMultiplayerMenu = 11,
        InGame_EvaluationMenu = 12,
        InGame_EvaluationBonusMenu = 13,
        InGame_GameControls = 17
    }

    public enum ECasingShell
    {
        None,
        SmallCasing,
        BigCasing,
        ShotgunShell,
        HugeCasing
    }

    public enum EBlood
    {
        None,
        Body,
        Headshot,
        BodyBoss,
        HeadshotBoss,
        DeathBoss,
        BodyPlayer,
        HeadshotPlayer,
        Swipe
    }

    /// <summary>
    /// There is no None member, so Head at 0 is the default and an unset field reads as Head.
    /// </summary>
    public enum EBodyPart
    {
        Head,
        Head2,
        Body,
        Body2,
        L_Arm,
        L_Hand,
        L_Thight,
        L_Leg,
        R_Arm,
        R_Hand,
        R_Thight,
        R_Leg
    }

    /// <summary>
    /// The order differs from the enemy sound enums, so numbers do not carry across. For example,
    /// Prisoner is 1 here, while 1 in EGameEnemyIdleSounds is IdleBossButcher. Hulk, at 36, is
    /// last.
    /// </summary>
    public enum EEnemyType
    {
        None,
        Prisoner,
        Bat,
        Dog,
        Runner,
        BossButcher,
        Sheriff,
        Terrorist,
        Clown,
        PrisonerPro,
        BossPriest,
        Soldier,
        PrisonerBaby,
        BossMutant,
        BossBat,
        Rat,
        BossBigRat,
        Bellhop,
        FootballPlayer,
        BossSpider,
        Spider,
        Burned,
        Surgery,
        Scorpion,
        MoleRat,
        Doctor,
        BossDoubleDoctor,
        BossBigFoot,
        BossWorm,
        Industrial,
        Trenchcoat,
        Boss4Hands,
        MiniWorm,
        Hazard,
        General,
        BossHitler,
        Hulk
    }

    /// <summary>
    /// Easy is 1 and Hard is 3; None at 0 means no choice has been made.
    /// </summary>
    public enum EGameQuality
    {
        None,
        Easy,
        Medium,
        Hard
    }

    /// <summary>
    /// Mixes story maps, arenas, a debug entry and a cutscene in one numbering. Motel is 1,
    /// Tutorial is 11 and CutsceneTheLover is 20.
    /// </summary>
    public enum EMap
    {
        None,
        Motel,
        Church,
        Forest,
        Underground,
        Ship,
        DirtyRound,
        Debug,
        PoliceStation,
        UndegroundBasecamp,
        Street,
        Tutorial,
        Hospital,
        UndegroundBasecamp2,
        NuclearPowerPlant,
        Quarantine,
        SniperStreetRound,
        ArenaChurch,
        ArenaHospital,
        ArenaStreet,
        CutsceneTheLover
    }

    public enum ELevelType
    {
        None,
        Normal,
        Boss,
        Bonus,
        Sniper
    }

    /// <summary>
    /// Chooses a wave configuration; Custom is 4 and Default is 5.
    /// </summary>
    public enum ETestConfigEnemyWave
    {
        None,
        Ales,
        Jan,
        Adam,
        Custom,
        Default
    }

    /// <summary>
    /// Records where added coins came from. The trailing comma after TopDeal adds no member.
    /// </summary>
    public enum ETypeOfAddCoins
    {
        None,
        ThreeHourBonus,
        WinGame,
        LoseGame,
        BuyFromShop,
        RewardedVideoLevelSelect,
        FromBank,
        InstallGame,
        TopDeal,
    }

    /// <summary>
    /// Has the same members in the same order as EShopItemType, so a cast between the two keeps the
    /// name. For example, Ability is 3 in both.
    /// </summary>
    public enum EShopItemCategory
    {
        None,
        Consumable,
        NonConsumable,
        Ability,
    }

    public enum EWeaponType
    {
        None,
        Melee,
        Shooter,
        Tools,
        Throwable,
        Usable
    }

    /// <summary>
    /// The index comments equal the implicit values. These are not the EWeaponId numbers, where
    /// Knife is 13 and Grenade is 24.
    /// </summary>
    public enum EShopItemID
    {
        None,   // index = 0
        SniperAmmo, // index = 1
        Grenade, // index = 2  
        FirstAidKid, // index = 3
        Knife, // index = 4
    }

    /// <summary>
    /// Mirror of EShopItemCategory. Casts between the two keep matching names only while both lists
    /// change together, at the same positions.
    /// </summary>
    public enum EShopItemType
    {
        None,
        Consumable,
        NonConsumable,
        Ability,
    }

    public enum EProjectileType
    {
        None,
        NonAutomatic,
        SemiAutomaticBursts,
        Automatic
    }

    /// <summary>
    /// If these numbers are sent between peers, both sides must be built from the same member
    /// order.
    /// </summary>
    public enum EEnemyRPCMethod
    {
        None,
        ClientSetMove,
        ClientPrepareForAttack,
        ClientAttack,
        ClientChangeTarget,
        ClientChangeState,
        ClientUpdateHealthBar
    }

    /// <summary>
    /// There is no None member, so Swipe at 0 is the default.
    /// </summary>
    public enum EMiniGameType
    {
        Swipe,
        Buzzsaw
    }

    public enum ECustomCurveId
    {
        None,
        DistanceScale,
        NoScale
    }

    public enum ECrosshairType
    {
        None,
        Classic,
        Shotgun
    }

    /// <summary>
    /// None is 0, and the three speakers follow as 1 to 3.
    /// </summary>
    public enum ECutSceneCharacters
    {
        None,
        Boris,
        Sergej,
        Tanja
    }

    public enum ECutSceneControl
    {
        None,
        EndDialog
    }

    public enum EGameTestingDimension
    {
        None,
        GameA,
        GameB
    }

    /// <summary>
    /// The nine 2D sounds at 1 to 9 are mirrored by their _3D forms at 10 to 18, so each 3D value
    /// is its 2D value plus 9. For example, ShotgunShoot is 3 and ShotgunShoot_3D is 12. That gap
    /// holds only if a new sound is added to both halves at matching positions.
    /// </summary>
    public enum EGameShootingSounds
    {
        None,
        BaseShoot,
        SmgShoot,
        ShotgunShoot,
        AssaultShoot,
        Silencer,
        Sniper,
        GranadeLauncher,
        RocketLauncher,
        ShotgunPumpShoot,

        BaseShoot_3D,
        SmgShoot_3D,
        ShotgunShoot_3D,
        AssaultShoot_3D,
        Silencer_3D,
        Sniper_3D,
        GranadeLauncher_3D,
        RocketLauncher_3D,
        ShotgunPumpShoot_3D,
    }

    /// <summary>
    /// The twelve 2D reloads at 1 to 12 are mirrored by their _3D forms at 13 to 24, an offset of
    /// 12. For example, HandgunReload is 1 and HandgunReload_3D is 13.
    /// </summary>
    public enum EGameReloadingSounds
    {
        None,
        HandgunReload,
        AssaultRifleReload,
        AssaultRifleReload2,
        SawnShotgunReload,
        SmgReload,
        RevolverReload,
        M1GarandReload,
        UziReload,
        AssaultRifleReload3FNScar,
        SawnShotgunClose,
        ShotgunInsert,
        SniperSwissZFKar,

        HandgunReload_3D,
        AssaultRifleReload_3D,
        AssaultRifleReload2_3D,
        SawnShotgunReload_3D,
        SmgReload_3D,
        RevolverReload_3D,
        M1GarandReload_3D,
        UziReload_3D,
        AssaultRifleReload3FNScar_3D,
        SawnShotgunClose_3D,
        ShotgunInsert_3D,
        SniperSwissZFKar_3D
    }

    /// <summary>
    /// Starts with BloodSplash and has no General member, so its numbers do not line up with the
    /// idle and death lists. AttackBossHitler is 32 here.
    /// </summary>
    public enum EGameEnemyAttackSounds
    {
        None,
        BloodSplash,
        AttackBasicBareHand,
        AttackKnife,
        AttackAxe,
        AttackZombieBat,
        AttackZombieDog,
        AttackExplosionTerrorist,
        AttackHandgun,
        AttackClownBite,
        AttackAssaultRifle,
        AttackBossPriestHit,
        AttackBossMutant,
        AttackZombieRat,
        AttackZombieRatBoss,
        AttackZombieBatBoss,
        AttackBellhop,
        AttackFootballPlayer,
        AttackZombieSpider,
        AttackZombieSpiderBoss,
        AttackZombieMoleRat,
        AttackScorpion,
        AttackDoubleDoctorBoss,
        AttackWormBoss,
        AttackBigFootBoss,
        AttackSurgery,
        AttackDoctor,
        AttackTrenchcoat,
        AttackMiniworm,
        AttackIndustrial,
        AttackBoss4Hand,
        AttackHazard,
        AttackBossHitler
    }

    /// <summary>
    /// Lists the same creatures in the same order as EGameEnemyDeathSounds, so a given number names
    /// the same creature in both. For example, 34 is IdleBossHitler and also DeathBossHitler.
    /// </summary>
    public enum EGameEnemyIdleSounds
    {
        None,
        IdleBossButcher,
        IdleBossPriest,
        IdleClown,
        IdlePrisoner,
        IdlePrisonerPro,
        IdleRunner,
        IdleSheriff,
        IdleSmallBat,
        IdleTerrorist,
        IdleZombieDog,
        IdleZombieSoldier,
        IdlePrisonerBaby,
        IdleBossMutant,
        IdleZombieRat,
        IdleZombieRatBoss,
        IdleZombieBatBoss,
        IdleBellhop,
        IdleFootballPlayer,
        IdleZombieSpider,
        IdleZombieSpiderBoss,
        IdleZombieMoleRat,
        IdleScorpion,
        IdleDoubleDoctorBoss,
        IdleWormBoss,
        IdleBossBigFoot,
        IdleSurgery,
        IdleDoctor,
        IdleTrenchcoat,
        IdleMiniworm,
        IdleIndustrial,
        IdleBoss4Hand,
        IdleHazard,
        IdleGeneral,
        IdleBossHitler
    }

    /// <summary>
    /// The numbering shared with EGameEnemyIdleSounds holds only while both lists keep one order.
    /// </summary>
    public enum EGameEnemyDeathSounds
    {
        None,
        DeathBossButcher,
        DeathBossPriest,
        DeathClown,
        DeathPrisoner,
        DeathPrisonerPro,
        DeathRunner,
        DeathSheriff,
        DeathSmallBat,
        DeathTerrorist,
        DeathZombieDog,
        DeathZombieSoldier,
        DeathPrisonerBaby,
        DeathBossMutant,
        DeathZombieRat,
        DeathZombieRatBoss,
        DeathZombieBatBoss,
        DeathBellhop,
        DeathFootballPlayer,
        DeathZombieSpider,
        DeathZombieSpiderBoss,
        DeathZombieMoleRat,
        DeathScorpion,
        DeathDoubleDoctorBoss,
        DeathWormBoss,
        DeathBossBigFoot,
        DeathSurgery,
        DeathDoctor,
        DeathTrenchcoat,
        DeathMiniworm,
        DeathIndustrial,
        DeathBoss4Hand,
        DeathHazard,
        DeathGeneral,
        DeathBossHitler
    }

    /// <summary>
    /// Blank lines between name groups do not restart the numbering. It runs from
    /// BossPriestCutscene at 1 to BossHitlerRocketLaunch at 22.
    /// </summary>
    public enum EGameEnemyAdditionalSounds
    {
        None,
        BossPriestCutscene,

        MutantRockHitPlayer,
        MutantThrowRock,
        MutantDestroyRock,
        MutantShieldHit,

        BossSpiderCutscene,

        MiniGameSwipeHit,
        MiniGameSwipePush,

        TutorialAxeSwish,
        TutorialAxeHit,

        TutorialBorisShouting,

        MiniGameBouzzsawButton,
        MiniGameBouzzsawWheelLoop,

        DoubleDoctorThrowSyringe,
        DoubleDoctorDestroySyringe,
        DoubleDoctorSyringeHitPlayer,

        WormBossDig2D,
        WormBossScream2D,

        MoleRatDig,

        BigFootThrow,
        BigFootStep,

        BossHitlerRocketLaunch
    }

    public enum EGameEnvironmentSounds
    { 
        None,
        EarthquakeLong,
        EarthquakeShort,
        GroundFall,
        Explosion,
        ShootingGun,
        MetalDebris,
        ShootingAssault,
        BabyCry,
        BabyCutscene2D
    }

    /// <summary>
    /// Unlike the weapon sound lists, 2D and 3D loops are not paired. Only Helicopter has both
    /// forms, at 2 and 11, and Seaguls2D comes after the 3D entries, at 13.
    /// </summary>
    public enum EGameAmbientSoundLoops
    {
        None,
        Forest2D,
        Helicopter2D,
        CrowdBonusRound2D,
        Outdoor2D,
        Flame2D,
        FliesBuzzing2D,
        Crows2D,
        FireCracks2D,
        RunningWater2D,
        Creaks2D,

        Helicopter3D,
        Generator3D,
        Seaguls2D
    }

    /// <summary>
    /// Casing at 1 and Shell at 2 pair with Casing3D at 3 and Shell3D at 4, an offset of 2.
    /// </summary>
    public enum EGameCasingsShellsSounds
    {
        None,
        Casing,
        Shell,
        Casing3D,
        Shell3D
    }

    /// <summary>
    /// The six clicks at 1 to 6 are mirrored by their _3D forms at 7 to 12, an offset of 6. For
    /// example, EmptyClick4 is 4 and EmptyClick4_3D is 10.
    /// </summary>
    public enum EGameEmptyWeaponClickSounds
    {
        None,
        EmptyClick1,
        EmptyClick2,
        EmptyClick3,
        EmptyClick4,
        EmptyClick5,
        EmptyClick6,

        EmptyClick1_3D,
        EmptyClick2_3D,
        EmptyClick3_3D,
        EmptyClick4_3D,
        EmptyClick5_3D,
        EmptyClick6_3D
    }

    /// <summary>
    /// Swish2 is 1 and its _3D form is 2.
    /// </summary>
    public enum EGameMeleeAttackSounds
    {
        None,
        Swish2,
        Swish2_3D
    }

    public enum EGameEvaluationSounds
    {
        None,
        Win,
        Lose, //lose sound
        Achievement,
        TripleKill,
        MultiKill,
        MegaKill,
        UltraKill,
        MonsterKill,
        UltraMonsterKill
    }

    /// <summary>
    /// The 3D members at 16 to 20 do not mirror the 2D ones at a fixed offset. EquipGun at 12 pairs
    /// with EquipGun3D at 16, but UseFirstAid at 14 pairs with UseFirstAid3D at 20, and Death at 1
    /// pairs with PlayerDeath3D at 18.
    /// </summary>
    public enum EGamePlayerSounds
    {
        None,
        Death,
        HitPlayer,
        HeartLoop,

        TutBorisAngry,
        TutBorisScared,
        TutBorisScaredShort,
        TutBorisSurprised,
        TutSergejHappy,
        TutSergejNeutral,
        TutSergejQuestion,
        TutSergejShort,

        EquipGun,
        EquipItem,

        UseFirstAid,
        ThrowItem,

        EquipGun3D,
        EquipItem3D,
        PlayerDeath3D,
        ThrowItem3D,
        UseFirstAid3D
    }

    public enum EWaveType
    {
        None,
        Trigger,
        Sleeper
    }

    /// <summary>
    /// Firearms, melee weapons, a throwable and a usable item share one numbering, from Revolver at
    /// 1 to FirstAidKit at 25, so the kind of weapon cannot be read from the number.
    /// </summary>
    public enum EWeaponId
    {
        None,
        Revolver,
        Pistol,
        DesertEagle,
        Shotgun,
        SMG,
        AK47,
        M4A1,
        M1Garand,
        Uzi,
        FNScar,
        SawnOffShotgun,
        DualDesertEagle,
        Knife,
        Axe,
        Hammer,
        Pitchfork,
        Sledgehammer,
        Wrench,
        TutorialGun,
        KnifePro,
        PitchforkPro,
        AxePro,
        SniperSwissZFKar,
        Grenade,
        FirstAidKit,
    }

    public enum EHudEffect
    {
        None,
        SpiderWeb
    }

    /// <summary>
    /// Base is 1 and BigBullet is 4. The trailing comma adds no member.
    /// </summary>
    public enum EProjectile
    {
        None,
        Base,
        SmallBullet,
        RevolverBuller,
        BigBullet,
    }

    public enum EThrowable
    {
        None,
        Grenade
    }

    public enum EImpact
    {
        None,
        ImpactBase
    }

    public enum EExtraMapObjectId
    {
        None,
        DigoutDirt
    }

    public enum EInteractiveObject
    {
        None,
        MutantStone,
        DoctorNeedle,
        Rocket, Car
    }
}
