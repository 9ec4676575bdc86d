/*
 * Help screen that checks the shared joystick each frame for the back action, then plays a confirm
 * sound and returns to the main menu.
 */
using UnityEngine;

public class HelpPage : PageBase {

	private GameObject SureAudioGameObject;
	private GameObject SwitchModeAudioGameObject;
	private AudioControl SureAudio;
	private AudioControl SwitchModeAudio;

	public override void pageInit(){

	}

	void Start () {
		// Both audio objects are looked up by these exact names, so they must exist in the scene
		// when Start runs.
		SureAudioGameObject = GameObject.Find ("SureAudio");
		SureAudio = SureAudioGameObject.GetComponent<AudioControl> ();
		SwitchModeAudioGameObject = GameObject.Find ("SwitchModeAudio");
		SwitchModeAudio = SwitchModeAudioGameObject.GetComponent<AudioControl> ();
	}
	
	// Update is called once per frame
	void Update () {
		inputDeviceControl ();
	}

	private void inputDeviceControl(){
		if (GlobalJoystick.GetInstance().isHandSetBACK()) {
			keyBACK();
		}

	}

	private void keyBACK(){
		SureAudio.Play ();
		// The sound is started before the page switch.
		GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
	}

}
