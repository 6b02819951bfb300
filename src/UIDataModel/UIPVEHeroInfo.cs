/*
 * Drives one hero slot of a battle party panel: icon, promotion, level, HP and MP bars, leader HP
 * text, dead overlay and tag cooldown. Setup fills the display, then SetLeader or SetAiPlayer
 * chooses which HP slider _hpSlider points to and plays the matching animation, so every later HP
 * update lands on the visible bar. CanTag and StartCoolTime let the caller decide when this slot
 * may be swapped in and then lock it for a cooldown read from the balance table.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DataForm;

namespace UIDataModel
{
	public class UIPVEHeroInfo : MonoBehaviour 
    {
        public UISprite _heroIcon;
        public UISprite _promotion;
        public UILabel _level;
        public UISlider _hpSlider;
        public UISlider _leaderHpSlider;
        public UILabel _leaderHpLabel;
        public UISlider _allyHpSlider;
        public UISlider _mpSlider;
        public UISprite _heroType;
        public GameObject _statusDead;
        public Unit _unit;
        public Animator _anim;
        public CoolTimeSlider _coolTimeSlider;
        public List<GameObject> _stars = new List<GameObject>();
        public GameObject _leaderInfo;
        public GameObject _allyInfo;
            
        /// <summary>
        /// Per-slot click handler set by RegistButton; OnClick also runs the shared static
        /// _actOnclick, but only when this handler is set.
        /// </summary>
        protected Action _onClick;
        protected bool _leader;
        protected UISlider _slider;
        private eUnitSlotPos _unitSlotPos;

        /// <summary>
        /// Static, so one callback is shared by every instance and subclass.
        /// </summary>
        public static Action _actOnclick;
        
        public void Setup(Unit unit, bool leader, eUnitSlotPos pos)
        {
            _unit = unit;
            _leader = leader;
            _unitSlotPos = pos;

            var tableData = _unit.GetTableBaseStatsData();

            //setPromotion
            SetPromotion(_unit._UnitPromotion);
            //set Level
            SetLevel(_unit._UnitLevel);
            //set HeroIcon
            SetHeroIcon(tableData.Hero_FaceIcon_Res);
            //RefreshHPMP 
            // _hpSlider is still the inspector value here. SetLeader or SetAiPlayer swaps it
            // afterwards, so HP is set once the shown slider is chosen.
            SetupSlider(ref _mpSlider, _unit._MPCurrent, _unit._stat.GetTotalStatValue(eProperty.MaxMp));

            // Runs before SetLeader or SetAiPlayer, so it uses the leader flag passed to Setup.
            SetLeaderHpLabel();
            
            _coolTimeSlider.Init();

            if (leader)
            {
                SetLeader();
            }
            else
            {
                SetAiPlayer();
            }

            SetupSlider(ref _hpSlider, _unit._HPCurrent, _unit._stat.GetTotalStatValue(eProperty.MaxHp));
        }

        public eUnitSlotPos GetSlotPos()
        {
            return _unitSlotPos;
        }

        public void ChangeSlot(eUnitSlotPos pos)
        {
            _unitSlotPos = pos;
        }

        public void SetupStatusDead()
        {
            // Forces the bar to empty regardless of the unit's current HP; revival only hides the
            // overlay, and the bar refills on the next UpdateHpMp.
            SetupSlider(ref _hpSlider, 0, _unit._stat.GetTotalStatValue(eProperty.MaxHp));
            _statusDead.SetActive(true);
        }

        public void SetupStatusRevival()
        {
            _statusDead.SetActive(false);                
        }

        public void RegistButton(Action click)
        {
            _onClick = click;
        }

        public void UpdateHpMp()
        {
            SetupSlider(ref _hpSlider, _unit._HPCurrent, _unit._stat.GetTotalStatValue(eProperty.MaxHp));
            SetupSlider(ref _mpSlider, _unit._MPCurrent, _unit._stat.GetTotalStatValue(eProperty.MaxMp));
            SetLeaderHpLabel();
        }

        private void SetLeaderHpLabel()
        {
            // Only the leader slot shows numeric HP; current HP and max HP, truncated to int, are
            // both formatted with BLUtils.SetCommaString.
            if(_leader)
            _leaderHpLabel.text = string.Format("{0} / {1}", BLUtils.SetCommaString(_unit._HPCurrent),
                                                BLUtils.SetCommaString((int) _unit._stat.GetTotalStatValue(eProperty.MaxHp)));
        }
        
        private void SetupSlot(bool leader)
        {
            _leader = leader;
            PlayAnim();
        }
        
        public void SetLeader()
        {
            _leaderInfo.SetActive(true);
            _allyInfo.SetActive(false);
            // Retargets _hpSlider to the leader bar, so later SetupSlider calls through the field
            // update this bar instead of the ally one.
            _hpSlider = _leaderHpSlider;
            SetupSlot(true);
        }
        
        public void SetAiPlayer()
        {
            _leaderInfo.SetActive(false);
            _allyInfo.SetActive(true);
            _hpSlider = _allyHpSlider;
            SetupSlot(false);
        }

        public virtual void StartCoolTime()
        {
            var totalSec = GameData.GetBalanceTableValueByFloat(Balance.PVE_Hero_Tag_CoolTime);
            // The balance value is the cooldown length in seconds; the leader flag is passed along
            // to the cooldown slider.
            _coolTimeSlider.StartCoolTime(totalSec, _leader);
        }
        
        public void InitCoolTime()
        {
            _coolTimeSlider.Init();
        }

        private bool IsSame(Unit unit)
        {
            return _unit._EntityID == unit._EntityID;
        }
        
        public bool CanTag(Unit unit)
        {
            // Tagging is allowed only when the candidate is a different entity by _EntityID, no
            // cooldown is running on this slot, and this slot's unit is alive.
            var valid = (IsSame(unit) == false && _coolTimeSlider.IsRuning() == false && _unit.IsDead() == false);
            
            return valid;
        }

        public bool IsAi()
        {
            return (_leader == false);
        }
        
        private void SetPromotion(ePromotion promotion)
        {
            BLUtils.NGUISpriteChange(_promotion, BLUtils.GetHeroPromotionSpriteName(promotion));
        }
        
        private void SetHeroIcon(string resName)
        {
            BLUtils.SetBattleHeroIcon(_heroIcon, resName);
        }

        private void SetLevel(int level)
        {
            _level.text = BLUtils.GetLevelString(level);
        }

        private void SetupSlider(ref UISlider slider, float current, float max)
        {
            if (slider == null)
                return;
            
            // Fill is current divided by max, e.g. 750 of 1,000 HP gives 0.75; a null slider is
            // skipped.
            slider.value = current / max;
        }

        /// <summary>
        /// Private but reached by NGUI, which delivers clicks to the GameObject as an OnClick
        /// message.
        /// </summary>
        private void OnClick()
        {
            if (_onClick != null)
            {
                _onClick();
                  
                if(_actOnclick != null)
                    _actOnclick();
            }
        }

        private void PlayAnim()
        {
            // The leader plays onActive and an ally plays onDisActive.
            AnimatorWrapper.Play(_anim, (!_leader) ? GetAllyAnim() : GetLeaderAnim());
        }

        private string GetLeaderAnim()
        {
            return "onActive";
        }

        private string GetAllyAnim()
        {
            return "onDisActive";
        }
	}
}
