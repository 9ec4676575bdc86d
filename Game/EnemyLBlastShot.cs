/*
 * Fires a fan of _groupNum blast bullets _groupAngle apart with isShot set, and switches the fan's
 * side after each volley; setLeft chooses which side comes next.
 */
using UnityEngine;

public class EnemyLBlastShot : EnemyLBlastBase
{
    public int _groupNum = 4;
    public int _groupAngle = 10;
    private bool _isLeft;

    override protected void updateBase()
    {
    }

    public void setLeft(bool isleft)
    {
        this._isLeft = isleft;
    }

    override protected void updateAutoFire()
    {
        if (this.isDie())
        {
            this.destroyLancher();
            return;
        }
        playFireAudio();
        // With _fireAngle 180, _groupAngle 10 and 4 shots, the left fan gives 180, 170, 160, 150
        // and the right gives 180, 190, 200, 210.
        float offsetAngle =-_groupAngle;
        float startAngle = _fireAngle;
        if (!_isLeft)
        {
            offsetAngle = _groupAngle;
            startAngle = 360 - _fireAngle;
        }
        for (int i = 0; i < _groupNum; i++)
        {
            fire(startAngle + i * offsetAngle, true);
        }
        this._isLeft = !this._isLeft;
    }
}
