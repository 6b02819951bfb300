/*
 * Drives one row of a hero's skill list. SetUI looks up the hero and the passive or active skill
 * row, then draws the icon, name, level and lock state. SetSkillUpgradeButton then works out how
 * many levels can be bought at once and what they cost. The plus and minus buttons change
 * _curSkillUpgradeCount, repeating every 0.2 seconds while held; releasing either recomputes the
 * cost through BtnCheck. Btn_ClickSkillUpgrade validates the chosen count, opens a confirm popup
 * and sends a multi-level request to the server. The callback set through RegBtn is told when a
 * press starts and when an upgrade succeeds.
 */
using System;
using UnityEngine;

namespace UIDataModel
{
    /// <summary>
    /// 스킬 목록 오브젝트 붙일 스크립트 입니다.
    /// </summary>
    public class UISkillListObject: UIGridBaseItem
    {
        // 스킬 데이터, 프로퍼티
        public PacketModel.HeroSkill _HeroSkill { get; set; }
        /// <summary>
        /// Owning hero, looked up by hero number in SetUI. Its hero_level is the ceiling that skill
        /// level plus upgrade count may not pass.
        /// </summary>
        public QueryForm.HeroInfoData _HeroInfo { get; set; }

        // UI
        public UISprite _skillImg = null;
        public UILabel _skillLv = null;
        public UILabel _skillName = null;
        public UILabel _lockSkillName = null;
        public UILabel _skillCost = null;
        public GameObject _selected = null;
        public GameObject _skillUpBtn = null;
        /// <summary>
        /// Replayed from its beginning each time the row becomes selected.
        /// </summary>
        public TweenScale _selectEff = null;
        public GameObject _selectEff2 = null;
        public GameObject _upgradeEff = null;
        public GameObject _upgradeEff2 = null;

        /// <summary>
        /// _skillInfo and _lock are always shown as opposites: a passive skill at level 0 shows
        /// _lock, and every other case shows _skillInfo.
        /// </summary>
        public GameObject _skillInfo = null;
        public GameObject _lock = null;
        /// <summary>
        /// Shows the star-step condition needed to open a locked passive skill.
        /// </summary>
        public UILabel _openRequeirLabel = null;

        public UILabel _skillUpgradeCount = null;

        public UIButtonToogle _btnSkillUp = null;
        public UIButtonToogle _btnSkillDn = null;

        public UIButtonToogle _btnToogle = null;

        /// <summary>
        /// After SetUI exactly one of these two is non-null, depending on whether the skill is
        /// passive.
        /// </summary>
        private DataForm.PassiveSkill _passiveSkillData = null;
        private DataForm.ActiveSkill _activeSkillData = null;
        /// <summary>
        /// Single listener set by RegBtn. It is called with false when a plus or minus press
        /// starts, and with true after a successful server upgrade.
        /// </summary>
        private Action<UISkillListObject, bool> _onPlusBtnClick = null;
        /// <summary>
        /// Tweens found on _upgradeEff2 in Awake and replayed by PlayLevelUpTween.
        /// </summary>
        private UITweener[]	_tween	= null;

        // private
        private int _skillSlot = 0;
        private bool _isPassiveSkill = false;
        private string _strSkillName = string.Empty;
        private int _skillLevel = 0;
        /// <summary>
        /// Number of consecutive levels the player can afford right now, as computed by
        /// SetSkillUpgradeButton.
        /// </summary>
        private int _maxSkillUpgradeCount = 0;
        /// <summary>
        /// Count chosen by the player. The button handlers keep it at least 1, and PlusInvoke only
        /// raises it while skill level plus count stays within hero level.
        /// </summary>
        private int _curSkillUpgradeCount = 0;
        private eCheckStatus _upgradeEnable = eCheckStatus.max;

        // 스킬 강화
        bool isPress = false;

        private void Awake()
        {
            // Collects every UITweener on the second upgrade effect once, so level-up replays
            // reuse the same array.
            _tween = _upgradeEff2.GetComponents<UITweener>();

        }

