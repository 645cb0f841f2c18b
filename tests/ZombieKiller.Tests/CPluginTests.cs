using SolvoTix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ZombieKiller.Tests
{
	/// <summary>The plug-in stand-ins as the game's own classes reach them.</summary>
	public class CPluginTests : CGameTestBase
	{
		[Fact]
		public void BillingRefusesEveryPurchase()
		{
			CZombieKiller tmpGame = this.Boot();
			EngineHost.Run(5);
			CGooglePlayInAppBilling tmpBilling = tmpGame.inAppBilling;
			Assert.True(tmpBilling.IsInitialized());
			int tmpCoins = tmpGame.GetPlayerData().coins;

			tmpBilling.BuySmallPack();
			tmpBilling.BuyNoAds();
			EngineHost.Run(5);

			Assert.Equal(tmpCoins, (int)tmpGame.GetPlayerData().coins);
			Assert.False(CPlayerPrefsX.GetBool(CPlayerPrefsInfo.C_ADS_DISABLED, false));
		}

		[Fact]
		public void LeanTweenRunsTheOnCompleteThatTheGameChains()
		{
			this.Boot();
			Text tmpText = new GameObject("Coins").AddComponent<Text>();
			CMenuEffect.AnimateNumberInText(tmpText, "Coins: ", "", 100, 0, 1f, "{0}");

			EngineHost.Run(30);
			Assert.NotEqual("Coins: 0", tmpText.text);
			EngineHost.Run(40);
			Assert.Equal("Coins: 0", tmpText.text);
		}

		[Fact]
		public void ObscuredConfigValueReadsBackFromItsJson()
		{
			this.Boot();
			Assert.Equal(200, CScriptableSingleton<CConfigGame>.Instance.GetStartCoins());
		}
	}
}
