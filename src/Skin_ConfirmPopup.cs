/*
 * Shows the confirmation popup for summoning or upgrading a weapon skin. Setup looks up the
 * player's record for the skin and builds the display from the next level's upgrade cost row. For
 * an unowned skin that is level 1, otherwise the current level plus one. The cost is drawn in gem
 * or gold, depending on the row's item type, and coloured against the player's balance. OK checks
 * that balance again, passes the summon flag back to the caller and closes the popup.
 */
using DataForm;
using DataTable;
using System.Collections.Generic;
using UnityEngine;

public class Skin_ConfirmPopup : MonoBehaviour
{
    public UISprite _skinImg;
    public UILabel _skinName;
    public UILabel _skinShardCount;
    public UISprite _costImg;
    public UILabel _cost;
    public GameObject _summonObj;
    public GameObject _upgradeObj;

    public List<GameObject> _upgaradeStarList;

    /// <summary>
    /// Stored so OK can tell the caller whether this was a summon or an upgrade.
    /// </summary>
    private bool _isSummon;
    private System.Action<bool> _onOkCallBack;
    /// <summary>
    /// Cost row for the next level. Both SetUpgrade and OnClickOk read it.
    /// </summary>
    private Model.Weapon_Skin_Upgrade_Cost _levelUpInfo;
    /// <summary>
    /// This is null when the player does not own the skin. SetUpgrade and SetGrade both branch on
    /// that.
    /// </summary>
    private PacketModel.HeroWeaponSkinList _weaponSkinInfo;

    public void Setup(DataForm.Weapon_Skin_Table skinTableData, bool isSummon, System.Action<bool> okCallBack)
    {
        _isSummon = isSummon;
        _onOkCallBack = okCallBack;
        _weaponSkinInfo = QueryData._HeroInfo.GetWeaponSkinInfo(skinTableData._table.Weapon_Skin_Idx);

        SetName(skinTableData.SkinName);
        SetWeaponImg(skinTableData._table.Weapon_Icon, isSummon);
        SetGrade(isSummon);
        SetUpgrade();

        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(OnClickCancel);
    }

    private void SetUpgrade()
    {
        // An owned skin at level 2 looks up row 3, and an unowned skin looks up row 1.
        _levelUpInfo = GameData.GetTable<DataTable.Weapon_Skin_Upgrade_Cost>().GetCurrentLevelUpInfo(_weaponSkinInfo != null ?_weaponSkinInfo.skin_level + 1 : 1);

        // Any item type other than gold is charged against gems.
        long myCost = _levelUpInfo.Item_Type_Idx != (int)eItem_Type_Idx.gold ? QueryData._HeroInfo._MemberInfo.gem : QueryData._HeroInfo._MemberInfo.gold;
        BLUtils.NGUISpriteChange(_costImg, BLUtils.GetCostTypeSpriteName((eItem_Type_Idx)_levelUpInfo.Item_Type_Idx), false);
        BLUtils.SetCostColor(_cost, myCost, _levelUpInfo.Up_Grade_Cost);
        BLUtils.SetLabelText(_cost, BLUtils.SetCommaString(_levelUpInfo.Up_Grade_Cost));

        BLUtils.SetLabelText(_skinShardCount, BLUtils.SetCommaString(_levelUpInfo.Need_Shard));
    }

    private void SetGrade(bool isSummon)
    {
        BLUtils.SetGameObjectActive(_summonObj, isSummon);
        BLUtils.SetGameObjectActive(_upgradeObj, !isSummon);

        if (!isSummon && _weaponSkinInfo != null)
        {
            // Every star is cleared, then only the one whose index equals skin_level - 1 is lit. A
            // level of 3 lights element 2 alone, and a level of 0 lights none.
            _upgaradeStarList.ForEach(obj => obj.SetActive(false));

            for (int i = 0; i < _upgaradeStarList.Count; i++)
            {
                if ( (i + 1) == _weaponSkinInfo.skin_level)
                {
                    _upgaradeStarList[i].SetActive(true);
                }
            }
        }
    }

    private void SetWeaponImg(string name, bool isSummoned)
    {
        BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasItemGearAccWeapon, _skinImg, name);
    }

    private void SetName(string name)
    {
        BLUtils.SetLabelText(_skinName, name);
    }

    public void OnClickOk()
    {
        // The balance is read again here because it may have changed since Setup. Shards are not
        // rechecked at this point.
        long myCost = _levelUpInfo.Item_Type_Idx != (int)eItem_Type_Idx.gold ? QueryData._HeroInfo._MemberInfo.gem : QueryData._HeroInfo._MemberInfo.gold;
        
        if (_levelUpInfo.Up_Grade_Cost > myCost)
        {
            BLUtils.CreateDialoguePopInstance(DataString.GetUIString("common_gold_buy_check_error"));
            return;
        }

        if(_onOkCallBack != null)
        {
            _onOkCallBack(_isSummon);
        }

        // Closing through OnClickCancel also removes the back-key handler registered in Setup.
        OnClickCancel();
    }

    public void OnClickCancel()
    {
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(OnClickCancel);
        Destroy(gameObject);
    }
}
