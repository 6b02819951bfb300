/*
 * Drives one unit's slot on a PvP scoreboard. A Setup overload binds a Unit and resets the slot's
 * kill badges, team colours, kill and death labels and death mask. It then fills the face icon, HP
 * slider and level from the unit and the stats table. Outside callers later update HP, level,
 * kills, deaths, kill-event badges and leave state. SetDeath with a respawn time starts a
 * once-per-second countdown that revives the slot on its own. IsFind matches slots to units by
 * entity ID, and a separate UID can be stored for lookups.
 */
using UnityEngine;
namespace UIDataModel {
    public class UIUnitPvpMoba : MonoBehaviour
    {
        public UISprite _sprCharactorIcon;
        public GameObject[] _teamColor;
        public UISprite _sprPromotion;
        public UILabel _labelLevel;
        public UISlider _hp_slider;
        public GameObject _killInfo;
        public GameObject[] _teamHpGage;
        public GameObject _deathMask;
        public UILabel _labelKill;
        public UILabel _labelDeath;
        public UILabel _labelRebornCounter;
        public GameObject _revenge;
        public GameObject _consecutiveKill;
        public UILabel _consecutiKillCount;
        public UILabel _nickName;
        public UISprite _currentPlayer;
        public GameObject _gameLeave;

        /// <summary>
        /// Stays null until a Setup overload runs; until then IsFind returns false, and SetLevelUp
        /// reads it without a null check.
        /// </summary>
        private Unit _unit = null;
        /// <summary>
        /// Local death tally that AddDeathCount increments and SetDeathCount overwrites.
        /// </summary>
        private int _deathCount = 0;
        /// <summary>
        /// Seconds left in the respawn countdown; SetDeath(int) replaces the default and
        /// UpdateRespawnTime decrements it.
        /// </summary>
        private int _rebornTimeMax = 10;
        private ushort _uid = 0;

        public void Setup(Unit unit, Share.Standard.NGame.NLogic.NGroup.E_Team.Enum teamColor = Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.None)
        {
            SetupBase(unit);
            SetTeamColor(teamColor);
            SetTeamColorGage(teamColor);
        }

        /// <summary>
        /// eTeamType_One maps to the Blue marker and gauge 0, and every other value maps to Red and
        /// gauge 1.
        /// </summary>
        public void Setup(Unit unit, eTeamType type)
        {
            SetupBase(unit);
            SetTeamColor(type == eTeamType.eTeamType_One ? Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Blue : Share.Standard.NGame.NLogic.NGroup.E_Team.Enum.Red);
            SetTeamColorGage(type);
        }

        public void SetUID(ushort uid)
        {
            _uid = uid;
        }

        /// <summary>
        /// Order matters: badges, colours, visibility, score labels and the death mask are reset
        /// before the new unit's data is applied, so a reused slot keeps nothing visible from its
        /// previous unit.
        /// </summary>
        private void SetupBase(Unit unit)
        {
            DataForm.BaseStats data = GameData.GetTable<DataTable.Stats>().GetData(unit._UnitName);

            _unit = unit;

            ResetKillInfo();
            ClearColor();
            Show();
            Init();
            SetLive();

            SetFaceIcon(data.Hero_FaceIcon_Res);
            // The slider fraction comes from BLUtils.CalcSlideValue over current and max HP.
            SetHp(BLUtils.CalcSlideValue(_unit._HPCurrent, _unit._HPMax));
            SetLevel(_unit._UnitLevel);
        }

        /// <summary>
        /// Clears both badges first, so at most one shows. Kill events other than ContinuousKill
        /// and Revenge leave both badges hidden, and killCount is read only for ContinuousKill.
        /// </summary>
        public void SetKilTypeInfo(Share.Standard.NGame.NLogic.NBattleInfo.E_KillEvent.Enum killEvent, int killCount = 0)
        {
            ResetKillInfo();

            switch (killEvent)
            {
                case Share.Standard.NGame.NLogic.NBattleInfo.E_KillEvent.Enum.ContinuousKill:
                    SetConsecutiKill(killCount);
                    break;
                case Share.Standard.NGame.NLogic.NBattleInfo.E_KillEvent.Enum.Revenge:
                    SetRevenge();
                    break;
            }
        }


        private void SetRevenge()
        {
            _revenge.SetActive(true);          
        }

        private void SetConsecutiKill(int killCount)
        {
            _consecutiveKill.SetActive(true);
            _consecutiKillCount.text = killCount.ToString();
        }

        public void ResetKillInfo()
        {
            _revenge.SetActive(false);
            _consecutiveKill.SetActive(false);
        }

