/*
 * Once per frame, checks the shared joystick for the back input; when it fires, plays the confirm
 * sound and has the current game scene open the main menu page. Both audio components are looked
 * up by scene object name in Start, so objects named "SureAudio" and "SwitchModeAudio" must exist
 * there.
 */
using UnityEngine;

public class AboutPage : PageBase
{
    GameObject SureAudioGameObject;
    GameObject SwitchModeAudioGameObject;
    AudioControl SureAudio;
    AudioControl SwitchModeAudio;

	void Start () 
	{
        SureAudioGameObject = GameObject.Find("SureAudio");
        SureAudio = SureAudioGameObject.GetComponent<AudioControl>();


        SwitchModeAudioGameObject = GameObject.Find("SwitchModeAudio");
        SwitchModeAudio = SwitchModeAudioGameObject.GetComponent<AudioControl>();
	}

    void Update()
    {
        inputDeviceControl();
    }

    void inputDeviceControl()
    {
        if (GlobalJoystick.GetInstance().isHandSetBACK())
        {
            keyBACK();
        }
    }

    void keyBACK() 
    {
        SureAudio.Play();
        GameSceneManager.GetInstance().getGameScene().openPage(PageIndexEnum.Main_Menu_Page);
    }
}
