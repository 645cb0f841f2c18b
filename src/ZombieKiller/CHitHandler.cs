using UnityEngine;

namespace ZombieKiller
{
	/// <summary>
	/// Základní skript pro zasažitelné předměty.
	/// </summary>
    public abstract class CHitHandler : CExtendedMonoBehaviour
    {
        public abstract void RecieveHit(int pDamage, Transform pSource, bool pShowPainHud = true, bool pShowShake = true, bool pApplyDamage = true);

        /// <summary>
        /// Vrací směrové rotace  hitboxu. 
        /// </summary>
        public abstract Transform GetHitTransform();

        /// <summary>
        /// Pozice na hitboxu v předu sebe
        /// </summary>
        /// <param name="pDistance">Vzdálenost před hitboxem</param>
        public abstract Vector3 GetPositionInfrontOf(float pDistance);
    }
}