        private void OnDisable()
        {
            // Hides both upgrade effects when the row is disabled, so a row shown again does not
            // carry a leftover effect.
            _upgradeEff.SetActive(false);
            _upgradeEff2.SetActive(false);
        }

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // Returns SetData's result, which is the skill index.
            return SetData(data as PacketModel.HeroSkill);
        }

        public long SetData(PacketModel.HeroSkill data)
        {
            _HeroSkill = data;
            SetUI();
            // Every rebind clears selection, so a reused row never keeps another skill's
            // highlight.
            SetSelected(false);

            return _HeroSkill.skill_index;
        }

        private void SetUI()
        {
            _HeroInfo = QueryData._HeroInfo.FindHero(_HeroSkill.hero_no);
            _skillSlot = _HeroSkill.skill_slot;
            _isPassiveSkill = BLUtils.IsPassiveSkill(_HeroSkill);

            // hero_seq is used as the eUnitName key for both skill tables and for the star-grade
            // lookup.
            eUnitName eHeroCode = (eUnitName)_HeroInfo._heroInfo.hero_seq;
            int nSkillIdx = _HeroSkill.skill_index;
            string iconName = String.Empty;
            _activeSkillData = null;
            _passiveSkillData = null;

            _skillLevel = _HeroSkill.skill_level;

            if (_isPassiveSkill == true)
            {
                _passiveSkillData = GameData.GetTable<DataTable.PassiveSkill>().GetData(eHeroCode, nSkillIdx);

                Model.Hero_StarGrade_Base starInfo = GameData.GetStarInfoTable().FindPassiveSkillOpen((int)eHeroCode, _passiveSkillData.Skill_Slot_Num);
                // A passive skill counts as open only once its level is above zero.
                bool isSkillOpen = _skillLevel > 0;
                // The requirement label is written only when the skill is locked and the star
                // table has an open condition for its slot. For example, Star 3 and Step 2 show
                // "3-2".
                if (isSkillOpen == false && starInfo != null)
                {
                    _openRequeirLabel.text = string.Format("{0}-{1}", starInfo.Star, starInfo.Step);
                }

                _skillInfo.SetActive(isSkillOpen);
                _lock.SetActive(!isSkillOpen);

                iconName = _passiveSkillData.Icon_Resource;
                _strSkillName = _passiveSkillData.P_Skill_Name;
            }
            else
            {
                // Active skills have no lock state, so the info view is always shown.
                _activeSkillData = GameData.GetTable<DataTable.ActiveSkill>().GetData(eHeroCode, nSkillIdx);
                _skillInfo.SetActive(true);
                _lock.SetActive(false);
                iconName = _activeSkillData._Icon_Resource;
                _strSkillName = _activeSkillData._SkillTitle;
            }
            SetSkillIcon(iconName);
            SetSkillName(_strSkillName);
            SetLevelText(_skillLevel);
        
            // Runs last because it reads _skillLevel and _HeroInfo, which are set above.
            SetSkillUpgradeButton();
        }


        /****************************************************
        * @brief 아이콘 세팅
        *****************************************************/
        private void SetSkillIcon(string spriteName)
        {
            BLUtils.SetHeroSkillIconFromAssetBundle(_skillImg, spriteName);
        }

        /****************************************************
        * @brief 레벨 텍스트 세팅
        *****************************************************/
        private void SetLevelText(int level)
        {
            _skillLv.text = BLUtils.GetLevelString(level);
        }

        /****************************************************
        * @brief 스킬 명 세팅
        *****************************************************/
        private void SetSkillName(string name)
        {
            // The name goes to both labels, so it appears whichever of the locked or unlocked
            // views is visible.
            BLUtils.SetLabelText(_skillName, name);
            BLUtils.SetLabelText(_lockSkillName, name);
        }

        /****************************************************
        * @brief 스킬 강화 비용 세팅
        *****************************************************/
        private void SetSkillUpgradeCost(int cost)
        {
            _skillCost.text = BLUtils.SetCommaString(cost);
            // The label colour comes from comparing the member's current gold with the cost.
            BLUtils.SetCostColor(_skillCost, QueryData._HeroInfo._MemberInfo.gold, cost);
        }

