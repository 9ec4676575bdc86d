/*
 * A standalone launcher with fire-interval, sound, prefab and angle settings. isStart is turned
 * off by the Pause and Stop notification handlers and by destroyLancher, and turned on by Resume
 * and startLauncher. Update only checks the game state. updateFire counts fireInterval down while
 * isStart is true and resets it to fireIntervalMax whenever it reaches zero. getFireAngle computes
 * an angle toward the object tagged hero, or -90 when there is none.
 */
using UnityEngine;
using BJFramework;
[RequireComponent(typeof(AudioSource))]
public class EnemyLauncher : MonoBehaviour
{
	//开火时间
	private float fireInterval = 0.0f;

	//开火频率
	public float fireIntervalMax = 0.5f;
	
	//声音
	public AudioClip bulletFireSound;
	
	//子弹预置
	public Transform buttle;
	
	//子弹即将开火类型
	public buttle_type buttleType = buttle_type.enemy_buttle_one;
	
	//子弹开火时角度
	public float[] buttleAngle = new float[1];
	
	//连响时间间隔
	private int fireDelayTime = 1;
	
	//子弹发射的父类对象
	public Transform buttleParent;
	
	//本对象位置对象
	private Transform m_transform;
	
	private GameObject playerObj;
	
	private bool isStart = false;

	void Start () {
		m_transform = this.transform;
		
		// The launcher must have a parent, whose rotation it copies once at start.
		m_transform.rotation = m_transform.parent.transform.rotation;
		
		// If no object has the tag hero, this stays null and getFireAngle falls back to -90.
		playerObj = GameObject.FindGameObjectWithTag("hero");
		
		fireInterval = 0.0f;
	}
	
	void Pause(Notification note) {
		isStart = false;
	}
	
	void Resume(Notification note) {
		isStart = true;
	}
	
	void Stop(Notification note) {
		isStart = false;
	}
	
	private float getFireAngle() {
		if(playerObj == null) {
			float defaultAngle = -90.0f;
			
			return defaultAngle;
		}
	
		Transform heroTransform = playerObj.transform;
		//获取子弹要射击的角度
		float angle = Mathf.Rad2Deg * Mathf.Atan((this.transform.position.y - heroTransform.position.y) / (this.transform.position.x - heroTransform.position.x));
		
		// A negative result becomes 90 - |a| and a positive one becomes -90 + |a|. The earlier -45
		// becomes 45.
		if(angle < 0) {
			angle = 90.0f - Mathf.Abs(angle);
		} else {
			angle = -90.0f + Mathf.Abs(angle);
		}
		
		return angle;
	}
	
	/// <summary>
	/// Destroies the lancher.
	/// </summary>
	public void destroyLancher() {
		isStart = false;
		// This destroys the object outright and does not only deactivate it.
		GameObject.Destroy(this.gameObject);
	}

	/// <summary>
	/// Starts the launcher.
	/// </summary>
	public void startLauncher() {
		this.gameObject.SetActive(true);
		isStart = true;
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if (StateManger.getInstance().GameState == eGame_World_State.begin) { 
			return;
		}
	
		if (StateManger.getInstance().GameState == eGame_World_State.over) {
			return;
		}
	
		if (StateManger.getInstance().GameState == eGame_World_State.playing) {
		}
	}
	
	private void updateFire() {
		if(!isStart) {
			return;
		}
		
		fireInterval -= Time.deltaTime; 
   
		// Any overshoot below zero is dropped: the interval restarts at the full fireIntervalMax.
		if(fireInterval <= 0.0f)
		{
			fireInterval = fireIntervalMax; 
		}
	}
}
