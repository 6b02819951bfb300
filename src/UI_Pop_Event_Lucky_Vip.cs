/*
 * Opens a grid listing the VIP levels of the lucky gem tiers, built as soon as the popup is
 * created.
 */
using PacketModel;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 17.01.28 럭키 젬 활용 이벤트 보상표시
/// </summary>
public class UI_Pop_Event_Lucky_Vip : UIBaseModel
{
    public UIBaseGrid _baseGrid;
    
    public override void Create()
    {
        base.Create();
        Setup();
    }

    /// <summary>
    /// 기본 세팅
    /// </summary>
    public void Setup()
    {
        SetUpUI();
    }

    /// <summary>
    /// 확인 버튼 클릭
    /// </summary>
    public void OnClick_Cancel()
    {
        BtnPopUpBack();
    }
    
    /// <summary>
    /// UI 세팅
    /// </summary>
    private void SetUpUI()
    {
        UpdateGrid();
    }

    /// <summary>
    /// 그리드 업데이트
    /// </summary>
    private void UpdateGrid()
    {
        List<EventLuckyInfo> luckyObj = QueryData._EventInfo.GetEventLuckyInfo();
        ArrayList array = new ArrayList();

        int compareVipLevel = 0;

        for (int i = 0; i < luckyObj.Count; i++)
        {
            // Skips level-0 tiers and any tier whose level equals the last kept one. Example:
            // levels 0, 1, 1, 2, 3 keep the first 1, then 2 and 3; only adjacent repeats are
            // dropped.
            bool findNull = luckyObj[i].vip_level != 0;
            bool findComapre = luckyObj[i].vip_level != compareVipLevel;

            if (findNull == true && findComapre == true)
            {
                compareVipLevel = luckyObj[i].vip_level;
                array.Add(luckyObj[i]);
            }
        }

        _baseGrid.SetData(array);
    }
}
