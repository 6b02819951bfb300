/*
 * Shows one tower stage card: its difficulty, tries left, recommended and team battle power, the
 * three saved heroes, and which of the clear, locked, try or cooldown views is visible. SetInfo is
 * the only setup path and runs again on each refresh; it stores the table row, server record and
 * click callback that the other methods read. A repeating once-per-second invoke counts the
 * cooldown down and switches to the open view at zero. Btn_ClickTry hands the card to the owner's
 * callback, while Btn_GameStart checks tries, cooldown and the saved heroes before loading the
 * battle scene.
 */
using DataTable;
using Model;
using System.Collections.Generic;
using QueryForm;
using PacketModel;
using static Unit;
using UnityEngine;

namespace UIDataModel
{
    public class UITowerOfMarchSelectObject : UIGridBaseItem
    {
        public UILabel difficulty_label;
        public UILabel difficulty_ValueLabel;
        public UILabel clearCount_label;
        public UILabel needPower_label;
        public UILabel myPower_label;
        public GameObject infoObj;
        public GameObject clear;
        public GameObject notOpen;
        public GameObject try_btn;
        public GameObject try_btn_coolTime;
        public UnitIconModelBase[] hero;
        public GameObject[] deco;
        public GameObject[] cover;
        public GameObject[] faceOffset;
        public UILabel _lockLabel;
        public UILabel _tryCoolTime;

        /// <summary>
        /// Public so the stage popup can read the row back from the clicked card.
        /// </summary>
        public Model.Daily_Base _tableData;
        private System.Action<GameObject> _onBtnClick;
        private AdvanceTowerList _packetInfo;
        private int coolTime;
        /// <summary>
        /// Number of hero slots on the card; hero, deco, cover and faceOffset need at least this
        /// many entries.
        /// </summary>
        private const int _heroCountMax = 3;
        private int _dailyDungeonMaxCount;
        private List<eUnitName> _loadedUserDataList = new List<eUnitName>();
        private string _difficultyLabelText;

        public void SetInfo(Model.Daily_Base tableData, AdvanceTowerList packetInfo, System.Action<GameObject> btnClick)
        {
            _onBtnClick = btnClick;
            _tableData = tableData;
            _packetInfo = packetInfo;
            // Maximum tries from the shared dungeon data; subtracting token_count gives the tries
            // left.
            _dailyDungeonMaxCount = QueryData._DailyDungeon.MaxCount(_tableData, false);
            
            // Read even when the cooldown is over, so any countdown starts from the server value.
            coolTime = QueryData._DailyDungeon.GetCoolTimeToSec(packetInfo.dungeon_type);
            if (isStageOpen())
            {
                SetHeroInfos(packetInfo);
                if (QueryData._DailyDungeon.isCoolTimeEnd(packetInfo.dungeon_type))
                {
                    SetOpen();
                }
                else
                {
                    // A cleared stage keeps the timer running but skips the cooldown view;
                    // SetisClear below replaces the view anyway.
                    if (!IsCleared()) SetCoolTime();
                    CancelInvoke("UpdateCoolTime");
                    InvokeRepeating("UpdateCoolTime", 0.0f, 1.0f);
                }
                // Runs after the branches above, so a cleared stage always ends on the clear view.
                SetisClear(IsCleared());
            }
            else
            {
                SetNotOpen();
            }

            // The labels are filled in every case, including a locked stage.
            SetDifficulty(DataString.GetUIString(tableData.Daily_Difficulty_String_KeyValue));
            SetClearCount(packetInfo.token_count);
            SetNeedPower(tableData.Recommend_BattlePoint);            
        }

        private bool IsCleared()
        {
            // Example: max 3 and token_count 3 give 0, so the stage counts as cleared; any other
            // gap, including a negative one, does not.
            return _dailyDungeonMaxCount - _packetInfo.token_count == 0;
        }

        public bool isStageOpen()
        {
            return _tableData.Daily_Open_TeamLv <= QueryData._HeroInfo._MemberInfo.level;
        }

        private void SetDifficulty(string name)
        {
            difficulty_ValueLabel.text = name;
            // Keeps the text up to the first ']' and appends the label's own text. Setup is called
            // again on each refresh, so the label's original text is kept and reused every time.
            string[] diff = name.Split(']');
            if (_difficultyLabelText == null) _difficultyLabelText = difficulty_label.text;
            // If name has no ']', diff[0] is the whole name and a ']' is still inserted before the
            // saved text.
            difficulty_label.text = string.Format("{0}]{1}", diff[0], _difficultyLabelText);
        }
        private void SetClearCount(int currentCnt)
        {
            // Example: max 3 and currentCnt 1 show "2 / 3".
            int maxCount = QueryData._DailyDungeon.MaxCount(_tableData, false);
            clearCount_label.text =
                DataString.GetUIString("Daily_Tower_Clear",
                    "<>value<>",
                    string.Format("{0} / {1}", maxCount - currentCnt, maxCount));
        }

