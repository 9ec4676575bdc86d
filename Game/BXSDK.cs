/*
 * Checks the statistics IMEI every frame until it differs from IMEI_NONE. It then initialises
 * statistics with the inspector's gameId and chanelId and requests the user's item status, exactly
 * once.
 */
using System;
using UnityEngine;

public class BXSDK : MonoBehaviour
{
    public int gameId;
    public string chanelId;
    private bool _isSendLoadImei = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (_isSendLoadImei) {
            return;
        }
        if (!BXStatisticsManage.getInstance().Imei.Equals(BXStatisticsManage.IMEI_NONE)) {
            BXTJSDK.Init(gameId, chanelId);
            UserItemManage.getInstance().getUserItemStatus();
			_isSendLoadImei = true;
        }
    }

}
