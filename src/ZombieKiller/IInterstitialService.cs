/*
 * WaitForInterstitialToClose returns an enumerator, so a caller can yield on it inside a
 * coroutine.
 */
using System.Collections;

namespace ZombieKiller
{
    public interface IInterstitialService
    {
        void ShowInterestitialAd();
        IEnumerator WaitForInterstitialToClose();
    }
}
