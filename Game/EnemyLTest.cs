/*
 * Builds a fixed pattern of 36 arms of pooled bullets around the launcher on the first auto-fire,
 * then rewrites every bullet's position on each update so the pattern reshapes in place.
 * updateRotate fires a head bullet per arm on a ring and createLine adds five more that bend 18
 * degrees per step, all stored in buttles. updateBase later walks the same slots through
 * updateLine, using the growing ring radius and arm spacing. The field tempAngle carries each
 * arm's heading into createLine and updateLine, so it must be set before each call.
 */
using UnityEngine;



/// <summary>
/// Test pattern: creates 36 arms of 6 bullets around the launcher once, then moves them every frame
/// on the x–z plane as the ring and arm spacing grow.
/// </summary>
public class EnemyLTest : EnemyLauncherFree
{
    /// <summary>
    /// Heading in degrees of the arm being built or moved; reset to 0 at the start and end of each
    /// pass.
    /// </summary>
    private float tempAngle = 0f;
    private Vector3 tempPos;
    /// <summary>
    /// Indexed [arm][bullet]: slot 0 is the arm's head bullet on the ring, slots 1 to 5 its bent
    /// tail.
    /// </summary>
    private GameObject[][] buttles;
    /// <summary>
    /// Set after the first volley, so later auto-fire calls do nothing, including the death check.
    /// </summary>
    private bool isFire = false;

    private float addAngle = 0.01f;
    private float speed = 160;
    private float smallSpeed = 1;
    private float smallMax = 30;
    /// <summary>
    /// Scales only the 50-unit spacing used when the arms are created.
    /// </summary>
    private float BILI = 1f;


    override protected void startBase()
    {
        // 36 arms and 6 slots match two passes of 18 arms and a head plus five tail bullets.
        buttles = new GameObject[36][];
        for (int i = 0; i < 36; i++)
        {
            buttles[i] = new GameObject[6];
        }
    }
    override protected void updateBase()
    {
        base.updateBase();
        tempAngle = 0;
        // The ring radius grows 0.16 per frame from 160 and is capped at 200.
        speed += 0.16f;
        if (speed > 200)
            speed = 200;

        // 18 arms 20 degrees apart cover the full 360.
        float add = 20;
        int arrayCount = 0;
        //向下
        for (int i = 0; i < 18; i++)
        {
            tempPos = _thisTransform.position;
            float angle = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
            float z = Mathf.Cos(angle) * speed;
            tempPos.z += z;
            float x = Mathf.Sin(angle) * speed;
            tempPos.x += x;
            // Slots left null by a skipped shot are ignored by setButtlePosAndAngle.
            GameObject go = buttles[arrayCount][0];
            setButtlePosAndAngle(go, tempPos, tempAngle);

            updateLine(tempPos, tempAngle, false, buttles[arrayCount]);
            tempAngle += add;
            arrayCount++;
        }

        // The second 18 arms sit halfway between the first, at 10, 30 … 350 degrees, and bend the
        // opposite way.
        tempAngle = add/2;
        for (int i = 0; i < 18; i++)
        {
            tempPos = _thisTransform.position;
            float angle = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
            float z = Mathf.Cos(angle) * speed;
            tempPos.z += z;
            float x = Mathf.Sin(angle) * speed;
            tempPos.x += x;
            GameObject go = buttles[arrayCount][0];
            setButtlePosAndAngle(go, tempPos, tempAngle);
         
            updateLine(tempPos, tempAngle, true, buttles[arrayCount]);
            tempAngle += add;
            arrayCount++;
        }
        // Arm spacing grows 0.1 per frame up to smallMax, starting at 1 though the arms were
        // created 50 apart, so they snap inward on the first update.
        smallSpeed += 0.1f;
        if (smallSpeed > smallMax)
            smallSpeed = smallMax;
       
        tempAngle = 0f;
    }

    private void setButtlePosAndAngle(GameObject buttle, Vector3 pos, float angle)
    {
        if (buttle == null)
        {
            return;
        }
        buttle.transform.position = pos;

    }




    override protected void updateAutoFire()
    {
        if (isFire == false)
        {
            if (isDie())
            {
                destroyLancher();
                return;
            }
            playFireAudio();
            updateRotate();
            isFire = true;
        }

    }

