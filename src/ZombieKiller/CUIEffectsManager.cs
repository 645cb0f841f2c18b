/*
 * Central place for the menu's coin and purchase particle effects: each public method fires one
 * CUIEffects and plays a matching 2D menu sound. Reward and purchase effects use the CoinEffect
 * sound, while the four upgrade-button effects and the general effect use
 * CoinSmallExplosionEffect. The general effect is the only one that takes its particle system from
 * the caller.
 */
using SolvoTix;
using SolvoTix.Actor.Zombie;
using UnityEngine;
using UnityEngine.UI;

namespace ZombieKiller
{
    public class CUIEffectsManager : MonoBehaviour
    {
        /// <summary>
        /// Each field is one effect placed in the scene. day3BonusEffect lacks the required
        /// tooltip, but Awake still asserts it.
        /// </summary>
        [SerializeField, Tooltip("Povinné!")] CUIEffects gloryWinEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects hourBonusEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects installRewardEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects bonusForVideoEffect = null;
        [SerializeField, Tooltip("Povinné! Efekt mincí, na který se může napojit particle system odkudkoliv.")] CUIEffects generalCurrencyEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects damageCurrencyEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects ammoCurrencyEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects spreadCurrencyEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects reloadingCurrencyEffect = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects buyWeaponEffect = null;
        [SerializeField] CUIEffects day3BonusEffect = null;

        [SerializeField, Tooltip("Povinné!")] CUIEffects smallPack = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects normalPack = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects monsterPack = null;
        [SerializeField, Tooltip("Povinné!")] CUIEffects topDealPack = null;


        [SerializeField, Tooltip("Povinné! Reference to effect holder")] GameObject effectsHolder;

        public CAnimateAndPlaySound menuRateUsHeroShooting;

        #region Unity methods

        /// <summary>
        /// Awake asserts every effect field except installRewardEffect and generalCurrencyEffect;
        /// those two are first touched when their own methods run.
        /// </summary>
        void Awake()
        {
            CAssert.IsAssigned(gloryWinEffect);
            CAssert.IsAssigned(hourBonusEffect);
            CAssert.IsAssigned(bonusForVideoEffect);
            CAssert.IsAssigned(damageCurrencyEffect);
            CAssert.IsAssigned(ammoCurrencyEffect);
            CAssert.IsAssigned(spreadCurrencyEffect);
            CAssert.IsAssigned(reloadingCurrencyEffect);
            CAssert.IsAssigned(day3BonusEffect);

            CAssert.IsAssigned(buyWeaponEffect);
            CAssert.IsAssigned(smallPack);
            CAssert.IsAssigned(normalPack);
            CAssert.IsAssigned(monsterPack);
            CAssert.IsAssigned(topDealPack);
            CAssert.IsAssigned(effectsHolder);

            CAssert.IsAssigned(menuRateUsHeroShooting);

            CAssert.IsAssigned(menuRateUsHeroShooting);
		}
		#endregion

		#region public methods
		/// <summary>
		/// Moving the holder to the last sibling makes Unity UI draw it after its siblings, so
		/// effects appear above the rest of that level of the canvas.
		/// </summary>
		public void SetEffectHolderPositionToLast()
		{
		    effectsHolder.transform.SetAsLastSibling();
		}

        public void GloryWinEffect()
        {
            gloryWinEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        /// <summary>
        /// Hour bonus, install reward, video bonus and day-3 bonus follow the same pattern as the
        /// glory win, each with its own effect object and the CoinEffect sound.
        /// </summary>
        public void HourBonusEffect()
        {
            hourBonusEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void InstallRewardEffect()
        {
            installRewardEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void BonusForVideoEffect()
        {
            bonusForVideoEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void Day3BonusEffect()
        {
            day3BonusEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        /// <summary>
        /// The caller's particle system is handed over before CallParticleEffect; this is the only
        /// effect here that is configured per call.
        /// </summary>
        public void GeneralCurrencyEffect(ParticleSystem pParticleSystem)
        {
            generalCurrencyEffect.SetParticleSystem(pParticleSystem);
            generalCurrencyEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinSmallExplosionEffect);
        }

        /// <summary>
        /// The damage, ammo, spread and reloading button effects share the shorter
        /// CoinSmallExplosionEffect sound, unlike rewards and purchases.
        /// </summary>
        public void DamageButtonCurrencyEffect()
        {
            damageCurrencyEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinSmallExplosionEffect);
        }

        public void AmmoButtonCurrencyEffect()
        {
            ammoCurrencyEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinSmallExplosionEffect);
        }

        public void SpreadButtonCurrencyEffect()
        {
            spreadCurrencyEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinSmallExplosionEffect);
        }

        public void ReloadingButtonCurrencyEffect()
        {
            reloadingCurrencyEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinSmallExplosionEffect);
        }

        /// <summary>
        /// The weapon purchase and the four packs (smallPack, normalPack, monsterPack and
        /// topDealPack) each map one to one to their effect field and all play CoinEffect.
        /// </summary>
        public void BuyWeaponEffect()
        {
            buyWeaponEffect.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void BuySmallPackEffect()
        {
            smallPack.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void BuyNormalPackEffect()
        {
            normalPack.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void BuyMonsterPackEffect()
        {
            monsterPack.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }

        public void BuyTopDealEffect()
        {
            topDealPack.CallParticleEffect();
            CSingleton<CZombieKiller>.Instance.soundManager.PlayMenuSound2D(EMenuSound.CoinEffect);
        }
        #endregion
    }
}
