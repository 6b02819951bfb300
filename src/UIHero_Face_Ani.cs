/*
 * Shows a hero's face icons in one of three display states. Setup builds icon sprite names from
 * the unit name and fills the face sprites from the hero icon atlas. SetEnable, SetDisable and
 * SetOnlySprite each turn on one of three objects and turn off the other two.
 */
using UnityEngine;
using UnityEngine.UI;
using DataForm;
using System.Globalization;

public class UIHero_Face_Ani : MonoBehaviour {

	public GameObject _enable;
    public GameObject _disable;
    public GameObject _onlySpriteEnable;
    public UISprite _faceSprite1;
	public UISprite _faceSprite1_1;
	public UISprite _faceSprite2;
	public UISprite _faceSprite3;

    /// <summary>
    /// The placeholders are the title-cased unit name and a frame number from 1 to 3.
    /// </summary>
    const string _spriteName = "hero_icon_{0}_{1}";
	
	public void Setup(eUnitName name)
	{
		// Title-casing uses the device's current culture, so the sprite name follows that
		// culture's casing rules.
		var titleName = ToTitleCase(name.ToString());
        // Only _faceSprite1 is checked; the other three sprites are set whenever it is present.
        if (_faceSprite1 != null)
        {
            var str_1 = string.Format(_spriteName, titleName, 1);
			var str_2 = string.Format(_spriteName, titleName, 2);
			var str_3 = string.Format(_spriteName, titleName, 3);

			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, _faceSprite1, str_1, false);
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, _faceSprite1_1, str_1, false);
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, _faceSprite2, str_2, false);
			BLUtils.NGUISpriteChangeWithAtlas(ConstValues.UIAtlas._atlasHeroIcon, _faceSprite3, str_3, false);
        }
    }

	string ToTitleCase(string text)
	{
		var cultureInfo = CultureInfo.CurrentCulture;
		var textInfo = cultureInfo.TextInfo;
		return textInfo.ToTitleCase(text);
	}

	public void SetEnable()
	{
		_enable.SetActive(true);
		_disable.SetActive(false);
        _onlySpriteEnable.SetActive(false);
	}

	public void SetDisable()
	{
		_enable.SetActive(false);
		_disable.SetActive(true);
        _onlySpriteEnable.SetActive(false);
	}

    public void SetOnlySprite()
    {
        _enable.SetActive(false);
        _disable.SetActive(false);
        _onlySpriteEnable.SetActive(true);
    }
}
