/*
 * Popup for buying extra hero dungeon entries with gems. Setup reads how many purchases were made
 * today for the hero. It uses that count to look up the price and the number of entries gained,
 * and shows the remaining purchases against the daily limit. OK checks the gems, then sends the
 * purchase to the server. When the server answers, the stage list is refreshed before the
 * completion message, the caller's callback and closing.
 */
using DataTable;
using Model;
using UnityEngine;

public class UIPopHeroDungeonBuy : UIBaseModel
{
    public UILabel _dungeonCountAdd;
    public UILabel _dungeonCountCost;
    public UILabel _dailyBuyInfo;

    private int _stageIdx;
    private System.Action _buyResultCallBack;
    private int _buyCost;

    public void Setup(System.Action onBuy, int stageIdx, eUnitName unitName)
    {
        int useCountToday = SingletonMono<UIVipManager>.Instance.GetSpendHeroDungeonBuyCount(unitName);
        // The cost comes from a cumulative price table indexed by today's purchase count, so it
        // can rise with each purchase.
        int cost = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetBuyCost(eVIPContent.heroDungeon, useCountToday);

        _buyCost = cost;

        // The number of entries gained per purchase is also looked up by today's count.
        int gainCount = GameData.GetTable<DataTable.CumulativeSellItemPrice>().GetGainCount(eVIPContent.heroDungeon, useCountToday);

        _dungeonCountCost.text = BLUtils.SetCommaString(cost);

        _buyResultCallBack = onBuy;
        _stageIdx = stageIdx;

        BLUtils.SetLabelText(_dungeonCountAdd, DataString.GetUIString("Hero_Dungeon_Play_Count_Plus_String", new string[] { "<>value<>", gainCount.ToString() }));

        SetDailyBuyInfo(unitName);
    }

    /// <summary>
    /// Daily limit = the VIP level's buy value plus the base value from the balance table. For
    /// example, 2 + 3 gives 5, and one purchase already made leaves 4 of 5.
    /// </summary>
    private void SetDailyBuyInfo(eUnitName unitName)
    {
        int useCountToday = SingletonMono<UIVipManager>.Instance.GetSpendHeroDungeonBuyCount(unitName);

        int todayMaxBuyAbleCount 
            = GameData.GetTable<DataTable.Vip>().GetData(QueryData._HeroInfo.GetVipLevel())._data.Hero_Dungeon_EnterCount_Buy_Value + (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Hero_Dungeon_Enter_Number_Buy_Count);

        int remain = todayMaxBuyAbleCount - useCountToday;

        _dailyBuyInfo.text = DataString.GetUIString("Hero_Dungeon_Play_Count_Plus_Use_Info", new string[] { "<>Value1<>", remain.ToString(), "<>Value2<>", todayMaxBuyAbleCount.ToString() });
    }

    public void Click_Cancel()
    {
        BtnPopUpBack();
    }

    public void Click_Ok()
    {
        // When gems are short, the helper is handed the shortage message, and this popup closes
        // without buying.
        if (!UIContentChecker.EnoughtGemLessGemCreatePop(_buyCost, DataString.GetUIString("Jam_Lack_Popup")))
        {
            BtnPopUpBack();
            return;
        }

        DataTable.Hero_Dungeon_Base tableData = GameData.GetTable<DataTable.Hero_Dungeon_Base>();
        // Looks up the hero index tied to the stage for the purchase request.
        int useiIdx = tableData.GetHeroIdx(_stageIdx);

        Network.ServerControl._RealServer.HeroDungeonBuy(_stageIdx, useiIdx, (onBuy) =>
        {
            // The stage list is reloaded before the callback runs, so the caller sees entry counts
            // that include the purchase.
            Network.ServerControl._RealServer.StageList((result) =>
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Hero_Dungeon_Play_Count_Buy_End"));

                if (_buyResultCallBack != null)
                    _buyResultCallBack();

                BtnPopUpBack();
            });
        });
    }
}
