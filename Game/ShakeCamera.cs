/*
 * Jitters a camera's viewport for a limited time while either static flag is set. shakeCamera arms
 * the normal shake with a duration and offset size. Both shakes share shakeTime and frameTime:
 * Update counts down, moves the rect by a random offset, and on expiry resets the rect, clears the
 * flag and restores default timers.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {
	
	private static float shakeTime;
	private static float shakeDelta = 0.01f;
	private static float SHAKETIME = 2.0f;
	private static float FRAMETIME = 0.03f;
	
	private static float frameTime;
	public Camera cam;
	
	public static bool isshakeCamera = false;
	public static bool isBossShakeCamera = false;
	
	private float fps = 10f;
	
	private float FPS = 60;
	// Use this for initialization
	void Start () {
		shakeTime = SHAKETIME;
		frameTime = FRAMETIME;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (isshakeCamera && shakeTime > 0.0f){
			
			shakeTime -= Time.deltaTime;
			
			if (shakeTime <= 0.0f){
				cam.rect = new Rect(0,0,10,10);
				isshakeCamera = false;
				shakeTime = SHAKETIME;
				frameTime = FRAMETIME;
			}else
			{
				frameTime += Time.deltaTime;
				// With FPS at 60, the offset changes once more than 1/60 s has built up; e.g.
				// shakeDelta 0.01 keeps x and y each within ±0.01.
				if( frameTime > 1.0 / FPS ) 
				{
					frameTime = 0;
					cam.rect = new Rect(shakeDelta * (-1f + 2f * Random.value), shakeDelta * (-1f + 2f * Random.value), 1, 1);
				}
			}
		}
		
		if (isBossShakeCamera && shakeTime > 0.0f){
			
			shakeTime -= Time.deltaTime;
			
			if (shakeTime <= 0.0f){
				cam.rect = new Rect(0,0,10,10);
				isBossShakeCamera = false;
				shakeTime = SHAKETIME;
				frameTime = FRAMETIME;
			}else
			{
				frameTime += Time.deltaTime;
				if( frameTime > 1.0 / FPS ) 
				{
					frameTime = 0;
					cam.rect = new Rect(shakeDelta * (-1f + 2f * Random.value), shakeDelta * (-1f + 2f * Random.value), 1, 1);
				}
			}
		}
	}
	
	
	public static void shakeCamera(float  shakeDelayTime,float shakedelta )
	{
		isshakeCamera = true;
		shakeTime = shakeDelayTime;
		shakeDelta = shakedelta;
	}
	
	public void closeShakeCamera()
	{
		cam.rect = new Rect(0,0,10,10);
		isshakeCamera = false;
	}
}
