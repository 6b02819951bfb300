/*
 * Configures one stage node on a map screen from a StageInfo record: monster face, frame sprite,
 * scale, star placement, boss markers, stage number, mission flag, new-stage notice and the click
 * callback. SetObject is the single entry point and runs every step in a fixed order. It stores
 * the record in _stageBaseInfoData first because SetNoti and the click handler read it from the
 * field rather than from a parameter. Boss status is decided in two places: isBossStage looks at
 * the record, while SetBossIcon also consults this node's inspector-set _battleMode and SortIndex.
 * The node is drawn grayscale unless it has stars or is the starter stage.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DataForm;

namespace UIDataModel
{
    public class UIObjectMap : MonoBehaviour
    {
        [SerializeField] public UISprite sprMonsterGrade;
        [SerializeField] public UISprite sprMonsterFace;
        [SerializeField] public UIHeroFaceAnimation _heroFaceAni;
        [SerializeField] public UISprite sprBossMonsterIcon;
        [SerializeField] public UISprite sprMiddleBossMonsterHornLeft;
        [SerializeField] public UISprite sprMiddleBossMonsterHornRight;
        [SerializeField] public UILabel labelStageNumber;
        [SerializeField] public UISprite nomalStageNumber;
        [SerializeField] public UISprite otherStageNumber;
        [SerializeField] public UISprite stageFlag;
        [SerializeField] public GameObject notiObject;
        [SerializeField] public GameObject starObj;
        /// <summary>
        /// Star icons in display order; SetStarCount turns on the first starCount of them.
        /// </summary>
        [SerializeField] public List<GameObject> objStarList = new List<GameObject>();
        [SerializeField] public Transform nomalStarTranform;
        [SerializeField] public Transform otherStarTranform;
        [SerializeField] public GameObject newObj;
        [SerializeField] public GameObject middleBoss;
        /// <summary>
        /// SortIndex and _battleMode come from the inspector, not from the stage record, and only
        /// SetBossIcon reads them.
        /// </summary>
        [SerializeField] public int SortIndex;
        [SerializeField] public eBattleModeType _battleMode;
        /// <summary>
        /// Effect instance created by SetNoti, kept so the next SetNoti call can destroy it before
        /// possibly creating a new one.
        /// </summary>
        [HideInInspector] public GameObject notiEffectObj;
        /// <summary>
        /// Full scale is used for non-Story_Normal stages and boss rooms; other Story_Normal stages
        /// use the 0.75 scale below.
        /// </summary>
        private Vector3 otherLocalScale = new Vector3(1, 1, 1);
        private Vector3 nomalLocalScale = new Vector3(0.75f, 0.75f, 1);

        public StageInfo _stageBaseInfoData;

        private Action<StageInfo> _onClickEvent;
        
        public void SetObject(bool isStarter, int starCount, int isNoti, StageInfo stageBaseInfoData, Action<StageInfo> OnClickEvent)
        {
            _stageBaseInfoData = stageBaseInfoData;
            SetMoneterFace(_stageBaseInfoData);
            SetBorder(stageBaseInfoData.Stage_Frame_Resource);
            SetScale(_stageBaseInfoData);
            SetStarPos(_stageBaseInfoData);
            SetBossIcon(_stageBaseInfoData);
            SetupActive(isStarter, starCount, OnClickEvent);
            SetNoti(isNoti);
            SetStageLabel(stageBaseInfoData);
            SetStageFlag(stageBaseInfoData);
        }

        private void SetupActive(bool isStarter, int starCount, Action<StageInfo> OnClickEvent)
        {
            // A node with at least one star is enabled; with zero stars it is enabled only for the
            // starter stage, otherwise it is grayed out.
            SetMapEnable(starCount > 0 ? true : isStarter);
            SetStarCount(starCount);
            RegistCB(OnClickEvent);
        }

        private bool isBossStage(StageInfo stageBaseInfoData)
        {
            // A stage counts as a boss stage when it is area stage 5 in Story_Normal mode, or when
            // its type is Single_BossRoom in any mode.
            return ((stageBaseInfoData.Area_Stage_Idx == 5&& stageBaseInfoData.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal) || stageBaseInfoData.Stage_Type_Idx == eStage_Type.Single_BossRoom);
        }

        private void SetScale(StageInfo stageBaseInfoData)
        {
            bool isNormalBossStage = stageBaseInfoData.Battle_Mode_Type_Idx == eBattleModeType.Story_Normal;
            bool isSingleBowStage = stageBaseInfoData.Stage_Type_Idx == eStage_Type.Single_BossRoom;
            // Example: a Story_Normal Single_Destruction stage gets 0.75 scale, while a
            // Story_Normal Single_BossRoom stage or any Story_Elite stage gets scale 1.
            gameObject.transform.localScale = !isNormalBossStage || isSingleBowStage ? otherLocalScale : nomalLocalScale;
        }

        private void SetStarPos(StageInfo stageBaseInfoData)
        {
            // Boss stages move the star group under otherStarTranform; all other stages use
            // nomalStarTranform.
            var parentTrans = isBossStage(stageBaseInfoData)? otherStarTranform : nomalStarTranform;
            BLUtils.SetChildToParent(starObj, parentTrans.gameObject);
        }

        private void SetBossIcon(StageInfo stageBaseInfoData)
        {
            bool isBossStageFlag = isBossStage(stageBaseInfoData);
            // By default a boss stage shows both the middle-boss object and the boss icon, and a
            // non-boss stage shows neither.
            bool isMiddleBossFlag = isBossStageFlag;

            // Node slot 5 in Story_Normal or slot 3 in Story_Elite is forced to show only the
            // middle-boss object, whatever isBossStage returned.
            if ((_battleMode == eBattleModeType.Story_Normal && SortIndex == 5) ||
                _battleMode == eBattleModeType.Story_Elite && SortIndex == 3)
            {
                isBossStageFlag = false;
                isMiddleBossFlag = true;
            }
            
            BLUtils.SetGameObjectActive(middleBoss, isMiddleBossFlag);
            BLUtils.SetGameObjectActive(sprBossMonsterIcon.gameObject, isBossStageFlag);
        }

        private void SetStageLabel(StageInfo stageBaseInfoData)
        {
            // Only Single_BossRoom stages switch to the otherStageNumber background; the number
            // text is the area stage index in both cases.
            bool isNotBossStage = stageBaseInfoData.Stage_Type_Idx != eStage_Type.Single_BossRoom;
            
            BLUtils.SetGameObjectActive(nomalStageNumber.gameObject, isNotBossStage);
            BLUtils.SetGameObjectActive(otherStageNumber.gameObject, !isNotBossStage);
            BLUtils.SetLabelText(labelStageNumber, string.Format("{0}", stageBaseInfoData.Area_Stage_Idx));
        }

        private void SetStageFlag(StageInfo stageBaseInfoData)
        {
            string spriteName = string.Empty;

            // Four stage types map to flag sprites; any other type keeps the initial empty name.
            switch (stageBaseInfoData.Stage_Type_Idx)
            {
                case eStage_Type.Single_Destruction:
                    spriteName = "Single_FlagDestruction";
                    break;
                case eStage_Type.Single_Survive:
                    spriteName = "Single_FlagSurvive";
                    break;
                case eStage_Type.Single_Escort:
                    spriteName = "Single_FlagEscort";
                    break;
                case eStage_Type.Single_BossRoom:
                    spriteName = "Single_FlagBossRoom";
                    break;
            }

            BLUtils.NGUISpriteChange(stageFlag, spriteName);
        }

        private void SetMoneterFace(StageInfo info)
        {
            // Builds a temporary enemy unit from the stage's monster index, cast to eUnitName,
            // only to read its unit type and icon.
            UIUnitData unitData = new UIUnitData();
            unitData.CreateEnemyObject(0, ePromotion.Lower, (eUnitName)info.Area_Stage_Monser_Idx);
            SetMonsterData(unitData);
        }

        public void SetBorder(string spriteName)
        {
            if (sprMonsterGrade == null)
                return;
            
            BLUtils.NGUISpriteChange(sprMonsterGrade, spriteName);
        }

        public void SetMonsterData(UIUnitData data)
        {
            // Hero units are drawn through the animated face component; every other unit type sets
            // the static face sprite from the enemy icon atlas.
            if (data._baseUnitData.UnitType == eUnitType.hero)
                _heroFaceAni.SetHero(data._name, true);
            else
                BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasEnemyIcon, sprMonsterFace, data._baseUnitData._MonsterState.icon_resource);
        }

        private void RegistCB(Action<StageInfo> OnClickEvent)
        {
            this._onClickEvent = OnClickEvent;
            // Assigning onClick rather than adding to it replaces any handler from an earlier
            // SetObject call, so one click raises one callback.
            UIEventListener.Get (this.gameObject).onClick = OnClickObject;
        }
        
        private void SetNoti(int isNoti)
        {
            // Removes the effect from a previous call so repeated setups do not stack notice
            // effects.
            if (notiEffectObj)
                GameObject.Destroy(notiEffectObj);

            var star = QueryData._StageInfo.GetStageClearStarCount(_stageBaseInfoData.Stage_Idx);

            var beforeStageIdx = this._stageBaseInfoData.Before_Stage;

            var isClearBeforeMap = QueryData._StageInfo.IsClearStage(beforeStageIdx);
            
            // The notice effect and the new marker appear only for an unstarred stage whose
            // preceding stage is cleared; otherwise nothing is created and newObj is left as it
            // was.
            if (star < 1)
            {
                if (isClearBeforeMap)
                {
                    notiEffectObj = BLUtils.CreateGameObjectWithParent(notiObject, ConstValues.ResName._resPopmapSelectNoti);
                    BLUtils.SetGameObjectActive(newObj, star >= 1 ? false : isClearBeforeMap);
                }
            }
        }
        
        private void SetMapEnable(bool isOn)
        {
            // Switches the seven listed sprites between the basic and grayscale shaders; the face
            // animation and the label are not touched.
            if (isOn)
            {
                sprMonsterGrade.SetupShaderBasic();
                sprMonsterFace.SetupShaderBasic();
                sprBossMonsterIcon.SetupShaderBasic();
                sprMiddleBossMonsterHornLeft.SetupShaderBasic();
                sprMiddleBossMonsterHornRight.SetupShaderBasic();
                nomalStageNumber.SetupShaderBasic();
                otherStageNumber.SetupShaderBasic();
            }
            else
            {
                sprMonsterGrade.SetupShaderGrayScale();
                sprMonsterFace.SetupShaderGrayScale();
                sprBossMonsterIcon.SetupShaderGrayScale();
                sprMiddleBossMonsterHornLeft.SetupShaderGrayScale();
                sprMiddleBossMonsterHornRight.SetupShaderGrayScale();
                nomalStageNumber.SetupShaderGrayScale();
                otherStageNumber.SetupShaderGrayScale();
            }
        }

        private void SetStarCount(int starCnt)
        {
            // Example with three stars and starCnt 2: indices 0 and 1 turn on and index 2 stays
            // off; a negative count shows none and a count above three shows all.
            objStarList.ForEach(obj=>obj.SetActive(false));
            for (int i = 0; i < objStarList.Count; i++)
            {
                objStarList[i].SetActive(i < starCnt);
            }
        }

        private void OnClickObject(GameObject go)
        {
            // If SetObject was given a null callback, clicks are ignored.
            if (_onClickEvent != null)
                _onClickEvent(this._stageBaseInfoData);
        }
    }
}
