/*
 * Fills one hero row of a battle statistics screen: the hero icon and face animation, then damage
 * given, damage taken and recovery. Each of the three is shown as a comma-formatted value with its
 * percent share of the given team total, and as a slider fill. A null battleData shows all three
 * as zero.
 */
using UnityEngine;
using QueryForm;

public class StaticsticsHeroInfo : MonoBehaviour {

	public UILabel _giveDameage;
	public UILabel _takeDameage;
	public UILabel _recoveryValue;

	public UISlider _giveDameageSlider;
	public UISlider _takeDameageSlider;
	public UISlider _recoveryValueSlider;

	public UIDataModel.UnitIconModelBase _unitInfo;

	public GameObject _activeObj;
	public GameObject _deactiveObj;

	public void Setup(HeroInfoData data, Staticstics battleData, int totalGiveDameage, int totalTakeDameage, int totalRecoveryValue){
		_unitInfo.Setup(data, 0);

		_unitInfo.SetHeroFaceAni((eUnitName)data._heroInfo.hero_seq, true);
		
		SetUIElement(_giveDameageSlider, battleData == null ? 0 : battleData.GetGiveDameage(), _giveDameage, totalGiveDameage);
		SetUIElement(_takeDameageSlider, battleData == null ? 0 : battleData.GetTakeDameage(), _takeDameage, totalTakeDameage);
		SetUIElement(_recoveryValueSlider, battleData == null ? 0 : battleData.GetRevcoveryValue(), _recoveryValue, totalRecoveryValue);
	}

	private void SetUIElement(UISlider slider, float dameageValue , UILabel dameageText, float totalValue){
		// A zero value gives 0 without dividing, so a zero total with a zero value avoids 0/0. For
		// example, 250 of 1000 shows 250 with "(25.0%)" and fills the slider to 0.25.
		float percent = dameageValue != 0 ? dameageValue / totalValue : 0;
		dameageText.text = string.Format("{0}({1:N1}%)", BLUtils.SetCommaString((int)dameageValue), percent*100f);
		slider.value =  percent;
	}
	
	/// <summary>
	/// Toggles the two objects in opposite directions, so exactly one of them is visible.
	/// </summary>
	public void SetActive(bool isActive){
		_activeObj.SetActive(isActive);
		_deactiveObj.SetActive(!isActive);
	}

}
