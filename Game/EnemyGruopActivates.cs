/*
 * Spawns a group of enemy planes once its transform scrolls down to the activation line at half
 * the scene height plus the map's initial y. Start hides every listed enemy. While still static,
 * Update waits for that line, then marks itself activated, so the spawn runs at most once. It then
 * configures each enemy's EnemyGruopBase with the group type, party paths, move time and start
 * delay, starts it, and reparents its grandparent under the game control object. If the camera
 * effect state is active at that moment, the group is marked activated but never started.
 */
using UnityEngine;
using System.Collections.Generic;

// 屏幕雨群敌机 出生组
public class EnemyGruopActivates : MonoBehaviour
{
    public static int STATE_STATIC=0;
    public static int STATE_ACTIVATE=1;
    public static int STATE_UNACTIVATE = 2;
    public EnemyGruopBase.GroupType _gType;
    public Transform _partyPathRightUp;
    public Transform _partyPathRightDown;
    public Transform _partyPathLeftUp;
    public Transform _partyPathLeftDown;
    public float _linearDelayTime = 0;
    public float _partyMoveTime=3;
    public GameObject _gruopMain;
    public List<GameObject> _enemys;
    private Transform _thisTransform;
    /// <summary>
    /// Stays -1 until Start runs, so Update does nothing before then.
    /// </summary>
    private int state = -1;


    void Start()
    {
        state = STATE_STATIC;
        _thisTransform = this.transform;

        if (_enemys == null)
        {
            return;
        }

        for (int i = 0; i < _enemys.Count; i++)
        {
            GameObject obj = _enemys[i];
            obj.SetActive(false);
        }
    }

    void Update()
    {
        if(state == -1)
        {
            return;
        }

        if(state != STATE_STATIC)
        {
            return;
        }

        if (_enemys == null)
        {
            return;
        }

        if (_thisTransform.position.y <= StateManger.SCENE_HEIGHT / 2.0f + StateManger.MAP_INITIAL_Y)
        {
            state = STATE_ACTIVATE;

            if(StateManger.getInstance().GameState == eGame_World_State.cameraEffect)
            {
                return;
            }

            // Each enemy starts _linearDelayTime after the previous one: with 0.5 the delays are
            // 0, 0.5, 1.0 and so on. EnemyGruopBase only waits out this delay for the linear type.
            float delayTime = 0;

            for (int i = 0; i < _enemys.Count; i++)
            {
                GameObject obj = _enemys[i];
                EnemyGruopControl gControl=obj.GetComponent<EnemyGruopControl>();
                // Every enemy gets the same list instance, so a removal in destroyPlane is seen by
                // all the others.
                gControl.setGruops(_enemys);


                EnemyGruopBase gBase=obj.GetComponent<EnemyGruopBase>();
                obj.SetActive(true);
                gBase.setIsMain(false);
                // The designated main plane gets no main plane reference, while the others record
                // it so their paths can be offset from its position.
                if (_gruopMain == obj)
                {
                    gBase.setMainPlaneObj(null);
                    gBase.setIsMain(true);
                }
                else
                {
                    gBase.setMainPlaneObj(_gruopMain);
                }

                gBase.setPartyMoveTime(_partyMoveTime);
                gBase.setGroupType(_gType);
                gBase.setDelayStartTime(delayTime);
                gBase.setPartyPathRightUp(_partyPathRightUp);
                gBase.setPartyPathRightDown(_partyPathRightDown);
                gBase.setPartyPathLeftUp(_partyPathLeftUp);
                gBase.setPartyPathLeftDown(_partyPathLeftDown);

                gBase.StartBoss();
                delayTime += _linearDelayTime;
            }

            this.transform.parent.parent = BJGameTools.getInstance().getControlGame().transform;
            

           
        }
    }
}
