/*
 * Fills one free-hero preview card with the face icon and localized name for the hero sequence,
 * and fixes the star display at one star.
 */
using UnityEngine;

public class UIPvpEventHeroExperienceModel : MonoBehaviour
{
    public System.Collections.Generic.List<GameObject> _starList;
    public UILabel _heroName;
    public UISprite _sprFaceIcon;

    public void Setup(int heroSeq)
    {
        BLUtils.SetStarGradeCount(_starList, 1);
        BLUtils.SetHeroFaceBigIcon(heroSeq, _sprFaceIcon);
        SetHeroName(heroSeq);        
    }

    private void SetHeroName(int heroSeq)
    {
        string heroName = DataString._BaseString.GetString(eStringTableName.String_Hero_Name, heroSeq);
        _heroName.text = heroName;
    }
}
