/*
 * Drops loot where an object is destroyed, according to inspector settings. SpawDropItems can
 * scatter a set number of gold and normal coins over offsets from a fixed grid. It can also roll
 * each configured prop against its own chance. Start must run before SpawDropItems, because it
 * builds the offset grid that SpawMoney reads. Every spawned object comes from GameUpdate.gamePool
 * and is placed under the shared prop-money parent.
 */
using System;
using UnityEngine;

public class propsDropManager : MonoBehaviour {
	/// <summary>
	/// Turns coin dropping on or off; dropMoneyNumMax coins are dropped in total, and the first
	/// dropGoldNum of them are gold.
	/// </summary>
	public bool isDropMoney;
	public int dropMoneyNumMax;
	public int dropGoldNum;

	/// <summary>
	/// Turns prop rolls on or off; dropPropId and dropPercent are parallel arrays, one entry per
	/// possible prop.
	/// </summary>
	public bool isDropProp;
	public eDropPropType[] dropPropId;
	public int[] dropPercent;
	// Use this for initialization
    private Vector3[] posItem;
	void Start () {
        // The first 24 entries are a 50-unit grid from -100 to 100 on both axes with (-50, 50)
        // left out. Index 24 is the extra point (-150, 20).
        posItem = new UnityEngine.Vector3[25];
        posItem[0] = new UnityEngine.Vector3(-100, 100, 0);
        posItem[1] = new UnityEngine.Vector3(-50, 100, 0);
        posItem[2] = new UnityEngine.Vector3(0, 100, 0);
        posItem[3] = new UnityEngine.Vector3(50, 100, 0);
        posItem[4] = new UnityEngine.Vector3(100, 100, 0);
        posItem[5] = new UnityEngine.Vector3(-100, 50, 0);
        posItem[6] = new UnityEngine.Vector3(0, 50, 0);
        posItem[7] = new UnityEngine.Vector3(50, 50, 0);
        posItem[8] = new UnityEngine.Vector3(100, 50, 0);
        posItem[9] = new UnityEngine.Vector3(-100, 0, 0);
        posItem[10] = new UnityEngine.Vector3(-50, 0, 0);
        posItem[11] = new UnityEngine.Vector3(0, 0, 0);
        posItem[12] = new UnityEngine.Vector3(50, 0, 0);
        posItem[13] = new UnityEngine.Vector3(100, 0, 0);
        posItem[14] = new UnityEngine.Vector3(-100, -50, 0);
        posItem[15] = new UnityEngine.Vector3(-50, -50, 0);
        posItem[16] = new UnityEngine.Vector3(0, -50, 0);
        posItem[17] = new UnityEngine.Vector3(50, -50, 0);
        posItem[18] = new UnityEngine.Vector3(100, -50, 0);
        posItem[19] = new UnityEngine.Vector3(-100, -100, 0);
        posItem[20] = new UnityEngine.Vector3(-50, -100, 0);
        posItem[21] = new UnityEngine.Vector3(0, -100, 0);
        posItem[22] = new UnityEngine.Vector3(50, -100, 0);
        posItem[23] = new UnityEngine.Vector3(100, -100, 0);
        posItem[24] = new UnityEngine.Vector3(-150, 20, 0);

	}

