//子弹种类
public enum buttle_type
{
    /// <summary>
    /// normal is 0, and each later value is one more than the one before.
    /// </summary>
    normal,         //正常发射
    /// <summary>
    /// The plane, turret and small-plane bullet groups each come in one, two and three variants.
    /// </summary>
    plane_one_buttle,
    plane_two_buttle,
    plane_three_buttle,
    turret_one_buttle,     //炮管发射
    turret_two_buttle,
    turret_three_buttle,
    one_small_plane_buttle,
    two_small_plane_buttle,
    three_small_plane_buttle,
    //敌人的种类
    enemy_buttle_one,
    enemy_buttle_two,
    enemy_buttle_three,
    enemy_buttle_four,
    enemy_buttle_five,

    /// <summary>
    /// These patterned enemy bullets continue the count straight after enemy_buttle_five, with no
    /// gap.
    /// </summary>
    enemy_bullet_Ears,              //旋转出现
    enemy_bullet_superWindmill,     //风车子弹
    enemy_bullet_superSector,       //扇形
    enemy_bullet_bulletLockHero,    //锁定子弹
    enemy_bullet_bulletBlast1,      //x子弹
    enemy_bullet_delayRotate,       //子弹时间
    enemy_bullet_superStar,         //放射状
    enemy_bullet_normal,            //集中
};
