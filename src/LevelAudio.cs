/*
 * Battle sound switch: Mute and UnMute set the global listener volume to 0 or 1.
 */
using UnityEngine;

public class LevelAudio : MonoBehaviour
{
	private static LevelAudio _instance;
	public static LevelAudio Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<LevelAudio>();
			}
			return _instance;
		}
	}

	public void Mute()
	{
		AudioListener.volume = 0f;
	}

	public void UnMute()
	{
		AudioListener.volume = 1f;
	}
}
