/*
 * Tests drive the map scene through command strings passed to Program.Run, then check the result
 * with the Scene helpers Get, Active and Text. Every test first calls Load, which destroys all
 * objects, clears PlayerPrefs, resets time, runs an optional setup action and starts capturing
 * console output into Log. Load does not reset global state such as
 * UnityPurchasing.ApprovePurchases, and Scene.cs turns off parallel test runs, so each test must
 * restore what it changes.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Scene;

public class MapTests
{
	[Fact]
	public void AboutWindowFitsItsPanelAndCloses()
	{
		Load("map");
		AboutUsWindow about = Get<AboutUsWindow>("AboutUsWindow");
		Assert.Equal(GameObject.Find("MapUI"), about.BaseSprite.anchorTarget);
		Assert.Equal(-129, about.BaseSprite.anchorOffsets.w);
		// A non-zero offset is set first, so the later zero check proves that SetPanelPerfect
		// resets it.
		about.AboutUsPanel.clipOffset = new Vector2(5, 5);
		Program.Run("AboutUsWindow SetPanelPerfect");
		Assert.Equal(1908, about.AboutUsPanel.baseClipRegion.z);
		Assert.Equal(798.84f, about.AboutUsPanel.baseClipRegion.w, 0.01f);
		Assert.Equal(new Vector2(0, 0), about.AboutUsPanel.clipOffset);
		Assert.Equal(1902, about.BaseInfoSprite.height);
		Program.Run("AboutUsWindow Close");
		Assert.False(Active("AboutUsWindow"));
	}

	[Fact]
	public void LivesShopSwitchesTabsAndEquipsBoosts()
	{
		Load("map");
		AddLivesWindow shop = Get<AddLivesWindow>("AddLivesWindow");
		Program.Run("AddLivesWindow OpenBoosts");
		Assert.True(Active("AddLivesWindow.BoostsShop"));
		Assert.False(Active("AddLivesWindow.WeaponsShop"));
		Assert.Equal(new Color(0f, 0.8901961f, 1f), shop.BoostsShopSprite.color);
		Assert.Equal(599, shop.BoostsGrid.cellHeight);
		Assert.Equal(379, shop.BoostSprites[2].width);
		Assert.Equal(844, shop.BoostSprites[2].transform.localPosition.x);
		Program.Run("AddLivesWindow OpenWeapons");
		Assert.True(Active("AddLivesWindow.WeaponsShop"));
		Assert.Equal(422, shop.WeaponsGrid.cellWidth);
		// Showing weapon 1 with price 100 in gold leaves the buy button visible and the equip
		// button hidden, because the player does not own the weapon.
		Program.Run("AddLivesWindow ShowWeaponInfo 1 100 gold");
		Assert.True(Active("AddLivesWindow.ButtonBuyWeapon"));
		Assert.False(Active("AddLivesWindow.ButtonEquipWapon"));
		Program.Run("AddLivesWindow ShowBoostInfo 5");
		Program.Run("AddLivesWindow OnClickEquipBoost");
		Program.Run("EquipWindow OnClickSlot 2");
		// The boost shown as 5 and then placed through slot 2 of EquipWindow is expected to be
		// stored as BoostType.Defence.
		Assert.Equal((int)BoostType.Defence, PlayerDataHandler.GetEquipped(false, 2));
		Program.Run("AddLivesWindow CloseShop");
		Assert.False(Active("AddLivesWindow"));
	}

	[Fact]
	public void MoneyShopBuysOnlyWhatThePlayerCanPay()
	{
		// The gold is added in the setup action, after PlayerPrefs is cleared and before the scene
		// loads, so the scene starts with 150 gold.
		Load("map", () => PlayerDataHandler.AddPlayerSomeGold(150));
		// A price of 200 is more than the 150 balance, so the purchase is refused: gold stays at
		// 150 and the gun is not owned.
		Program.Run("AddMoneyWindow ShowWeaponInfo 1 200 gold");
		Program.Run("AddMoneyWindow OnClickBuyWeapon");
		Assert.Equal(150, PlayerDataHandler.GetPlayerGold());
		Assert.False(PlayerDataHandler.IsPlayerHaveThisGun(1));
		// At a price of 100 the purchase goes through, leaving 150 − 100 = 50 gold and swapping
		// the buy button for the equip button.
		Program.Run("AddMoneyWindow ShowWeaponInfo 1 100 gold");
		Program.Run("AddMoneyWindow OnClickBuyWeapon");
		Assert.Equal(50, PlayerDataHandler.GetPlayerGold());
		Assert.True(Active("AddMoneyWindow.ButtonEquipWapon"));
		Assert.False(Active("AddMoneyWindow.ButtonBuyWeapon"));
		// The price is in hard currency, and Load leaves the hard balance at zero, so even a price
		// of 1 is refused and gold stays at 50.
		Program.Run("AddMoneyWindow ShowWeaponInfo 2 1 hard");
		Program.Run("AddMoneyWindow OnClickBuyWeapon");
		Assert.False(PlayerDataHandler.IsPlayerHaveThisGun(2));
		Assert.Equal(50, PlayerDataHandler.GetPlayerGold());
	}

	[Fact]
	public void MoneyWindowAnimatesOutAndIn()
	{
		Load("map");
		// Closing is animated, so the window is still active right away and is only hidden after
		// the 0.3 wait.
		Program.Run("AddMoneyWindow CloseBuyMoneyWindow");
		Assert.True(Active("AddMoneyWindow"));
		Program.Run("wait 0.3");
		Assert.False(Active("AddMoneyWindow"));
		Program.Run("AddMoneyWindow OpenBuyMoneyWindow");
		Program.Run("wait 0.3");
		Assert.Equal(Vector3.one, GameObject.Find("AddMoneyWindow").transform.localScale);
		Program.Run("AddMoneyWindow CloseShop");
		Assert.False(Active("AddMoneyWindow"));
	}

	[Fact]
	public void EquippedGunIsCarriedIntoBattle()
	{
		Load("map");
		Program.Run("AddMoneyWindow ShowWeaponInfo 2 0 gold");
		Program.Run("AddMoneyWindow OnClickEquipWeapon");
		// When a weapon is being equipped, the third slot is hidden.
		Assert.False(Active("EquipWindow.ThirdSlot"));
		Program.Run("EquipWindow OnClickSlot 1");
		Assert.False(Active("EquipWindow"));
		Program.Run("load battle 1");
		Program.Run("MainUI OnClickChangeWeaponButton");
		Assert.Equal("Gun2", Get<UI2DSprite>("MainUI.WeaponSprite").sprite2D.name);
	}

	[Fact]
	public void CityFlagFollowsItsMissions()
	{
		Load("map");
		// The prefs are written after the scene loads, so UpdateCityes has to run again before it
		// sees them.
		PlayerPrefs.SetString("3_mission", "Opened");
		PlayerPrefs.SetString("4_mission", "Completed");
		Program.Run("MapController UpdateCityes");
		Assert.True(Active("City1.ActiveGO"));
		Assert.True(Active("City2.ActiveGO"));
		Assert.False(Active("City2.InactiveGO"));
		Assert.True(Active("City3.CompletedGO"));
		// Clearing the completed mission moves City3 from its completed state back to inactive.
		PlayerPrefs.SetString("4_mission", "");
		Program.Run("MapController UpdateCityes");
		Assert.True(Active("City3.InactiveGO"));
		Assert.False(Active("City3.CompletedGO"));
	}

	[Fact]
	public void CityClickOpensItsMissions()
	{
		Load("map");
		Program.Run("City1 OnCityClicked");
		Assert.True(Active("MapUI.CityWindow"));
		Assert.Equal("Moscow", Text("MapUI.CityNameLabel"));
		Assert.Equal("2", Text("MapUI.MissionLabels[1]"));
		Assert.False(Active("MapUI.MissionLabels[2]"));
	}

	[Fact]
	public void PresenterNamesACityWithAnOpenedMission()
	{
		Load("map");
		// At 4.9 seconds the speech label is still unset; by 5.1 seconds it names the city.
		Program.Run("wait 4.9");
		Assert.Null(Text("Vedushiy.SpeechLabel"));
		Program.Run("wait 0.2");
		Assert.Equal("Moscow", Text("Vedushiy.SpeechLabel"));
	}

	[Fact]
	public void StoreDeclinesUnpaidAndCreditsAnApprovedPack()
	{
		Load("map");
		// Purchases are declined while ApprovePurchases is false, and the failure is written to
		// the captured log, so the hard balance stays at 0.
		Program.Run("IAPManager BuyConsumable 2");
		Assert.Contains("'money_200', PurchaseFailureReason: PaymentDeclined", Log.ToString());
		Program.Run("IAPManager BuyConsumable 6");
		Assert.Contains("Error: completed", Log.ToString());
		Assert.Equal(0, PlayerDataHandler.GetPlayerHard());
		// Approval is switched on for a single purchase only and then switched off again, because
		// Load does not reset it.
		UnityPurchasing.ApprovePurchases = true;
		Program.Run("IAPManager BuyConsumable 5");
		UnityPurchasing.ApprovePurchases = false;
		Assert.Equal("2000", Text("MapUI.HardLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerPayed"));
	}

	[Fact]
	public void OneStoreIsKeptAcrossSceneLoads()
	{
		Load("map");
		Program.Run("load battle 1");
		Program.Run("load map");
		// After going to battle and back to the map, exactly one object with an IAPManager exists.
		Assert.Single(GameObject.All, go => go.GetComponent<IAPManager>() != null);
	}

	[Fact]
	public void LabelsShowGoldAndHard()
	{
		Load("map");
		// The balances change after the scene has loaded, so the labels show the new values only
		// once UpdateGoldAndHardValues runs.
		PlayerDataHandler.AddPlayerSomeGold(70);
		PlayerDataHandler.AddPlayerSomeHard(4);
		Program.Run("MapUI UpdateGoldAndHardValues");
		Assert.Equal("70", Text("MapUI.GoldLabel"));
		Assert.Equal("4", Text("MapUI.HardLabel"));
	}
}
