/*
 * Names and indices shared by code that drives animator controllers. Each string must match a
 * controller parameter name exactly, including case, because the animator looks parameters up by
 * this text.
 */
namespace ZombieKiller
{
    public static class CAnimatorValues
    {
        public const string PARAM_ALIVE = "Alive";
        public const string PARAM_STATE = "State";
        public const string PARAM_HIT_X = "Hit_x";
        public const string PARAM_HIT_Y = "Hit_y";
        public const string PARAM_ATTACK_TYPE = "Attack_type";
        public const string PARAM_ATTACK_SPECIAL = "Attack_special";
        public const string ACTION_GETUP = "Getup";
        public const string ACTION_FALL = "Fall";
        public const string ACTION_ATTACK = "Attack";
        public const string ACTION_FORCE_END_ATTACK = "ForceEndAttack";
        public const string ACTION_HIT = "Hit";
        public const string ACTION_DEAD = "Dead";
        public const string ACTION_INTRO = "Intro";

        /// <summary>
        /// Layer indices start at 1, and index 0 is not listed here.
        /// </summary>
        public const int LAYER_STATE = 1;
        public const int LAYER_MOVEMENT = 2;
        public const int LAYER_ATTACK = 3;
        public const int LAYER_HIT = 4;

        /// <summary>
        /// Default time and delay, where the delay is a fifth of the time.
        /// </summary>
        public const float DEFAULT_ANIM_TIME = 0.5f;
        public const float DEFAULT_ANIM_DELAY = 0.1f;
    }
}
