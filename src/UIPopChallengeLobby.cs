/*
 * Drives the challenge lobby. UIPopChallengeLobby.Create runs Setup on each UIModelChallenge in
 * its list, and each entry shows its bonus-event badge, red alarm and level lock for its battle
 * mode. A click on a locked entry shows the closed-content popup and stops. Otherwise it opens
 * that mode's screen, mostly after a server info request, then fires the shared static
 * _actOnclick.
 */
using System;
using System.Collections.Generic;
using Network;
using UnityEngine;

public class UIModelChallenge : MonoBehaviour
{
    public eBattleModeType _modeType;
    public GameObject _bonusEvent;
    public GameObject _redAlarm;
    public UILabel _levelLock;
    public UIButtonToogle _toggleBtn;

    /// <summary>
    /// Static, so it is shared by every entry. It runs after each unlocked click.
    /// </summary>
    public static Action _actOnclick;
    
    public void Setup()
    {
        _bonusEvent.SetActive(QueryData._EventInfo.IsExistBonusEvent(_modeType));
        SetRedAlarm();

        var isOpen = BLUtils.IsOpenContentsBaseTeamLevel(_modeType);
        _toggleBtn.Setup(isOpen);
        _levelLock.gameObject.SetActive(!isOpen);
        BLUtils.SetLabelText(_levelLock,
            DataString.GetUIString("Daily_Dungeon_openlevel", "<>value<>", BLUtils.GetContentOpenLevel(_modeType).ToString()));
    }

    private void SetRedAlarm()
    {
        // Modes not listed here leave the alarm as it was.
        switch (_modeType)
        {
            case eBattleModeType.Survival_Main:
                _redAlarm.SetActive(QueryData._SurvivalInfo.IsNoti());
                break;

            case eBattleModeType.Hero_Dungeon:
                _redAlarm.SetActive(false);
                break;

            case eBattleModeType.Undermaze_Main:
                _redAlarm.SetActive(QueryData._UnderDungeonInfo.IsNoti());
                break;
        }
    }

    public void OnClick()
    {
        if (!BLUtils.IsOpenContentsBaseTeamLevel(_modeType))
        {
            BLUtils.CreateCloseContentPop(_modeType);
            return;
        }

        // The mode popups open inside server callbacks, so _actOnclick below usually runs before
        // they appear.
        switch (_modeType)
        {
            case eBattleModeType.Survival_Main:
                OpenSurvival();
                break;

            case eBattleModeType.Hero_Dungeon:
                OpenHeroDungeon();
                break;

            case eBattleModeType.Undermaze_Main:
                OpenUnderDungeon();
                break;
        }

        if(null != _actOnclick && null != _actOnclick)
        {
            _actOnclick();
        }
    }

    private void OpenSurvival()
    {
        // When the tutorial check passes, a first-play flag is saved and survival info is fetched
        // before the popup opens. Otherwise the shortcut manager takes over.
        if (SingletonMono<TutorialManager>.Instance.IsCheatUseTutorial())
        {
            BLUtils.SaveUserDataIndependence("play", ConstValues.FileSave._file_save_first_play_survival);
            ServerControl._RealServer.SurvivalInfo((string result1) =>
            {
                UIManager._Instance.CreateUI(eUIPopUpContent.Survival);
            });
        }
        else
        {
            SingletonScene<ShortCutManager>.Instance.ShortCut(eBattleModeType.Survival_Main);
        }
    }
    
    private void OpenUnderDungeon()
    {
        ServerControl._RealServer.UnderDungeonInfo((string result) =>
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.UnderDungeon);
        });
    }
    
    private void OpenHeroDungeon()
    {
        ServerControl._RealServer.HeroDungeonInfo(obj =>
        {
            UIManager._Instance.CreateUI(eUIPopUpContent.HeroDungeonLobby);
        });
    }
}

public class UIPopChallengeLobby : UIBaseModel
{
    public List<UIModelChallenge> modelList;

    public override void Create()
    {
        base.Create();
        Setup();
    }

    private void Setup()
    {
        modelList.ForEach(o => o.Setup());
    }
}
