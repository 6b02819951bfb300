/*
 * Fills one grid row for a weapon-skin buff with the star total it requires, its passive skill
 * description, and whether it is locked, active or ready to enable. The grid hands each row an
 * object through SetBaseGridData, and SetUIData stores it in _info before running the lock,
 * star-count, description and enable steps, all of which read _info. OpenEff recomputes the enable
 * state from the stored info and then plays the open animation.
 */
using Model;
using PacketModel;
using UnityEngine;

using DataForm;

namespace UIDataModel
{
    /// <summary>
    /// _packetInfo is null when the buff is not held, and SetLock treats null as locked. _table
    /// supplies the required star total and the passive skill index. _totalStarCount is the
    /// player's star count that is checked against that requirement.
    /// </summary>
    public class WeaponSkinBuffInfo
    {
        public HeroWeaponSkinBuffList _packetInfo;
        public Model.Weapon_Skin_Buff _table;
        public int _totalStarCount;
    }

    public class Weapon_SkinBuffListItem : UIGridBaseItem
    {
        public UILabel _needGradeCount;
        public UILabel _buffDesc;

        public GameObject _lockBuff;
        public GameObject _activeBuff;
        public GameObject _enableBuffEff;
        public GameObject _reddot;

        public Animator _anim;
        private WeaponSkinBuffInfo _info;
        public WeaponSkinBuffInfo GetInfo()
        {
            return _info;
        }
        public override long SetBaseGridData(object data)
        {
            // data must be a WeaponSkinBuffInfo, because the as cast yields null for any other
            // type.
            return SetUIData(data as WeaponSkinBuffInfo);
        }
        private long SetUIData(WeaponSkinBuffInfo info)
        {
            _info = info;
            SetLock(_info._packetInfo == null);
            SetStarCount();
            SetBuffDesc();
            SetEnableBuff();
            return 0;
        }

        private void SetEnableBuff()
        {
            // The buff is enableable only while it is not held and the star count has reached the
            // requirement. For example, with Total_Weapon_Grade 30, a count of 30 gives true and a
            // count of 29 gives false.
            bool isEnebleBuff = _info._packetInfo == null && !(_info._table.Total_Weapon_Grade > _info._totalStarCount);

            BLUtils.SetGameObjectActive(_enableBuffEff, isEnebleBuff);
            BLUtils.SetGameObjectActive(_reddot, isEnebleBuff);
        }

        private void SetLock(bool isLock)
        {
            BLUtils.SetGameObjectActive(_lockBuff, isLock);
            BLUtils.SetGameObjectActive(_activeBuff, !isLock);
        }

        private void SetStarCount()
        {
            string uiString = DataString.GetUIString("Weapon_Skin_Star_Total_Count", new string[] { "<>value<>", BLUtils.SetCommaString(_info._table.Total_Weapon_Grade) });
            BLUtils.SetLabelText(_needGradeCount, uiString);
        }

        private void SetBuffDesc()
        {
            var pSkillInfo = GameData.GetTable<DataTable.PassiveSkill>().GetData(_info._table.Weapon_Buff_P_Skill_Idx);
            // The passive skill text has its tags filled in at skill level 1.
            var value = BLUtils.SkillDescWithTag(pSkillInfo.P_Skill_Exlplain, BLUtils.CreatePassiveSkillDescTag(pSkillInfo, 1));
            BLUtils.SetLabelText(_buffDesc, value);
        }

        public void OpenEff()
        {
            SetEnableBuff();
            AnimatorWrapper.Play(_anim, "UI_Ani_Buff_Open", 0, 0f, 1f);
        }
    }

}
