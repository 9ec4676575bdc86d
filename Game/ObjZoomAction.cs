/*
 * Pulses this object's scale between 1.1 and 1 every 0.3 s for as long as the object stays active.
 */
using UnityEngine;
using System.Collections;

public class ObjZoomAction : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine("Zoom");
	}
	
	IEnumerator Zoom()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.3f);
			transform.localScale = new Vector3(1.1f,1.1f,1.1f);//放大
			yield return new WaitForSeconds(0.3f);
			transform.localScale = new Vector3(1.0f,1.0f,1.0f);//放大
		}
	}
}
