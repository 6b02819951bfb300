/*
 * Runs the hero level-up page, which spends experience potions. SetUI fills the hero icon, the
 * level and experience counters, the potion slots, the war point and the buttons from the selected
 * hero data and QueryData._HeroInfo. A level-up request goes to the server. Its callback compares
 * the hero level with the level saved before the call. If levels were gained, it plays one slider
 * sweep per level; if not, it animates the slider from the old fill to the new one. Each finished
 * sweep steps the shown level and stats, and the last sweep shows the hero's actual level and
 * experience.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DataForm;
using UnityEngine.Events;
using Network;
using UIDataModel;

public class UIPopHeroLevelUp : UIContentPage
{
    /// <summary>
    /// Sent to the server as ints. The buttons use only once and multi.
    /// </summary>
    public enum eRunType
    {
        once = 1,
        multi = 2,
        max = 3,
    }
    public UITweenScore TweenBeforeLv;
    public UITweenScore TweenAfterLv;
    public UITweenScore TweenNeedExp;
    public UITweenScore TweenWarPoint;

    public UILabel labelCurExp;


    public GameObject _ItemLevelUpPrefab;

    public UIButton _btnLevelUpOnce;

    public UITweenSliderGague aniSlider;

    public UnitIconModelBase _UnitIcon;

    public List<GameObject> _ItemAnchors;

    public UIHeroSpine uiHeroSpine;
    public GameObject anchorHeroSpine;

    public GameObject _levelUpParent;
    public GameObject _levelUpText;
    public UnityEngine.ParticleSystem _levelupParticle;

    public GameObject _maxLeveloffset;
    public UILabel _maxLevel;

    public List<UIButtonToogle> _btnToogle;

    private List<UIItemLevelUp> _items = new List<UIItemLevelUp>();
    private UnitStat _stats = new UnitStat();
    private List<UITweener> _tweens = new List<UITweener>();

    private QueryForm.HeroInfo _heroInfo;
    private QueryForm.HeroInfoData _heroData;

    /// <summary>
    /// Number of sweeps still to play; OnFinshTweenSlider counts it down.
    /// </summary>
    private int _aniLevelUpCount;
    /// <summary>
    /// Hero level before the request, then raised by one for each intermediate sweep.
    /// </summary>
    private int _startLevel;
    /// <summary>
    /// Total sweeps in the current run, kept for the play time calculation.
    /// </summary>
    private int _maxLevelupCount;

    private List<ItemEtcMaterial> _startExpItems;

    private Action _heroInfoUpdate;

    public override void Init(eHeroInfoContentPage page)
    {
        base.Init(page);
    }

    public override void Setup(QueryForm.HeroInfoData data, eItem_Parts_Idx parts = eItem_Parts_Idx.non)
    {
        _heroData = data;
    }

    public override void SetUI()
    {
        SetupInfos(QueryData._HeroInfo, _heroData);

        InitTweens();

        SetData();

        CreateItems();

        // Stats are built for the current level before SetWarPoint, because SetWarPoint counts up
        // to the war point computed from them.
        CreateStat(_heroData._heroInfo.hero_level);
        SetWarPoint();

        InitLevelUpEffect();

        SetMaxLevel();

        SetButton();

        SetHeroSpine();
    }

    public override void RefreshUI()
    {
        SetUI();
    }

    private void SetMaxLevel()
    {
        _maxLevel.text = DataString.GetUIString("ui_max_level_info_string", new string[] { "{0}", BLUtils.GetLevelString(QueryData._HeroInfo._MemberInfo.level) });
    }

    private void SetHeroSpine()
    {
        uiHeroSpine.SetHeroSpine(anchorHeroSpine, _heroData, _heroData.GetUseWeaponSkinIndex(), 0, eUnitAnimation.finish_start);
    }

    private void SetButton()
    {
        _btnToogle.ForEach(obj => 
        {
            // Every toggle is enabled only when the checker reports enable.
            obj.Setup(CheckHeroLevelUp() == eCheckStatus.enable);
        });
    }

    private void SetupInfos(QueryForm.HeroInfo heroInfo, QueryForm.HeroInfoData selectHeroData)
    {
        _heroInfo = heroInfo;
        _heroData = selectHeroData;
    }

    private void InitTweens()
    {
        TweenWarPoint.Init();
        TweenBeforeLv.Init();
        TweenAfterLv.Init();
        TweenNeedExp.Init();

        aniSlider.ClearCallback();
    }

    private void InitLevelUpEffect()
    {
        // Collects the level-up text tweens so RunLevelUpEffect can replay them. The effect starts
        // hidden.
        UITweener[] tweens = _levelUpText.GetComponents<UITweener>();

        for (int i = 0; i < tweens.Length; i++)
        {
            _tweens.Add(tweens[i]);
        }

        BLUtils.SetGameObjectActive(_levelUpParent, false);
    }

    private void RunLevelUpEffect()
    {
        BLUtils.SetGameObjectActive(_levelUpParent, true);

        _levelupParticle.Play();

        _tweens.ForEach(obj =>
        {
            // Each tween is reset before it plays, so the effect restarts for every level gained.
            obj.ResetToBeginning();
            obj.PlayForward();
        });
    }

    private void CreateStat(int level)
    {
        _stats.InitStatHero((eUnitName)_heroData._heroInfo.hero_seq, level, 
            _heroData._heroInfo.hero_star, (ePromotion)_heroData._heroInfo.hero_grade, _heroData, false, false);
    }

    private void SetData()
    {
        SetSlider(_heroData._heroInfo.hero_level, (int)_heroData._heroInfo.hero_exp);

        SetHero();

        SetLevelInfo(_heroData._heroInfo.hero_level, (int)_heroData._heroInfo.hero_exp);
    }

    private void SetWarPoint()
    {
        TweenWarPoint.StartCounter(_stats.CalcWarPoint());
    }

    private void UpdateUI(int curLv, int curExp)
    {
        SetSlider(curLv, curExp);

        SetLevelInfo(curLv, curExp);

        CreateStat(curLv);

        TweenWarPoint.StartCounter(_stats.CalcWarPoint());

        RunLevelUpEffect();

        SetButton();
    }

    private void SetSlider(int curLv, int curExp)
    {
        // The fill and the label both come from _heroData itself.
        aniSlider.Set(0f, _heroData.CalcExpSliderValue());
        labelCurExp.text = _heroData.GetExpString();
    }

    private void CreateItems()
    {
        DestoryItems();

        _startExpItems = _heroInfo.GetEtcMaterialItemTypeList(eItem_Type_Idx.Hero_Exp_Potion);

        // Potions with the lowest Item_Level go in the first anchors.
        _startExpItems.Sort((x, y) => x.Item_Level.CompareTo(y.Item_Level));

        int anchorIdx = 0;

        for (int i = 0; i < _startExpItems.Count; i++)
        {
            // Potions beyond the anchor count are not shown. A potion with missing item data or a
            // count of 0 is skipped without using an anchor.
            if (anchorIdx >= _ItemAnchors.Count)
            {
                break;
            }

            PacketModel.SubItemInfo itemInfo = _heroInfo.GetItemData(_startExpItems[i]._item_Idx);

            if (itemInfo == null || itemInfo.item_count == 0)
            {
                continue;
            }

            GameObject itemObject = BLUtils.CopyGameObjectWithParent(_ItemLevelUpPrefab, _ItemAnchors[anchorIdx]);
            UIItemLevelUp item = itemObject.GetComponent<UIItemLevelUp>();
            item.Setup(itemInfo.item_count, 0, _startExpItems[i]);

            _items.Add(item);
            anchorIdx++;
        }
    }

    private void UpdateItem()
    {
        List<UIItemLevelUp> RemoveItems = new List<UIItemLevelUp>();

        for (int i = 0; i < _items.Count; i++)
        {
            // Missing item data counts as 0 owned.
            PacketModel.SubItemInfo itemInfo = _heroInfo.GetItemData(_items[i]._itemEtc._item_Idx);

            int desCnt = itemInfo != null ? itemInfo.item_count : 0;

            _items[i].UpdateUseCount(desCnt);

            if (_items[i].GetHaveCount() == 0)
            {
                RemoveItems.Add(_items[i]);
            }
        }

        // Removal happens after the loop, so _items is not changed while it is being indexed.
        foreach (UIItemLevelUp item in RemoveItems)
        {
            GameObject.Destroy(item.gameObject);

            if (_items.Contains(item))
            {
                _items.Remove(item);
            }
        }

        // The remaining items are re-parented in order so the gaps close. With three slots and the
        // middle one emptied, the third item moves to anchor 1.
        for (int i = 0; i < _ItemAnchors.Count; i++)
        {
            if (_items.Count <= i)
            {
                continue;
            }

            BLUtils.SetChildToParent(_items[i].gameObject, _ItemAnchors[i]);
        }
    }

    private void DestoryItems()
    {
        _items.ForEach(obj => GameObject.DestroyImmediate(obj.gameObject));
        _items.Clear();
    }

    private void SetHero()
    {
        _UnitIcon.Setup(_heroData, 0);
        _UnitIcon.SetHeroFaceAni((eUnitName)_heroData._heroInfo.hero_seq, true);
    }

    private void SetLevelInfo(int curLv, int curExp)
    {
        TweenBeforeLv.StartCounter(curLv);

        // At max level, the target shows the max and the needed exp shows 0. Otherwise, it shows
        // the next level and the exp still needed to reach it.
        if (UIContentChecker.IsHeroMaxLevel(curLv) == true)
        {
            TweenAfterLv.StartCounter(UIContentChecker.GetMaxLv());
            TweenNeedExp.StartCounter(0);
        }
        else
        {
            TweenAfterLv.StartCounter(curLv + 1);
            TweenNeedExp.StartCounter(BLUtils.CalcNextLvExp(curLv, curExp));
        }
    }

    public void BtnLevelUpOnce()
    {
        RunLevelUp(eRunType.once);
    }

    public void BtnLevelMax()
    {
        RunLevelUp(eRunType.multi);
    }

    private void RunLevelUp(eRunType type)
    {
        eCheckStatus status = CheckHeroLevelUp();

        // Both level caps show the same max-level notice, and a lack of potions shows its own
        // notice. Any other status goes ahead with the request.
        if (status == eCheckStatus.maxLv)
        {
            CreatePopNotice.MaxHeroLevel();
            return;
        }
        else if(status == eCheckStatus.maxHeroLevelLimitTeamLv)
        {
            CreatePopNotice.MaxHeroLevel();
            return;
        }
        else if (status == eCheckStatus.lessExpPostion)
        {
            CreatePopNotice.LessExpPostion();
            return;
        }

        // The old fill and level are saved before the request, because the callback reads the hero
        // data after the server reply has updated it.
        float prvExp = _heroData.CalcExpSliderValue();
        _startLevel = _heroData._heroInfo.hero_level;

        ServerControl._RealServer.HeroPosionExpLevelUp(_heroData._heroInfo.hero_no, (int)type, (string ret) =>
        {
            if (IsLevelUpSuccess())
            {
                if (type == eRunType.once)
                {
                    // A once run always plays one sweep. A multi run plays one sweep per level
                    // gained, so going from 12 to 15 gives 3.
                    SetDirector(1);
                }
                else
                {
                    SetDirector(_heroData._heroInfo.hero_level - _startLevel);
                }  
            }
            else
            {
                // Experience rose without a level-up. The slider animates from the old fill to the
                // new one, and the potion counts refresh.
                _aniLevelUpCount = 0;
                float newExp = _heroData.CalcExpSliderValue();
                UpdateItem();
                aniSlider.Set(prvExp, newExp);
            }
        });
    }

    private eCheckStatus CheckHeroLevelUp()
    {
        return UIContentChecker.CheckHeroLevelUp(_heroData._heroInfo.hero_level);
    }

    private bool IsLevelUpSuccess()
    {
        return (_heroData._heroInfo.hero_level - _startLevel) > 0;
    }

    private void SetDirector(int levelUpCount)
    {
        SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp);

        // Both counters start at the number of levels gained.
        _maxLevelupCount = _aniLevelUpCount = levelUpCount;

        aniSlider.Set(0, 1f, OnFinshTweenSlider, CalcAniPlayTime(_aniLevelUpCount));
        
        UpdateItem();

        if (_heroInfoUpdate != null)
        {
            _heroInfoUpdate();
        }

        UIManager._Instance.UpdateTopMenu();

        // Reports the number of levels gained to the quest check.
        QuestProcessMgr.Check_HeroUpgrade_Complete(levelUpCount, 306);
    }

    /// <summary>
    /// Trace for 3 levels gained from level 10. The first finish leaves 2, shows level 11 and
    /// replays. The second leaves 1, shows level 12 and replays. The third leaves 0 and shows the
    /// hero's real level and experience.
    /// </summary>
    public void OnFinshTweenSlider(int group)
    {
        _aniLevelUpCount--;

        if (_aniLevelUpCount > 0)
        {
            _startLevel++;
            UpdateUI(_startLevel, BLUtils.GetLvNeedExp(_startLevel));
            aniSlider.Set(0, 1f, OnFinshTweenSlider, CalcAniPlayTime(_aniLevelUpCount));
        }
        else
        {
            UpdateUI(_heroData._heroInfo.hero_level, (int)_heroData._heroInfo.hero_exp);
        }
    }

    private float CalcAniPlayTime(int levelUpCount)
    {
        return Mathf.Lerp(0.1f, 0.2f, levelUpCount / _maxLevelupCount * 2f);
    }
}
