/*
 * A plain data record for one hero: an id, name strings and its per-level upgrade entries.
 */
using UnityEngine;



public class HeroData 
{
		
		
		public int id = -1;
		public string hero_name = string.Empty;
		public string plan_name = string.Empty;
		public string update_lib = string.Empty;

		public HeroLevelUpdateData[] levelUpdateData;
}
