using System;
using System.Collections.Generic;
using System.Linq;
using StaticFunction;
using UnityEngine;

/// <summary>
/// Hero spine export for UI
/// </summary>
public class UIHeroSpine : MonoBehaviour
{
    /// <summary>
    /// Touch hero animation list
    /// </summary>
    public List<eUnitAnimation> _touchHeroAnimationList;

    /// <summary>
    /// unit object
    /// </summary>
    private GameObject _heroSpine;

    /// <summary>
    /// Touch hero animation order. It's increases every touch
    /// </summary>
    private int _touchAniSeq;

    /// <summary>
    /// Hero animation control
    /// </summary>
    private AnimationControl _aniControl;

    /// <summary>
    /// Unit name
    /// </summary>
    private eUnitName _unitName = eUnitName.none;

    /// <summary>
    /// Set hero spine
    /// </summary>
    /// <param name="anchorHeroSpine">Ryna -> ryna_default</param>
    /// <param name="heroData"></param>
    /// <param name="weaponSkinIdx"></param>
    /// <param name="orderInLayer"></param>
    public void SetHeroSpine(GameObject anchorHeroSpine, QueryForm.HeroInfoData heroData, int weaponSkinIdx, int orderInLayer = 0, eUnitAnimation unitAnimation = eUnitAnimation.attack01)
    {
        // Any previous hero is torn down first, so a null heroData leaves the anchor empty rather
        // than showing a stale hero.
        DestorySpine();
        if (null == heroData)
            return;

        // The hero sequence number from the data row is cast straight to eUnitName, so the two
        // numberings must stay aligned.
        eUnitName unitName = (eUnitName)heroData._heroInfo.hero_seq;
        var star = heroData._heroInfo.hero_star;

        //2. create hero
        CreateHero(anchorHeroSpine, unitName, weaponSkinIdx, star, unitAnimation);

        SetupOrderInLayer(orderInLayer);
    }

    /// <summary>
    /// Resets every field to its empty state, so it is safe to call repeatedly or before anything
    /// was created.
    /// </summary>
    public void DestorySpine()
    {
        if (null != _heroSpine)
            UnityEngine.Object.DestroyImmediate(_heroSpine);

        _heroSpine = null;
        _aniControl = null;
        _unitName = eUnitName.none;
        _touchAniSeq = 0;
    }


    /// <summary>
    /// Create hero
    /// </summary>
    private void CreateHero(GameObject goAttach, eUnitName unitName, int weaponSkinIdx, int starIdx, eUnitAnimation unitAnimation = eUnitAnimation.attack01)
    {
        // The touch sequence restarts for each new hero, so its first tap plays the first entry of
        // the touch list.
        _touchAniSeq = 0;
        _unitName = unitName;

        GameObject geo = EntityFactory.CreateAndAttachSprite(unitName, goAttach, starIdx);
        SkeletonAnimation spineAnimation = geo.GetComponent<SkeletonAnimation>();
        BLUtils.InitSkeletonAnimation(spineAnimation);

        //weapon
        CreateWeapon(geo, unitName, weaponSkinIdx);

        //anicontrol
        _aniControl = geo.AddComponent<AnimationControl>();
        // The animation control must exist before the first animation plays, because PlayHeroAni
        // and AddHeroAni do nothing while it is null.
        _aniControl.Init(null, geo);
        _aniControl.InitWeapon();

        PlayAndAddAnimation(unitAnimation);

        BLUtils.SetChildToParent(geo, goAttach);

        //! set mask layer
        UIManager.MakeLayerMaskUI(geo);

        //flip
        GameUtils.InitSpriteFlip(geo.transform, unitName, true);

        // Colliders are disabled, presumably so the spine's own hit boxes do not take input on a
        // UI screen.
        TurnOffBoxCollider2D(geo);

        var heroPosition = GameData.GetTable<DataTable.HeroPosition>();
        heroPosition.SetupImagePositionWithScale(goAttach.transform, unitName, PositionType.SpineHeroInfo);

        // The hero is stored only after setup finishes, so DestorySpine can destroy it later.
        _heroSpine = geo;
    }

