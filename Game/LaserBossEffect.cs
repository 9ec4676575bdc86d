/*
 * Draws a boss laser as a two-point line straight up from this object to the first collider on
 * layer 9, or to a far point when nothing is hit. The beam is laid out on Start and on each
 * enable, then cast again every frame while the game state is playing.
 */
using UnityEngine;

public class LaserBossEffect : MonoBehaviour
{
	//主对象
	public LineRenderer laser;
	
	//扩大速度
	public float enlargeSpeed;

	//默认的线条尺寸
	public float laserSize = 0.1f;
	
	//线条褪色速度
	public float fadeSpeed = 1f;

	//开始色调值
	public float beginTintAlpha;

	//自身颜色
	public Color myColor;

	private float time;

	private float alpha;

	public bool normalizeUV = false;
	public float normalizeUvLength = 1.0f;
	
	private Vector3 lasBegin;
	private Vector3 lasEnd;
	public Transform explionEffect;

	//赋初值
	float laserSizeIndex = 0;
	float timeIndex = 0;
	float alphaIndex = 0;

	Vector3 direction;
	RaycastHit2D hit;

	public float maxRange = 300f;
	Vector3 endOfLaser;

	RaycastHit2D checkHit;

	//检测碰撞类型
	int layerMask = 1 << 9;
	LayerMask mask = 1 << 9;

	LayerMask checkMask = 1 << 10;

	public bool isDisplay = false;

	void initData(){
		// Copies the start values into the working indices.
		laserSizeIndex = laserSize;
		timeIndex = time;
		alphaIndex = alpha;
	}

	void OnEnable(){
		initData();
		initLaser();
	}

	void initLaser(){
		direction = transform.TransformDirection(Vector3.up);
		// The cast uses world up over 1500 units, not the rotated direction computed above.
		hit = Physics2D.Raycast(new Vector2( transform.position.x, transform.position.y), Vector2.up, 1500f, mask.value);
		if(hit){
			laser.SetPosition (0, transform.position);
			laser.SetPosition (1, hit.point);
			
			// lasBegin and lasEnd keep the endpoints of the last full layout.
			lasBegin = transform.position;
			lasEnd = hit.point;
			
		}else{
			laser.SetPosition (0, transform.position);
			// The far end is the emitter's position raised by maxRange and passed through
			// TransformDirection.
			endOfLaser = transform.TransformDirection(transform.position.x,transform.position.y + maxRange,transform.position.z);
			laser.SetPosition (1, endOfLaser);
			
			lasBegin = transform.position;
			lasEnd = endOfLaser;
		}

		if(normalizeUV){
			
		}
	}

	void Start(){
		initData();
		initLaser();
	}


	void Update(){
		if(StateManger.getInstance().GameState != eGame_World_State.playing){
			return ;
		}
		checkHitEnemy();
	}

	void checkHitEnemy(){
																		hit = Physics2D.Raycast(new Vector2( transform.position.x, transform.position.y), Vector2.up, 1500f, mask.value);
		// With no hit the beam is laid out again from where the emitter is now, as at its start.
		if(hit){
																		laser.SetPosition (0, transform.position);
																		laser.SetPosition (1, hit.point);
																		
		}else{
			initLaser();
		}
	}
	
	void checkOutScreen(){
		// Same upward cast, but against layer 10 only; the line changes only on a hit.
		checkHit = Physics2D.Raycast(new Vector2( transform.position.x, transform.position.y), Vector2.up, 1500f, checkMask.value);
		if(checkHit){
			laser.SetPosition (0, transform.position);
			laser.SetPosition (1, checkHit.point);
			
		}
	}
}
