/*
 * Base component for hero bullets, holding the bullet type, attack value, owner and aim angle that
 * subclasses use. initData loads the attack value from BulletManger's data for type, except in the
 * ui game state. HeroBulletInf links itself back through setScriptInf from its own Awake.
 */
using UnityEngine;
public class HeroBulletControlBase : MonoBehaviour
{
    public bool isAddY=false;

    public bool isPause = false;
    private float speed=0;
    //攻击力
    private int atk = 0;
    public Buttle_Owner_Type ownerType = Buttle_Owner_Type.HERO_ONE;
    

    //子弹的敌人的tag是多少
    protected string enemyTagName = "enemy";

    public int type;

    public bool isLeft = false;

    public float moveMax = 0;

    public float rocketAddSpddeNum=0;
    
    //可变换的角度，用于打击敌中心用的
    public float changeAngle = 0;

    public float cutNum = 5;

    protected HeroBulletInf herobulletInf;
    public void SetChangeAngle(float angle){
        changeAngle = angle;
    }
    public void setScriptInf(HeroBulletInf hbi){
        this.herobulletInf = hbi;
    }
    
    protected string enemyBulletCanDestroy = "enemyBulletCanDestroy";
    public Buttle_Owner_Type OwnerType{get{return ownerType;} set{ownerType = value;}}
    
    public void SetAtk(int tempAtk)
    {
        atk = tempAtk;
    }

    public int GetAtk()
    {
        return atk;
    }

    /// <summary>
    /// type must already be set, because it selects the BulletData; in the ui state atk keeps its
    /// earlier value, 0 unless SetAtk was called.
    /// </summary>
    public void initData(){
        //教学局
        if (StateManger.getInstance().GameState == eGame_World_State.ui)
            return;

        BulletData bulletdata = BulletManger.getInstance().getBulletData(type);
        SetAtk(bulletdata.atk);
    }

    //检查目标是不是enemy的父节点(有效的是指对象没有销毁，没有死亡)
    public bool CheckTarget(GameObject obj)
    {
        // Requires obj to carry an EnemyControlBase; the result is true only for a non-null object
        // whose enemy reports it is not dead.
        if(obj!=null && !obj.GetComponent<EnemyControlBase>().GetIsDie())
            return true;

        return false;
    }
    
    public Transform bulletTransform;
    public float bulletAngelIndex;

    public int GetBulletType()
    {
        return type;
    }
}
