/*
 * Stats for one hero level; every field is -1 until it is filled in.
 */
using UnityEngine;



public class HeroLevelUpdateData 
{
		public int id = -1;
		public int level = -1;
		public int hp = -1;

}
