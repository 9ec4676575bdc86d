/*
 * Builds an endless side-scrolling background from tiles spaced _groupHeight apart in x. Start
 * lays out the existing children and fills a hidden pool with _screenShowNum copies of each
 * prefab. Each unpaused frame, updateScrollMap adds a random pooled tile once the camera reaches
 * the last tile, drifts tiles by _autoSpeed, and hides tiles behind the camera. Hidden tiles go
 * back to the pool, or are destroyed if they were original children.
 */
using UnityEngine;
using System.Collections.Generic;

public class RollSpace : MonoBehaviour {

    private const string CLONE_GROUP_NAME = "cloneGroup";

    private bool isPause;

	//此UI transform
	private Transform _thisTransform;

    //滾動格子 
    public float _groupHeight;

	//滾輪的背景
	private List<Transform> _backGroundGroups = new List<Transform>();
	//要移除的背景
	private List<Transform> _removeGroundGroups = new List<Transform>();
	//要顯示的背景，當背景個數不夠時就從這邊挑
	private List<GameObject> _groupsPool;
	//最後被塞入的背景
	private Transform lastTransform;

	//相機
	private Transform _cameraTransform;

	public float _autoSpeed;
	private Vector3 _autoOffset;

	public List<GameObject> randPrefabGroups; 

	//螢幕會顯示幾個物件
	private int _screenShowNum = 4;

	public float _orderLayer;

	void Awake()
	{
		_groupsPool = new List<GameObject> ();
		_autoOffset = new Vector3 (1, 0, 0);
	}

	// Use this for initialization
	void Start () {
		_thisTransform = transform;

		_cameraTransform = Camera.main.transform;

		// _orderLayer becomes a world z here, and this must run before resetBackGround and
		// randomGroups, which both read it.
		_orderLayer += _thisTransform.position.z;

		resetBackGround ();

		createRandomPool ();

		// lastTransform is still null only when this object had no children, so the first tile is
		// drawn from the pool at x 0.
		if (lastTransform == null) {
			randomGroups (0);
		}

	}

	// Update is called once per frame
	void Update () {

		if (BJGameTools.getInstance().isPause()) {
			return ;
		}

        updateScrollMap();

	}

	/**
	 * 重置背景
	 */
	private void resetBackGround() {

		Transform lastBack = null;
		//依序排列下來，把最後面的塞到最前面，
		foreach (Transform tf in _thisTransform) {
			//塞入第一筆
			if (_backGroundGroups.Count == 0) {
				_backGroundGroups.Add(tf);
				lastBack = tf;
			} else {
				//與上一個transform比較
				//如果目前的transform的z軸，比上一個位置還來的大，就把transform插入
				//否則就插入倒數第二位
				if (lastBack.position.z < tf.position.z)
				{
					_backGroundGroups.Add(tf);
					lastBack = tf;
				}
				else
				{
					// The list is not fully sorted: only the child with the largest z seen so far
					// stays last, and each other child goes just before it. For children with z 1,
					// 3, 2, 0 the order becomes 1, 2, 0, 3.
					_backGroundGroups.Insert(_backGroundGroups.Count - 1, tf);
				}
			}
		}
		//插入結束後 依序設置起始位置
		for (int i = 0; i < _backGroundGroups.Count; i++) {
			Transform tf = _backGroundGroups[i];
			// Children start at local x -5, one _groupHeight apart; with _groupHeight 10 they sit
			// at -5, 5, 15. They start hidden, and the last one becomes the spawn reference.
			tf.localPosition = new Vector3((i * _groupHeight) + (-5), 0, _orderLayer - _thisTransform.position.z);
			tf.gameObject.SetActive(false);
			lastTransform = tf;
        }

    }
	private int randomGroupId() 
	{

		return Random.Range (0, _groupsPool.Count);
	}

	/**
	 * 建立隨機池子
	 */
	private void createRandomPool() 
	{
		//生成出需要的背景格子 
		for (int tindex = 0; tindex < randPrefabGroups.Count; tindex ++) 
		{
			for (int i = 0; i < _screenShowNum; i++) 
			{
				GameObject _gmj = (GameObject)Instantiate (randPrefabGroups[tindex]);
				_gmj.transform.parent = _thisTransform;

                // This tag lets updateScrollMap return clones to the pool, and it must exist in
                // the project's tag list.
                _gmj.tag = CLONE_GROUP_NAME;
				// Pooled tiles stay hidden until randomGroups places one.
				_gmj.SetActive (false);

				_groupsPool.Add (_gmj);

			}
		}
	}
		

	private void randomGroups(float posX) 
	{

		if (_groupsPool.Count == 0) 
		{
			return;
		}

        GameObject _gmj = _groupsPool[randomGroupId()];

		if (_gmj == null)
		{
			return;
		}

		_gmj.transform.position = new Vector3 (posX, 0, _orderLayer);
		_gmj.SetActive (true);
		_backGroundGroups.Add(_gmj.transform);
		_groupsPool.Remove(_gmj);
		lastTransform = _gmj.transform;
	}
		
	/**
	 * 左右移動
	 */
	private void updateScrollMap()
	{
		float _catmeraX = _cameraTransform.position.x;

		float _offset = this._groupHeight;

		float lastX = 0;
		if (lastTransform)
		{
			lastX = lastTransform.position.x;
		}

		if (_catmeraX >= lastX)
		{
			// At most one tile is added per frame, one step past the last tile. For example, with
			// last x 20 and _groupHeight 10, a camera at x 20 or more adds a tile at 30.
			randomGroups(lastX + _groupHeight);
		}
		int _backGroundGroupSize = _backGroundGroups.Count;
		for (int i = 0; i < _backGroundGroupSize; i++)
		{
			Transform tf = _backGroundGroups[i];
			if (_autoSpeed != 0) {
				tf.position = new Vector3 (tf.position.x + Time.deltaTime * _autoSpeed, 0, _orderLayer);
			}
			// A tile is hidden and queued once it lies more than one _groupHeight left of the
			// camera.
			if (tf.position.x < (_catmeraX - _offset))
			{
				if (tf.position.x < (_catmeraX - _offset))
				{
					_removeGroundGroups.Add(tf);
				}
				tf.gameObject.SetActive(false);
			}
			else 
			{
				tf.gameObject.SetActive(true);
			}
		}

		//把需要移除的背景丟回去池子裡面
		for (int i = 0; i < _removeGroundGroups.Count; i++)
		{
			Transform tf = _removeGroundGroups[i];

            if (CLONE_GROUP_NAME.Equals(tf.gameObject.tag))
            {
                //已經生成的背景 回收到池子裡面
                _groupsPool.Add(tf.gameObject);
            } else {
                //原來就有的背景 刪除
                Destroy(tf.gameObject);
            }

			_backGroundGroups.Remove(tf);
		}
		_removeGroundGroups.Clear();
	}
}
