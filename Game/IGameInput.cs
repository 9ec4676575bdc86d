/*
 * Declares pointer input: click-down, click-up and held states, a position, and a touch count.
 */
using UnityEngine;

public interface IGameInput 
{
    bool IsClickDown { get; }

    bool IsClickUp { get; }

    bool IsClicking { get; }

    bool HasTouch { get; }

    Vector3 MousePosition { get; }

    int TouchCount { get; }
}
