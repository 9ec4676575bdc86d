/*
 * Plain holder pairing a life count with a propBreakerNum count.
 */
using UnityEngine;

public class CurrentPlayerItemData
{
    public int lifeNum;
    public int propBreakerNum;
}
