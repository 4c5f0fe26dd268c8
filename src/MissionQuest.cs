/// <summary>
/// Quest kinds for the battle HUD; BattleController.Start sets Enemies.
/// </summary>
public enum MissionQuest
{
	Time,
	Movement,
	Boss,
	Loot,
	Enemies
}
