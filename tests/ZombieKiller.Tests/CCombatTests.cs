/*
 * Combat tests in the game scene: shots and reloads, quick-bar weapon switches, items used up,
 * hits and kills on enemies and enemy hits on the player. EnterGame puts a single chosen weapon
 * into map level 0; the tests then press CInputController buttons or invoke quick-bar buttons,
 * advance EngineHost by steps, and read HUD texts, weapon states, shop item counts and enemy
 * health, often through private fields with Field. Steps are counted at 60 to a second, as the
 * conversion of the reload time shows. Each test ends with AssertNoException.
 */
using System.Collections.Generic;
using SolvoTix;
using SolvoTix.Mobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using ZombieKiller.Player;
using static ZombieKiller.Tests.CTestScenes;

namespace ZombieKiller.Tests
{
	/// <summary>Combat in the game scene: shooting and reloading, switching weapons, the quick bar, hits on enemies and on the player.</summary>
	public class CCombatTests : CSceneTestBase
	{
		#region Scene
		/// <summary>The player takes pGun into map level 0 from the level-select map.</summary>
		private static CGameController EnterGame(CZombieKiller pGame, EWeaponId pGun)
		{
			// A one-weapon array set before entering, so the game starts with pGun as the actual
			// weapon.
			pGame.selectedWeaponsForGame = new[] { pGun };
			return EnterLevel(pGame, 0);
		}
		#endregion

		#region Helpers
		private static CInputController InputOf(CGameController pController)
		{
			return pController.GetComponent<CInputController>();
		}

		private static string Ammo(CGameController pController)
		{
			// Shows the clip count alone, as "6", or the clip and the reserve, as "6 / 34", once
			// the weapon uses its reserve.
			return Field<Text>(pController.hud, "ammoText").text;
		}

		/// <summary>The fire button pressed and let go, then time for the shot to go.</summary>
		private static void Shoot(CGameController pController)
		{
			InputOf(pController).button_SetStateFiringStart();
			// One step between press and release so the press is seen as firing.
			EngineHost.Step();
			InputOf(pController).button_SetStateFiringStop();
			// 40 steps, two thirds of a second, so the shot is over and the weapon is back to Idle
			// before the next assertion.
			EngineHost.Run(40);
		}

		private static CQuickBarButton QuickBarButton(CGameController pController, EShopItemID pItem)
		{
			// Keyed by shop item; the EShopItemID.None entry is the button that switches back to
			// the gun.
			return Field<Dictionary<EShopItemID, CQuickBarButton>>(pController.hud.gameQuickBar, "quickBarButtonsDictionary")[pItem];
		}

		/// <summary>A quick-bar button clicked, then time for the weapons to switch.</summary>
		private static void ClickQuickBar(CGameController pController, EShopItemID pItem)
		{
			// Invoking onClick directly skips Button's own active and interactable checks, so it
			// fires even on a disabled button.
			Field<Button>(QuickBarButton(pController, pItem), "button").onClick.Invoke();
			EngineHost.Run(40);
		}

		private static int Damage(CZombieKiller pGame, EWeaponId pGun)
		{
			// Truncated to int, as the enemy health it is compared with is whole.
			return (int)pGame.weaponDataManager.GetWeaponDamageForActualLevel(pGun);
		}
		#endregion

		#region Shooting
		[Fact]
		public void FireSpendsOneRoundAShot()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			int tmpClip = tmpGame.weaponDataManager.GetWeaponAmmoForActualLevel(EWeaponId.Revolver);
			// The HUD starts with the full clip.
			Assert.Equal(tmpClip.ToString(), Ammo(tmpController));

			Shoot(tmpController);
			Shoot(tmpController);

			// Two shots cost two rounds and count two shots for the evaluation.
			Assert.Equal((tmpClip - 2).ToString(), Ammo(tmpController));
			Assert.Equal(2, tmpController.hud.evaluationController.GetShotsStat());
			Assert.Equal(EWeaponState.Idle, tmpController.playerController.weaponController.State);
			this.AssertNoException();
		}