        public void SetActivePlayer(bool isActive)
        {
            _currentPlayer.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// Hides the whole kill and death panel; a slot without that panel is skipped.
        /// </summary>
        public void NoUseKillDeath()
        {
            if (_killInfo != null)
            {
                _killInfo.SetActive(false);
            }
        }

        public Unit GetUnit()
        {
            return _unit;
        }

        public ushort GetUID()
        {
            return _uid;
        }

        /// <summary>
        /// Resets only the kill and death labels to "0", skipping any label that is not assigned.
        /// </summary>
        private void Init()
        {
            if (_labelDeath != null)
            {
                _labelDeath.text = "0";
            }

            if (_labelKill != null)
            {
                _labelKill.text = "0";
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public bool IsFind(Unit unit)
        {
            return IsFind(unit._EntityID);
        }

        /// <summary>
        /// Returns false when no unit has been bound yet.
        /// </summary>
        public bool IsFind(int id)
        {
            return _unit != null && _unit._EntityID == id;
        }

        public void SetLive()
        {
            _labelRebornCounter.text = string.Empty;
            _deathMask.SetActive(false);
        }

        public void SetDeath()
        {
            _deathMask.SetActive(true);
            SetHp(0.0f);
        }

        /// <summary>
        /// UpdateRespawnTime runs at once and then every second; unlike the parameterless overload,
        /// this one leaves the HP slider unchanged.
        /// </summary>
        public void SetDeath(int respawnTime)
        {
            _rebornTimeMax = respawnTime;
            _deathMask.SetActive(true);
            InvokeRepeating("UpdateRespawnTime", 0.0f, 1.0f);

        }

        public void SetupInGameLeave()
        {
            SetHp(0.0f);
            _gameLeave.SetActive(true);
        }

        /// <summary>
        /// Leave state is read back from the marker's active flag, which SetupInGameLeave turns on.
        /// </summary>
        public bool IsGameLeave()
        {
            return _gameLeave.activeSelf;
        }

        /// <summary>
        /// Writes the current value, then counts down. With a respawn time of 3 the label reads 3,
        /// 2 and 1. On the fourth tick it writes 0, the value drops to -1, and SetLive clears the
        /// label and hides the mask in the same call, so 0 is never seen. CancelInvoke stops every
        /// pending invoke on this component.
        /// </summary>
        private void UpdateRespawnTime()
        {
            _labelRebornCounter.text = string.Format("{0}", _rebornTimeMax);
            _rebornTimeMax--;

            if (_rebornTimeMax < 0)
            {
                SetLive();
                CancelInvoke();
            }
        }

        public void SetKill(int killCount)
        {
            _labelKill.text = string.Format("{0}", killCount);
        }

        public void AddDeathCount()
        {
            _deathCount++;
            _labelDeath.text = string.Format("{0}", _deathCount);
        }

        public void SetDeathCount(int deathCount)
        {
            _deathCount = deathCount;
            _labelDeath.text = string.Format("{0}", _deathCount);
        }

        public void SetHp(float sliderValue)
        {
            _hp_slider.value = sliderValue;
        }

        /// <summary>
        /// Refreshes the level label and HP slider from the bound unit's current values.
        /// </summary>
        public void SetLevelUp()
        {
            SetLevel(_unit._UnitLevel);
            SetHp(BLUtils.CalcSlideValue(_unit._HPCurrent, _unit._HPMax));
        }

        private void SetPromotion(ePromotion promotion)
        {
            BLUtils.SetHeroPromotionFromAssetBundle(_sprPromotion, promotion);
        }

        private void SetTeamColor(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum team)
        {
            // The enum value is used directly as an index into _teamColor, so the array order must
            // follow the enum.
            _teamColor[(int)team].SetActive(true);
        }

        /// <summary>
        /// Uses the enum value as the gauge index.
        /// </summary>
        private void SetTeamColorGage(Share.Standard.NGame.NLogic.NGroup.E_Team.Enum team)
        {
            SetTeamColor((int)team);
        }

        private void SetTeamColorGage(eTeamType teamType)
        {
            switch (teamType)
            {
                case eTeamType.eTeamType_One:
                    SetTeamColor(0);
                    break;
                default:                
                    SetTeamColor(1);
                    break;
            }         
        }

        /// <summary>
        /// Also points the slider's foreground at that gauge sprite, so the HP bar fills in the
        /// team's gauge colour.
        /// </summary>
        private void SetTeamColor(int index)
        {
            _teamHpGage[index].SetActive(true);
            _hp_slider.foregroundWidget = _teamHpGage[index].GetComponent<UISprite>();
        }

        /// <summary>
        /// Deactivates every team marker and gauge, so only the ones turned on afterwards remain
        /// visible.
        /// </summary>
        private void ClearColor()
        {
            foreach (var c in _teamColor)
            {
                c.SetActive(false);
            }

            foreach (var c in _teamHpGage)
            {
                c.SetActive(false);
            }
        }

        private void SetFaceIcon(string resName)
        {
            BLUtils.SetBattleHeroIcon(_sprCharactorIcon, resName);
        }

        private void SetLevel(int level)
        {
            _labelLevel.text = BLUtils.GetLevelString(level);
        }
    }
}
