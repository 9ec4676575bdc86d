/*
 * Reveals one dialog line a character at a time and reports when the whole line is showing.
 * SetNextDialog clears the built text, stores the characters and starts updateTip, which appends
 * one character every 0.1 seconds and sets isEffectOver once the built text matches the tip.
 */
using UnityEngine;
using System.Collections;
using System;
public class DialogActionControl : MonoBehaviour
{

    private string currentTip = string.Empty;
    
    private string resulatTip;
    private char[] worldTip;
    private bool isEffectOver;

    void Start()
    {
        currentTip = string.Empty;
        // Starting as over lets the manager hand this speaker its first line, since it only does
        // so when GetIsEffectOver is true.
        isEffectOver = true;
    }

    public bool GetIsEffectOver()
    {
        return isEffectOver;
    }

    public void InitDialogtip()
    {
        
    }

    public void SetNextDialog(string tip)
    {
       currentTip = string.Empty;
        
       resulatTip = tip;
       worldTip = null;
       worldTip = tip.ToCharArray();
       // An empty tip has nothing to show, so its effect is over at once.
       isEffectOver = tip.Length == 0;
       StartCoroutine(updateTip(tip));
    }

    IEnumerator updateTip(string checkTip)
    {
        if (worldTip != null)
        {
            for (int i = 0; i < worldTip.Length; i++)
            {
                currentTip = currentTip + worldTip[i];
                // Done only when the built text equals the whole tip.
                if (currentTip.CompareTo(checkTip) == 0)
                {
                    isEffectOver = true;
                }
                else
                {
                    isEffectOver = false;
                }

                // For a five-character tip, isEffectOver turns true on the fifth append, about 0.4
                // seconds after the call, before the last 0.1-second wait.
                yield return new WaitForSeconds(0.1f);
            }
        }
    }
}
