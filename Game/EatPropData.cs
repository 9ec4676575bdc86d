/*
 * Plain data holder of five public integer counters, one per prop field.
 */
using UnityEngine;

public class EatPropData {

	public int eat_prop_shield_num;
	public int eat_prop_add_power_num;
	public int eat_prop_game_breaker_num;
	public int eat_prop_wing_plane_num;
	public int eat_prop_life_num;
	
	public EatPropData () {
	}

}