        /****************************************************
        * @brief 스킬 정보 반환
        *****************************************************/
        public PacketModel.HeroSkill GetSkillData()
        {
            return _HeroSkill;
        }

        public void SetSelected(bool select)
        {
            // Turning _selectEff2 off and on again restarts anything on it that starts when
            // enabled, so each new selection replays the effect.
            _selected.SetActive(select);

            if (select)
            {
                _selectEff.ResetToBeginning();
                _selectEff.PlayForward();
                _selectEff2.SetActive(false);
                _selectEff2.SetActive(true);
            }
            else
            {
                _selectEff2.SetActive(false);
            }
        }

        public DataForm.PassiveSkill GetPassiveSkillData()
        {
            return _passiveSkillData;
        }

        public DataForm.ActiveSkill GetActiveSkillData()
        {
            return _activeSkillData;
        }

        /// <summary>
        /// Counts how many levels in a row the player can afford, starting at the current skill
        /// level and stopping below hero level. It then sets the count label, cost label and
        /// upgrade toggle from that result.
        /// </summary>
        public void SetSkillUpgradeButton()
        {
            _maxSkillUpgradeCount = 0;

            int startCheckLv = _skillLevel;
            // Local copies recomputed from _HeroSkill, not read from the fields.
            byte _skillSlot = _HeroSkill.skill_slot;
            bool _isPassiveSkill = BLUtils.IsPassiveSkill(_HeroSkill);
            int totalCost = 0;
            _upgradeEnable = eCheckStatus.max;

            // Each step checks level i against the cumulative cost of this level plus all earlier
            // ones, and stops at the first failure. Example: skill level 3 with hero level 6
            // checks levels 3, 4 and 5. If 3 and 4 pass and 5 fails, the max count is 2 and
            // totalCost is cost(3) + cost(4).
            for (int i = startCheckLv; i < _HeroInfo._heroInfo.hero_level; ++i)
            {
                int skillLevelUpCost = GameData.GetTable<DataTable.SkillUpCost>().GetData(i, _skillSlot, _isPassiveSkill);
                _upgradeEnable = UIContentChecker.CheckSkillLevelUpStatus(i, _HeroInfo._heroInfo, skillLevelUpCost + totalCost);

                if (_upgradeEnable == eCheckStatus.enable)
                {
                    _maxSkillUpgradeCount++;

                    totalCost += skillLevelUpCost;
                }
                else
                {
                    break;
                }
            }

            // When nothing is affordable, the cost falls back to the single next level's cost and
            // the count shown becomes 1.
            totalCost = totalCost != 0 ? totalCost : GameData.GetTable<DataTable.SkillUpCost>().GetData(_skillLevel, _skillSlot, _isPassiveSkill);
            bool skillUpgradeBtnVisible = _maxSkillUpgradeCount == 0;
            _curSkillUpgradeCount = _maxSkillUpgradeCount != 0 ? _maxSkillUpgradeCount : 1;
            _skillUpgradeCount.text = _curSkillUpgradeCount.ToString();
            SetSkillUpgradeCost(totalCost);

            _btnSkillUp.Setup(true);
            _btnSkillDn.Setup(true);

            // Enabled only when at least one level is affordable.
            _btnToogle.Setup(skillUpgradeBtnVisible == false && _maxSkillUpgradeCount >= 1);
        }

        /// <summary>
        /// Same cumulative check as SetSkillUpgradeButton, but for an exact count. Returns the
        /// first status that is not enable, or enable if every level passes. Reads the _skillSlot
        /// and _isPassiveSkill fields set in SetUI.
        /// </summary>
        private eCheckStatus CheckSkillMultiLevelUpStatus(int startCheckLv, int upgradeCount)
        {
            int totalCost = 0;
            for (int i = startCheckLv; i < startCheckLv + upgradeCount; i++)
            {
                int skillLevelUpCost = GameData.GetTable<DataTable.SkillUpCost>().GetData(i, _skillSlot, _isPassiveSkill);
                eCheckStatus status = UIContentChecker.CheckSkillLevelUpStatus(i, _HeroInfo._heroInfo, skillLevelUpCost + totalCost);

                if (status != eCheckStatus.enable)
                {
                    return status;
                }
                totalCost += skillLevelUpCost;
            }
            return eCheckStatus.enable;
        }

