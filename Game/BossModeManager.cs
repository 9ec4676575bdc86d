/*
 * Keeps only one boss stage's scrolling enemy group moving at a time. Awake registers this
 * instance as the static accessor and starts group 0. Each advance moves to the next group and,
 * after a delay, calls GameUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossModeManager : MonoBehaviour {

    public List<GameScrollEnemy> _bossScrollEnemys;//boss模式每一关的滚动敌机
    private int _levelIndex = 0;
    private static BossModeManager _instrance = null;
    public static BossModeManager getInstance(){
        return _instrance;
    }

    public static void clearBossMode()
    {
        _instrance = null;
    }
    
    // Use this for initialization
    void Awake () {
        _instrance = this;
        updateBossScrollEnemyMove();
    }
    private void updateBossScrollEnemyMove()
    {
        for (int i = 0; i < _bossScrollEnemys.Count;i++ )
        {
            GameScrollEnemy enemy = _bossScrollEnemys[i];
            enemy.setIsScrollMove(false);
            // With _levelIndex 1, entry 1 moves while 0 and 2 stay still; an index past the list's
            // end stops every group.
            if(_levelIndex==i)
            {
                enemy.setIsScrollMove(true);
            }
        }
    }
    public void nextBossScrollEnemyMove()//下一个滚动boss模式要来了
    {
        _levelIndex++;
        updateBossScrollEnemyMove();
        // Invoke finds the method by its name, so renaming clearEnemyBullet breaks this call made
        // 3 seconds later.
        Invoke("clearEnemyBullet", 3);
    }

    private void clearEnemyBullet(){
        GameUpdate.getInstance.setClearEnemyBullet(false);
    }

}
