/*
 * A hero-stamp reward view. SetItem writes the count and creates an item object under _anchor;
 * SetHero shows the unit's face through a UIFaceAniManager placed at _faceOffset. The button text
 * is the "gong_btn_ok" UI string.
 */
using UnityEngine;
using System;
using UIDataModel;

public class UIRewardHeroStamp : UIRewardBase
{
    public GameObject[] _effectsGrade;
    public GameObject _faceOffset;
    public UILabel _rewardCount;
    public UISprite _rewardItemSpr;
    public GameObject _anchor;

    /// <summary>
    /// Each view owns its own manager, so faces are cached per view.
    /// </summary>
    private UIFaceAniManager _face = new UIFaceAniManager();

    public override void Setup(Action callBack)
    {
        base.Setup(callBack);
    }

    protected override string GetBtnString()
    {
        return DataString.GetUIString("gong_btn_ok");
    }

    public override void SetItem(int itemIdx, int count)
    {
        _rewardCount.text = BLUtils.SetCommaString(count);

        // Each call adds a new item object under the anchor and does not remove earlier ones.
        GameObject obj = BLUtils.CreateGameObjectWithParent(_anchor, ConstValues.ResName._resItem_object);

        UIItemObject item = obj.GetComponent<UIItemObject>();
        item.SetCommonStyle(itemIdx, count, eBattleModeType.Non);
        item.SetUseToolTip();
    }

    public override void SetHero(eUnitName unitName)
    {
        _face.Setup(_faceOffset, unitName);
    }

}
