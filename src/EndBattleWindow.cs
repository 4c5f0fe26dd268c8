/*
 * SetInfo shows the window with either the success or the fail object and writes the coin and kill
 * counts.
 */
using UnityEngine;

public class EndBattleWindow : MonoBehaviour
{
	public GameObject SuccessGO;
	public GameObject FailGO;
	public UILabel CoinsLabel;
	public UILabel ZombiesLabel;

	public void SetInfo(bool success, int coins, int zombies)
	{
		gameObject.SetActive(true);
		SuccessGO.SetActive(success);
		FailGO.SetActive(!success);
		CoinsLabel.text = coins.ToString();
		ZombiesLabel.text = zombies.ToString();
	}
}
