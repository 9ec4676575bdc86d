/*
 * Parents an explosion effect under the effect layer. After destroyTime seconds it destroys the
 * object if it is the die explosion clone, and returns it to the pool otherwise.
 */
using UnityEngine;

public class DestroyExplosion : MonoBehaviour {

	//显示时间
	public float destroyTime = 1.0f;
	
	private float destroyTimeIndex;
	
	string dieEffectName = "dieExplosion(Clone)";

	void Start () {
		this.transform.parent = BJGameTools.getInstance().getEffectGround().transform;
	}
	
	void OnEnable(){
		// Reset on each enable so a pooled effect gets its full time again.
		destroyTimeIndex = destroyTime;
	}
	
	void DestroyObj(){
		if(gameObject.name.CompareTo(dieEffectName) == 0){
			Destroy(gameObject);
		}else{
			GameUpdate.gamePool.RecyclePoolObj(gameObject);
		}
	}

	void Update () {
		destroyTimeIndex -= Time.deltaTime;
		if(destroyTimeIndex <= 0){
			DestroyObj();
		}
	}
}
