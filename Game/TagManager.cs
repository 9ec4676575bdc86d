/*
 * Holds tag strings as static fields, each equal to its own field name.
 */
using UnityEngine;

public class TagManager : MonoBehaviour
{
	public static string enemy = "enemy";
	public static string enemyBullet = "enemyBullet";
    public static string hero = "hero";
	public static string award = "award";
    public static string props_power = "props_power";
    public static string enemyBulletCanDestroy = "enemyBulletCanDestroy";
}
