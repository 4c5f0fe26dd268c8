/*
 * Gun data: damage per ranged shot and the sprite shown for the gun.
 */
using UnityEngine;

public class RangeWeapon : MonoBehaviour
{
	public Sprite GunSprite;
	public int Damage;
}
