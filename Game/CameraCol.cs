using UnityEngine;

public class CameraCol : MonoBehaviour {
	public GameObject cameraObj;
	// Use this for initialization
	void Start () {
		Camera cam = cameraObj.GetComponent<Camera>();
		
		float px = cam.pixelWidth;
		float py = cam.pixelHeight;
		
		// Screen point (width/2, height) is the top centre; keeping the object's own z as the
		// camera distance decides which world plane it lands on.
		Vector3 newVecPos = cam.ScreenToWorldPoint(new Vector3(px/2, py, this.transform.position.z));
		
		this.transform.position = newVecPos;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
