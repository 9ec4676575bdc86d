/*
 * Shows a level-start banner. StartLevelTipEffect enables only the child of item named for the
 * level, then a coroutine steps a state that Update uses to slide item toward start_pos and then
 * toward end_pos. The static instance is assigned only in Start or through the property's setter.
 */
using UnityEngine;
using System.Collections;

public class LevelTipManager : MonoBehaviour {

	private static LevelTipManager instance;
	public static LevelTipManager getInstance
	{
		get { return instance; }
		set { instance = value; }
	}	

	public GameObject level_tip;
	public Transform item;
	public GameObject start_pos;
	public GameObject end_pos;
	
	private bool isActionOver = true;
	private float moveSpeed = 10;
	private int state = -1;

	// Use this for initialization
	
	void Start () 
	{
		instance = this;
		isActionOver = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isActionOver)
		{
			switch(state)
			{
			case 1:
				UpToDown();
				break;
			case 2:
				DownToUp();
				break;
			}
		}
	}

	public void StartLevelTipEffect(int levelId)
	{
		isActionOver = false;
		foreach(Transform item_temp in item)
		{
			string name = item_temp.name;
			string level = name.Replace("level_",string.Empty);
			// Each child's name must be "level_" followed by a number; any other child name makes
			// int.Parse throw.
			int levelIndex = int.Parse(level);
			if(levelIndex == levelId)
			{
				item_temp.gameObject.SetActive(true);
			}
			else
			{	
				item_temp.gameObject.SetActive(false);
			}
		}
		state = -1;
		StartCoroutine(AutoAction());
	}

	private IEnumerator AutoAction()
	{

		if(!isActionOver)
		{
			// The timeline is one idle second, then one second moving toward start_pos, then one
			// toward end_pos, at most 10 units per second.
			yield return new WaitForSeconds(1f);
			state = 1;
			yield return new WaitForSeconds(1f);
			state = 2;
			yield return new WaitForSeconds(1f);
			state = -1;
			isActionOver = true;
			StopCoroutine(AutoAction());
		}
	}

	void UpToDown()
	{
		item.position = Vector3.MoveTowards(item.position,start_pos.transform.position, moveSpeed*Time.deltaTime);
	}
	
	void DownToUp()
	{
		item.position = Vector3.MoveTowards(item.position,end_pos.transform.position, moveSpeed*Time.deltaTime);
	}
}
