/*
 * Draws a laser line upward from this object to the first layer 9 collider within maxRange. After
 * fire(), it widens and fades the line each frame until its alpha reaches zero.
 */
using UnityEngine;

public class LaserEffect : MonoBehaviour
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

	//赋初值
	float laserSizeIndex = 0;
	float timeIndex = 0;
	float alphaIndex = 0;

	public float maxRange = 1080f;

	Transform _thisTransform;
	RaycastHit2D hit;
	Vector3 endOfLaser;

	//检测碰撞类型
	LayerMask mask = 1 << 9;

	public bool isDisplay = false;

	void Start(){
		_thisTransform = transform;
		initData();
	}

	void initData(){
		laserSizeIndex = laserSize;
		timeIndex = time;
		alphaIndex = alpha;
	}

	void initLaser(){
		// Cast again each frame so the beam follows the emitter and whatever it hits.
		hit = Physics2D.Raycast(new Vector2( _thisTransform.position.x, _thisTransform.position.y), Vector2.up, maxRange, mask.value);
		if(hit){
			laser.SetPosition (0, _thisTransform.position);
			laser.SetPosition (1, hit.point);
			
		}else{
			laser.SetPosition (0, _thisTransform.position);
			endOfLaser = _thisTransform.TransformDirection(_thisTransform.position.x,_thisTransform.position.y + maxRange,_thisTransform.position.z);
			laser.SetPosition (1, endOfLaser);
		}
	}

	void Update(){
		if(!isDisplay)	return ;
		if(StateManger.getInstance().GameState != eGame_World_State.playing){
			return ;
		}
		initLaser();
		timeIndex += Time.deltaTime;
		// Alpha falls linearly: beginTintAlpha 1 with fadeSpeed 2 reaches zero at 0.5 s.
		alphaIndex = beginTintAlpha - fadeSpeed * timeIndex;
		// Width grows from laserSize by enlargeSpeed per second.
		laserSizeIndex = enlargeSpeed * Time.deltaTime + laserSizeIndex;
		laser.SetWidth(laserSizeIndex ,laserSizeIndex);//线的粗细
		
		laser.renderer.material.SetColor("_TintColor", new Color(myColor.r,myColor.g,myColor.b,alphaIndex));
		// At zero alpha the beam stops updating and keeps its last drawn state until the next
		// fire().
		if(alphaIndex <= 0){
			isDisplay = false;
		}else{
			isDisplay = true;
		}
	}

	public void fire(){
		// alphaIndex needs no reset, because the next Update recomputes it from timeIndex.
		timeIndex = 0;
		laserSizeIndex = laserSize;
		isDisplay = true;
	}
}
