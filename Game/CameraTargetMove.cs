using UnityEngine;
/// <summary>
/// Keeps this object's x and y but copies the target's z every frame.
/// </summary>
public class CameraTargetMove : MonoBehaviour
{
	public GameObject target;
	//cached transform
	Transform _transform;
	// Use this for initialization
	void Awake ()
	{
	}
	void Start ()
	{
		
		// Cached before the null check so Update can use it even without a target.
		_transform = transform;
		if (target == null) {
			return;
		}		
		// start move
		iTweenMoveObject move = target.GetComponent<iTweenMoveObject>();
		if(move != null){
			move.starMoveTo();
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// With no target the object stays where it is.
		if (target == null) {
			return;
		}
		_transform.position = new Vector3 (_transform.position.x, _transform.position.y, target.transform.position.z);
	}
}