    /// <summary>
    /// Create weapon
    /// </summary>
    public void CreateWeapon(GameObject goAttach, eUnitName unitName, int weaponSkinIdx)
    {
        var weaponSkin = GameData.GetTable<DataTable.Weapon_Skin_Table>();

        Model.Weapon_Skin_Table skinTable = weaponSkin.GetSkinInfo(weaponSkinIdx);
        Dictionary<EnumWeaponType, GameObject> weapons = EntityFactory.CreateWeapon(unitName, goAttach, skinTable);

        //for change spine position
        SetSpineSortingOrder(weapons);
    }

    //! sort layer
    public void SetupOrderInLayer(int layer)
    {
        // Needs a hero to have been created; throws if called before SetHeroSpine or after
        // DestorySpine.
        _aniControl.SetOrderInLayer(layer);
    }

    //! Sort layer name
    public void SetSortLayer(string layerName)
    {
        _aniControl.SetSortingLayer(layerName);
    }

    //! Turn off box collider 2d
    private void TurnOffBoxCollider2D(GameObject heroSpine)
    {
        foreach (Collider2D collider in heroSpine.GetComponentsInChildren<Collider2D>())
        {
            collider.enabled = false;
        }
    }

    /// <summary>
    /// Plays one animation once, then queues a looping follow-up (standing by default) so the hero
    /// returns to idle.
    /// </summary>
    public void PlayAndAddAnimation(eUnitAnimation playAni, eUnitAnimation addAni = eUnitAnimation.standing)
    {
        PlayHeroAni(playAni);
        AddHeroAni(addAni, true);
    }
    

    /// <summary>
    /// Play hero animation
    /// </summary>
    /// <param name="ani"></param>
    public void PlayHeroAni(eUnitAnimation ani, bool loop = false)
    {
        if (_aniControl != null)
            _aniControl.PlayAnimation(ani.ToString(), loop);
    }

    /// <summary>
    /// Add hero animation
    /// </summary>
    /// <param name="ani"></param>
    public void AddHeroAni(eUnitAnimation ani, bool loop = false)
    {
        if (_aniControl != null)
            _aniControl.AddAnimation(ani.ToString(), loop);
    }
    
    /// <summary>
    /// Touch hero animation play
    /// </summary>
    public void PlayTouchAnimation()
    {
        // The select sound plays only when the hero is idle, so rapid taps during a touch
        // animation stay silent.
        bool defaultAniPlaying = _aniControl.IsPlaying(eUnitAnimation.standing);

        if(defaultAniPlaying)
            UIUnitSound.PlaySound_Select(_unitName);

        // Cycles through the list, e.g. with 3 entries taps pick indices 0,1,2,0,... An empty list
        // throws divide-by-zero here.
        int selectAniIdx = _touchAniSeq++ % _touchHeroAnimationList.Count;
        eUnitAnimation animation = _touchHeroAnimationList[selectAniIdx];

        // Animations the skeleton lacks are skipped by recursing to the next entry. If none of the
        // entries exist on the skeleton, this recursion never ends.
        bool playAnimation = _aniControl.IsExistAnimation(animation);
        
        if (playAnimation)
            PlayAndAddAnimation(animation);
        else
            PlayTouchAnimation();

    }

    /// <summary>
    /// sort spine
    /// </summary>
    /// <param name="weapons"></param>
    private void SetSpineSortingOrder(Dictionary<EnumWeaponType, GameObject> weapons)
    {
        for (int idx = 0; idx < weapons.Count; ++idx)
        {
            //엔티티의 무기와 동일하게 적용
            var weapon = weapons.ElementAt(idx);
            // Each weapon's scale is normalised to ±1 on x and y, keeping only the sign
            // (mirroring) and dropping any magnitude.
            weapon.Value.transform.localScale = new Vector3(weapon.Value.transform.localScale.x < 0 ? -1 : 1, weapon.Value.transform.localScale.y < 0 ? -1 : 1, 1);
        }
    }
}
