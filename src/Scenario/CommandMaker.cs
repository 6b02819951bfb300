/*
 * Runs scenario script rows by looking up each row's command in a table of handlers and calling
 * the matching one. Init must run first: it fills that table and keeps the manager, which supplies
 * the dialogue, the fade sprite and the camera light object. The handlers build and clear a
 * scenario map, spawn and move units, show speech, play sound, fade, flash and shake, and start
 * coroutines for timed effects. Some handlers write a new Delay back into the row they were given.
 * _unitNames tracks the spawned units so Unit_Off and ClearUnitMap can remove them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Scenario
{
    public class CommandMaker : UnityEngine.MonoBehaviour
    {
        private ScenarioManager _mgr;

        public UIUnitCreator_Scenario _unitCreator;
        public UIScenarioMapControll _mapControl;
        public ScenarioMap_Info _mapInfo;

        /// <summary>
        /// Filled only by Init; a second Init call would throw, because Dictionary.Add rejects keys
        /// it already holds.
        /// </summary>
        private Dictionary<eScenarioCmd, CommandFunc> _dicCmdFunc = new Dictionary<eScenarioCmd, CommandFunc>();

        /// <summary>
        /// Key is each unit spawned by Unit_On. Value is the IsExistUnit result, handed back to
        /// RemoveUnitAndResource when the unit is removed.
        /// </summary>
        public Dictionary<eUnitName, bool> _unitNames = new Dictionary<eUnitName, bool>();

        public void OnAwake()
        {
        }

        /// <summary>
        /// Keeps the manager for the Get* helpers and registers one handler per command. Commands
        /// left out of this table are ignored by ExcuteCommand.
        /// </summary>
        public void Init(ScenarioManager manager)
        {
            _mgr = manager;

            _dicCmdFunc.Add(eScenarioCmd.Bg_Img_On, Command_Bg_Img_On);
            _dicCmdFunc.Add(eScenarioCmd.Bg_Img_Off, Command_Bg_Img_Off);
            _dicCmdFunc.Add(eScenarioCmd.Fade_In, Command_Fade_In);
            _dicCmdFunc.Add(eScenarioCmd.Fade_Out, Command_Fade_Out);
            _dicCmdFunc.Add(eScenarioCmd.Bgm_On, Command_Bgm_On);
            _dicCmdFunc.Add(eScenarioCmd.Bgm_Off, Command_Bgm_Off);
            _dicCmdFunc.Add(eScenarioCmd.SE_On, Command_SE_On);
            _dicCmdFunc.Add(eScenarioCmd.SE_Off, Command_SE_Off);
            _dicCmdFunc.Add(eScenarioCmd.Map_On, Command_Map_On);
            _dicCmdFunc.Add(eScenarioCmd.Map_Off, Command_Map_Off);
            _dicCmdFunc.Add(eScenarioCmd.Unit_On, Command_Unit_On);
            _dicCmdFunc.Add(eScenarioCmd.Unit_Off, Command_Unit_Off);
            _dicCmdFunc.Add(eScenarioCmd.Say_On, Command_Say_On);
            _dicCmdFunc.Add(eScenarioCmd.Say_Off, Command_Say_Off);
            _dicCmdFunc.Add(eScenarioCmd.Say_All_Off, Command_Say_All_Off);
            _dicCmdFunc.Add(eScenarioCmd.Emoticon_On, Command_Emoticon_On);
            _dicCmdFunc.Add(eScenarioCmd.Emoticon_Off, Command_Emoticon_Off);
            _dicCmdFunc.Add(eScenarioCmd.Unit_Move, Command_Unit_Move);
            _dicCmdFunc.Add(eScenarioCmd.Unit_Action, Command_Unit_Action);
            _dicCmdFunc.Add(eScenarioCmd.Weather_On, Command_Weather_On);
            _dicCmdFunc.Add(eScenarioCmd.Weather_Off, Command_Weather_Off);
            _dicCmdFunc.Add(eScenarioCmd.Cam_Shake_On, Command_Cam_Shake_On);
            _dicCmdFunc.Add(eScenarioCmd.Cam_Shake_Off, Command_Cam_Shake_Off);
            _dicCmdFunc.Add(eScenarioCmd.illust_Shake_On, Command_illust_Shake_On);
            _dicCmdFunc.Add(eScenarioCmd.illust_Shake_Off, Command_illust_Shake_Off);
            _dicCmdFunc.Add(eScenarioCmd.Cam_Special_On, Command_Cam_Special_On);
            _dicCmdFunc.Add(eScenarioCmd.Cam_Special_Off, Command_Cam_Special_Off);
            _dicCmdFunc.Add(eScenarioCmd.Item_On, Command_Item_On);
            _dicCmdFunc.Add(eScenarioCmd.Item_Off, Command_Item_Off);
            _dicCmdFunc.Add(eScenarioCmd.Cam_Light, Command_Cam_Light);
            _dicCmdFunc.Add(eScenarioCmd.Target_Effect_On, Command_Target_Effect_On);
            _dicCmdFunc.Add(eScenarioCmd.Target_Effect_Off, Command_Target_Effect_Off);
            _dicCmdFunc.Add(eScenarioCmd.Bg_Color_On, Command_Bg_Color_On);
            _dicCmdFunc.Add(eScenarioCmd.Bg_Color_Off, Command_Bg_Color_Off);
            _dicCmdFunc.Add(eScenarioCmd.Text_On, Command_Text_On);
            _dicCmdFunc.Add(eScenarioCmd.Text_Off, Command_Text_Off);
        }

        /// <summary>
        /// Units go before the map. The units' emotions still need a live unit creator to be found
        /// and hidden.
        /// </summary>
        public void ClearUnitMap()
        {
            ClearUnit();
            ClearMap();
        }

        public void ClearIllustSay()
        {
            GetDialogue().Del_All_Say();
        }

        /// <summary>
        /// Each emotion is hidden before its unit is removed, since RemoveEmotion finds the unit
        /// through the creator. The creator's GameObject is then destroyed. Map_On took the creator
        /// from the map control's object, so this also tears down the map control.
        /// </summary>
        private void ClearUnit()
        {
            if (null == this._unitCreator)
            {
                return;
            }

            foreach (KeyValuePair<eUnitName, bool> item in this._unitNames)
            {
                eUnitName eTempHeroPos = item.Key;

                RemoveEmotion(eTempHeroPos);
                this._unitCreator.RemoveUnitAndResource(eTempHeroPos, item.Value);
            }

            this._unitCreator.ClearCheckCount();

            Destroy(this._unitCreator.gameObject);
            this._unitNames.Clear();
        }

        /// <summary>
        /// Hides the game frame that Map_On showed, then drops the map control so the next Map_On
        /// builds a new one.
        /// </summary>
        private void ClearMap()
        {
            ScenarioDialogue dialogue = GetDialogue();
            dialogue.SetVisible_GameFrame(false);

            if (this._mapControl)
            {
                Destroy(this._mapControl.gameObject);
                this._mapControl = null;
            }
        }

        private ScenarioDialogue GetDialogue()
        {
            return this._mgr.GetDialogue();
        }

        private GameObject GetSprite()
        {
            return this._mgr.GetSpriteObj();
        }

        private GameObject GetCamLightObj()
        {
            return _mgr.GetCamLightObj();
        }

        /// <summary>
        /// A command with no registered handler does nothing, and its Sound_Idx is not played. The
        /// sound plays only after the handler has run.
        /// </summary>
        public void ExcuteCommand(DataForm.Scenario_Event_Main data)
        {
            CommandFunc temp = null;

            this._dicCmdFunc.TryGetValue(data.command, out temp);

            if (null != temp)
            {
                string str = string.Format("SCENARIO : {0}({1})_H_Idx:{2}_H_Pos:{3}_D:{4}=>{5},{6},{7},DIALOG:{8},Sound:{9}",
                                            data.command.ToString(), data.Idx, data.Hero_Idx, data.Hero_Pos, data.Delay, data.Value_1, data.Value_2, data.Value_3, _mgr._IsDialogueRunning, data.Sound_Idx);
                temp(data);

                PlayEffSound(data);
            }
        }

        /// <summary>
        /// A Sound_Idx of 0 means no sound. Any scenario voice still playing is stopped first, so
        /// two voice lines never overlap.
        /// </summary>
        private void PlayEffSound(DataForm.Scenario_Event_Main data)
        {
            if (null == data || data.Sound_Idx == 0)
                return;

            SingletonMono<BLAudioPlayer>.Instance.StopSound(eSoundType.voice_scenario);
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(data.Sound_Idx, 1.0f, false);

        }

        private void Command_Loding_Resource(DataForm.Scenario_Event_Main data) { }

        private void Command_Bg_Img_On(DataForm.Scenario_Event_Main data)
        {
            this.GetDialogue().ChangeBackground(data._BGIndex1, data._BGIndex2);
        }

        private void Command_Bg_Img_Off(DataForm.Scenario_Event_Main data)
        {
            this.GetDialogue().ClearBackground();
        }

        private void Command_Bg_Color_On(DataForm.Scenario_Event_Main data)
        {
            this.GetDialogue().ChangeBackgroundColor(data._ColorR, data._ColorG, data._ColorB);
        }

        private void Command_Bg_Color_Off(DataForm.Scenario_Event_Main data)
        {
            this.GetDialogue().ClearBackgroundColor();
        }

        private void Command_Text_On(DataForm.Scenario_Event_Main data)
        {
            _mgr.ChapterOn(data);
        }

        private void Command_Text_Off(DataForm.Scenario_Event_Main data)
        {
            GetDialogue().ChapterOff();
        }

        /// <summary>
        /// The map control is created once and parented here. After that, every Map_On loads the
        /// stage's map and background under the same control. The unit creator is wired only the
        /// first time, so its spawn point and targets come from the first map loaded after a clear.
        /// </summary>
        private void Command_Map_On(DataForm.Scenario_Event_Main data)
        {
            GameObject mapCtrlObj;
            if (null == this._mapControl)
            {
                mapCtrlObj = BLUtils.CreateGameObject(ConstValues.ResName._resPopScenarioMap);

                this._mapControl = mapCtrlObj.GetComponent<UIScenarioMapControll>();
                this._mapControl.transform.parent = this.gameObject.transform;
            }


            int stageIdx = data._StageIndex;
            Model.Scenario_Stage_Info stgInfo = GameData.GetTable<DataTable.Scenario_Stage_Info>().GetData(stageIdx);
            GameObject mapObj = SingletonMono<ResourceManager>.Instance.LoadMap(stgInfo.Map_Bundle_Name, stgInfo.Stage_Map_Resource,
                                                                                stgInfo.Bg_Bundle_Name, stgInfo.BG_Resource, this._mapControl.gameObject.transform);


            this._mapInfo = mapObj.GetComponent<ScenarioMap_Info>();
            this._mapControl.CreateMap(this._mapInfo, SingletonScene<CameraDirecter>.Instance);
            // Passes null so the spawn points are reset for this map; Target_Effect_On and
            // Target_Effect_Off later read their parents from SpawnPointControl.
            SpawnPointControl.SetSpawnPoint(null);

            ScenarioDialogue dialogue = GetDialogue();
            dialogue.SetVisible_GameFrame(true);

            if (null == this._unitCreator)
            {
                this._unitCreator = this._mapControl.GetComponent<UIUnitCreator_Scenario>();
                this._unitCreator._spawnPoint = this._mapInfo._playerPos.transform;
                this._unitCreator._targetPos = this._mapInfo._enemyPos;
            }
        }

        private void Command_Map_Off(DataForm.Scenario_Event_Main data)
        {
            ClearUnitMap();
        }

        private void Command_Bgm_On(DataForm.Scenario_Event_Main data)
        {
            // The third argument is true here and false in Command_SE_On. That is the only
            // difference between starting background music and a sound effect.
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(data._SoundIndex, 1f, true);
        }

        private void Command_Bgm_Off(DataForm.Scenario_Event_Main data)
        {
            SingletonMono<BLAudioPlayer>.Instance.StopBgm(true);
        }

        private void Command_SE_On(DataForm.Scenario_Event_Main data)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(data._SoundIndex, 1f, false);
        }

        private void Command_SE_Off(DataForm.Scenario_Event_Main data)
        {
            SingletonMono<BLAudioPlayer>.Instance.StopSound(eSoundType.effect);
        }

        private void Command_illust_On(DataForm.Scenario_Event_Main data)
        {
        }

        private void Command_illust_Off(DataForm.Scenario_Event_Main data)
        {
        }

        /// <summary>
        /// Weather is only changed while a battle UI exists; otherwise the command has no effect.
        /// </summary>
        private void Command_Weather_On(DataForm.Scenario_Event_Main data)
        {
            UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
            if (null != battleInfo)
            {
                battleInfo.CreateWeather(data._WeatherType);
            }
        }

        private void Command_Weather_Off(DataForm.Scenario_Event_Main data)
        {
            UIBattleInfo battleInfo = BattleManager.GetUIBattleInfo();
            if (null != battleInfo)
            {
                battleInfo.ReseumeWeather();
            }
        }

        private void Command_illust_All_Off(DataForm.Scenario_Event_Main data)
        {
        }

        /// <summary>
        /// For a player unit, returns whether UnitManager already holds a unit with that name. For
        /// any other unit, returns whether the current battle mode registered that monster name.
        /// Returns false when there is no battle mode.
        /// </summary>
        private bool IsExistUnit(eUnitName unitname)
        {
            if (Unit.AmIPlayer(unitname))
            {
                if (null != SingletonScene<UnitManager>.Instance._Units.Find(match: (Unit obj) => { return obj._UnitName == unitname; }))
                {
                    return true;
                }
            }
            else
            {
                BattleMode bm = BattleManager.GetBattleMode();
                if (null == bm)
                {
                    return false;
                }
                List<eUnitName> listMonsterName = bm.GetRegistedMonsterNames();

                return listMonsterName.Exists(match: (eUnitName obj) => { return obj == unitname; });
            }

            return false;
        }

        /// <summary>
        /// 유닛 온
        /// </summary>
        private void Command_Unit_On(DataForm.Scenario_Event_Main data)
        {
            // Hero_Idx is cast straight to the unit name. The same cast is used by the move,
            // action, emoticon and unit-off handlers.
            eUnitName eHeroName = (eUnitName)data.Hero_Idx;
            bool bIsMonster = this.IsExistUnit(eHeroName);

            // Dictionary.Add throws if this unit is already on screen, so a script must turn a
            // unit off before turning it on again.
            this._unitNames.Add(eHeroName, bIsMonster);
            // The last argument is true only for the first unit in the dictionary, for example
            // when the count has just gone from 0 to 1.
            this._unitCreator.CreateUnit(data, bIsMonster, this._unitNames.Count == 1);
        }

        /// <summary>
        /// 유닛 오프
        /// </summary>
        private void Command_Unit_Off(DataForm.Scenario_Event_Main data)
        {
            bool isMonster = false;
            eUnitName eTempHeroPos = (eUnitName)data.Hero_Idx;
            // A unit that was never turned on is skipped silently.
            bool bResult = this._unitNames.TryGetValue(eTempHeroPos, out isMonster);
            if (bResult)
            {
                this._unitCreator.RemoveUnitAndResource(eTempHeroPos, isMonster);
                this._unitNames.Remove(eTempHeroPos);
            }
        }

        /// <summary>
        /// 유닛 이동
        /// </summary>
        private void Command_Unit_Move(DataForm.Scenario_Event_Main data)
        {
            this._unitCreator.PlayMove((eUnitName)data.Hero_Idx, eUnitStateType.move, data._TargetSpawn);
        }

        private void Command_Unit_Action(DataForm.Scenario_Event_Main data)
        {
            this._unitCreator.PlayAction((eUnitName)data.Hero_Idx, data._UnitState, data._MoveForce, data._UnitStateLoop);
        }

        /// <summary>
        /// 일러스트 show
        /// </summary>
        private void Command_Say_On(DataForm.Scenario_Event_Main data)
        {
            // Writes the default back into the row itself, so the row carries left from here on.
            if (data.Hero_Pos == eActorPosition.none)
            {
                data.Hero_Pos = eActorPosition.left;
            }

            _mgr.Say(data);
        }

        /// <summary>
        /// 일러스트 Hide
        /// </summary>
        private void Command_Say_Off(DataForm.Scenario_Event_Main data)
        {
            GetDialogue().Del_Say(data.Hero_Pos, data._SayDisappear, data.Delay);
        }

        /// <summary>
        /// 대화 Set Off
        /// </summary>
        private void Command_Say_All_Off(DataForm.Scenario_Event_Main data)
        {
            GetDialogue().Del_All_Say();
        }

        private void Command_Emoticon_On(DataForm.Scenario_Event_Main data)
        {
            // Both checks use Unity's object test, so a destroyed creator or unit counts as absent
            // and the command is skipped.
            if (this._unitCreator)
            {
                Unit pTargetUnit = this._unitCreator.GetUnit((eUnitName)data.Hero_Idx);
                if (pTargetUnit)
                {
                    // A unit is registered with EmotionManager once, on its first emoticon; later
                    // emoticons just play on it.
                    if (false == EmotionManager.IsExist(pTargetUnit))
                    {
                        EmotionManager.Add(pTargetUnit);
                    }

                    EmotionManager.Play(pTargetUnit, data._EmotionType);
                }
            }
        }

        private void Command_Emoticon_Off(DataForm.Scenario_Event_Main data)
        {
            RemoveEmotion((eUnitName)data.Hero_Idx);
        }

        /// <summary>
        /// Assumes _unitCreator is set; ClearUnit returns early when it is not, so this is never
        /// reached from there without one.
        /// </summary>
        private void RemoveEmotion(eUnitName unitName)
        {
            Unit pTargetUnit = this._unitCreator.GetUnit(unitName);
            if (pTargetUnit)
            {
                EmotionManager.Hide(pTargetUnit);
            }
        }

        private void Command_Fade_In(DataForm.Scenario_Event_Main data)
        {
            StartCoroutine(IEnum_ColorChange(data, true));
        }

        private void Command_Fade_Out(DataForm.Scenario_Event_Main data)
        {
            StartCoroutine(IEnum_ColorChange(data, false));
        }

        /// <summary>
        /// The length comes from the balance table and overwrites the row's Delay. Alpha starts
        /// from the sprite's current alpha, capped at 1. Each frame it moves by deltaTime / Delay,
        /// down for fade in and up for fade out. For example, with a 0.5 s delay at 60 fps, alpha
        /// drops about 0.033 per frame and reaches roughly 0 after 30 frames. The skip button is
        /// hidden during the fade. Afterwards it is shown again only for a fade in, not after a
        /// fade out.
        /// </summary>
        private IEnumerator IEnum_ColorChange( DataForm.Scenario_Event_Main data, bool fadeIn )
        {
            data.Delay = GameData.GetBalanceTableValueByFloat(DataForm.Balance.Scenario_FadeInOut);
            UISprite sprfade = GetSprite().GetComponentInChildren<UISprite>();

            
            float Alpha     = Mathf.Min(1f, sprfade.alpha);
            float fDelay    = data.Delay;

            GetDialogue().ShowBtnSkip(false);
            while (true)
            {
                if (fDelay >= 0.0f)
                {
                    fDelay -= Time.deltaTime;
                    if (fadeIn)
                    {
                        Alpha -= Time.deltaTime / data.Delay;
                    }
                    else
                    {
                        Alpha += Time.deltaTime / data.Delay;
                    }
                    // Colour comes from the row's R, G and B fields, so a fade can be to or from
                    // any colour, not just black.
                    sprfade.color = new Color(data._ColorR, data._ColorG, data._ColorB, Alpha);
                }
                else
                {
                    GetDialogue().ShowBtnSkip(fadeIn);
                    yield break;
                }
                yield return null;
            }                
        }

        private void Command_Cam_Shake_On(DataForm.Scenario_Event_Main data)
        {
            SingletonScene<CameraDirecter>.Instance.PlayCameraEffectShake(data._CameraShakeIndex);
        }

        private void Command_Cam_Shake_Off(DataForm.Scenario_Event_Main data)
        {
        }

        private void Command_illust_Shake_On(DataForm.Scenario_Event_Main data)
        {
            GetDialogue().ShakeActor(data.Hero_Idx, data._FaceShakeValue, data._FaceShakeDir, data.Delay);
        }

        private void Command_illust_Shake_Off(DataForm.Scenario_Event_Main data)
        {
        }

        /// <summary>
        /// The resource name is the chapter prefix plus a two-digit index; an index of 3 gives
        /// prefix + "03". Indexes above backImgMax also get a chapter image. The row's Delay
        /// becomes the length of the chapter animator's current layer-0 state. The coroutine hides
        /// the skip button for that long, then shows it and destroys the chapter object.
        /// </summary>
        private void Command_Cam_Special_On(DataForm.Scenario_Event_Main data)
        {
            int backImgMax = 10;   // 배경 이미지가 현재 10개
            // Attribute: _BGIndex1, _TargetEffect_Idx, _AnimationChapterType

            string tempStr = string.Format("{0}{1:D2}", ConstValues.ResName._resScenarioChapter, data._BGIndex1);
            GameObject ChapterObj = BLUtils.CreateGameObjectWithParent(GetDialogue().transform.parent.gameObject, tempStr);
            GetDialogue().ChangeChapterBG(ChapterObj, data._BGIndex1, data._AnimationChapterType);
            if (data._BGIndex1 > backImgMax)
            {
              
                GetDialogue().ChangeChapterIMG(ChapterObj);
            }
            Animator anim = ChapterObj.GetComponent<Animator>();
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            
            UISprite sprfade = GetSprite().GetComponentInChildren<UISprite>();
            // Sets the fade sprite's material colour to fully transparent black.
            sprfade.material.color = new Color(0, 0, 0, 0);

            // 대기시간을 애니메이션 재생 시간으로 설정
            data.Delay = info.length;
            StartCoroutine(Cam_Special_Off(ChapterObj, data.Delay));
        }

        private void Command_Cam_Special_Off(DataForm.Scenario_Event_Main data)
        {
            // Unlike Cam_Special_On, this format has no D2, so index 3 gives prefix + "3". The
            // object goes under the dialogue itself rather than under its parent.
            string tempStr = string.Format("{0}{1}", ConstValues.ResName._resScenarioChapter, data._ChapterIndex);
            GameObject ChapterObj = BLUtils.CreateGameObjectWithParent(GetDialogue().gameObject, tempStr);
            
            // With a zero wait, WaitForSeconds still yields once. The object is destroyed and the
            // skip button restored on a later frame.
            StartCoroutine(Cam_Special_Off(ChapterObj, 0));
        }

        private IEnumerator Cam_Special_Off(GameObject ChapterObj, float delay)
        {
            GetDialogue().ShowBtnSkip(false);
            yield return new WaitForSeconds(delay);
            GetDialogue().ShowBtnSkip(true);
            Destroy(ChapterObj);
        }

        /// <summary>
        /// Loads the item's icon from the item header into the dialogue's item sprite, then shows
        /// the item box. The row's Delay is set to the length of the box animator's current layer-0
        /// state.
        /// </summary>
        private void Command_Item_On(DataForm.Scenario_Event_Main data)
        {
            //아이템 이미지 변경
            UISprite spr = GetDialogue()._ItemSprite.GetComponent<UISprite>();

            DataForm.ItemHeader itemheader = DataForm.ItemHeader.GetItemHeader(data._ItemIndex);

            BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasScenarioItem, spr, itemheader._item_Icon_Name, false);

            GameObject ItemObj = GetDialogue()._ItemBox;
            ItemObj.SetActive(true);
            Animator anim = ItemObj.GetComponent<Animator>();
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            data.Delay = info.length;
        }

        private void Command_Item_Off(DataForm.Scenario_Event_Main data)
        {
            GameObject ItemObj = GetDialogue()._ItemBox;
            Animator anim = ItemObj.GetComponent<Animator>();
            // Reads the length from layer 1 into Delay. The box itself is hidden through Item_Off
            // with a zero wait.
            anim.Play(1);
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(1);
            data.Delay = info.length;
            StartCoroutine(Item_Off(ItemObj, 0));
        }

        private IEnumerator Item_Off(GameObject ChapterObj, float delay)
        {
            yield return new WaitForSeconds(delay);
            ChapterObj.SetActive(false);
        }

        private void Command_Cam_Light(DataForm.Scenario_Event_Main data)
        {
            StartCoroutine(Cam_Light(data._ColorR, data._ColorG, data._ColorB));
        }

        /// <summary>
        /// Turns the light object on if needed, then flashes it. It tweens to the given colour at
        /// full alpha over 0.1 s, waits 0.1 s, and tweens back to alpha 0 over another 0.1 s, about
        /// 0.2 s in all. With ignoreTimeScale set to false, both tweens follow Time.timeScale.
        /// </summary>
        private IEnumerator Cam_Light(float r, float g, float b)
        {
            if (false == GetCamLightObj().activeInHierarchy)
            {
                GetCamLightObj().SetActive(true);
            }

            Color color1 = TableValueToColor(r, g, b, 1f);

            TweenColor tween1 = TweenColor.Begin(GetCamLightObj(), 0.1f, color1);
            tween1.ignoreTimeScale = false;
            yield return new WaitForSeconds(0.1f);

            Color color2 = TableValueToColor(r, g, b, 0f);
            TweenColor tween2 = TweenColor.Begin(GetCamLightObj(), 0.1f, color2);
            tween2.ignoreTimeScale = false;

            yield return null;
        }

        private void Command_Vib_On(DataForm.Scenario_Event_Main data)
        {
           VibratorWrapper.Vibrate(new long[] { 0, 2000, 150, 50 }, -1);
        }

        private void Command_Vib_Off(DataForm.Scenario_Event_Main data)
        {
        }

        /// <summary>
        /// Spawns the numbered effect, named prefix + two-digit index, under the spawn point chosen
        /// by _SpawnIndex.
        /// </summary>
        private void Command_Target_Effect_On(DataForm.Scenario_Event_Main data)
        {
            Transform parentObj = SpawnPointControl.GetSpawnTransform(data._SpawnIndex);
            string strEffFileName = string.Format("{0}{1:D2}", ConstValues.ScenarioEffect._effScenario, data._TargetEffect_Idx);

            BLUtils.CreateGameObjectWithParent("scenario_effect_common", strEffFileName, parentObj.gameObject);
        }

        /// <summary>
        /// Looks for the effect by the same generated name under the same spawn point, searching
        /// all levels below it. Only the first match is destroyed; if none is found, nothing
        /// happens.
        /// </summary>
        private void Command_Target_Effect_Off(DataForm.Scenario_Event_Main data)
        {
            string effectName = string.Format("{0}{1:D2}", ConstValues.ScenarioEffect._effScenario, data._TargetEffect_Idx);

            Transform parentObj = SpawnPointControl.GetSpawnTransform(data._SpawnIndex);

            Transform gen = BLUtils.FindChildRecursively(parentObj, effectName);
            // 객체를 바로 찾아서 destroy.

            if (null != gen)
            {
                Destroy(gen.gameObject);
                return;
            }
        }

        /// <summary>
        /// Tweens the fade sprite over one second to white or black at the row's alpha, and sets
        /// the row's Delay to that one second.
        /// </summary>
        private void Command_Eff_On(DataForm.Scenario_Event_Main data)
        {
            float fTime = 1.0f;
            Color clEnd = TableValueToColor(data._ColorType, data._FadeAlpha);
            TweenColor tween = TweenColor.Begin( GetSprite(), fTime, clEnd);
            data.Delay = fTime;
            tween.ignoreTimeScale = false;
        }

        private void Command_Eff_Off(DataForm.Scenario_Event_Main data)
        {
            float fTime = 1.0f;
            Color clEnd = TableValueToColor(data._ColorType, data._FadeAlpha);
            TweenColor tween = TweenColor.Begin( GetSprite(), fTime, clEnd);
            data.Delay = fTime;
            tween.ignoreTimeScale = false;
        }

        /// <summary>
        /// Returns white only for eColorType.white; every other type gives black.
        /// </summary>
        private Color TableValueToColor(eColorType colorType, float alpha)
        {
            Color retColor          = colorType == eColorType.white ? Color.white : Color.black;
            retColor.a              = alpha;

            return retColor;
        }

        /// <summary>
        /// Builds a colour directly from the table's 0–1 components, with the alpha supplied by the
        /// caller.
        /// </summary>
        private Color TableValueToColor(float r, float g, float b, float alpha)
        {
            Color retColor          = Color.black;
            retColor.r              = r;
            retColor.g              = g;
            retColor.b              = b;
            retColor.a              = alpha;

            return retColor;
        }
    }
}
