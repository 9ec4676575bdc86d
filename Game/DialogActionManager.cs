/*
 * Runs a two-speaker dialog. InitCurrentDialog stores the lines, flags the game as in dialog and
 * resets the index, and BeganDialog then runs the first step. Each AutoDialog step slides in the
 * speaker's box if it is not on screen yet. Once neither speaker is still typing, it gives the
 * current line to that speaker's DialogActionControl and advances the index. Update runs another
 * step on each up-arrow press once typing is done. After the last line, a step closes both boxes,
 * restarts enemy scrolling, and either starts the level tip or sends the player off screen and
 * switches to win one second later.
 */
using UnityEngine;
using System.Collections;

public class DialogActionManager : MonoBehaviour
{
    public GameObject dialogPlayerOne;
    public GameObject dialogPlayerTwo;

    private DialogActionControl playerOneControl;
    private DialogActionControl playerTwoControl;

    private DialogBoxControl playerOneBox;
    private DialogBoxControl playerTwoBox;

    private DialogData[] currentDialog;
    private int dialogCountMax;
    private eDialgoSaid firstSaid;
    /// <summary>
    /// Index of the next line to hand out; it reaches dialogCountMax once every line has been
    /// given.
    /// </summary>
    private int dialogIndex;

    private static DialogActionManager _instance;
    private bool tipEffectOver;
    private bool isBeganDialog;
    /// <summary>
    /// Starting true makes Update ignore the up arrow until BeganDialog clears it, and the end
    /// branch of AutoDialog sets it back so that branch runs once.
    /// </summary>
    private bool isOverDialog = true;
    private void SetCurrentDialog(DialogData[] dialogData)
    {
        currentDialog = null;
        currentDialog = dialogData;
        dialogCountMax = currentDialog.Length;
        
    }

    /**
     * 初始化对话
     * **/
    public void InitCurrentDialog(DialogData[] dialogData,bool isbegan)
    {
        // isbegan picks the ending: true starts the level tip, false leads to the win state.
        isBeganDialog = isbegan;
        SetCurrentDialog(dialogData);
        // Reading dialogData[0] needs at least one line, because an empty array throws here.
        if (dialogData[0].owner == (int)eDialgoSaid.one)
        {
            firstSaid = eDialgoSaid.one;
        }
        else if (dialogData[0].owner == (int)eDialgoSaid.two)
        {
            firstSaid = eDialgoSaid.two;
        }
        else
        {
            Debug.Log("dialogData[0].owner error!!!!!! ");
        }
        StateManger.getInstance().SetIsDialoging(true);
        dialogIndex = 0;
    }

    public void BeganDialog()
    {

        playerOneControl.InitDialogtip();
        playerTwoControl.InitDialogtip();
        isOverDialog = false;
        StartDialog();
    }

    public static DialogActionManager getInstance
    {
        get { return DialogActionManager._instance; }
        set { DialogActionManager._instance = value; }
    }

    void Start()
    {
        _instance = this;
        // Both dialog objects must carry a DialogActionControl and a DialogBoxControl, or these
        // lookups return null and later calls throw.
        playerOneControl = dialogPlayerOne.transform.GetComponent<DialogActionControl>();
        playerTwoControl = dialogPlayerTwo.transform.GetComponent<DialogActionControl>();
        playerOneBox = dialogPlayerOne.transform.GetComponent<DialogBoxControl>();
        playerTwoBox = dialogPlayerTwo.transform.GetComponent<DialogBoxControl>();

    }

    /**
     * 手动点击屏幕，检测是否对话结束，未结束啊则开启下一个对话
     * **/
    public void StartDialog()
    {
        StartCoroutine(AutoDialog());
    }


