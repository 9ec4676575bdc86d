/*
 * Holds an inspector-set list of child enemy objects and one designated vital child, returned by
 * getVitalChild.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyObjChild : MonoBehaviour {
    public List<GameObject> _childs;        // 子集敌人

    public GameObject _vitalChild;


    // Use this for initialization
    void Start () {
	
	}

    public GameObject getVitalChild()
    {
        return _vitalChild;
    }
}