        public void BtnPlusPress()
        {
            isPress = true;

            if (_onPlusBtnClick != null)
            {
                // The listener hears of the press, with false, before the count changes.
                _onPlusBtnClick(this, false);
            }

            // The first step runs at once; PlusInvoke then repeats itself while the button is
            // held.
            PlusInvoke();
        }

        public void BtnPlusRelease()
        {
            isPress = false;
            // Cancels the pending repeat so no further step fires after release. BtnCheck then
            // refreshes the cost for the final count.
            CancelInvoke("PlusInvoke");
            BtnCheck();
        }

        public void BtnMinusPress()
        {
            isPress = true;

            if (_onPlusBtnClick != null)
            {
                _onPlusBtnClick(this, false);
            }

            MinusInvoke();
        }

        public void BtnMinusRelease()
        {
            isPress = false;
            CancelInvoke("MinusInvoke");
            BtnCheck();
        }

        private void PlusInvoke()
        {
            // Warns once the chosen count already reaches hero level, but still runs the capped
            // step below.
            if (_skillLevel + _curSkillUpgradeCount >= _HeroInfo._heroInfo.hero_level)
            {
                CreatePopNotice.TeamLevelOver();
            }

            // Grows by one only while skill level plus the new count stays within hero level.
            // Example: level 3, count 2, hero level 6 gives 3+2+1 = 6, so the count becomes 3. The
            // next step would give 7, so the count stays 3.
            _curSkillUpgradeCount = (_skillLevel + _curSkillUpgradeCount) + 1 <= _HeroInfo._heroInfo.hero_level ? _curSkillUpgradeCount + 1 : _curSkillUpgradeCount;
            _skillUpgradeCount.text = _curSkillUpgradeCount.ToString();

            if (isPress == true)
            {
                // Repeats every 0.2 seconds while held; the release handler cancels it by name.
                Invoke("PlusInvoke", 0.2f);
            }
        }

        private void MinusInvoke()
        {
            // Decrements but never goes below 1; a count of 1 stays 1.
            _curSkillUpgradeCount = _curSkillUpgradeCount - 1 >= 1 ? _curSkillUpgradeCount - 1 : 1;

            if (_curSkillUpgradeCount < 1)
            {
                _curSkillUpgradeCount = 1;
            }

            _skillUpgradeCount.text = _curSkillUpgradeCount.ToString();

            if (isPress == true)
            {
                Invoke("MinusInvoke", 0.2f);
            }
        }

        public void Btn_ClickSkillLevelUp()
        {
            
        }

        public void Btn_ClickSkillLevelDn()
        {
        }

        /// <summary>
        /// Recomputes the total cost of the chosen count and enables the toggle only if the status
        /// from CalUpgradeCount is enable.
        /// </summary>
        private void BtnCheck()
        {
            eCheckStatus status = eCheckStatus.max;

            int pay = CalUpgradeCount(ref status);

            _skillUpgradeCount.text = _curSkillUpgradeCount.ToString();
            SetSkillUpgradeCost(pay);

            _btnSkillUp.Setup(true);
            _btnSkillDn.Setup(true);
            _btnToogle.Setup(status == eCheckStatus.enable);
        }

        /// <summary>
        /// Sums the costs of _curSkillUpgradeCount levels from the current skill level, checking
        /// each against the running total. status receives only the last check's result, or max
        /// when the count is 0. Example: level 2 with count 3 sums cost(2) + cost(3) + cost(4).
        /// </summary>
        private int CalUpgradeCount(ref eCheckStatus status)
        {
            int startCheckLv = _skillLevel;
            byte _skillSlot = _HeroSkill.skill_slot;
            bool _isPassiveSkill = BLUtils.IsPassiveSkill(_HeroSkill);

            int totalCost = 0;
            eCheckStatus temp = eCheckStatus.max;

            for (int i = startCheckLv; i < startCheckLv + _curSkillUpgradeCount; ++i)
            {
                int skillLevelUpCost = GameData.GetTable<DataTable.SkillUpCost>().GetData(i, _skillSlot, _isPassiveSkill);
                temp = UIContentChecker.CheckSkillLevelUpStatus(i, _HeroInfo._heroInfo, skillLevelUpCost + totalCost);
                totalCost += skillLevelUpCost;
            }
            status = temp;
            return totalCost;
        }