		[Fact]
		public void ReloadRefillsTheClipOnlyAfterTheReloadTime()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			int tmpClip = tmpGame.weaponDataManager.GetWeaponAmmoForActualLevel(EWeaponId.Revolver);
			float tmpReload = tmpGame.weaponDataManager.GetWeaponReloadingForActualLevel(EWeaponId.Revolver);
			Shoot(tmpController);
			Shoot(tmpController);

			InputOf(tmpController).button_Reload();
			// Ten steps short of the reload time: a reload of 1.5 seconds gives 90 - 10 = 80
			// steps, so the clip must still be at its reduced count.
			EngineHost.Run((int)(tmpReload * 60f) - 10);
			Assert.Equal(EWeaponState.Reloading, tmpController.playerController.weaponController.State);
			Assert.Equal((tmpClip - 2).ToString(), Ammo(tmpController));

			// Twenty more steps end ten steps past the reload time, when the clip is full and the
			// weapon Idle.
			EngineHost.Run(20);
			Assert.Equal(EWeaponState.Idle, tmpController.playerController.weaponController.State);
			Assert.Equal(tmpClip.ToString(), Ammo(tmpController));
			this.AssertNoException();
		}

		[Fact]
		public void AReloadWithTheReserveTakesOnlyTheRoundsTheClipMisses()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			// Makes the reserve count and show, so the HUD text takes the "clip / reserve" form.
			CHost.SetField(tmpController.playerController.weaponController.ActualWeapon, "useMaximal", true);
			int tmpClip = tmpGame.weaponDataManager.GetWeaponAmmoForActualLevel(EWeaponId.Revolver);
			int tmpReserve = ((CConfigPlayerWeaponShooter)tmpGame.weaponDataManager.configPlayerWeaponDic[EWeaponId.Revolver]).ammoMaximal;
			Shoot(tmpController);
			Shoot(tmpController);

			InputOf(tmpController).button_Reload();
			EngineHost.Run(3 * 60);

			// Only the two missing rounds come from the reserve: with a clip of 6 and a reserve of
			// 36 the text is "6 / 34".
			Assert.Equal(tmpClip + " / " + (tmpReserve - 2), Ammo(tmpController));
			this.AssertNoException();
		}

		[Fact]
		public void AFullClipIsNotReloaded()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);

			InputOf(tmpController).button_Reload();
			// One step is enough to see that a full clip does not start a reload.
			EngineHost.Step();

			Assert.Equal(EWeaponState.Idle, tmpController.playerController.weaponController.State);
		}

		[Fact]
		public void AnEmptyClipCannotFireAndReloadsByItself()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			int tmpClip = tmpGame.weaponDataManager.GetWeaponAmmoForActualLevel(EWeaponId.Revolver);
			for (int i = 0; i < tmpClip; i++)
			{
				Shoot(tmpController);
			}
			Assert.Equal("0", Ammo(tmpController));
			// The last shot of the clip starts the reload with no reload press.
			Assert.Equal(EWeaponState.Reloading, tmpController.playerController.weaponController.State);

			// A shot on the empty clip is not counted: the shot stat stays at the clip size.
			Shoot(tmpController);

			Assert.Equal("0", Ammo(tmpController));
			Assert.Equal(tmpClip, tmpController.hud.evaluationController.GetShotsStat());
			// Three seconds are given for the automatic reload to refill the clip.
			EngineHost.Run(3 * 60);
			Assert.Equal(tmpClip.ToString(), Ammo(tmpController));
			this.AssertNoException();
		}
		#endregion

		#region Switching weapons and the quick bar
		[Fact]
		public void TheQuickBarSwitchesToTheKnifeAndBackToTheGun()
		{
			CZombieKiller tmpGame = this.Boot();
			// Two free knives give the quick bar a knife button with an item to spare.
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.Knife, 2);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			CFPSWeaponController tmpWeapons = tmpController.playerController.weaponController;
			GameObject tmpAmmoBlock = Field<RectTransform>(tmpController.hud, "rectAmmoBlock").gameObject;
			Assert.IsType<CFPSWeaponShooter>(tmpWeapons.ActualWeapon);

			ClickQuickBar(tmpController, EShopItemID.Knife);

			Assert.IsType<CFPSWeaponMelee>(tmpWeapons.ActualWeapon);
			Assert.True(tmpWeapons.ActualWeapon.gameObject.activeSelf);
			Assert.Equal(EWeaponState.Idle, tmpWeapons.State);
			Assert.False(tmpAmmoBlock.activeSelf);
			// The button of the item in hand is disabled while it is held and enabled again after
			// switching back.
			Assert.False(Field<Button>(QuickBarButton(tmpController, EShopItemID.Knife), "button").interactable);

			ClickQuickBar(tmpController, EShopItemID.None);

			Assert.IsType<CFPSWeaponShooter>(tmpWeapons.ActualWeapon);
			Assert.True(tmpAmmoBlock.activeSelf);
			Assert.True(Field<Button>(QuickBarButton(tmpController, EShopItemID.Knife), "button").interactable);
			this.AssertNoException();
		}

		[Fact]
		public void SniperShotsUseUpTheSniperAmmoItems()
		{
			CZombieKiller tmpGame = this.Boot();
			// Three rounds, so one shot leaves two and the label reads "2x".
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.SniperAmmo, 3);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			ClickQuickBar(tmpController, EShopItemID.SniperAmmo);

			Shoot(tmpController);

			Assert.Equal(2, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.SniperAmmo).count);
			Assert.Equal("2x", Field<Text>(QuickBarButton(tmpController, EShopItemID.SniperAmmo), "textNumOfItems").text);
			this.AssertNoException();
		}

		[Fact]
		public void TheLastItemUsedUpDisablesItsButtonAndGoesBackToTheGun()
		{
			CZombieKiller tmpGame = this.Boot();
			// A single round, so the shot uses up the last item.
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.SniperAmmo, 1);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			ClickQuickBar(tmpController, EShopItemID.SniperAmmo);

			Shoot(tmpController);

			Assert.Equal(0, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.SniperAmmo).count);
			Assert.False(Field<Button>(QuickBarButton(tmpController, EShopItemID.SniperAmmo), "button").interactable);
			Assert.IsType<CFPSWeaponShooter>(tmpController.playerController.weaponController.ActualWeapon);
			// Both the sniper and the revolver are CFPSWeaponShooter, so the config's weapon id is
			// what shows the switch went back to the revolver.
			Assert.Equal(EWeaponId.Revolver, Field<CConfigPlayerWeaponShooter>(tmpController.playerController.weaponController.ActualWeapon, "configWeapon").WeaponID);
			this.AssertNoException();
		}

		[Fact]
		public void AKnifeStrikeUsesUpAKnife()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.Knife, 2);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			ClickQuickBar(tmpController, EShopItemID.Knife);
			CFPSWeaponMelee tmpKnife = (CFPSWeaponMelee)tmpController.playerController.weaponController.ActualWeapon;

			Shoot(tmpController);
			// The fire press and this animation event together account for one knife: the shot
			// stat becomes 1 and the count goes from two to one.
			tmpKnife.animation_Attack();

			Assert.Equal(1, tmpController.hud.evaluationController.GetShotsStat());
			Assert.Equal(1, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.Knife).count);
			Assert.Equal("1x", Field<Text>(QuickBarButton(tmpController, EShopItemID.Knife), "textNumOfItems").text);
			// The strike's damage (the raycast that would deal it hits nothing headless): the knife's own damage times the map's multiplier.
			Assert.Equal(tmpGame.levelController.GetMapInfoForCurrentMap().meleeShopDamageMultiplier * Field<CConfigPlayerWeaponMelee>(tmpKnife, "configWeapon").damage,
				(int)typeof(CFPSWeaponMelee).GetProperty("WeaponDamage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tmpKnife));
			this.AssertNoException();
		}

		[Fact]
		public void AGrenadeThrowUsesUpAGrenade()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.Grenade, 2);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			ClickQuickBar(tmpController, EShopItemID.Grenade);
			CFPSWeaponThrowable tmpGrenade = (CFPSWeaponThrowable)tmpController.playerController.weaponController.ActualWeapon;

			Shoot(tmpController);
			// Called by hand after the fire press; the throw sets the Throw animator flag, uses
			// one grenade and leaves exactly one grenade object active.
			tmpGrenade.animation_OnThrow();

			Assert.True(tmpGrenade.GetComponent<Animator>().GetBool("Throw"));
			Assert.Equal(1, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.Grenade).count);
			Assert.Equal("1x", Field<Text>(QuickBarButton(tmpController, EShopItemID.Grenade), "textNumOfItems").text);
			// The predicate makes Assert.Single count only active grenades, so inactive ones found
			// by FindObjectsOfType do not fail the test.
			Assert.Single(Object.FindObjectsOfType<CGrenade>(), g => g.gameObject.activeInHierarchy);
			this.AssertNoException();
		}

		[Fact]
		public void AToolStrikesWhileFireIsHeld()
		{
			CZombieKiller tmpGame = this.Boot();
			// The hammer is a tool weapon that strikes as long as fire is held.
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Hammer);
			CFPSWeaponController tmpWeapons = tmpController.playerController.weaponController;
			Animator tmpAnimator = tmpWeapons.ActualWeapon.GetComponent<Animator>();
			Assert.IsType<CFPSWeaponTools>(tmpWeapons.ActualWeapon);

			InputOf(tmpController).button_SetStateFiringStart();
			// Three steps with fire held put the animator into one of its three attack states.
			EngineHost.Run(3);

			AnimatorStateInfo tmpState = tmpAnimator.GetCurrentAnimatorStateInfo(0);
			Assert.True(tmpState.IsName("Attack 1") || tmpState.IsName("Attack 2") || tmpState.IsName("Attack 3"));
			Assert.Equal(EWeaponState.Attacking, tmpWeapons.State);

			InputOf(tmpController).button_SetStateFiringStop();
			// One step after the release is enough for the weapon to return to Idle.
			EngineHost.Step();
			Assert.Equal(EWeaponState.Idle, tmpWeapons.State);
			this.AssertNoException();
		}

		[Fact]
		public void AFirstAidKitHealsTheHurtPlayerAndIsUsedUp()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.FirstAidKid, 2);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			CPlayerHealthController tmpHealth = tmpController.playerController.healthController;
			// From the 100 health that AnEnemysHitTakesItsDamageFromThePlayer assumes, a hit of 60
			// leaves 40, so the 90 asserted below is 50 restored by the kit.
			tmpHealth.RecieveHit(60, null);
			ClickQuickBar(tmpController, EShopItemID.FirstAidKid);
			CFPSWeaponUsable tmpKit = (CFPSWeaponUsable)tmpController.playerController.weaponController.ActualWeapon;

			Shoot(tmpController);
			// The animation event completes the use; only after it are the health and the item
			// count checked.
			tmpKit.animation_OnUse();

			Assert.Equal(90, (int)tmpHealth.health);
			Assert.Equal(1, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.FirstAidKid).count);
			Assert.Equal("1x", Field<Text>(QuickBarButton(tmpController, EShopItemID.FirstAidKid), "textNumOfItems").text);
			this.AssertNoException();
		}

		[Fact]
		public void AFirstAidKitIsNotUsedAtFullHealth()
		{
			CZombieKiller tmpGame = this.Boot();
			tmpGame.ShopItemDataManager.GetFreeShopItems(EShopItemID.FirstAidKid, 2);
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			ClickQuickBar(tmpController, EShopItemID.FirstAidKid);
			Animator tmpAnimator = tmpController.playerController.weaponController.ActualWeapon.GetComponent<Animator>();

			Shoot(tmpController);

			// At full health the attack animation does not start, no kit is used and the
			// full-health tooltip is shown instead.
			Assert.False(tmpAnimator.GetBool("Attack"));
			Assert.Equal(2, tmpGame.ShopItemDataManager.GetPlayerShopItemData(EShopItemID.FirstAidKid).count);
			Assert.Equal(CTranslation.Instance.GetText("Tooltip.FullHealth"), Field<Text>(tmpController.hud.tooltipController, "tooltipText").text);
			this.AssertNoException();
		}
		#endregion

		#region Damage
		[Fact]
		public void AHitTakesTheWeaponsDamageFromTheEnemy()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			// The first of the enemies requested for the level.
			CEnemyBase tmpEnemy = Enemies(tmpController, 1)[0];
			int tmpHealth = tmpEnemy.damageHandler.CurrentHealth();

			Hit(tmpGame, tmpEnemy.damageHandler.pdh_Body, EWeaponId.Revolver);
			EngineHost.Step();

			// A body hit takes exactly the weapon's damage: 100 health and 25 damage leave 75, and
			// the enemy stays alive.
			Assert.Equal(tmpHealth - Damage(tmpGame, EWeaponId.Revolver), tmpEnemy.damageHandler.CurrentHealth());
			Assert.True(tmpEnemy.isAlive);
			Assert.Equal(1, Field<int>(tmpController.hud.evaluationController, "numberOfHits"));
			Assert.Equal(0, Field<int>(tmpController.hud.evaluationController, "numberOfHeadshots"));
			this.AssertNoException();
		}

		[Fact]
		public void AHeadshotCountsDouble()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			CEnemyBase tmpEnemy = Enemies(tmpController, 1)[0];
			int tmpHealth = tmpEnemy.damageHandler.CurrentHealth();

			Hit(tmpGame, tmpEnemy.damageHandler.pdh_Head, EWeaponId.Revolver);

			// A head hit takes twice the damage, so 100 and 25 leave 50; it is checked with no
			// step after the hit.
			Assert.Equal(tmpHealth - 2 * Damage(tmpGame, EWeaponId.Revolver), tmpEnemy.damageHandler.CurrentHealth());
			Assert.Equal(1, Field<int>(tmpController.hud.evaluationController, "numberOfHeadshots"));
			this.AssertNoException();
		}

		[Fact]
		public void AKillCountsForTheEvaluation()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			CEnemyBase tmpEnemy = Enemies(tmpController, 1)[0];

			Kill(tmpGame, tmpEnemy);
			// One step lets the dead enemy leave the enemy manager's list.
			EngineHost.Step();

			Assert.False(tmpEnemy.isAlive);
			Assert.DoesNotContain(tmpEnemy, tmpController.enemyManager.enemies);
			// After one kill the evaluation's zombie reward equals the first wave's reward for one
			// zombie.
			Assert.Equal(tmpController.enemyWaveController.waves[0].rewardOneZombie, (int)Field<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>(tmpController.hud.evaluationController, "rewardZombie"));
			Assert.Equal(1, tmpController.playerController.gameplayAnalyzer.EnemiesKilled);
			this.AssertNoException();
		}

		[Fact]
		public void ThreeQuickKillsAnnounceATripleKill()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			Image tmpTriple = Field<Image>(tmpController.gameAnnouncer, "tripleKillImage");
			List<CEnemyBase> tmpEnemies = Enemies(tmpController, 3);

			foreach (CEnemyBase tmpEnemy in tmpEnemies)
			{
				Kill(tmpGame, tmpEnemy);
				// Kills half a second apart; with 20 more steps after the third the triple-kill
				// image has become visible.
				EngineHost.Run(30);
			}
			EngineHost.Run(20);

			Assert.True(tmpTriple.color.a > 0f);
			this.AssertNoException();
		}

		[Fact]
		public void KillsFarApartAnnounceNothing()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			Image tmpTriple = Field<Image>(tmpController.gameAnnouncer, "tripleKillImage");
			List<CEnemyBase> tmpEnemies = Enemies(tmpController, 3);

			foreach (CEnemyBase tmpEnemy in tmpEnemies)
			{
				// Six seconds before each kill keep them too far apart, so the image's alpha stays
				// 0.
				EngineHost.Run(6 * 60);
				Kill(tmpGame, tmpEnemy);
			}
			EngineHost.Run(30);

			Assert.Equal(0f, tmpTriple.color.a);
			this.AssertNoException();
		}

		[Fact]
		public void AnEnemysHitTakesItsDamageFromThePlayer()
		{
			CZombieKiller tmpGame = this.Boot();
			CGameController tmpController = EnterGame(tmpGame, EWeaponId.Revolver);
			CEnemyBase tmpEnemy = Enemies(tmpController, 1)[0];
			// One second of steps passes before the enemy strikes.
			EngineHost.Run(60);

			tmpEnemy.HitAttackTarget(false);

			// The player starts at 100 and loses exactly the enemy config's damage, which does not
			// end the game.
			Assert.Equal(100 - tmpEnemy.GetEnemyConfig().damage, (int)tmpController.playerController.healthController.health);
			Assert.False(tmpController.GameEnded);
			this.AssertNoException();
		}
		#endregion
	}
}
