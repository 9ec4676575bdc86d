//子弹拥有者
public enum Buttle_Owner_Type
{
	/// <summary>
	/// HERO_ONE and HERO_TWO are separate, so each hero's bullets can be told apart.
	/// </summary>
	HERO_ONE,
    HERO_TWO,
	ENEMY
}
