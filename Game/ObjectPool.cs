using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Pool of instances of one prefab, handed out as T: the GameObject itself (GameObjectPool) or a
/// component on it (HeroBulletPool, EnemyBulletPool). Idle instances sit on a stack and are reused
/// before any new instance is created.
/// </summary>
public class ObjectPool<T> where T : UnityEngine.Object
{
    // 预制，- GameObject!
    private GameObject _prefab;
    // 当前闲置的对象堆栈
    private Stack available;

    public ObjectPool(GameObject prefab, uint initialCapacity,
     Action<GameObject> initAction, bool setActiveRecursively) {

        this._prefab = prefab;

        this.available = initialCapacity > 0
            ? new Stack((int)initialCapacity)
            : new Stack();
    }

    // 生成对象，放在预制的位置
    public T Spawn() {
        return Spawn(_prefab.transform.position, _prefab.transform.rotation);
    }

    // 生成对象，提供该对象的初始位置
    public T Spawn(Vector3 position, Quaternion rotation) {

        T result;

        if (this.available.Count == 0) {
            result = Instantiate(position, rotation);
        }
        else {
            result = this.available.Pop() as T;
            // A pooled object destroyed elsewhere tests false under Unity's null check, so a fresh
            // instance replaces it.
            if (!result){
                result = Instantiate(position, rotation);
            }

            Transform transform = ObjectOf(result).transform;
            transform.position = position;
            transform.rotation = rotation;
            SetActive(ObjectOf(result), true);
        }
        if(result==null){
            Debug.LogError("ObjectPool: no " + typeof(T).Name + " on " + this._prefab.name);
        }
        return result;
    }

    // 回收已经废弃的对象
    public virtual bool Destroy(T target) {
        // The Contains guard keeps an object from being pushed twice, which would hand the same
        // object to two Spawn calls. A duplicate returns false.
        if (!this.available.Contains(target)) {
            Transform transform = ObjectOf(target).transform;
            transform.position = Vector3.zero;
            transform.rotation = Quaternion.identity;
            this.available.Push(target);
            SetActive(ObjectOf(target), false);

            return true;
        }
        else {
            return false;
        }
    }

    // 给池预先添加一定数量的对象
    public virtual string PrePopulate(uint count) {
        // All objects are spawned first and returned afterwards, so each Spawn instantiates
        // instead of popping the one just returned.
        T[] x = new T[count];
        for (int i = 0; i < count; i++) {
            x[i] = this.Spawn(Vector3.zero, Quaternion.identity);
            SetActive(ObjectOf(x[i]), false);
        }

        for (int i = 0; i < count; i++) {
            this.Destroy(x[i]);
        }

        return ObjectOf(x [0]).transform.name;
    }

    // 闲置对象数量
    public int getAvailableNum() {
        return this.available.Count;
    }

    private T Instantiate(Vector3 position, Quaternion rotation) {
        GameObject go = GameObject.Instantiate(this._prefab, position, rotation) as GameObject;
        return typeof(T) == typeof(GameObject) ? go as T : go.GetComponent(typeof(T)) as T;
    }

    private static GameObject ObjectOf(T target) {
        GameObject go = target as GameObject;
        return go != null ? go : (target as Component).gameObject;
    }

    protected void SetActive(GameObject target, bool value) {
        target.SetActive(value);
    }
}
