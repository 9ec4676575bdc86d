/*
 * True only on iPhone and Android players; every other platform, the editor included, returns
 * false.
 */
using UnityEngine;

public static class PlatformUtil
{
    public static bool IsTouchDevice
    {
        get 
        {
            return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
        }
    }
}
