/*
 * Shows one of three flag objects for a city based on the saved states of its missions. When the
 * city is clicked, it loads each mission's settings asset and hands them to MapUI's city window.
 */
using UnityEngine;

public class City : MonoBehaviour
{
	public int[] Missions;

	private MissionSettings[] missionSettings;

	public bool Opened;

	public string cityName;

	// Use this for initialization
	void Start()
	{
		UpdateFlag();
	}
	public void UpdateFlag()
	{
		SetFlag();
	}

	void SetFlag()
	{
		InactiveGO.SetActive(true);
		ActiveGO.SetActive(false);
		CompletedGO.SetActive(false);

		// Later missions override earlier ones. With Missions {3,4}, where 3 is Completed and 4 is
		// Opened, the flag is Active; the reverse order gives Completed. An empty array leaves the
		// flag Inactive even when Opened is set.
		foreach (int num in Missions) {
			string str = PlayerPrefs.GetString(num + "_mission");

			if (Opened) {
				ActiveGO.SetActive (true);
				InactiveGO.SetActive (false);
				CompletedGO.SetActive (false);
			}
			if(str == "Opened") {
				ActiveGO.SetActive(true);
				InactiveGO.SetActive(false);
				CompletedGO.SetActive(false);
			}else if(str == "Completed") {
				InactiveGO.SetActive(false);
				ActiveGO.SetActive(false);
				CompletedGO.SetActive(true);
			}
		}
	}
	
	public GameObject InactiveGO;
	public GameObject ActiveGO;
	public GameObject CompletedGO;

	public void OnCityClicked()
	{
		missionSettings = new MissionSettings[Missions.Length];

		for (int i =0; i < Missions.Length;i++) {
			string missionPath = "Missions/" + Missions[i].ToString();
			missionSettings[i] = Resources.Load<MissionSettings> (missionPath);
		}

		Debug.Log("City@ metod: OnCityClicked() City: " + cityName );

		MapUI.Instance.OpenCityWindow(cityName,missionSettings);
		missionSettings = null;
	}
}
