/*
 * Top bar of the PVP screens, with a mode label that names the battle mode and a flow label that
 * names the current step (mode select, map select or hero select). Callers set the labels from
 * localized strings as the player moves between steps. TypeName maps a battle mode to its
 * localized title and falls back to the literal "PVP". The back button passes
 * CanNotMoveToMainLobby to the popup stack's back handling. That callback either loads the main
 * lobby or shows this bar again.
 */
using DataTable;
using UnityEngine;

public class UIPvpTopMenu : MonoBehaviour
{
    /// <summary>
    /// Only ModeSelect changes the result of SetPvpModeLabel. Any other value shows the mode's type
    /// name.
    /// </summary>
    public enum ePVPUITopName
    {
        none,
        ModeSelect,     
        ModeName
        
    }

    public UILabel _pvpFlowLabel;
    public UILabel _pvpModeLabel;

    public void SetPvpModeLabel(string modeName)
    {
        _pvpModeLabel.text = modeName;
    }

    public void SetPvpModeLabel()
    {
        _pvpModeLabel.text = DataString.GetUIString("ui_mode_select_title");
    }

    public void SetPvpModeLabel(ePVPUITopName popname, eBattleModeType typeIdx)
    {        
        // ModeSelect shows the generic mode-select title and ignores typeIdx. Any other value
        // shows TypeName(typeIdx); for example, (ModeName, Arena_TagMatch) shows the tag match
        // title.
        _pvpModeLabel.text = (popname != ePVPUITopName.ModeSelect) ? TypeName((int)typeIdx) : DataString.GetUIString("ui_mode_select_title");
    }

    public void SetFlowLabelClear()
    {
        _pvpFlowLabel.text = string.Empty;
    }
    
    public void SetSubModeSelet()
    {
        _pvpFlowLabel.text = DataString.GetUIString("PVP_contents_mode_select_popup_title");
    }

    public void SetMapSelect(int pvpModeIdx)
    {
        // Produces "mode name > select-button text" with a trailing space.
        _pvpFlowLabel.text = string.Format("{0} > {1} ", BLUtils.GetPVPModeName(pvpModeIdx), DataString.GetUIString("PVP_contents_mode_select_button"));
    }

    public void MatchingTopMenuInfo(int pvpTypeIdx, int pvpModeIdx, int mapIdx)
    {
        SetPvpModeLabel(TypeName(pvpTypeIdx));

        // Only tag match puts the map in the flow label. The {0} slot of the hero-select template
        // gets the mode name and {1} gets the localized map resource name. Other types show the
        // plain hero-select title.
        if (pvpTypeIdx == (int)eBattleModeType.Arena_TagMatch)
        {
            var mapName = GameData.GetTable<Pvp_MapInfo>().FindMapResourceName(mapIdx);     
            
            _pvpFlowLabel.text = DataString.GetUIString("ui_select_hero", "{0}", BLUtils.GetPVPModeName(pvpModeIdx), "{1}", DataString.GetUIString(mapName));
        }
        else
        {
            _pvpFlowLabel.text = DataString.GetUIString("ui_hero_select_title");
        }
    }

    /// <summary>
    /// The three listed modes look up the localized string keyed by the enum member's name. Every
    /// other value, including numbers outside the enum, gives "PVP".
    /// </summary>
    string TypeName(int typeIdx)
    {
        string typeTxt;
        var type = (eBattleModeType)typeIdx;        
        switch (type)
        {
            case eBattleModeType.Arena_DeathMatch:
                typeTxt = DataString.GetUIString(eBattleModeType.Arena_DeathMatch.ToString());
                break;
            case eBattleModeType.Arena_TagMatch:
                typeTxt = DataString.GetUIString(eBattleModeType.Arena_TagMatch.ToString());
                break;
            case eBattleModeType.Warrior_Hall_League_Main:
                typeTxt = DataString.GetUIString(eBattleModeType.Warrior_Hall_League_Main.ToString());
                break;
            default:
                typeTxt = "PVP";
                break;
        }
        return typeTxt;
    }

    public void SetHeroSelect(string modeName, string mapName)
    {
        _pvpFlowLabel.text = DataString.GetUIString("ui_select_hero", "{0}", modeName, "{1}", mapName);
    }

    /// <summary>
    /// Menu popups show the whole bar object, and battle popups (SetPopupBattleStyle) hide it.
    /// </summary>
    public void SetPopupMenuStyle()
    {
        gameObject.SetActive(true);
    }

    public void SetPopupBattleStyle()
    {
        gameObject.SetActive(false);
    }

    public void BtnBack()
    {
        UIPopUpStack.BackOrExitProc(CanNotMoveToMainLobby);
    }

    private void CanNotMoveToMainLobby()
    {
        // If the scene loader is not already heading to the main lobby, this loads it. If it is,
        // the bar is reshown instead of starting a second load.
        if (SingletonMono<SceneLoader>.Instance.GetTargetScene() != eBLSceneName.main_lobby)
        {
            SceneLoader.LoadScene(eBLSceneName.main_lobby);
        }
        else
        {
            SetPopupMenuStyle();
        }
    }
}
