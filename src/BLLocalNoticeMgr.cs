using System.Collections.Generic;
using UnityEngine;
using DataMaster;

/// <summary>
/// BL 로컬 Notification
/// 테이블에서 로컬푸시 데이터를 읽어온다.
/// </summary>
public class BLLocalNoticeMgr
{	
    //1 initiate notice	
    public void InitNotifier()
    {
        // Loads the local push table into a chooser and reads its rows as a list.
        DataMaster.LocalPush_Choice localPush_Choice = new DataMaster.LocalPush_Choice();
        localPush_Choice.setLoadFinsh(GameData.GetLocalPushTable());

        List<Model.LocalPush_Choice_Data> lp_dataList = localPush_Choice.GetDataByList();


    }
}
