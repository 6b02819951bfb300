/*
 * Notice popup that names the next promotion grade the hero needs, with its icon and name, and
 * closes on OK or the back key.
 */
using UnityEngine;

public class UIPopGradeNotice : MonoBehaviour
{
    public UILabel _title;
    public UILabel _desc;
    public UILabel _promotionName;
    public UISprite _promotion;
    public void Setup(ePromotion currentPromotion)
    {
        SetLabels();
        SetPromotion(currentPromotion);
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(Btn_ClickOk);
    }
    void SetLabels()
    {

        _title.text = DataString.GetUIString("pop_info_title");
        _desc.text = DataString.GetUIString("hero_build_up_error_not_gear");

    }

    void SetPromotion(ePromotion currentPromotion)
    {
        // Shows the grade after the current one, capped at Myth_2 once the next step reaches Max.
        ePromotion IndiacteRankType = currentPromotion + 1;
        if(IndiacteRankType >= ePromotion.Max)
        {
            IndiacteRankType = ePromotion.Myth_2;
        }
            
        BLUtils.SetHeroPromotionFromAssetBundle(_promotion, IndiacteRankType);

        DataTable.Promotion promotionTable = GameData.GetTable<DataTable.Promotion>();
        string promotionName    = promotionTable.GetPromotionName(IndiacteRankType);
        _promotionName.text = promotionName;
    }

    public void Btn_ClickOk()
    {
        // Removes the back-key entry added in Setup before destroying the popup.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Btn_ClickOk);
        Destroy(gameObject);
    }
}
