/*
 * Fills one row of a statistics screen: the hero icon, three value labels with their share of a
 * total, their sliders, and markers for team color and the local player. Setup does all of it in
 * one call, and SetActive and SetTeamMatchHideList toggle parts of the row afterwards.
 */
using Share.Standard.NGame.NLogic.NGroup;
using System.Collections.Generic;
using UnityEngine;

public class StaticsticsListModel : MonoBehaviour
{
    public UILabel _giveDameage = null;
    public UILabel _takeDameage = null;
    public UILabel _recoveryValue = null;

    public UISlider _giveDameageSlider = null;
    public UISlider _takeDameageSlider = null;
    public UISlider _recoveryValueSlider = null;

    public UIDataModel.UnitIconModelBase _unitInfo = null;

    public GameObject _activeObj = null;
    public GameObject _deactiveObj = null;

    public GameObject _redTeam = null;
    public GameObject _blueTeam = null;

    public GameObject _mineIndicator = null;

    public GameObject _deathMatchTeam = null;
    public List<GameObject> _teamMatchHideList;

    public void Setup(QueryForm.HeroInfoData data, uint warPoint, E_Team.Enum teamColor, Staticstics battleData, int totalDemage, int totalHit, int totalHeal, bool isMine, bool isShowTeam = false)
    {
        _unitInfo.Setup(data, (int)warPoint);
        _unitInfo.SetHeroFaceAni((eUnitName)data._heroInfo.hero_seq, true);

        // Each value is paired with the total of the same kind: damage dealt with totalHit, damage
        // taken with totalDemage and healing with totalHeal. A null battleData shows 0 for all
        // three.
        SetUIElement(_giveDameageSlider, battleData == null ? 0 : battleData.GetGiveDameage(), _giveDameage, totalHit);
        SetUIElement(_takeDameageSlider, battleData == null ? 0 : battleData.GetTakeDameage(), _takeDameage, totalDemage);
        SetUIElement(_recoveryValueSlider, battleData == null ? 0 : battleData.GetRevcoveryValue(), _recoveryValue, totalHeal);

        // Both color markers are cleared first, so a row does not keep an old color when
        // isShowTeam is false.
        _redTeam.SetActive(false);
        _blueTeam.SetActive(false);

        _mineIndicator.SetActive(isMine);

        if (isShowTeam == true)
        {
            _redTeam.SetActive(teamColor == E_Team.Enum.Red);
            _blueTeam.SetActive(teamColor == E_Team.Enum.Blue);
            // The death-match screen passes None, which shows this marker instead of a team color.
            _deathMatchTeam.SetActive(teamColor == E_Team.Enum.None);
        }
    }

    public void SetTeamMatchHideList()
    {
        _teamMatchHideList.ForEach(o => o.SetActive(false));
    }

    void SetUIElement(UISlider slider, float dameageValue, UILabel dameageText, float totalValue)
    {
        // A zero value gives 0% without dividing. Example: 250 of a total of 1000 gives 0.25,
        // shown as "250(25.0%)" with the slider at 0.25.
        var percent = dameageValue != 0 ? dameageValue / totalValue : 0;
        dameageText.text = string.Format("{0}({1:N1}%)", BLUtils.SetCommaString((int)dameageValue), percent * 100);

        slider.value = percent;
    }

    public void SetActive(bool isActive)
    {
        _activeObj.SetActive(isActive);
        _deactiveObj.SetActive(!isActive);
    }
}
