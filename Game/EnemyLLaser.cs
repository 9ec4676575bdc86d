/*
 * Draws a continuous beam from the launcher to a target Transform set through setTarget.
 * startLauncher creates the beam object, caches its LineRenderer and BoxCollider2D and leaves
 * normal state. From then on, updateBase places and rotates the beam toward the target every
 * frame, sizes the collider to match, widens the beam up to a cap and pulses its alpha. Destroying
 * the launcher hides the beam.
 */
using UnityEngine;

//自動發射炮台
public class EnemyLLaser : EnemyLauncherFree
{	
		private int _state;
	
		private const int STATE_NORMAL = 0;
		private const int STATE_BEGIN = 1;
		private const int STATE_FIRE = 2;
		private const int STATE_OVER = 3;
	
		public GameObject _laserBullet;
		/// <summary>
		/// Created in startLauncher; destroyLancher deactivates it rather than destroying it.
		/// </summary>
		private GameObject _laserBulletCreate;
	
		private Transform _target;
		private LineRenderer _lineRender;	//激光器
		private BoxCollider2D _lineBoxCol2d;	//激光碰撞器
		private float _distance;//目標距離
		private float _laserWidth;//激光寬度

		public Color myColor;

		public float _laserMaxWidth = 30;
		public float _laserWidthSpeed = 0.2f;
		public float _beginTintAlpha = 0.4f;
		public float _fadeSpeed = 100f;

		private float _alphaIndex;//透明度
		private float timeIndex;
	
		public EnemyLLaser ()
		{
		}

		public void setTarget (Transform target)
		{
				_target = target;
		}

		protected override void startBase ()
		{
		}

		//立刻销毁
		public override void beginLauncherDie ()
		{
				destroyLancher ();
		}
	
		public override void destroyLancher ()
		{
				base.destroyLancher ();
				if (_laserBulletCreate) {
						_laserBulletCreate.SetActive (false);
				}
		}
	
		public override void startLauncher ()
		{
				base.startLauncher ();
				// updateBase does nothing until this runs, since it sets _lineRender and moves the
				// state out of normal.
				_laserBulletCreate = (GameObject)Instantiate (_laserBullet);//不销毁的对象
				_laserBulletCreate.transform.parent = BJGameTools.getInstance ().getEnemyBulletParent ().transform;
				_laserBulletCreate.SetActive (true);
		
				_lineRender = _laserBulletCreate.GetComponent<LineRenderer> ();
				_lineBoxCol2d = _laserBulletCreate.GetComponent<BoxCollider2D> ();
				changeState (STATE_BEGIN);
		}
	
		private void changeState (int state)
		{
				_state = state;
		}
	
		protected override void updateAutoFire ()
		{
				if (isDie ()) {
						destroyLancher ();
						return;
				}
		}
	
		protected override void updateBase ()
		{
				if (_state == STATE_NORMAL) {
						return;
				}
				// Without a target nothing is updated, so the beam stays where it was last drawn.
				if (_target == null || _lineRender == null) {
						return;
				}
				_laserBulletCreate.transform.position = _thisTransform.position;
		
				float moveAngle = BJGameTools.getInstance ().PointToAngle (_laserBulletCreate.transform.position, _target.position);
				_laserBulletCreate.transform.rotation = Quaternion.Euler (0, 0, moveAngle);//面朝目标
		
				_distance = Vector3.Distance (_thisTransform.position, _target.position);
		
				// The collider runs along local y. Its height is the distance, and its center sits
				// at half the distance, so it spans from the launcher to the target. For example,
				// at a distance of 100 the size is (width, 100) and the center is (0, 50).
				_lineBoxCol2d.size = new Vector2 (_laserWidth, _distance);
				_lineBoxCol2d.center = new Vector2 (0, _distance / 2);
		
				_lineRender.SetPosition (0, _thisTransform.position);
				_lineRender.SetPosition (1, _target.position);
				_lineRender.SetWidth (_laserWidth, _laserWidth);
		
				// Width grows per frame, not per second. Starting from 0 with the defaults, 0.2
				// per frame reaches the cap of 30 after 150 frames.
				_laserWidth += _laserWidthSpeed;
				if (_laserWidth > _laserMaxWidth) {
						_laserWidth = _laserMaxWidth;
				}
		
				// _beginTintAlpha works as a phase in degrees that advances _fadeSpeed degrees per
				// second. |cos| turns it into an alpha between 0 and 1 that repeats every 180
				// degrees, which is 1.8 seconds at the default 100.
				_beginTintAlpha += _fadeSpeed * Time.deltaTime;
				float radian = (Mathf.PI / 180) * _beginTintAlpha;
				_alphaIndex = Mathf.Abs (Mathf.Cos (radian));
				// Only the alpha changes; the RGB values come from myColor.
				Color tempColor = new Color (myColor.r, myColor.g, myColor.b, _alphaIndex);
				_lineRender.SetColors (tempColor, tempColor);
		}
	
		public override void fire ()
		{
		}

}
