/*
 * Base page behaviour: Close destroys the object, and the key-lock hooks are empty defaults to
 * override.
 */
using UnityEngine;

public class UIBaseFunction : MonoBehaviour {

    public virtual void Close()
    {
        Object.Destroy(gameObject);
    }

    public virtual void LockKeyAction()
    {

    }

    public virtual void UnLockKeyAction()
    {

    }

}