        private void SetNeedPower(int needPower)
        {
            needPower_label.text = 
                DataString.GetUIString("Daily_Tower_Recommend_gearcost", 
                    "<>value<>", 
                    string.Format("{0}", BLUtils.SetCommaString(needPower)));
        }

        private void SetMyPower(int needPower, int myPower)
        {
            myPower_label.text = BLUtils.SetCommaString(myPower);
        }

        private void SetLockLabel(int teamLv)
        {
            _lockLabel.text = DataString.GetUIString("Daily_Tower_Hero_TeamLevel_Entry_error",
                    "<>value1<>",
                    teamLv.ToString());
        }
        //용병 3명
        private void SetHeroInfos(AdvanceTowerList packetInfo)
        {
            // The team list comes from the shared dungeon data for this stage; the summed battle
            // power of the found heroes is shown as the player's power.
            _loadedUserDataList = QueryData._DailyDungeon.GetTowerUnitList(packetInfo, _tableData.Daily_Idx, _tableData);

            int calcWarPoint = 0;
            // Fast path when all three entries are set; otherwise slots past the end of the list
            // are drawn empty, and only the heroes that are found add power.
            if(_loadedUserDataList.Count == 3 &&
                _loadedUserDataList[0] != 0 &&
                _loadedUserDataList[1] != 0 &&
                _loadedUserDataList[2] != 0)
            {
                calcWarPoint += SetHeroInfo(0, _loadedUserDataList[0]);
                calcWarPoint += SetHeroInfo(1, _loadedUserDataList[1]);
                calcWarPoint += SetHeroInfo(2, _loadedUserDataList[2]);
            }
            else
            {
                for (int idx = 0; idx < _heroCountMax; idx++)
                {
                    if (idx >= _loadedUserDataList.Count)
                    {
                        // null can only match the HeroInfoData overload, so the slot is drawn
                        // empty and adds 0.
                        SetHeroInfo(idx, null);
                        continue;
                    }

                    calcWarPoint += SetHeroInfo(idx, _loadedUserDataList[idx]);
                }
            }

            SetMyPower(_tableData.Recommend_BattlePoint, calcWarPoint);
        }

        private int SetHeroInfo(int index, eUnitName unitName)
        {
          // A unit not found in the hero list gives null data, which means an empty slot worth 0.
          HeroInfoData data = QueryData._HeroInfo.FindHeroInfoUnitName((int)unitName);
          return SetHeroInfo(index, data);
        }

        private int SetHeroInfo(int index, HeroInfoData heroInfoData)
        {
            int warPoint = 0;
            // The slot is always shown; deco marks an empty slot, while cover and faceOffset frame
            // a filled one.
            hero[index].gameObject.SetActive(true);
            if (heroInfoData == null)
            {
                deco[index].gameObject.SetActive(true);
                cover[index].gameObject.SetActive(false);
                faceOffset[index].gameObject.SetActive(false);
                return warPoint;
            }

            deco[index].gameObject.SetActive(false);
            cover[index].gameObject.SetActive(true);
            faceOffset[index].gameObject.SetActive(true);

            // Unit, promotion, star and level come from the hero's own record, not from the saved
            // list.
            eUnitName unitName = (eUnitName)heroInfoData._heroInfo.hero_seq;
            int level = heroInfoData._heroInfo.hero_level;
            int star = heroInfoData._heroInfo.hero_star;
            ePromotion promotion = (ePromotion)heroInfoData._heroInfo.hero_grade;
            hero[index].Setup(unitName, promotion, star, level.ToString(), true, true);
            hero[index].SetHeroFaceAni(unitName, true);

            //전투력 계산
            warPoint = BLUtils.CalcWarPoint(heroInfoData);
            return warPoint;
        }

        private void SetisClear(bool isClear)
        {
            // Only switches to the clear view; false leaves whatever view was set before.
            if (!isClear) return;

            infoObj.SetActive(true);
            clear.SetActive(true);
            notOpen.SetActive(false);
            try_btn.SetActive(false);
            try_btn_coolTime.SetActive(false);
        }

        private void SetNotOpen()
        {
            clear.SetActive(false);
            infoObj.SetActive(false);
            notOpen.SetActive(true);
            try_btn.SetActive(false);
            try_btn_coolTime.SetActive(false);
            SetLockLabel(_tableData.Daily_Open_TeamLv);
        }