    /// <summary>
    /// Returns null when firing is cleared or the pool is empty; the null is stored and skipped
    /// later.
    /// </summary>
    private GameObject fire(Vector3 pos, float angle)
    {
        if (GameUpdate.isClearEnemyBulletFire())
            return null;
        EnemyBulletStack go = EnemyFireManger.getInstance().getBulletFormPool(_bulletPrefabsName, this._bulletType, pos);
        if (go == null)
        {
            return null;
        }
        EnemyBulletBase b = go.getBulletBase();
        if (b == null)
        {
            Debug.LogError("This Bullet not EnemyBulletBase");
            return null;
        }
        this.SetBulletAtk(this._thisTransform, b, 0);
        b.setAngle(angle);
        // Bullets are given zero speed; their position comes only from updateBase.
        b.setSpeed(0);
        b.beginTrachUpdate();
        return go.gameObject;
    }

    public override void fire()
    { }

    private void updateRotate()
    {
        tempAngle = 0;
        // Heads start at radius 100, while updateBase places them at 160 or more on its first run.
        float length = 100f;
        Vector3 pos;
        float z;
        float x;
        int arrayCount = 0;

        float add = 20;

        //向下
        for (int i = 0; i < 18; i++)
        {
            tempPos = _thisTransform.position;
            float angle = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
            z = Mathf.Cos(angle) * length;
            tempPos.z += z;
            x = Mathf.Sin(angle) * length;
            tempPos.x += x;
            GameObject go = fire(tempPos, tempAngle);
            buttles[arrayCount][0] = go;
            createLine(tempPos, tempAngle, false, buttles[arrayCount]);
            tempAngle += add;
            arrayCount++;
        }

        // Same offset and reversed bend as the second pass in updateBase, so the arm indices line
        // up.
        tempAngle = add / 2;
        for (int i = 0; i < 18; i++)
        {
            tempPos = _thisTransform.position;
            float angle = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
            z = Mathf.Cos(angle) * length;
            tempPos.z += z;
            x = Mathf.Sin(angle) * length;
            tempPos.x += x;
            GameObject go = fire(tempPos, tempAngle);
            buttles[arrayCount][0] = go;
            createLine(tempPos, tempAngle, true, buttles[arrayCount]);
            tempAngle += add;
            arrayCount++;
        }
        tempAngle = 0f;
    }

    private void createLine(Vector3 pos, float parentAngle, bool isReverse, GameObject[] objs)
    {
        Vector3 positions = pos;
        float speed = 50 * BILI;
        float angle = 18;
        float realAngle = angle;
        if (isReverse)
        {
            realAngle = -angle;
        }
        // Uses the field tempAngle, not parameter parentAngle, as the arm's base heading; both hold
        // the same value at every call here.
        float angle3 = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
        // Each tail bullet steps further from the previous one, turning 18 degrees more each time;
        // for the arm at heading 0 the first step goes to 18 degrees, z += cos 18 × 50 ≈ 47.6 and
        // x += sin 18 × 50 ≈ 15.5, and the fifth goes to 90.
        for (int i = 0; i < 5; i++)
        {
            float angle2 = BJGameTools.DEGREES_TO_RADIANS * realAngle;
            float z = Mathf.Cos(angle3 + angle2) * speed;
            positions.z += z;
            float x = Mathf.Sin(angle3 + angle2) * speed;
            positions.x += x;

            // The bullet faces its step direction, the arm heading plus the bend so far.
            GameObject go = fire(positions, realAngle + tempAngle);
            objs[i + 1] = go;
            if (isReverse)
            {
                realAngle -= angle;
            }
            else
            {
                realAngle += angle;
            }
        }
    }

    private void updateLine(Vector3 pos,float parentAngle, bool isReverse, GameObject[] objs)
    {
        Vector3 positions = pos;
        // Same bend as createLine, but the step length is the animated smallSpeed instead of 50.
        float speed = smallSpeed;
        float angle = 18;
        float realAngle = angle;
        if (isReverse)
        {
            realAngle = -angle;
        }
        float angle3 = BJGameTools.DEGREES_TO_RADIANS * tempAngle;
        for (int i = 0; i < 5; i++)
        {
            float angle2 = BJGameTools.DEGREES_TO_RADIANS * realAngle;
            float z = Mathf.Cos(angle3 + angle2) * speed;
            positions.z += z;
            float x = Mathf.Sin(angle3 + angle2) * speed;
            positions.x += x;

            GameObject go = objs[i + 1];
           
            setButtlePosAndAngle(go, positions, realAngle);
            if (isReverse)
            {
                realAngle -= angle;
            }
            else
            {
                realAngle += angle;
            }
        }
    }
}
