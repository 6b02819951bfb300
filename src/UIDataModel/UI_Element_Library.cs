/*
 * Shows one scenario entry of the library popup: its number, title, memo, reward item and the
 * buttons that match its state. SetData stores the row and builds a main or sub scenario list from
 * it. SetUpUI then finds the library popup and draws the reward and buttons. OnClickGet opens a
 * reward popup whose callback calls CompleteLibrary_Element to claim on the server. OnClickPlay
 * closes the popup, stops the music and plays the scenario's script ids. After playback the
 * Scenario scene is unloaded and the library is rebuilt. For a sub scenario that is still
 * complete, progress is saved before the library moves to the sub tab.
 */
namespace UIDataModel
{
    using UnityEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using DataTable;
    using DataForm;
    using System.Linq;
    using PacketModel;

    // 정확한 의미는 라이브러리 엘리먼트이다.
    public class UI_Element_Library : UIGridBaseItem
    {
        #region Member Variable : Components

        /// <summary>
        /// Index 1 is shown for sub scenarios and hidden for main ones.
        /// </summary>
        public UISprite[] _sprNumber;
        public UISprite[] _sprItem;

        public UILabel _lbl_scenario_number;
        public UILabel _lbl_scenario_name;
        public UILabel _lbl_scenario_memo;
        //Cosmetic description character color
        public List<LabelColor> _LabelColors;

        /// <summary>
        /// Colour applied to the required hero names at the front of a sub scenario memo.
        /// </summary>
        public Color _heroNameColor;

        public UILabel _lblItem;
        public UIItemObject _objItem;

        public GameObject _btn_play_off;
        public GameObject _btn_play_on;
        public GameObject _btn_play_get;
        public GameObject _btn_play_replay;
        public GameObject _btn_complete_spr;
        #endregion

        #region Member Variable
        /// <summary>
        /// The grid row passed in. Only its viewIdx is read after setup, for the number label.
        /// </summary>
        DataTable.UI_DATA_LIBRARY _data;
        /// <summary>
        /// Holds either a Scenario_Library_Main_List or a Scenario_Library_Sub_List, chosen by the
        /// row's eScenarioType.
        /// </summary>
        DataForm.Scenario_List _scenarioList;

        /// <summary>
        /// Set on every SetUpUI call. CompleteLibrary_Element and OnClickPlay rely on it being
        /// found.
        /// </summary>
        private UI_Pop_Library _popLibrary;

        public enum eLabelType
        {
            normal,
            clear,
        }

        /// <summary>
        /// Serializable so the colour pairs can be filled in on the component's list.
        /// </summary>
        [Serializable]
        public struct LabelColor
        {
            public eLabelType _colorType;
            public Color _color;
        }
        #endregion
        #region Member Function : Base Command

        public void OnDestroy()
        {
            _lbl_scenario_number = null;
            _lbl_scenario_name = null;
            _lbl_scenario_memo = null;
            _sprItem = null;
            _lblItem = null;
            _btn_play_off = null;
            _btn_play_on = null;
            _btn_play_get = null;
            _btn_play_replay = null;
            _popLibrary = null;
        }

        #endregion

        #region Member Function : Override Command

        public override long SetBaseGridData(object data)
        {
            base.SetBaseGridData(data);
            // A non-UI_DATA_LIBRARY argument becomes null, and SetScenarioList reads from it
            // straight away.
            return SetData(data as DataTable.UI_DATA_LIBRARY);
        }
        #endregion

        #region Member Function : Custom Command

        public long SetData(DataTable.UI_DATA_LIBRARY data)
        {
            _data = data;
            // Must run before SetUpUI, because Init_RewardItem and Init_Button both read
            // _scenarioList.
            SetScenarioList(data);

            SetUpUI();

            return 0;
        }


        public void SetScenarioList(DataTable.UI_DATA_LIBRARY data)
        {
            // For an eScenarioType other than main or sub, _scenarioList keeps whatever it held
            // before.
            if (data.eScenarioType == eScenarioType.main)
            {
                _scenarioList = new DataForm.Scenario_Library_Main_List();
                (_scenarioList as DataForm.Scenario_Library_Main_List).SetData(data.Scenario_Idx);
            }
            else if (data.eScenarioType == eScenarioType.sub)
            {
                _scenarioList = new DataForm.Scenario_Library_Sub_List();
                (_scenarioList as DataForm.Scenario_Library_Sub_List).SetData(data.Scenario_Idx);
            }

        }

        #region :  UI Funtion

        #region ** Initialize

        #region : Basic UI

        void SetUpUI()
        {

            // Looks the popup up on every refresh rather than caching it once.
            _popLibrary = UI_Pop_Library.FindObjectOfType<UI_Pop_Library>();

            Init_RewardItem();
            Init_Button();
        }
        #endregion

