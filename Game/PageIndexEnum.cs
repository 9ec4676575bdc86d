/*
 * Page indices start at zero with Cover_Page and follow declaration order.
 */
using UnityEngine;

//页面索引
public enum PageIndexEnum
{
	Cover_Page,
	Main_Menu_Page,
    Rank_Page,
	Loading_Page,
    Fighter_Page,
    Slect_Level_Page,
    BMG_Page,
    DifficultyPage,
    HELP_Page,
    ABOUT_Page,
};
