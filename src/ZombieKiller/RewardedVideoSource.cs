/*
 * None is 0 and the default, and the two sources follow as 1 and 2.
 */
namespace ZombieKiller
{
    public enum RewardedVideoSource
    {
        None,
        GunSelectCoinsForVideo,
        DoubleCoinsVideo,
    }
}
