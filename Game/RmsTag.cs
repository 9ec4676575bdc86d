/*
 * Static strings, each a "?tag=" query with its own name, for normal money, gold money, the yellow
 * plane and sound.
 */
using UnityEngine;

public class RmsTag {

	public static string tagNormalMoney = "?tag=tagNormalMoney";
	public static string tagGoldMoney = "?tag=tagGoldMoney";

	// 是否可获得提升战机
	public static string tagIsGetYellowPlane = "?tag=tagIsGetYellowPlane";
	// 开启或关闭游戏中的背景音乐
	public static string tagIsOpenSound = "?tag=tagIsOpenSound";
	
}
