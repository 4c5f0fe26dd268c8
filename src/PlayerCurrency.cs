/// <summary>
/// Names the two currencies, gold and hard.
/// </summary>
public enum PlayerCurrency
{
	gold,
	hard
}
