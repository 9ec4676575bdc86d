/*
 * Empty component: Awake and Update do nothing.
 */
using UnityEngine;

public class GameLoadDataManager : MonoBehaviour {
    void Awake()
    {
    }

    void Update()
    {
    }
}
