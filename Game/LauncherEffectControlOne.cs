using UnityEngine;

public class LauncherEffectControlOne : MonoBehaviour {
	
	public GameObject parentObj;

	private bool isRotate = false;

	private float rotateSpeed = 0.5f;

	private float angleMax = 90;

	// Use this for initialization
	void Start () {
		// parentObj must be assigned, or Start fails.
		this.transform.parent = parentObj.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Turns about the local y axis at 3 degrees per second.
		this.transform.Rotate(new Vector3(0,3*Time.deltaTime,0));
	}
}
