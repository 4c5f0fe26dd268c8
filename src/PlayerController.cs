/*
 * Player in battle: Start fills two gun slots from the equipped gun numbers, attacks send damage
 * to BattleController.HitZombie, GetDamage lowers HP and loses the battle at zero or below, and
 * boosts change HP, ammo, damage, defence or speed. Each change is pushed to MainUI.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public int MaxHP;
	public int MeeleDamage;
	public int Ammo;
	public float Speed;
	public RangeWeapon[] Guns;

	int hp;
	int damageFactor = 1;
	bool defence;
	RangeWeapon[] weapons = new RangeWeapon[2];
	int weaponSlot;
	RangeWeapon weapon;

	void Start()
	{
		hp = MaxHP;
		for (int i = 0; i < weapons.Length; i++)
			weapons[i] = Guns[PlayerDataHandler.GetEquipped(true, i)];
		weapon = weapons[0];
		MainUI.Instance.SetHeroMaxHPValue(MaxHP);
		MainUI.Instance.SetAmmoValue(Ammo);
		MainUI.Instance.SetWeaponWisually(weapon);
	}

	public void AttackMeele()
	{
		BattleController.Instance.HitZombie(MeeleDamage * damageFactor);
	}

	public void AttackRange()
	{
		if (Ammo <= 0)
			return;
		Ammo--;
		MainUI.Instance.SetAmmoValue(Ammo);
		BattleController.Instance.HitZombie(weapon.Damage * damageFactor);
	}

	public void ChangeRangeWeapon(RangeWeapon newWeapon)
	{
		if (newWeapon == null)
		{
			// A null weapon flips between the two equipped slots.
			weaponSlot = 1 - weaponSlot;
			newWeapon = weapons[weaponSlot];
		}
		weapon = newWeapon;
		MainUI.Instance.SetWeaponWisually(weapon);
	}

	public void GetDamage(int damage)
	{
		// Defence halves with integer division: 31 damage becomes 15.
		hp -= defence ? damage / 2 : damage;
		MainUI.Instance.SetHeroHPValue(hp, true);
		if (hp <= 0)
			BattleController.Instance.EndBattle(false);
	}

	public void ActivateBoost(BoostType boost)
	{
		switch (boost)
		{
			case BoostType.Heal25:
				Heal(25);
				break;
			case BoostType.Heal50:
				Heal(50);
				break;
			case BoostType.Heal100:
				Heal(100);
				break;
			case BoostType.Ammo50:
				AddAmmo(50);
				break;
			case BoostType.Ammo100:
				AddAmmo(100);
				break;
			case BoostType.Damage:
				// Damage boosts stack: two give a factor of 4.
				damageFactor *= 2;
				break;
			case BoostType.Defence:
				defence = true;
				break;
			case BoostType.Speed:
				Speed *= 2;
				break;
		}
	}

	void Heal(int percent)
	{
		// Heals a percent of MaxHP, capped at MaxHP: hp 40 with Heal(25) gives 65.
		hp = Mathf.Min(MaxHP, hp + MaxHP * percent / 100);
		MainUI.Instance.SetHeroHPValue(hp);
	}

	void AddAmmo(int rounds)
	{
		Ammo += rounds;
		MainUI.Instance.SetAmmoValue(Ammo);
	}
}