        #endregion

        #region ** Data Binding

        //NGUI BUG : 텍스트가 길어지면 텍스트 전체가 사라지는 버그가 있어서 임의 수정 (NGUI 버전이 달라진 2.15.f1 부터)
        public static string Truncate(string value, string cutstring, int maxChars)
        {
            // For example, a 45-character memo with maxChars 30 and ".." becomes its first 30
            // characters followed by "..". Strings of 30 or fewer characters pass through
            // unchanged.
            return value.Length <= maxChars ? value : value.Substring(0, maxChars) + cutstring;
        }

        void Init_Button()
        {
            // All five state objects are hidden first, so only the ones the state switch picks
            // stay visible.
            _btn_play_off.SetActive(false);
            _btn_play_on.SetActive(false);
            _btn_play_get.SetActive(false);
            _btn_play_replay.SetActive(false);
            _btn_complete_spr.SetActive(false);

            if (_scenarioList.scenarioType == eScenarioType.main)
            {
                string title = DataString._BaseString.GetString(eStringTableName.String_Adventure_StageTitle, _scenarioList.Require_Stage);
                if (!string.IsNullOrEmpty(title))
                {
                    _lbl_scenario_name.text = title;
                    _lbl_scenario_name.text.Trim();
                    string[] title2;
                    // The text after the first ']' becomes the displayed name. For example,
                    // "[1-3]Forest" shows "Forest".
                    title2 = _lbl_scenario_name.text.Split(']');
                    _lbl_scenario_name.text = title2[1];
                }
                if (Scenario_List.IsHeroDungeonScenario(_scenarioList.Idx))
                {
                    _lbl_scenario_number.text = DataString.GetUIString("Library_Hero_Title");
                }
                else
                {
                    // The view index is zero-padded to three digits, so 7 shows as "007".
                    _lbl_scenario_number.text = string.Format("{0:D3}", _data.viewIdx);
                }
                _sprNumber[1].gameObject.SetActive(false);

                switch (_scenarioList.state)
                {
                    // For main scenarios the complete state turns on no button, unlike sub
                    // scenarios, where it shows play_on.
                    case eScenarioState.non:
                        _btn_play_off.SetActive(true);
                        break;
                    case eScenarioState.complete:
                        break;
                    case eScenarioState.view:
                        _btn_play_get.SetActive(true);
                        break;
                    case eScenarioState.reward:
                        _btn_play_replay.SetActive(true);
                        _btn_complete_spr.SetActive(true);
                        break;
                }

                // Area and stage numbers come from Scenario_List helpers here. The sub branch
                // instead splits Require_Stage by 100.
                int front = Scenario_List.GetAreaIdx(_scenarioList.Require_Stage);
                int back = Scenario_List.GetStageIdx(_scenarioList.Require_Stage);

                if (_scenarioList.state == eScenarioState.non)
                {
                    // Hero dungeon scenarios take their area and stage numbers from the StageInfo
                    // table row. If that row is missing, the memo is left unchanged.
                    if (Scenario_List.IsHeroDungeonScenario(_scenarioList.Idx))
                    {
                        DataForm.StageInfo info = GameData.GetTable<DataTable.StageInfo>().GetData(_scenarioList.Require_Stage);
                        if (info != null)
                        {
                            string memo = DataString.GetUIString("Library_Hero_Memo", "<>value1<>", info.Area_Front_Idx.ToString(), "<>value2<>", info.Area_Stage_Idx.ToString());
                            SetScenarioMemo(memo, eLabelType.normal);
                        }
                    }
                    else
                    {
                        string memo = DataString.GetUIString("Library_Scenario_Memo", "<>value1<>", front.ToString(), "<>value2<>", back.ToString());
                        SetScenarioMemo(memo, eLabelType.normal);
                    }
                }
                else
                {
                    // Once the scenario is unlocked, the memo shows the stage description cut to
                    // 30 characters plus "..", in the clear colour.
                    string stageMemo = DataString._BaseString.GetString(eStringTableName.String_Adventure_StageDec, _scenarioList.Require_Stage);
                    SetScenarioMemo(Truncate(stageMemo, "..", 30), eLabelType.clear);
                }

            }
            else if (_scenarioList.scenarioType == eScenarioType.sub)
            {
                string stageTitle = DataString._BaseString.GetString(eStringTableName.String_Adventure_StageTitle, (_scenarioList
                    as DataForm.Scenario_Library_Sub_List).Sub_Scenario);
                if (!string.IsNullOrEmpty(stageTitle))
                {
                    _lbl_scenario_name.text = stageTitle;
                    _lbl_scenario_number.text = string.Format("{0:D3}", _data.viewIdx);
                }

                // Sub scenarios show the second number sprite, which main scenarios hide.
                _sprNumber[1].gameObject.SetActive(true);

                switch (_scenarioList.state)
                {
                    case eScenarioState.non:
                        _btn_play_off.SetActive(true);
                        break;
                    case eScenarioState.complete:
                        _btn_play_on.SetActive(true);
                        break;
                    case eScenarioState.view:
                        _btn_play_get.SetActive(true);
                        break;
                    case eScenarioState.reward:
                        _btn_play_replay.SetActive(true);
                        _btn_complete_spr.SetActive(true);
                        break;
                }
                // Each required hero slot above 0 adds its name, with ", " written before the
                // names of slots 2 and 3.
                string heroName = string.Empty;
                if ((_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_1 > 0)
                {
                    heroName += DataString._BaseString.GetString(eStringTableName.String_Hero_Name,
                                (_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_1);
                }
                if ((_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_2 > 0)
                {
                    heroName += ", ";
                    heroName += DataString._BaseString.GetString(eStringTableName.String_Hero_Name,
                                (_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_2);
                }
                if ((_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_3 > 0)
                {
                    heroName += ", ";
                    heroName += DataString._BaseString.GetString(eStringTableName.String_Hero_Name,
                                (_scenarioList as DataForm.Scenario_Library_Sub_List).Require_Hero_3);
                }

                // Require_Stage is read as area times 100 plus stage. For example, 1203 gives area
                // 12 and stage 3.
                int front = _scenarioList.Require_Stage / 100;
                int back = _scenarioList.Require_Stage % 100;




                string memo = DataString.GetUIString("Library_Scenario_Memo", "<>value1<>", front.ToString(), "<>value2<>", back.ToString());

                // Without hero names the memo is plain. Otherwise the names are put first, wrapped
                // in the _heroNameColor hex prefix and [-], so only the names take that colour.
                if (string.Empty == heroName)
                {
                    _lbl_scenario_memo.text = memo;
                    SetScenarioMemo(memo, eLabelType.normal);
                }
                else
                {
                    //char color
                    string ColorHex = BLUtils.ColorToHex(_heroNameColor);
                    SetScenarioMemo(string.Format(ColorHex + "{0}[-] {1}", heroName, memo), eLabelType.normal);
                }

            }
        }


        void SetScenarioMemo(string memo, eLabelType type)
        {
            _lbl_scenario_memo.text = memo;
            // List.Find returns a default LabelColor when no entry has this type, and its colour
            // is all zeros.
            _lbl_scenario_memo.color = _LabelColors.Find(o => o._colorType == type)._color;
        }

        void Init_RewardItem()
        {
            // When no item header exists for the reward index, the reward label and icon are left
            // as they were.
            DataForm.ItemHeader query = DataForm.ItemHeader.GetItemHeader(_scenarioList.Reward_Item_Idx);

            if (query != null)
            {
                _lblItem.text = _scenarioList.Reward_Item_Cnt.ToString();
                _objItem.gameObject.SetActive(true);
                _objItem.SetCommonStyle(query._item_Idx, _scenarioList.Reward_Item_Cnt);
                _objItem.SetUseToolTip();
            }


        }

        #endregion


        #region ** Reward
        /// <summary>
        /// Runs as the reward popup's callback. After the server reply it refreshes the library
        /// popup and its grid for the current tab, then the top menu.
        /// </summary>
        public void CompleteLibrary_Element()
        {
            Network.ServerControl._RealServer.ScenarioReward(_scenarioList.Idx, (result) =>
                {
                    _popLibrary.UpdateUI();
                    _popLibrary.UpdateGrid(_popLibrary.ETabType);
                    UIManager._Instance.UpdateTopMenu();
                });
        }


        #endregion

        public void OnClickGet()
        {

            // The claim itself is made in CompleteLibrary_Element, once the popup calls back.
            UIPopRewardGet rewardPop = UIManager._Instance.CreateRewardPop(eRewardType.Item, eRewardTitle.congratulations, CompleteLibrary_Element);

            rewardPop._RewardModel.SetRewardComment(DataString.GetUIString("Library_Complete_Get"));
            rewardPop._RewardModel.SetBtnLabel(DataString.GetUIString("common_pop_button_ok_button"));
            List<int> rewardItemIdx = new List<int>();
            List<int> rewardItemCount = new List<int>();

            rewardItemIdx.Add(_scenarioList.Reward_Item_Idx);
            rewardItemCount.Add(_scenarioList.Reward_Item_Cnt);

            rewardPop._RewardModel.SetItem(rewardItemIdx.ToArray(), rewardItemCount.ToArray());

        }
        #region ** Basic Event - Button, Drag

        /// <summary>
        /// Both branches reload their scenario from its own table by Idx and return without doing
        /// anything if the row is missing.
        /// </summary>
        public void OnClickPlay()
        {
            try
            {
                if (_scenarioList.scenarioType == eScenarioType.main)
                {
                    DataForm.Scenario_Library_Main_List mainScenario = GameData.GetTable<DataTable.Scenario_Library_Main_List>().GetData(_scenarioList.Idx);
                    Queue<int> scenarioQueue = new Queue<int>();
                    if (mainScenario == null) return;
                    // Begin, game and end script ids are queued in that order, and any id of 0 is
                    // skipped.
                    if (mainScenario.Begin_Scenario != 0) scenarioQueue.Enqueue(mainScenario.Begin_Scenario);
                    if (mainScenario.Game_Scenario != 0) scenarioQueue.Enqueue(mainScenario.Game_Scenario);
                    if (mainScenario.End_Scenario != 0) scenarioQueue.Enqueue(mainScenario.End_Scenario);


                    // The popup is closed and the music stopped before playback starts. The battle
                    // manager flag is set before StartScenario is called.
                    _popLibrary.BtnPopUpBack();

                    SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
                    SingletonScene<BattleManager>.Instance._IsReadyPlayScenario = true;
                    // The completion callback unloads the Scenario scene only if it is still
                    // loaded, then recreates the main library.
                    ScenarioScene.StartScenario(scenarioQueue, ScenarioScene.eFrom.Mainlibrary, () =>
                    {
                        var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(eBLSceneName.Scenario.ToString());
                        if (scene.isLoaded)
                        {
                            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(eBLSceneName.Scenario.ToString());
                        }
                        CreateLibrary(_scenarioList.scenarioType);


                    });
                }
                else if (_scenarioList.scenarioType == eScenarioType.sub)
                {
                    DataForm.Scenario_Library_Sub_List subScenario = GameData.GetTable<DataTable.Scenario_Library_Sub_List>().GetData(_scenarioList.Idx);
                    Queue<int> scenarioQueue = new Queue<int>();


                    if (subScenario == null) return;

                    // A sub scenario queues only its single script id, if that id is nonzero.
                    if (subScenario.Sub_Scenario != 0) scenarioQueue.Enqueue(subScenario.Sub_Scenario);


                    _popLibrary.BtnPopUpBack();

                    SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
                    SingletonScene<BattleManager>.Instance._IsReadyPlayScenario = true;
                    ScenarioScene.StartScenario(scenarioQueue, ScenarioScene.eFrom.Sublibrary, () =>
                    {
                        var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(eBLSceneName.Scenario.ToString());
                        if (scene.isLoaded)
                        {
                            UnityEngine.SceneManagement.SceneManager.UnloadSceneAsync(eBLSceneName.Scenario.ToString());
                        }
                        // Sub playback ends in SaveLibrary rather than CreateLibrary, so a save
                        // can run first.
                        SaveLibrary();

                    });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recreates the library popup for the given type and turns the top menu back on after the
        /// scenario scene.
        /// </summary>
        void CreateLibrary(eScenarioType eType)
        {
            UIManager._Instance.CreateLibrary(eType);
            UIManager._Instance._TopMenu.gameObject.SetActive(true);
        }
        /// <summary>
        /// The library is recreated before UpdateLibrary runs, because UpdateLibrary reads the
        /// current popup stack entry. Only a scenario in the complete state is saved (ScenarioSave
        /// with 2), and the tab move waits for that reply.
        /// </summary>
        void SaveLibrary()
        {
            CreateLibrary(eScenarioType.sub);
            if (_scenarioList.state == eScenarioState.complete)
            {
                Network.ServerControl._RealServer.ScenarioSave(_scenarioList.Idx, 2, (result) =>
                {
                    UpdateLibrary();

                });
            }
            else
            {
                UpdateLibrary();
            }
        }
        void UpdateLibrary()
        {
            // The current popup stack entry must be the UI_Pop_Library just created. A different
            // target type would turn into null here.
            UIPopUpStack.StackData stackData = UIPopUpStack.GetCurrent();
            var popLibrary = stackData._targetModel as UI_Pop_Library;
            popLibrary.MoveTab(eScenarioType.sub);
        }

        #endregion

        private Color RgbColorToVectorColor(float r, float g, float b)
        {
            // Turns 0–255 channel values into Unity's 0–1 range. For example, 255, 128, 0 gives 1,
            // about 0.502, and 0.
            Color c = new Color(r / 255f, g / 255f, b / 255f);
            return c;

        }

        #endregion
        #endregion
    }
}
