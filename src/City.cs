using UnityEngine;

public class City : MonoBehaviour
{
	public int[] Missions;

	private MissionSettings[] Mis;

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
		Mis = new MissionSettings[Missions.Length];

		for (int i =0; i < Missions.Length;i++) {
			string name_suf = "Missions/" + Missions[i].ToString();
			Mis[i] = Resources.Load<MissionSettings> (name_suf);
		}

		Debug.Log("City@ metod: OnCityClicked() City: " + cityName );

		MapUI.Instance.OpenCityWindow(cityName,Mis);
		Mis = null;
	}
}
