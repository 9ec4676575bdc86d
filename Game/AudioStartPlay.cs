using UnityEngine;

/**
 *		音效播放类 开始时播放一次
 * */
public class AudioStartPlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Throws if the object lacks an AudioBgControl.
		AudioBgControl abc = this.GetComponent<AudioBgControl>();
		abc.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
