/*
 * Orbits this object around playerPlane while isMove is set, turning it by speed degrees each
 * frame, and does nothing while BJGameTools reports a pause.
 */
using UnityEngine;

public class SmallHeroControl1 : MonoBehaviour
{
    public bool isMove = false;
    public float speed;

    public GameObject playerPlane;
    public static bool isFire = true;

    private Quaternion targetRotation = new Quaternion(0, 180, 0, 0);

    // Use this for initialization
    void Start()
    {


    }
    // Update is called once per frame
    void Update()
    {
        if(BJGameTools.getInstance().isPause())
        {
            return;
        }
        if (isMove)
        {
            move();
        }
    }

    /// <summary>
    /// 绕小飞机旋转目标物体  
    /// </summary>
    private void move()
    {
        //绕小飞机旋转目标物体
        this.transform.RotateAround(playerPlane.transform.position, Vector3.up, speed);
        // The Slerp factor 10×deltaTime eases rotation toward targetRotation every frame,
        // replacing part of the orientation RotateAround just set.
        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, targetRotation, 10f * Time.deltaTime);
    }
}
