/*
 * Contract to prepare, check and show a rewarded video tagged with the source that asked for it.
 */
namespace ZombieKiller
{
    public interface IRewardedService
    {
        void PrepareRewardedAd();
        bool IsRewardedVideoAvailable();
        bool ShowRewardedVideo(RewardedVideoSource source);
    }
}
