using System;
using UnityEngine;

/// <summary>
/// Pool of HeroBulletInf components (an ObjectPool). Idle bullets sit on a stack and are reused
/// before any new instance is created.
/// </summary>
public class HeroBulletPool : ObjectPool<HeroBulletInf> {

    public HeroBulletPool(GameObject prefab, uint initialCapacity,
     Action<GameObject> initAction, bool setActiveRecursively)
        : base(prefab, initialCapacity, initAction, setActiveRecursively) {
    }

    // 给池预先添加一定数量的对象
    public override string PrePopulate(uint count) {

        if (StateManger.getInstance().GameState == eGame_World_State.ui) {
            count = 1;
        }
        count = 1;
        return base.PrePopulate(count);
    }
}
