/*
 * Mission targets: zombie count, each zombie's HP and coins per kill.
 */
using UnityEngine;

public class MissionSettings : ScriptableObject
{
	public int Zombies;
	public int ZombieHP;
	public int Coins;
}
