/*
 * Runs one battle: Start loads the three equipped boosts and the mission's kill target into
 * MainUI, HitZombie turns damage into kills and coins, and EndBattle pays the coins, marks the
 * missions and shows the result, only once per battle.
 */
using UnityEngine;

public class BattleController : MonoBehaviour
{
	private static BattleController _instance;
	/// <summary>
	/// The lookup repeats while the cached instance compares equal to null, as a destroyed one from
	/// an earlier scene does.
	/// </summary>
	public static BattleController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BattleController>();
			}
			return _instance;
		}
	}

	public PlayerController Player;
	public MissionSettings Mission;
	public int BoostAmount;

	BoostType[] boosts = new BoostType[3];
	int[] boostsLeft = new int[3];
	int zombieHP;
	int kills;
	int coins;
	bool battleOver;

	void Start()
	{
		for (int i = 0; i < boosts.Length; i++)
		{
			// An unset slot reads 0, which is Heal25.
			boosts[i] = (BoostType)PlayerDataHandler.GetEquipped(false, i);
			boostsLeft[i] = BoostAmount;
			MainUI.Instance.SetBoosAmount(i, BoostAmount);
		}
		MainUI.Instance.SetBoostsSprites(boosts);
		MainUI.Instance.SetQuestSprite(MissionQuest.Enemies);
		MainUI.Instance.SetQuestInfo(0, Mission.Zombies);
		MainUI.Instance.ShowStarter();
		zombieHP = Mission.ZombieHP;
	}

	public void ActivatePlayerBoostRequest(int slot)
	{
		if (boostsLeft[slot] <= 0)
			return;
		boostsLeft[slot]--;
		Player.ActivateBoost(boosts[slot]);
		MainUI.Instance.SetBoosAmount(slot, boostsLeft[slot]);
	}

	public void HitZombie(int damage)
	{
		if (battleOver)
			return;
		zombieHP -= damage;
		// Extra damage is lost: 3 damage against 2 HP kills one zombie, and the next one starts at
		// full ZombieHP.
		if (zombieHP > 0)
			return;
		kills++;
		coins += Mission.Coins;
		zombieHP = Mission.ZombieHP;
		MainUI.Instance.SetQuestInfo(kills, Mission.Zombies);
		if (kills >= Mission.Zombies)
			EndBattle(true);
	}

	public void EndBattle(bool success)
	{
		if (battleOver)
			return;
		battleOver = true;
		PlayerDataHandler.AddPlayerSomeGold(coins);
		if (success)
		{
			PlayerPrefs.SetString(Mission.name + "_mission", "Completed");
			// Mission names are their numbers, so mission "1" opens "2_mission"; a non-numeric
			// name throws here.
			string next = (int.Parse(Mission.name) + 1) + "_mission";
			if (PlayerPrefs.GetString(next) != "Completed")
				PlayerPrefs.SetString(next, "Opened");
		}
		MainUI.Instance.ShowBattleResults(success, coins, kills, Mission);
	}
}
