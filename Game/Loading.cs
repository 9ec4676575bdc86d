/*
 * Drives the loading screen: a Spine animation plays clips 001, 002 and 003 in order. The scene
 * named by LoadManger is loaded asynchronously once clip 001 finishes, or at once when no
 * animation is assigned. Garbage is collected before and after the load, and background audio
 * starts from an AudioBgControl that must sit on the same object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏每关开始之前的Loading页面
/// </summary>
public class Loading : MonoBehaviour {
	private float time=0;
	private int nowFram;
	private AsyncOperation async;

	public SkeletonAnimation loadingAni;

	private bool isLoading;

	private string actionOne = "001";
	private string actionTwo = "002";
	private string actionThree = "003";

	private int _progress;
	public int Progress
	{
		get	{
			return _progress;
		}
		set	{
			_progress = value;
		}
	}

	void Start () 
	{
		System.GC.Collect();
		// 添加一个Spine完成事件
		
		if(loadingAni)
		{
			loadingAni.state.Complete += new System.EventHandler<Spine.CompleteArgs>(FunComplete);
			loadingAni.state.SetAnimation(0, actionOne, false);
		}
		else
		{
			StartCoroutine(loadScene());
		}
	
		isLoading = false;
		this.GetComponent<AudioBgControl>().Play();

	}
	


	/// <summary>
	/// Spine动画完成后回调函数
	/// </summary>
	void FunComplete(object sender, Spine.CompleteArgs e)
	{
		if(isLoading)
			return;

		// Each completed clip starts the next one; after 003 completes, isLoading is set and later
		// events are ignored.
		if(actionOne.Equals(loadingAni.animationName))
		{
			loadingAni.state.SetAnimation(0, actionTwo, false);
			StartCoroutine(loadScene());
		}
		else if(actionTwo.Equals(loadingAni.animationName))
		{
			loadingAni.state.SetAnimation(0, actionThree, false);
		}
		else if(actionThree.Equals(loadingAni.animationName) && !isLoading)
		{
			isLoading = true;
		}
	}

	IEnumerator loadScene()
	{
        async = Application.LoadLevelAsync(LoadManger.getInstance().LoadName);
        Debug.Log("async.priority = " + async.priority);
		yield return async;
		System.GC.Collect();

	}




}
