/*
 * Shows or hides its game object according to the current graphics quality. It registers as an
 * observer of the CItemForQualityManager found through the "Map" tag, which pushes a quality
 * number in through SetQuality and then calls Refresh.
 */
using SolvoTix;
using UnityEngine;

namespace ZombieKiller
{
    public class CItemForQuality : CObserver
    {
        [SerializeField, Tooltip("Minimalni verze nastaveni quality, aby se tenhle objekt zobrazil")]
        private EGameQuality minimalQualityForShow;

        private int quality;

        protected override void InitSubject()
        {
            this.LoadSubjectByTag<CItemForQualityManager>("Map");
        }

        public void SetQuality(int pQuality)
        {
            this.quality = pQuality;
        }

        public override void Refresh()
        {
            // None means the Inspector field was left unset; the object's active state is then
            // left as it is.
            if (minimalQualityForShow == EGameQuality.None)
            {
                CDebug.LogError("Neni nastavena minimalne verze podporovane kvality");

                return;
            }

            // The enum value is offset by one against the quality number: a minimal value of 3
            // shows the object for quality 2 and above, and hides it at quality 1 or 0.
            if ((int)minimalQualityForShow - 1 <= quality)
            {
                this.gameObject.SetActive(true);
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }
    }
}
