/*
 * Counts down VedushiyDelay seconds in Update, then picks a random city whose Opened flag is set
 * or that has a mission saved as "Opened", and passes it to vedushiy. UpdateCityes refreshes every
 * city's flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapController : MonoBehaviour
{
    public GameObject[] CityMissions;
    public GameObject Vedushiy;
	public float VedushiyDelay;

	float _VedushiyDelay;

	List<GameObject> openedMissions = new List<GameObject> ();

    public void SayMissions()
    {
		openedMissions.Clear ();
        foreach (var item in CityMissions)
        {
			foreach (int i in item.GetComponent<City> ().Missions) {
				if (PlayerPrefs.GetString (i + "_mission") == "Opened" || item.GetComponent<City>().Opened) {
					openedMissions.Add (item);
					// break adds each city at most once, however many of its missions qualify.
					break;
				}
			}
		}
		Vedushiy.GetComponent<vedushiy>().SayMission (openedMissions[Random.Range(0, openedMissions.Count)]);
        
    }

	void Start()
	{
		_VedushiyDelay = VedushiyDelay;
	}

	public void UpdateCityes()
	{
		foreach (GameObject city in CityMissions) {
			city.GetComponent<City> ().UpdateFlag ();
		}
	}

    void Update()
	{
		if (_VedushiyDelay < 0) {
			_VedushiyDelay = VedushiyDelay;
			SayMissions ();
		} else {
			_VedushiyDelay -= Time.deltaTime;
		}
    }
}
