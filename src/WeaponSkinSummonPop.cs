/*
 * Shows a hero and its weapon in a given skin inside a summon popup. Setup stores the hero and
 * skin, builds both spine views, plays the director sound and registers Click_Done for the Android
 * back key. Click_Done plays sounds, removes that same handler and destroys the popup.
 */
using UnityEngine;
using DataForm;
using UnityEngine.UI;
using DataTable;


public class WeaponSkinSummonPop : MonoBehaviour
{
    public UIHeroSpine _uiHeroSpine;
    public GameObject _anchorHeroSpine;

    public UIHeroSpine _uiWeponSpine;
    public GameObject _anchorWeaponSpine;

    QueryForm.HeroInfoData _HeroData;

    private int _showSkinIdx;

    public void Setup(QueryForm.HeroInfoData heroData, int skinIdx )
    {
        _HeroData = heroData;
        _showSkinIdx = skinIdx;

        SetHeroSpine();
        SetWeaponSpine();

        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.StarGradeDirector);

        // With this registration, the back key closes the popup the same way the done button does.
        SingletonMono<AndroidBackKeyManager>.Instance.AddBackKey( Click_Done );

    }

    public void PlaySummonSound()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.UI_Voice_NpcRena_Summons_02);
    }


    void SetHeroSpine()
    {
        _uiHeroSpine.SetHeroSpine(_anchorHeroSpine, _HeroData, _showSkinIdx);
    }

    void SetWeaponSpine()
    {
        // Any earlier weapon spine is removed before the new one is created, so repeated Setup
        // calls do not stack them.
        _uiWeponSpine.DestorySpine();
        _uiWeponSpine.CreateWeapon(_anchorWeaponSpine, (eUnitName)_HeroData._heroInfo.hero_seq, _showSkinIdx);
        // The UI layer mask is applied to the new weapon spine under its anchor.
        UIManager.MakeLayerMaskUI(_anchorWeaponSpine);
    }


    public void Click_Done()
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1f);
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Bgm_MainLobby);
        // The handler is removed before Destroy, so the back-key manager does not keep a callback
        // to a destroyed popup.
        SingletonMono<AndroidBackKeyManager>.Instance.DeleteBackKey(Click_Done);

        Destroy( this.gameObject );
    }
}
