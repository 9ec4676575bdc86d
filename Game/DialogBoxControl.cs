/*
 * Slides a dialog box between two scene markers and shows one of three player flags on it. A
 * public call sets a state that Update reads every frame to step the box toward startPos when
 * entering or endPos when leaving. A one-second coroutine then stops the motion and records
 * whether the box is now on screen. The enter and exit calls check that record, so entering only
 * works from off screen and leaving only from on screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogBoxControl : MonoBehaviour
{
    public bool isLeft;
    // 这个对话框
    public GameObject gameObj;

    public GameObject startPos;

    public GameObject endPos;

    private bool isMoveOver = false;

    private bool isEnterScreen = false;

    public Transform flag_item;

    // -1是停止 1是进入屏幕中 2是退出屏幕外
    int state = -1;

    public bool GetIsEnterScreen()
    {
        return isEnterScreen;
    }

    private void Start()
    {
        isMoveOver = true;
        state = -1;
    }

    private void Update()
    {
        switch (state) {
            case 1:
                EnterScreen();
                break;
            case 2:
                OutScreen();
                break;
            default:
                break;
        }
    }

    private void EnterScreen() {
        // Moves at 10 units per second, so the box covers at most 10 units before the one-second
        // coroutine sets state back to -1.
        this.gameObj.transform.position = Vector3.MoveTowards(this.gameObj.transform.position, this.startPos.transform.position, 10.0f * Time.deltaTime);
    }

    private void OutScreen() {
        this.gameObj.transform.position = Vector3.MoveTowards(this.gameObj.transform.position, this.endPos.transform.position, 10.0f * Time.deltaTime);
    }

    // 移近屏幕
    public void StartActionMove() {
        state = -1;
        // isEnterScreen only changes when the coroutine finishes, so it still reads false while an
        // entry is under way.
        if (!isEnterScreen && isMoveOver)
        {
            StartCoroutine(MoveActionOver(true));
            state = 1;
        }
    }

    public void SetPlayerFlag(int tag) {
        // Tags 1, 2 and 3 show the child named "one", "two" or "three" and hide every other child.
        // -1 hides them all, and any other tag changes nothing.
        if (tag == 1)
        {
            foreach (Transform child in flag_item)
            {
                if (child.name.CompareTo("one") == 0 && tag == 1)
                {
                    child.gameObject.SetActive(true);
                } else {
                    child.gameObject.SetActive(false);

                }
            }
        }
        else if (tag == 2)
        {
            foreach (Transform child in flag_item)
            {
                if (child.name.CompareTo("two") == 0 && tag == 2)
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);

                }
            }
        }
        else if (tag == 3)
        {
            foreach (Transform child in flag_item)
            {
                if (child.name.CompareTo("three") == 0 && tag == 3)
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);

                }
            }
        }
        else if (tag == -1)
        {
            foreach (Transform child in flag_item)
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    // 退出屏幕
    public void EndActionMove() {
        // Mirrors StartActionMove, but leaves state unchanged when the guard fails.
        if (isEnterScreen && isMoveOver) {
            StartCoroutine(MoveActionOver(false));
            state = 2;
        }
    }

    IEnumerator MoveActionOver(bool isEnter)
    {
        // For example, after StartActionMove the box moves for one second, then stops and
        // isEnterScreen becomes true.
        yield return new WaitForSeconds(1.0f);
        this.isMoveOver = true;
        state = -1;
        if (isEnter)
        {
            this.isEnterScreen = true;
        } else {
            this.isEnterScreen = false;
        }
    }
}
