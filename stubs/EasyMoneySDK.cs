// Stand-in for the analytics SDK: events are written to the log instead of being sent.
using UnityEngine;

public static class EasyMoneySDK
{
	public static void SendEvent(string eventName)
	{
		Debug.Log("Event: " + eventName);
	}
}
