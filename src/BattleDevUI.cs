/*
 * A battle debug panel that shows the stage number, the controllable player's star grade and its
 * test weapon skin index, and lets buttons cycle those values. Start fills the three labels once.
 * The grade and weapon buttons change fields on the player Unit, rebuild its skeleton sprite or
 * weapon objects in place, and then refresh the labels. BtnChangeGrade resets the weapon skin to
 * the hero's default, and ChangeUnitGradeForTest swaps the skeleton before calling
 * ChangeWeapongradeForTest to recreate the weapons and reinitialise the animation. The
 * stage-finish and player-change buttons hand off to BattleManager.
 */
using UnityEngine;


public class BattleDevUI : UIBaseModel
{
    private void Start()
    {
        SetStageMapNumber();
        SetLabelGrade();
        SetLabelWeaponGrade();
    }


    public override void Show()
    {
        gameObject.SetActive(true);
    }


    public UILabel _labelMapNumber;

    private void SetStageMapNumber()
    {
        UIBattleInfoPve dataInfo = BattleManager.GetUIBattleInfo_Pve();
        _labelMapNumber.text = DataString.GetUIString("ui_map_number_string", "{0}", BLUtils.SetCommaString(dataInfo._stageInfo.Stage_Idx));
    }

    public UILabel _labelGrade;

    private void SetLabelGrade()
    {
        Unit player = SingletonScene<UnitManager>.Instance._ControllablePlayer;
        Model.Hero_StarGrade_Base starGradeData = GameData.GetTable<DataTable.StarGrade>().GetData(player._UnitStarIndex);
        _labelGrade.text = string.Format("starGrade {0}-{1}", starGradeData.Star, starGradeData.Step);
    }
  
    public UILabel _labelWeaponGrade;

    private void SetLabelWeaponGrade()
    {
        Unit player = SingletonScene<UnitManager>.Instance._ControllablePlayer;

        // A zero test weapon index counts as unset and is replaced with the hero's default skin
        // index. That value is written back to the player, so later increments start from it.
        if (player._UnitWeaponTypeForTest == 0)
        {
            player._UnitWeaponTypeForTest = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinIndex(player._UnitName);
        }

        _labelWeaponGrade.text = DataString.GetUIString("ui_weapon_change_string", "{0}", BLUtils.SetCommaString(player._UnitWeaponTypeForTest));
    }


    public UILabel _labelCancelValue;
    public UILabel _labelCancelBtnName;

    public void BtnChangeGrade()
    {
        Unit player = SingletonScene<UnitManager>.Instance._ControllablePlayer;
        var tableData = GameData.GetTable<DataTable.StarGrade>();
        Model.Hero_StarGrade_Base currentGradeData = tableData.GetData(player._UnitStarIndex);        
        Model.Hero_StarGrade_Base nextGradeData = tableData.GetNext(player._UnitStarIndex);
        var nextIdx = nextGradeData.Idx;

        // If GetNext returns the same row as the current index, the current grade is taken as the
        // last one and wraps to the hero's first star index.
        if (currentGradeData.Idx == nextGradeData.Idx)
            nextIdx = tableData.GetHeroFirstStarIdx(player._UnitName);

        player._UnitStarIndex = nextIdx;
        // Changing grade also resets the weapon skin to the hero's default.
        player._UnitWeaponTypeForTest = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinIndex(player._UnitName);

        SetLabelGrade();

      
        ChangeUnitGradeForTest(player, player._UnitName, nextIdx);
    }

