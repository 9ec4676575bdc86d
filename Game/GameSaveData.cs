/*
 * Holds two separate rank lists, JvQing and Boss, for saving.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSaveData
{
    public List<PersonRankStruct> JvQing_rankDataList = new List<PersonRankStruct>();
    public List<PersonRankStruct> Boss_rankDataList = new List<PersonRankStruct>();
}
