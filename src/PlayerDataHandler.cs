/*
 * Keeps the player's gold, hard, owned guns and equipped slots in PlayerPrefs under fixed keys;
 * unset keys read as 0, so a new player has no money or guns and item 0 in every slot.
 */
using UnityEngine;

public static class PlayerDataHandler
{
	public static int GetPlayerGold()
	{
		return PlayerPrefs.GetInt("PlayerGold");
	}

	public static int GetPlayerHard()
	{
		return PlayerPrefs.GetInt("PlayerHard");
	}

	public static void AddPlayerSomeGold(int amount)
	{
		PlayerPrefs.SetInt("PlayerGold", GetPlayerGold() + amount);
	}

	public static void AddPlayerSomeHard(int amount)
	{
		PlayerPrefs.SetInt("PlayerHard", GetPlayerHard() + amount);
	}

	public static bool SpendSomeGold(int amount)
	{
		return Spend("PlayerGold", amount);
	}

	public static bool SpendSomeHard(int amount)
	{
		return Spend("PlayerHard", amount);
	}

	static bool Spend(string key, int amount)
	{
		// A short balance refuses and changes nothing: 5 gold and a spend of 10 give false.
		if (PlayerPrefs.GetInt(key) < amount)
			return false;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) - amount);
		return true;
	}

	public static void BuyGun(int number)
	{
		PlayerPrefs.SetInt(number + "_gun", 1);
	}

	public static bool IsPlayerHaveThisGun(int number)
	{
		return PlayerPrefs.GetInt(number + "_gun") == 1;
	}

	public static void Equip(bool isWeapon, int slot, int number)
	{
		PlayerPrefs.SetInt(SlotKey(isWeapon, slot), number);
	}

	public static int GetEquipped(bool isWeapon, int slot)
	{
		return PlayerPrefs.GetInt(SlotKey(isWeapon, slot));
	}

	static string SlotKey(bool isWeapon, int slot)
	{
		// Keys look like "0_weaponSlot" or "2_boostSlot".
		return slot + (isWeapon ? "_weaponSlot" : "_boostSlot");
	}
}
