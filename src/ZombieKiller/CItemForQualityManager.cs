/*
 * Broadcasts a new quality number to every registered observer. Each observer is cast to
 * CItemForQuality, given the number, and then refreshed.
 */
using SolvoTix;

namespace ZombieKiller
{
    public class CItemForQualityManager : CSubject
    {
        public void RefreshAll(int pQuality)
        {
            foreach (var observer in observers)
            {
                CDebug.Log("observer " + observer);

                ((CItemForQuality)observer).SetQuality(pQuality);

                observer.Refresh();
            }
        }
    }
}