        private void SetOpen()
        {
            int tryCount = QueryData._DailyDungeon.MaxCount(_tableData, false);
            // Same test as IsCleared: a cleared stage shows the clear mark and hides the try
            // button.
            bool isCleared = tryCount - _packetInfo.token_count == 0;
            clear.SetActive(isCleared);
            try_btn.SetActive(!isCleared);
            try_btn_coolTime.SetActive(false);
            infoObj.SetActive(true);
            notOpen.SetActive(false);
        }

        private void SetCoolTime()
        {
            infoObj.SetActive(true);
            clear.SetActive(false);
            notOpen.SetActive(false);
            try_btn.SetActive(false);
            try_btn_coolTime.SetActive(true);
        }
        /// <summary>
        /// Called each second by InvokeRepeating. Example: coolTime 61 becomes 60 on the first tick
        /// and shows "01 : 00". At zero it shows "00 : 00", switches to the open view and stops the
        /// timer without checking the cooldown again.
        /// </summary>
        public void UpdateCoolTime()
        {
            coolTime--;
            if(0 >= coolTime)
            {
                coolTime = 0;
                CoolTimeReset();
                SetOpen();
                CancelInvoke("UpdateCoolTime");
            }
            SetCoolTimeLabel();
        }
        private void SetCoolTimeLabel()
        {
            // At zero, the "00 : 00" text set by CoolTimeReset is kept.
            if (coolTime == 0) return;

            string str = string.Format("{0:00} : {1:00}", coolTime /60, coolTime %60);
            _tryCoolTime.text = str;
        }

        private void CoolTimeReset()
        {
            string str = string.Format("{0:00} : {1:00}", 0, 0);
            _tryCoolTime.text = str;
        }
        public void Btn_ClickTry()
        {
            // Blocked when no tries are left or the cooldown is running; the callback is optional.
            if(GameStartPrvCheck())
            {
                if (_onBtnClick != null) _onBtnClick(gameObject);
            }
        }

        public void Btn_GameStart()
        {
            if (GameStartPrvCheck())
            {
                // Each saved unit must still exist in the hero list; the first missing one shows a
                // popup and stops the start.
                if (_loadedUserDataList == null || _loadedUserDataList.Count < 3)
                {
                    BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_player_check_error"));
                    return;
                }

                List<HeroInfoData> battle_heros = new List<HeroInfoData>();
                for (int i = 0; i < _loadedUserDataList.Count; i++)
                {
                    HeroInfoData infoData = QueryData._HeroInfo.FindHeroInfoUnitName((int)_loadedUserDataList[i]);

                    if (infoData == null)
                    {
                        BLUtils.CreateDialoguePopInstance(DataString.GetUIString("PVP_player_check_error"));
                        return;
                    }

                    battle_heros.Add(infoData);
                }

                // The heroes keep their saved order, and the first hero's hero_no is passed as the
                // player number.
                LoadBattleField((eBattleModeType)_tableData.Battle_Mode_Type_Idx, _tableData.Daily_Idx, battle_heros[0]._heroInfo.hero_no, battle_heros);
                // Popups and the back-key stack are cleared after the scene load call.
                UIManager._Instance.ReleasePops();
                UIPopUpStack.AllClearPopUps();                
                SingletonMono<AndroidBackKeyManager>.Instance.ResetBackKey();
            }
        }
        private void LoadBattleField(eBattleModeType mode, int stageIdx, long playerNo, List<HeroInfoData> startPlayerInfoList)
        {
            // Game info is set before the scene load, so it is in place when the battle scene is
            // requested.
            GameData.SetupGameInfo(stageIdx, playerNo, startPlayerInfoList);

            SceneLoader.LoadScene(UIManager._Instance.GetBattleScene(mode));
        }

        private bool GameStartPrvCheck()
        {
            // VIP 도전횟수 추가 코드
            int addPlayCnt = SingletonMono<UIVipManager>.Instance.GetMaxContentBuyCount(eVIPContent.dailyDungeonCount);

            // Tries left are the table maximum plus VIP-bought extras minus tries used. Example:
            // max 2, extras 1 and used 3 give 0, so the start is refused.
            if ((_tableData.Daily_Max_Clear + addPlayCnt) - _packetInfo.token_count <= 0)
            {
                CreatePopNotice.LessTowerMatchPlayToken();
                return false;
            }

            // The cooldown is checked with the table's battle mode index; the popup shows the
            // local countdown as minutes : seconds.
            if (!QueryData._DailyDungeon.isCoolTimeEnd((  _tableData.Battle_Mode_Type_Idx)))
            {
                string str = string.Format("{0:00} : {1:00}", coolTime / 60, coolTime % 60);
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Daily_Dungeon_Cooltime", "<>value<>", str));

                return false;
            }

            return true;
        }
    }
}
