using UnityEngine;

public class EquipWindow : MonoBehaviour
{
	// Guns have two slots, boosts three: the third slot is shown for boosts only.
	public GameObject ThirdSlot;

	bool isWeapon;
	int number;

	public void Show(bool isWeapon, int number)
	{
		this.isWeapon = isWeapon;
		this.number = number;
		ThirdSlot.SetActive(!isWeapon);
		gameObject.SetActive(true);
	}

	public void OnClickSlot(int slot)
	{
		PlayerDataHandler.Equip(isWeapon, slot, number);
		gameObject.SetActive(false);
	}
}
