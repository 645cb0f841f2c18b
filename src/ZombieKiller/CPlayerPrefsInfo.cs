/*
 * Central table of string keys for settings, progress, currency, volumes and tracking flags, so
 * every reader and writer of a value spells its key the same way. Each constant is compiled into
 * its callers. The key text, not the constant name, is what identifies stored data, so renaming a
 * constant changes no data, but changing its string leaves anything saved under the old text
 * unread. Keys must stay unique across the class, or two settings would share one slot.
 */
namespace ZombieKiller
{
    public static class CPlayerPrefsInfo
    {
        /// <summary>
        /// The two coin keys are bare digits. Their text, not the constant name, is what must stay
        /// fixed.
        /// </summary>
        public const string C_COINS_BANK = "1";
        public const string C_PLAYER_COINS = "2";
        public const string C_ACTUAL_GUN = "ActualGun";
        public const string C_LAST_GIFT = "LastGift";
        public const string C_SENSITIVITY = "Sensitivity";
        public const string C_QUALITY = "Quality";
        public const string C_CONTROL_ORIENTATION = "ControlOrientation";
        public const string C_LANGUAGE = "Language";
        public const string C_ADS_DISABLED = "AdsDisabled";
        public const string C_LAST_AD_TIME = "lastAdTime";
        public const string C_HINT_6_AND_7_DONE = "hint6and7done";
        public const string C_MINIMAL_GAME_VERSION = "MinimalGameVersion";
        public const string C_PLAYER_HAS_PLAYED = "hasPLayed";
        public const string C_PLAYED_INITIAL_TUTORIAL = "PlayedInitialTutorial";
        /// <summary>
        /// There is one volume key per mixer channel name. Menu and Music are short common words,
        /// so no other key here may take the same text.
        /// </summary>
        public const string C_MASTER_VOLUME = "Master";
        public const string C_MENU_VOLUME = "Menu";
        public const string C_MUSIC_VOLUME = "Music";
        public const string C_GAME_AMBIENTS_VOLUME = "GameAmbients";
        public const string C_GAME_WEAPON_EFFECTS_VOLUME = "GameWeaponEffects";
        public const string C_GAME_ANNOUNCER_AND_EVALUATION_SOUNDS_VOLUME = "GameAnnouncerAndEvaluation";
        public const string C_GAME_PLAYER_VOLUME = "GamePlayer";
        public const string C_GAME_ENEMIES_VOLUME = "GameEnemies";
        public const string C_GAME_ENVIRONMENT_VOLUME = "GameEnvironment";
        public const string C_PLAYER_MAP_LEVEL = "PlayerMapLevel";
        /// <summary>
        /// The C_GA_ values contain spaces and read as labels, but they are still plain strings and
        /// follow the same uniqueness rule.
        /// </summary>
        public const string C_GA_DIMENSION_START_DATE_SENT = "Dimension Start date sent";
        public const string C_GA_DIMENSION_START_DATE_SAVE = "Dimension Start date save";
        public const string C_FIRST_3H_NOTIFICATION = "First3HBonusNotification";
        public const string C_GA_START_MAIN_MENU = "Start Main Menu";
        public const string C_GA_START_MAP = "Start Map";
        public const string C_GA_START_LEVEL_SELECT = "Start Level Select";
        public const string C_GA_BUY_GUN = "Buy Gun";
        public const string C_GA_START_DAY = "Start Day";
        public const string C_GA_FIRST_CLICK_TO_SHOOT_BUTTON = "First Click To Shoot Button";
        public const string C_GA_WIN_DAY = "Win Day";
        public const string C_GA_START_CUTSCENE_TUTORIAL_CHURCH = "Start Tutorial CutScene Church";
        public const string C_GA_START_TUTORIAL_GAME_CHURCH = "Start Tutorial Game Church";
        public const string C_GA_TUTORIAL_FIRST_CLICK_TO_SHOOT_BUTTON_CHURCH = "Tutorial First Click To Shoot Button Church";
        public const string C_GA_TUTORIAL_WIN_CHURCH = "Tutorial Win Church";
        public const string C_LAST_PLAYED_MULTIPLAYER_ARENA_CACHE = "Last played multiplayer arena";
        public const string C_BEFORE_MULTIPLAYER_MATCH_GLORY = "Last glory before multiplayer match";
    }
}
