/*
 * Scrolls the end credits on its own and, once they finish, lets the enter key return to the main
 * selection.
 */
using UnityEngine;

public class UIEndCreditsPage : MonoBehaviour {

    private const string personSprite01 = "FengMianRenWu_01";
    private const string personSprite02 = "FengMianRenWu_02";
    private const string personSprite03 = "FengMianRenWu_03";

    private float vale;
    public UIScrollView EndCreditsView;
    public UIScrollBar EndCreditsBar;
    private int state;
    public float speed = 5f;
    /// <summary>
    /// Input stays off until toEnd runs, one second after the scroll completes.
    /// </summary>
    private bool isLocked = true;
    private int curState = -1;

    // Use this for initialization
    void Start()
    {
        initData();
    }

    private void initData()
    {
        vale = 0f;
        isLocked = true;
    }

    // Update is called once per frame
    void Update()
    {

        scrollPage();
        if (!isLocked)
            inputDeviceControl();
    }

    private void inputDeviceControl()
    {
        if (GlobalJoystick.GetInstance().isHandSetENTER())
        {
            keyENTER();
        }
    }

    private void keyENTER()
    {
        LoadManger.getInstance().changeToSelectMain();
    }

    private void scrollPage()
    {
        // vale grows by speed / 100 per second, so at the default speed of 5 it reaches 1 after 20
        // seconds.
        vale += speed / 100f * Time.deltaTime;
        checkValue(vale);
    }

    private void checkValue(float value)
    {
        // A value of 100 or more is the finished marker set below, so the bar stops updating once
        // the credits end.
        if (value >= 100f || value <= 0f)
        {
            return;
        }

        if (value > 0f && value < 0.2)
        {
            state = 1;
            if (curState != state)
            {
                curState = 1;
            }
        }
        if (value > 0.2 && value < 0.50f)
        {
            state = 2;
            if (curState != state)
            {
                curState = 2;
            }
        }

        if (value > 0.50f && value < 1f)
        {
            state = 3;
            if (curState != state)
            {
                curState = 3;
            }
        }
        // On reaching 1 the unlock is scheduled only once, because setting vale to 100 makes every
        // later call return early. This call still passes its own value to the bar.
        if (value >= 1f)
        {
            Invoke("toEnd",1.0f);
            vale = 100f;
        }
        EndCreditsBar.value = value;
        EndCreditsView.UpdatePosition();
    }

    private void toDis()
    {
    }

    private void toEnd() {
        isLocked = false;
    }

}