    IEnumerator AutoDialog()
    {
        // With three lines, the third advance makes dialogIndex 3, which equals dialogCountMax, so
        // the next step ends the dialog.
        if (dialogIndex == dialogCountMax && !isOverDialog)
        {
            isOverDialog = true;
            playerOneBox.EndActionMove();
            playerTwoBox.EndActionMove();
            EnemyManger.getInstance().setIsScorllEnemy(true);
            StateManger.getInstance().SetIsDialoging(false);
            int currentLevelId = GameMapManager.getInstance().GetCurrentLevelIndex();
            if (isBeganDialog)
            {
                LevelTipManager.getInstance.StartLevelTipEffect(currentLevelId);
            }
            else
            {
                EnemyManger.getInstance().PlayerPlaneOutScreen();
                StartCoroutine(DelayToWin());
            }
            StateManger.getInstance().GameState = eGame_World_State.playing;
            StopCoroutine(AutoDialog());
            yield return true;
        }
        // IsOverDialog(dialogIndex + 1) is false only while dialogIndex < dialogCountMax. With
        // three lines, indexes 0 to 2 pass, and after the end branch, index 3 gives 4 > 3 and
        // skips the rest.
        if (!IsOverDialog(dialogIndex + 1))
        {
            if (currentDialog[dialogIndex].owner == (int)eDialgoSaid.one)
            {
                // A box slides in only once per speaker, and the one-second wait gives it time to
                // move before the text starts.
                if (!playerOneBox.GetIsEnterScreen())
                {
                    playerOneBox.SetPlayerFlag(currentDialog[dialogIndex].tag);
                    playerOneBox.StartActionMove();
                    yield return new WaitForSeconds(1f);
                }
            }
            if (currentDialog[dialogIndex].owner == (int)eDialgoSaid.two)
            {
                if (!playerTwoBox.GetIsEnterScreen())
                {
                    playerTwoBox.SetPlayerFlag(currentDialog[dialogIndex].tag);
                    playerTwoBox.StartActionMove();
                    yield return new WaitForSeconds(1f);
                }
            }
            // Checked again after the wait because either speaker may still be typing; if so, this
            // step only waits and a later up-arrow press tries again.
            tipEffectOver = GetTipEffectOver();
            if (tipEffectOver)
            {
                
                NextDialog();
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return new WaitForSeconds(1f);
            }
            
        }
        
        
    }

    IEnumerator DelayToWin()
    {
        yield return new WaitForSeconds(1f);
        // Runs one second after the player is sent off screen, so the win state follows the exit.
        GameUpdate.getInstance.ChangeGameState(eGame_World_State.win);

    }

    private void NextDialog()
    {
        // The index advances only when the owning speaker has finished its last line; any owner
        // other than one is handed to player two's control.
        if (!IsOverDialog(dialogIndex + 1))
        {
            if (currentDialog[dialogIndex].owner == (int)eDialgoSaid.one)
            {
                if (playerOneControl.GetIsEffectOver())
                {
                    playerOneControl.SetNextDialog(currentDialog[dialogIndex].tip);
                    dialogIndex++;
                }
            }
            else
            {
                if (playerTwoControl.GetIsEffectOver())
                {
                    playerTwoControl.SetNextDialog(currentDialog[dialogIndex].tip);
                    dialogIndex++;
                }
            }
        }
        
        
    }

    void Update()
    {
        tipEffectOver = GetTipEffectOver();
        // Both speakers must be done typing and the dialog must be running before a key press
        // starts another step.
        if (Input.GetKeyDown(KeyCode.UpArrow) && tipEffectOver && !isOverDialog)
        {
            StartDialog();
        }

    }

    private bool IsOverDialog(int index)
    {
        // Returns true once index is past the line count. Callers pass dialogIndex + 1, so with 3
        // lines, index 3 gives 4 and counts as over.
        if (index > dialogCountMax)
        {
            return true;
        }
        return false;
    }

    private bool GetTipEffectOver()
    {
        if (playerOneControl.GetIsEffectOver() && playerTwoControl.GetIsEffectOver())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
