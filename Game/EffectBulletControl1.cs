using UnityEngine;

public class EffectBulletControl1 : MonoBehaviour {

	public bool isMove = false;
	public float speed = 0;

	public GameObject playerPlane;

	public bool isPause = false;

	/// <summary>
	/// This is a raw quaternion with z = 180, not an Euler angle of 180 degrees.
	/// </summary>
	Quaternion targetRotation = new Quaternion(0,0,180,0);

	public static bool isFire = true;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Nothing calls this method.
	/// </summary>
	void move(){
		this.transform.RotateAround(playerPlane.transform.position,Vector3.forward,speed);
		// Rotates about the player plane by speed degrees each call, then eases the rotation
		// toward targetRotation.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation,10 * Time.deltaTime);
	}
}
