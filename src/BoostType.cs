/// <summary>
/// Boost kinds stored per slot as ints; PlayerController.ActivateBoost applies them.
/// </summary>
public enum BoostType
{
	Heal25,
	Heal50,
	Heal100,
	Speed,
	Damage,
	Defence,
	Ammo50,
	Ammo100
}
