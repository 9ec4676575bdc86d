using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Pool of HeroBulletInf components. Idle bullets sit on a stack and are reused before any new
/// instance is created.
/// </summary>
public class HeroBulletPool {
    // 预制，- GameObject!
    private GameObject _prefab;
    // 当前闲置的对象堆栈
    private Stack available;

    public HeroBulletPool(GameObject prefab, uint initialCapacity,
     Action<GameObject> initAction, bool setActiveRecursively) {

        this._prefab = prefab;

        this.available = initialCapacity > 0
            ? new Stack((int)initialCapacity)
            : new Stack();
    }

    // 生成对象，提供该对象的初始位置
    public HeroBulletInf Spawn(Vector3 position, Quaternion rotation) {

        HeroBulletInf result;

        if (this.available.Count == 0) {
            GameObject go = GameObject.Instantiate(this._prefab, position, rotation) as GameObject;
            result = go.GetComponent<HeroBulletInf>();
        }
        else {
            result = this.available.Pop() as HeroBulletInf;
            // A pooled bullet destroyed elsewhere tests false under Unity's null check, so a fresh
            // instance replaces it.
            if (!result){
                GameObject go = GameObject.Instantiate(this._prefab, position, rotation) as GameObject;
                result = go.GetComponent<HeroBulletInf>();
            }

            Transform transform = result.transform;
            transform.position = position;
            transform.rotation = rotation;
            SetActive(result.gameObject, true);
        }
        if(result==null){
            Debug.LogError("result==nullresult==nullresult==nullresult==nullresult==nullresult==nullresult==null"+this._prefab.name);    
        }
        return result;
    }

    // 回收已经废弃的对象
    public bool Destroy(HeroBulletInf target) {
        // The Contains guard keeps a bullet from being pushed twice, which would hand the same
        // object to two Spawn calls. A duplicate returns false.
        if (!this.available.Contains(target)) {
            target.transform.position = Vector3.zero;
            target.transform.rotation = Quaternion.identity;
            this.available.Push(target);
            SetActive(target.gameObject, false);

            return true;
        }
        else {
            return false;
        }
    }

    // 给池预先添加一定数量的对象
    public string PrePopulate(uint count) {

        if (StateManger.getInstance().GameState == eGame_World_State.ui) {
            count = 1;
        }
        count = 1;
        // All objects are spawned first and returned afterwards, so each Spawn instantiates
        // instead of popping the one just returned.
        HeroBulletInf[] x = new HeroBulletInf[count];
        for (int i = 0; i < count; i++) {
            x[i] = this.Spawn(Vector3.zero, Quaternion.identity);
            SetActive(x[i].gameObject, false);
        }

        for (int i = 0; i < count; i++) {
            this.Destroy(x[i]);
        }

        return x [0].transform.name;
    }

    protected void SetActive(GameObject target, bool value) {
        target.SetActive(value);
    }
}
