/*
 * Holds one boss's configuration: BossData names the boss and its settings and keeps an array of
 * per-level entries. Each entry has hp and four fire-time and delay-time pairs, all starting at -1
 * or empty until filled.
 */
using UnityEngine;

public class BossData {
	public int id = -1;
	public int type = -1;
	public string name = string.Empty;
	public string update_lib = string.Empty;
	public int atk_type_by_hp = -1;

	public BossLevelUpdateData[] levelUpdateData;
}

public class BossLevelUpdateData  {
	public int id = - 1;
	public int level = - 1;
	public int hp = - 1;
	public float fire_time_1 = -1;
	public float delay_time_1 = - 1;
	public float fire_time_2 = -1;
	public float delay_time_2 = - 1;
	public float fire_time_3 = -1;
	public float delay_time_3 = - 1;
	public float fire_time_4 = -1;
	public float delay_time_4 = - 1;

}
