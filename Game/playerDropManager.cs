/*
 * Scene-wide drop helper reached through getInstance, which finds an existing playerDropManager or
 * creates one. SpawPlayerDropProps scatters two power props, a breaker and a wing plane at random
 * offsets around a position.
 */
using UnityEngine;

public class playerDropManager :MonoBehaviour {

	//single
	public static playerDropManager _instance;
	public static playerDropManager getInstance
	{
		get{
			if (_instance == null) {
				
				// When no instance is cached, it searches the scene first and builds a new object
				// only when none is found.
				_instance = GameObject.FindObjectOfType (typeof(playerDropManager)) as playerDropManager;
				
				if (_instance == null) {
					
					GameObject go = new GameObject ("playerDropManager");	

					go.AddComponent<DontDestroyOnLoad> ();
					
					_instance = go.AddComponent<playerDropManager> ();
					
				}
				
			}
			return _instance;
		}
	}

	public void SpawPlayerDropProps(Vector3 pos){
		GameUpdate.gamePool.InitializePropPower (pos);
		// Each offset is an integer from Random.Range with an exclusive upper bound, so for
		// example the breaker appears 20 to 149 units above pos.
		GameUpdate.gamePool.InitializePropBreaker (pos + new Vector3 (0f, Random.Range (20, 150), 0f));
		GameUpdate.gamePool.InitializePropWingPlane(pos+new Vector3 (Random.Range (100, 150),0f,0f));
		GameUpdate.gamePool.InitializePropPower (pos + new Vector3 (Random.Range (5, 30), Random.Range (50, 100), 0f));
	}
}
