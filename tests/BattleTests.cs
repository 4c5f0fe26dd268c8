/*
 * Plays battles through Program.Run as a player would and checks labels, widths, active flags and
 * PlayerPrefs. As the assertions imply, mission 1 has three zombies of 2 HP worth 10 coins each.
 * Objects are found by the names FillScene gives, such as MainUI.QuestDataLabel.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class BattleTests
{
	/// <summary>
	/// Stores boost kinds in boost slots from 0; BattleController.Start reads them, so they must be
	/// stored before the battle's first frame.
	/// </summary>
	static void Equip(params BoostType[] boosts)
	{
		for (int i = 0; i < boosts.Length; i++)
			PlayerDataHandler.Equip(false, i, (int)boosts[i]);
	}

	[Fact]
	public void AttacksKillTheMissionsZombies()
	{
		Load("battle 1");
		// Melee deals 1 against 2 HP, so the first hit kills nothing and the second makes 1 / 3.
		Program.Run("MainUI OnClickMeeleAttack");
		Assert.Equal("0 / 3", Text("MainUI.QuestDataLabel"));
		Program.Run("MainUI OnClickMeeleAttack");
		Assert.Equal("1 / 3", Text("MainUI.QuestDataLabel"));
		// Gun0 deals 1, leaving the next zombie at 1 HP, and ammo goes from 10 to 9.
		Program.Run("MainUI OnClickRangeAttack");
		Assert.Equal("9", Text("MainUI.AmmoAmountLabel"));
		Get<PlayerController>("Player").Ammo = 0;
		// With no ammo the shot is refused, so neither ammo nor kills change.
		Program.Run("MainUI OnClickRangeAttack");
		Assert.Equal("9", Text("MainUI.AmmoAmountLabel"));
		Assert.Equal("1 / 3", Text("MainUI.QuestDataLabel"));
		// 1 HP left, then a full 2-HP zombie: three hits make kills 3 and win.
		for (int i = 0; i < 3; i++)
			Program.Run("MainUI OnClickMeeleAttack");
		Assert.True(Active("EndBattleWindow.SuccessGO"));
	}

	[Fact]
	public void DamageShrinksTheHPBarAndFlashes()
	{
		Load("battle 1");
		Program.Run("Player GetDamage 25");
		Assert.Equal("75", Text("MainUI.PlayerHPLabel"));
		// 173 * 75 / 100 = 129.75, expected as 129.
		Assert.Equal(129, Get<UISprite>("MainUI.PlayerHPSprite").width);
		Assert.True(Active("MainUI.RedScreen"));
		// 0.2 s is 6 frames.
		Program.Run("wait 0.2");
		Assert.False(Active("MainUI.RedScreen"));
		// HP goes to 75 - 100 = -25, yet the label reads 0 and the bar width is 0.
		Program.Run("Player GetDamage 100");
		Assert.Equal("0", Text("MainUI.PlayerHPLabel"));
		Assert.Equal(0, Get<UISprite>("MainUI.PlayerHPSprite").width);
	}

	[Fact]
	public void BoostsShowAndAreUsedUp()
	{
		Load("battle 1", () => Equip(BoostType.Heal25, BoostType.Ammo100, BoostType.Speed));
		Assert.Equal("cart2B", Get<UISprite>("MainUI.Boosts[1]").spriteName);
		Assert.Equal("2", Text("MainUI.BoostsAmount[1]"));
		Program.Run("Player GetDamage 60");
		// HP 100 - 60 = 40, and Heal25 adds 25 of MaxHP 100, giving 65.
		Program.Run("MainUI OnClickBoost1");
		Assert.Equal("65", Text("MainUI.PlayerHPLabel"));
		Assert.Equal("1", Text("MainUI.BoostsAmount[0]"));
		Program.Run("MainUI OnClickBoost1");
		// The second use reaches 90 with none left; the third finds the slot empty, so HP stays
		// 90.
		Program.Run("MainUI OnClickBoost1");
		Assert.Equal("90", Text("MainUI.PlayerHPLabel"));
		Assert.Equal("0", Text("MainUI.BoostsAmount[0]"));
		Program.Run("MainUI OnClickBoost2");
		// Ammo 10 + 100.
		Assert.Equal("110", Text("MainUI.AmmoAmountLabel"));
		Program.Run("MainUI OnClickBoost3");
		Assert.Equal(2, Get<PlayerController>("Player").Speed);
	}

	[Fact]
	public void EachBoostHasItsEffect()
	{
		Load("battle 1", () => Equip(BoostType.Heal100, BoostType.Damage, BoostType.Defence));
		// Heal100 at full HP is capped at MaxHP 100.
		Program.Run("MainUI OnClickBoost1");
		Assert.Equal("100", Text("MainUI.PlayerHPLabel"));
		Program.Run("MainUI OnClickBoost3");
		Program.Run("Player GetDamage 30");
		// Defence halves 30 to 15: 100 - 15 = 85.
		Assert.Equal("85", Text("MainUI.PlayerHPLabel"));
		Program.Run("MainUI OnClickBoost2");
		// A factor of 2 makes one melee hit deal 2, killing a 2-HP zombie.
		Program.Run("MainUI OnClickMeeleAttack");
		Assert.Equal("1 / 3", Text("MainUI.QuestDataLabel"));
	}

	[Fact]
	public void WeaponButtonSwitchesBetweenTheEquippedGuns()
	{
		// Slot 1 gets gun 1; slot 0 stays unset and so holds gun 0.
		Load("battle 1", () => PlayerDataHandler.Equip(true, 1, 1));
		UI2DSprite weapon = Get<UI2DSprite>("MainUI.WeaponSprite");
		Assert.Equal("Gun0", weapon.sprite2D.name);
		Program.Run("MainUI OnClickChangeWeaponButton");
		Assert.Equal("Gun1", weapon.sprite2D.name);
		// Gun1 deals 2, so one shot kills.
		Program.Run("MainUI OnClickRangeAttack");
		Assert.Equal("1 / 3", Text("MainUI.QuestDataLabel"));
		Program.Run("MainUI OnClickChangeWeaponButton");
		Assert.Equal("Gun0", weapon.sprite2D.name);
	}

	[Fact]
	public void PauseStopsTimeAndMutesThenResumes()
	{
		Load("battle 1");
		Program.Run("MainUI OnClickPause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Active("MainUI.PauseWindow"));
		Assert.False(Active("MainUI.BattleInfoLabels[0]"));
		Program.Run("MainUI OnClickPause");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Active("MainUI.PauseWindow"));
		Assert.True(Active("MainUI.BattleInfoLabels[0]"));
	}

	[Fact]
	public void QuittingLosesTheBattleOnce()
	{
		Load("battle 1");
		Program.Run("MainUI OnClickPause");
		// The second quit must not end the battle again: the event appears once, so splitting the
		// log on it gives 2 pieces.
		Program.Run("MainUI OnClickQuitMission");
		Program.Run("MainUI OnClickQuitMission");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("EndBattleWindow.FailGO"));
		Assert.False(Active("EndBattleWindow.SuccessGO"));
		Assert.Equal(2, Log.ToString().Split("Event: level1").Length);
		// A lost battle writes no mission key.
		Assert.Equal("", PlayerPrefs.GetString("1_mission"));
	}

	[Fact]
	public void WinningCompletesTheMissionAndPaysTheCoins()
	{
		// The preset Completed on mission 2 must not be lowered to Opened.
		Load("battle 1", () => PlayerPrefs.SetString("2_mission", "Completed"));
		// Six hits of 1 against three 2-HP zombies make three kills of 10 coins, paying 30.
		for (int i = 0; i < 6; i++)
			Program.Run("MainUI OnClickMeeleAttack");
		Assert.False(Active("MainUI.Joystick"));
		Assert.Equal("30", Text("EndBattleWindow.CoinsLabel"));
		Assert.Equal("3", Text("EndBattleWindow.ZombiesLabel"));
		Assert.Contains("Event: level1", Log.ToString());
		Assert.Equal(30, PlayerDataHandler.GetPlayerGold());
		Assert.Equal("Completed", PlayerPrefs.GetString("1_mission"));
		Assert.Equal("Completed", PlayerPrefs.GetString("2_mission"));
		// Winning mission 2 opens 3_mission, the one after its name.
		Program.Run("load battle 2");
		for (int i = 0; i < 15; i++)
			Program.Run("MainUI OnClickMeeleAttack");
		Assert.Equal("Opened", PlayerPrefs.GetString("3_mission"));
	}

	[Theory]
	[InlineData("Time", "ClockQuest", "75", "1:15")]
	[InlineData("Time", "ClockQuest", "42", "42")]
	[InlineData("Movement", "BootQuest", "3.7", "3")]
	[InlineData("Loot Coin", "CoinQuest", "2 5", "2 / 5")]
	[InlineData("Boss", "HeadQuest", "1", "ATTENTION, EMPTY")]
	public void QuestShowsItsKindAndProgress(string quest, string sprite, string info, string shown)
	{
		Load("battle 1");
		// Each word after the method name is one argument, converted by Program.Argument, so "Loot
		// Coin" and "2 5" each pass two.
		Program.Run("MainUI SetQuestSprite " + quest);
		Program.Run("MainUI SetQuestInfo " + info);
		// Time shows 75 as 1:15, that is 60 + 15, but 42 as 42; Movement shows 3.7 as 3.
		Assert.Equal(shown, Text("MainUI.QuestDataLabel"));
		Assert.Equal(sprite, Get<UISprite>("MainUI.QuestDataSprite").spriteName);
		Program.Run("MainUI SetNoQuest");
		Assert.False(Active("MainUI.QuestObjectAll"));
	}

	[Fact]
	public void HudShowsXPAmmoDifficultyStarterAndHand()
	{
		Load("battle 1");
		// 0.15 s gives 4 frames because 4.5 rounds to even, and 1.5 s gives 45 more.
		Program.Run("wait 0.15");
		Assert.True(Active("MainUI.StarterObject"));
		Program.Run("wait 1.5");
		Assert.False(Active("MainUI.StarterObject"));
		Assert.Equal("10", Text("MainUI.AmmoAmountLabel"));
		Program.Run("MainUI SetHeroMaxXPValue 5");
		Program.Run("MainUI SetHeroXPValue 2.5");
		// Half of 173 is 86.5, expected as 86; the value itself shows two decimals.
		Assert.Equal("2.50", Text("MainUI.PlayerXPLabel"));
		Assert.Equal(86, Get<UISprite>("MainUI.PlayerXPSprite").width);
		Get<MainUI>("MainUI").SetDifficultyName("");
		Assert.Equal("", Text("MainUI.DiffLabel"));
		Program.Run("MainUI SetDifficultyName Hard");
		Assert.Equal("Сложность:\nHard", Text("MainUI.DiffLabel"));
		Program.Run("MainUI ShowHand");
		Assert.True(Active("MainUI.HandObject"));
	}

	[Fact]
	public void WatchedAdGivesHardAndGold()
	{
		Load("battle 1");
		// The Advertisement stub finishes every ad at once, so the reward arrives within this
		// command.
		Program.Run("MainUI ShowAds");
		Assert.Equal(3, PlayerDataHandler.GetPlayerHard());
		Assert.Equal(300, PlayerDataHandler.GetPlayerGold());
	}
}
