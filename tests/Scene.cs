using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene of the start on a fresh engine and player, and reads what it shows.
static class Scene
{
	public static StringWriter Log;

	public static void Load(string scene, Action before = null)
	{
		foreach (GameObject go in GameObject.All.ToArray())
			UnityEngine.Object.Destroy(go);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.time = 0;
		before?.Invoke();
		Console.SetOut(Log = new StringWriter());
		Program.Run("load " + scene);
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static bool Active(string name) => GameObject.Find(name).activeSelf;
	public static string Text(string name) => Get<UILabel>(name).text;
}