        public void Btn_ClickSkillUpgrade()
        {
            // A count of 0 is treated as 1.
            int upgradeCount = _curSkillUpgradeCount != 0 ? _curSkillUpgradeCount : _curSkillUpgradeCount + 1;

            // Validates every chosen level before any popup appears. A failure shows the matching
            // notice and stops here.
            eCheckStatus status = CheckSkillMultiLevelUpStatus(_skillLevel, upgradeCount);

            if (status != eCheckStatus.enable)
            {
                ShowNoti(status);
                return;
            }

            int pay = CalUpgradeCount(ref status);

            GameObject root = UIPopup.Instance.GetPopLayerObject(UIPopup.ePopLayer.Layer_1);
            GameObject popObject = BLUtils.CreateGameObjectWithParent(root, ConstValues.PopsNames._skillUpgradeConfirm);
            UIPopSkillUpgradeConfirm popComp = popObject.GetComponent<UIPopSkillUpgradeConfirm>();
            popComp.Create();
            // The popup shows the current level, the target level and the summed cost. Its confirm
            // callback sends the request.
            popComp.Setup(_strSkillName, _skillLevel, _skillLevel + _curSkillUpgradeCount, pay,
                () =>
                {
                    // The count sent is read when the confirm callback runs.
                    Network.ServerControl._RealServer.HeroSkillLevelUpMulti(_HeroSkill.hero_no, _HeroSkill.skill_index
                        , _curSkillUpgradeCount, (string result) =>
                        {
                            // Switching the effect off then on restarts it for each successful
                            // upgrade.
                            _upgradeEff.SetActive(false);
                            _upgradeEff.SetActive(true);

                            _upgradeEff2.SetActive(true);

                            PlayLevelUpTween();
                            popComp.BtnPopUpBack();

                            // The listener receives true. The quest check runs only when a
                            // listener is registered.
                            if (_onPlusBtnClick != null)
                            {
                                _onPlusBtnClick(this, true);

                                QuestProcessMgr.Check_HeroUpgrade_Complete(1, 308);
                            }
                        });
                });
        }
        /// <summary>
        /// Maps maxSkillLv, lessSkillPoint and lessGold to their notices; any other status shows
        /// nothing.
        /// </summary>
        private void ShowNoti(eCheckStatus status)
        {
            if(status == eCheckStatus.maxSkillLv)
            {
                CreatePopNotice.TeamLevelOver();
            }
            else if (status == eCheckStatus.lessSkillPoint)
            {
                CreatePopNotice.LessSkillPoint();
            }
            else if (status == eCheckStatus.lessGold)
            {
                CreatePopNotice.LessGold();
            }
        }

        /****************************************************
        * @brief 오브젝트에 이벤트 등록
        *****************************************************/
        public void RegBtn(Action<UISkillListObject, bool> func)
        {
            // Only the first delegate is kept; later calls are ignored while one is set.
            if (_onPlusBtnClick == null)
            {
                _onPlusBtnClick += func;
            }
        }

        /****************************************************
        * @brief 업데이트 UI
        *****************************************************/
        public void UpdateUI()
        {
            // Rebuilds the whole row from the current _HeroSkill and a fresh hero lookup.
            SetUI();
        }

        /****************************************************
        * @brief 레벨업 트윈 플레이!
        *****************************************************/
        public void PlayLevelUpTween()
        {
            // _tween is filled in Awake, so this relies on Awake having run.
            foreach (var iterTween in _tween)
            {
                iterTween.ResetToBeginning();
                iterTween.PlayForward();
            }
        }
    }
}