    public void BtnChangeWeaponGrade()
    {
        Unit player = SingletonScene<UnitManager>.Instance._ControllablePlayer;
        // Skins step by adding one to the index; for example, if index 5 has no table row, the
        // index wraps to the hero's default skin.
        var nextWeaponSkinIdex = player._UnitWeaponTypeForTest + 1;
        var flagWeaponExist = IsWeaponExist(player, nextWeaponSkinIdex);

        if (!flagWeaponExist)
        {
            nextWeaponSkinIdex = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinIndex(player._UnitName);
        }
        
        GameObject playerForDestroyObject = player.gameObject;
        AnimationControl animation = player._AniControl;

        GameObject originalGO = animation._currentSkeletonAni.gameObject;

        Transform[] weapons = BLUtils.FindChildsWithTagRecursively(playerForDestroyObject.transform, ConstValues.Tags._weapon);

        // The scale of the first tagged weapon is saved and then reapplied to every recreated
        // weapon. Because this reads weapons[0], the player must have at least one weapon-tagged
        // child.
        Vector3 originalScale = weapons[0].localScale;

        foreach (Transform item in weapons)
        {
            // DestroyImmediate removes the old weapons at once, so the search after the rebuild
            // finds only the new ones.
            GameObject.DestroyImmediate(item.gameObject);
        }



        player._UnitWeaponTypeForTest = nextWeaponSkinIdex;
        // Passing true builds weapons from the skin just stored in _UnitWeaponTypeForTest, while
        // the existing skeleton object is reused.
        ChangeWeapongradeForTest(player, player._UnitName, originalGO, animation, true);

        weapons = BLUtils.FindChildsWithTagRecursively(playerForDestroyObject.transform, ConstValues.Tags._weapon);

        foreach (Transform item in weapons)
        {
            item.localScale = originalScale;
        }
        
        SetLabelWeaponGrade();


     
    }

    public void BtnFinshStage()
    {
        SingletonScene<BattleManager>.Instance.StageClearSuccess();       
    }

    public void BtnChangePlayer()
    {
        SingletonScene<BattleManager>.Instance.ChangeNextCharacter();       
    }



    public void ChangeUnitGradeForTest(Unit unit, eUnitName unitName, int starIdx)
    {
        unit.LookAt(eUnitDir.right);
        GameObject unitpGameObject = unit.gameObject;

        AnimationControl animation = unitpGameObject.GetComponent<AnimationControl>();
        

        

        GameObject originalGo = animation._currentSkeletonAni.gameObject;
        // The current skeleton is destroyed before a new sprite for starIdx is attached, and the
        // animation control is then bound to that new object.
        GameObject.DestroyImmediate(originalGo);


        GameObject newSkin = EntityFactory.CreateAndAttachSprite(unitName, unitpGameObject, starIdx);

        ChangeWeapongradeForTest(unit, unitName, newSkin, animation);

        unit.ChangeState_Standing(true, false);

        unit.Test_ChangeNextGrade("Player");

        SingletonScene<CameraDirecter>.Instance.SetCameraTarget(unit.gameObject);

        SingletonScene<BattleManager>.Instance.SetPlayersOrderLayer(unit, false);

    }



    //unit.gameObject -> 유닛 껍데기
    // sprite -> 유닛 몸(스켈레탈, 이미지 등)
    // anim -> 유닛 스켈레탈 애니메이션 
    public void ChangeWeapongradeForTest(Unit unit, eUnitName unitName, GameObject sprite, AnimationControl anim, bool weaponTest = false)
    {
        unit.LookAt(eUnitDir.right);


        // weaponTest selects the table row: true looks up _UnitWeaponTypeForTest, and false uses
        // the hero's default skin. Either way, the created weapons replace _WeaponDic.
        if (weaponTest)
        {
            Model.Weapon_Skin_Table tableData = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetSkinInfo(unit._UnitWeaponTypeForTest);
            unit._WeaponDic = EntityFactory.CreateWeapon(unitName, unit.gameObject, tableData);
        }
        else
        {
            Model.Weapon_Skin_Table tableData = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetDefaultSkinInfo(unitName);
            unit._WeaponDic = EntityFactory.CreateWeapon(unitName, unit.gameObject, tableData);
        }

        // Init binds the animation to the new body before InitWeapon runs.
        anim.Init(unit, sprite);
        anim.InitWeapon();

        SingletonScene<BattleManager>.Instance.SetPlayersOrderLayer(unit, false);

        unit.Test_ChangeNextGradeWeapon();



    }


    public bool IsWeaponExist(Unit unit, int nextWeaponSkinIdex)
    {
        Model.Weapon_Skin_Table tableData = GameData.GetTable<DataTable.Weapon_Skin_Table>().GetSkinInfo(nextWeaponSkinIdex);
        
        // Existence is decided only by whether GetSkinInfo returns a row.
        if(tableData == null)
        {
            return false;
        }

        return true;
    }

    
}
