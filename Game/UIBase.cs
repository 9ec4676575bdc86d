/*
 * Caches one scene instance per UI type T, looked up on demand and cleared on close or destroy;
 * Show and Hide switch its GameObject on and off.
 */
using UnityEngine;

public abstract class UIBase<T> : UIBaseFunction, IUIBase<T> where T : Component, IUIBase<T>
{
    protected static T _sInstance = null;
    protected UIBase (){}

    public static void CloseIfExist()
    {
        // The lookup also caches the instance, so this closes one that was never cached.
        if (ExistInstance ())
        {
            _sInstance.Close ();
            _sInstance = null;
        }
    }

    protected static void SetInstanceNull()
    {
        _sInstance = (null);
    }

    public static bool ExistInstance()
    {
        if (_sInstance == null)
        {
            // FindObjectOfType skips inactive objects, so a hidden panel is not found here.
            _sInstance = FindObjectOfType (typeof(T)) as T;
        }
        return _sInstance != null;
    }
    
    public virtual void Show ()
    {
        gameObject.SetActive (true);
    }
    
    public virtual void Hide ()
    {
        gameObject.SetActive (false);
    }

    protected void OnDestroy()
    {
        // The static field is shared per T, so destroying any T clears it.
        _sInstance = null;
    }
}
