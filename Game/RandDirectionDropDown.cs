/*
 * Throws a debris piece off in a random direction with a random spin, shrinks it to nothing over
 * shrinkTime and destroys it later. It listens for Pause, Resume and Stop notifications. Pause
 * sleeps the body and freezes the clock, Resume wakes it, and Stop only freezes the clock.
 */
using UnityEngine;

public class RandDirectionDropDown : MonoBehaviour {

	public float impulseForce = 10;
	public float impulseRot = 10;

	public float shrinkTime = 5;
	
	private float lifetime;
	private float rnd;

	private bool isPause = false;

	private float lifetimeIndex;
	private float shrinkTimeHalf;

	Rigidbody2D _thisRigidbody2d;
	Quaternion _randQuaternion;
	Vector2 _addRelativeForce;
	Transform _thisTransform;

	void Awake(){
		// Observers are added here and removed just before the destroy in Update.
		NotificationCenter.getInstance().AddObserver(this,"Pause");
		NotificationCenter.getInstance().AddObserver(this,"Resume");
		NotificationCenter.getInstance().AddObserver(this,"Stop");

		_thisRigidbody2d = rigidbody2D;
		_randQuaternion = new Quaternion();
		_addRelativeForce = new Vector2();
		_thisTransform = transform;
	}

	void Start () {
		// Destroy time is impulseForce/2*3: an impulseForce of 10 gives 15 s, long after a
		// shrinkTime of 5 has scaled the piece to zero.
		shrinkTimeHalf = impulseForce/2*3;

		//设置机身随机朝向
		_randQuaternion.x = Random.Range(-180,180);
		_randQuaternion.y = Random.Range(-180,180);
		_randQuaternion.z = 0;
		_thisTransform.rotation = Quaternion.Euler(_randQuaternion.x, _randQuaternion.y, _randQuaternion.z);

		//设置机身在运动中随机旋转的力
		rnd = Random.Range(-impulseRot,impulseRot);
		// Two random impulses add up to one spin.
		_thisRigidbody2d.AddTorque(rnd,ForceMode2D.Impulse);
		rnd = Random.Range(-impulseRot,impulseRot);
		_thisRigidbody2d.AddTorque(rnd,ForceMode2D.Impulse);

		//设置机身向外飞溅的力
		_addRelativeForce.x = Random.Range(-impulseForce,impulseForce);
		_addRelativeForce.y = Random.Range(-impulseForce,impulseForce);
		_thisRigidbody2d.AddRelativeForce(_addRelativeForce,ForceMode2D.Impulse);
	}

	void Update () {
		if(isPause == false){
			lifetime += Time.deltaTime;
			// The scale reaches zero at shrinkTime and stays there if the lifetime is longer.
			float scale = Mathf.Max(0, 1-lifetime/shrinkTime);
			this.transform.localScale = new Vector3(scale,scale,scale);
			
			if(shrinkTimeHalf < lifetime){
				NotificationCenter.getInstance().RemoveObserver(this,"Pause");
				NotificationCenter.getInstance().RemoveObserver(this,"Resume");
				NotificationCenter.getInstance().RemoveObserver(this,"Stop");
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	void Pause(Notification note){
		isPause = true;
		_thisRigidbody2d.Sleep();
	}

	void Resume(Notification note){
		isPause = false;
		_thisRigidbody2d.WakeUp();
	}

	void Stop(Notification note){
		// Physics keeps running; only the lifetime clock stops.
		isPause = true;
	}
}
