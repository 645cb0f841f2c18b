/*
 * Hands the shared audio observer base the sound manager owned by the CZombieKiller singleton,
 * looked up on every call.
 */
namespace ZombieKiller
{
    public class CAudioObserver : SolvoTix.Audio.CAudioObserverBase
    {
        protected override SolvoTix.Audio.CSoundManagerBase GetManager()
        {
            return SolvoTix.CSingleton<CZombieKiller>.Instance.soundManager;
        }
    }
}
