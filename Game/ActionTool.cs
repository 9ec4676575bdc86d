using UnityEngine;
using System.Collections;

public class ActionTool : MonoBehaviour {

	private static ActionTool _instance;
	
	/// <summary>
	/// The instance is set in Start, so calls made before then find null.
	/// </summary>
	public static ActionTool getInstance{ get{return _instance;} set{_instance = value;}}

	private IEnumerator zoomRoutine;
	private GameObject zoomObj;

	// Use this for initialization
	void Start () {
	
		_instance = this;
	}
	
	public void StopZoom(GameObject obj)
	{
		if(zoomRoutine != null)
		{
			StopCoroutine(zoomRoutine);
			zoomRoutine = null;
		}
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	}
	/// <summary>
	/// One object zooms at a time: a zoom still running is stopped and its object set back first.
	/// </summary>
	public void Zoom(GameObject obj)
	{
		if(zoomObj != null)
			StopZoom(zoomObj);
		zoomObj = obj;
		zoomRoutine = ZoomAction(obj);
		StartCoroutine(zoomRoutine);
	}
	
	/// <summary>
	/// Alternates scale between 1.1 and 1.0 every 0.3 s until stopped.
	/// </summary>
	IEnumerator ZoomAction(GameObject obj)
	{
		while(true)
		{
			yield return new WaitForSeconds(0.3f);
			obj.transform.localScale = new Vector3(1.1f,1.1f,1.1f);//放大
			yield return new WaitForSeconds(0.3f);
			obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);//放大
		}

	}
}
