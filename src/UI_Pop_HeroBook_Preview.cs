/*
 * A preview popup that shows the hero book sprite for each star stage of one unit. Setup stores
 * the unit, fills the sprites and registers the Android back key. Exit removes that registration
 * again.
 */
using UnityEngine;

public class UI_Pop_HeroBook_Preview : UIBaseModel {


    public UISprite[] _heros;
    public UITable _tableUI;

    private eUnitName _unitName;

    /// <summary>
    /// Removes the back-key handler that Setup added, so the closed popup no longer reacts to the
    /// key.
    /// </summary>
    public override void Exit()
    {
        base.Exit();

        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(BtnPopUpBack);
    }

    public void Setup(eUnitName unitName) {

        _unitName = unitName;
        SetUpUI();
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey(BtnPopUpBack);
    }

    private void SetUpUI() {

        SetSprite();
    }

    private void SetSprite() {

        // 공통 atlas
        string haveAtlasName = string.Format(ConstValues.UIAtlas._atlasHeroBookSprite, (int)_unitName, _unitName.ToString());

        int firstStarHeroCount = GameData.GetTable<DataTable.StarGrade>().GetHeroFirstStarCount(_unitName);

        // 별 1개 영웅은 0 
        int startStar = firstStarHeroCount - 1;

        // All sprites are hidden first, so slots below the hero's starting star stay hidden.
        for (int i = 0; i < _heros.Length; i++)
        {
            _heros[i].gameObject.SetActive(false);
        }

        for (int i = startStar; i < _heros.Length; i++) { 

            // The sprite name is the unit name followed by a two-digit, 1-based stage number. For
            // example, i = 2 gives the name plus "03". With a first-star count of 3, startStar is
            // 2, so slots 0 and 1 stay hidden.
            string haveSpriteName = string.Format("{0}{1:D2}", _unitName.ToString(), i+1);
            BLUtils.NGUISpriteChangeWithAtlas(haveAtlasName, _heros[i], haveSpriteName, false);

            _heros[i].gameObject.SetActive(true);
        }

        _tableUI.Reposition();
                        
    }
}