    /// <summary>
    /// 墩出若干金币
    /// </summary>
    public void SpawDropItems(Vector3 pos)
    {
        if (isDropMoney)
        {
            SpawMoney(pos);
        }
        if (isDropProp)
        {
            SpawProp(pos);  
        }
    }
    /// <summary>
    /// 随机生成钱
    /// </summary>
    private void SpawMoney(Vector3 pos)
    {
        // The indices drawn here are distinct values from 0..23, so index 24 is never picked.
        // dropMoneyNumMax must not exceed 24, or randNum runs out of values.
        int[] tempRandomNum = randNum(dropMoneyNumMax, 0, 24);
        int tempRandomNumLength = tempRandomNum.Length;
        Vector3 finalPos;
        for (int i = 0; i < dropMoneyNumMax; i++)
        {
            // Each coin then chooses one of the drawn offsets at random, so coins can share an
            // offset. With 3 coins, for example, there are only 3 distinct offsets, and one of
            // them may be used twice.
            finalPos = pos + posItem[tempRandomNum[UnityEngine.Random.Range(0, tempRandomNumLength)]];
            GameObject go = null;
            // Gold comes first: with dropMoneyNumMax 10 and dropGoldNum 3, the drop is 3 gold and
            // 7 normal coins.
            if (i < dropGoldNum)
            {
                go = GameUpdate.gamePool.InitializePropMoneyGold(finalPos);
                go.GetComponent<propsActionControl>().isFreeMoveDown = true;
                go.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
            }
            else
            {
                go = GameUpdate.gamePool.InitializePropMoneyNormal(finalPos);
                go.GetComponent<propsActionControl>().isFreeMoveDown = true;
                go.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
            }
        }
    }
    /// <summary>
    /// 险种掉落
    /// </summary>
    /// <param name="pos"></param>
    private void SpawProp(Vector3 pos)
    {
        // Each entry is rolled on its own, so several props can drop at once. dropPropId must be
        // at least as long as dropPercent.
        int tempDropCount = dropPercent.Length;
        for (int i = 0; i < tempDropCount; i++)
        {
            // The integer range is 1..99, so a dropPercent of 30 gives 30 chances in 99, and 99 or
            // more always drops.
            int tempRandomNum = UnityEngine.Random.Range(1, 100);
            if (tempRandomNum <= dropPercent[i])
            {
                switch (dropPropId[i])
                {
                    case eDropPropType.money:
                        GameObject moneyProp = GameUpdate.gamePool.InitializePropMoneyNormal(pos);
                        moneyProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
                        break;
                    case eDropPropType.add_power:
                        GameObject powerProp = GameUpdate.gamePool.InitializePropPower(pos);
                        powerProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
                        break;
                    case eDropPropType.breaker:
                        GameObject breakerProp = GameUpdate.gamePool.InitializePropBreaker(pos);
                        breakerProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
                        break;
                    case eDropPropType.life:
                        GameObject lifeProp = GameUpdate.gamePool.InitializePropLife(pos);
                        lifeProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
                        break;
                    case eDropPropType.shield:
                        GameObject shieldProp = GameUpdate.gamePool.InitializePropShield(pos);
                        shieldProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
                        break;

					case eDropPropType.wingPlane:
						GameObject wingPlaneProp = GameUpdate.gamePool.InitializePropWingPlane(pos);
						wingPlaneProp.transform.parent = BJGameTools.getInstance().getPropMoneyParent().transform;
						break;	
                }
            }
        }
    }
    /// <summary>
    /// 产生min~max范围内的随机整数序列
    /// </summary>
    /// <param name="num">需要的个数</param>
    /// <param name="minNum">取值范围的最小值</param>
    /// <param name="maxNum">取值范围的最大值</param>
    /// <returns>min~max范围内的随机整数序列</returns>
    private int[] randNum(int num, int minNum, int maxNum)
    {
        // Draws num distinct values from minNum to maxNum-1 (maxNum is excluded) using a partial
        // Fisher–Yates shuffle.
        int[] tempArray = new int[maxNum - minNum];
        int[] returnArray = new int[num];
        int tempIndex = 0;
        for (int i = minNum; i < maxNum; i++)
        {
            tempArray[tempIndex] = i;
            tempIndex++;
        }
        int upNum = maxNum - minNum;
        int tempUpIndex;
        for (int i = 0; i < num; i++)
        {
            tempUpIndex = UnityEngine.Random.Range(0, upNum);
            returnArray[i] = tempArray[tempUpIndex];
            // The last unused value moves into the chosen slot and the pool shrinks by one, so no
            // value is drawn twice. With 24 values and num 3, the draws come from 24, then 23,
            // then 22 candidates.
            tempArray[tempUpIndex] = tempArray[upNum - 1];
            upNum--;
        }

        return returnArray;
    }
}
