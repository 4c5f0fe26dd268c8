/*
 * Map screen: shows gold and hard from PlayerDataHandler at Start or on request, and opens the
 * city window listing that city's missions.
 */
using UnityEngine;

public class MapUI : MonoBehaviour
{
	private static MapUI _instance;
	public static MapUI Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<MapUI>();
			}
			return _instance;
		}
	}

	public EquipWindow EquipWindow;

	public UILabel GoldLabel;
	public UILabel HardLabel;

	public GameObject CityWindow;
	public UILabel CityNameLabel;
	public UILabel[] MissionLabels;

	void Start()
	{
		UpdateGoldAndHardValues();
	}

	public void UpdateGoldAndHardValues()
	{
		GoldLabel.text = PlayerDataHandler.GetPlayerGold().ToString();
		HardLabel.text = PlayerDataHandler.GetPlayerHard().ToString();
	}

	public void OpenCityWindow(string cityName, MissionSettings[] missions)
	{
		CityWindow.SetActive(true);
		CityNameLabel.text = cityName;
		for (int i = 0; i < MissionLabels.Length; i++)
		{
			// Labels beyond the mission count are hidden: three labels and two missions hide the
			// third.
			MissionLabels[i].gameObject.SetActive(i < missions.Length);
			if (i < missions.Length)
				MissionLabels[i].text = missions[i].name;
		}
	}
}
