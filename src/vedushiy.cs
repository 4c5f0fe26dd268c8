/*
 * SayMission writes the given city's cityName into SpeechLabel.
 */
using UnityEngine;

public class vedushiy : MonoBehaviour
{
	public UILabel SpeechLabel;

	public void SayMission(GameObject city)
	{
		SpeechLabel.text = city.GetComponent<City>().cityName;
	}
}
