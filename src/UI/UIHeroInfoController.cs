/*
 * Runs a hero info window where a tab bar, a side list of heroes and a bottom row of gear slots
 * decide which content page fills the centre. Setup stores the hero, connects the side list, gear
 * row and tabs to their handlers, and opens the HeroDetail page. Every later switch goes through
 * ChangePage, which maps the page to a tab type, redraws the tabs, and either reuses a page cached
 * in _content or builds it once through Create. Pages report back through three callbacks: refresh
 * the data, show or hide the whole window, or react to an equipment upgrade. The static _current
 * points at the open instance between Setup and Exit.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


namespace UI
{
    /// <summary>
    /// 15-10-19 : 연구보고서 에서 영웅의 상세 정보를 모아놓은 창이다. (UI_HeroInfo_Controller_UI_Hero_Info_Pop)
    /// </summary>
    public class UIHeroInfoController : UIBaseModel
    {
        /// <summary>
        /// 15-10-20 : AddTalentResultPop_Target 와 같이 TopUIIndexBack 의 예외처리를 하기위해서 
        ///            Static으로 만들어서 해결하려 했는데 딱히 방번호 관련해서 예외에 걸리는 작업은 하지 않았다. 
        /// </summary>
        public static UIHeroInfoController _current;

        public HeroSideControllor _sideHeroControllor;
        public GameObject _contentViewParent;
        public GameObject _contentViewEquipParent;
        public GameObject _heroPromotionUpgradeEff;

        private EquipSmeltRefinement _gearRefinement;
        public ItemGroupControl _itemGroupControl;
        public UITabButton_Control _tapControl;

        /// <summary>
        /// The highlighted tab. Its integer value equals the one-based index SetTabObject gives
        /// each tab button, so None (zero) matches no tab.
        /// </summary>
        public HeroInfoTabType _curTapType { get; set; }

        // 현재 보여지는 페이지
        private UIContentPage _currentPage;
        // 현재 보여지는 데이터
        private QueryForm.HeroInfoData _currentHeroData;

        // 생성된 페이지들 (캐싱)
        private Dictionary<eHeroInfoContentPage, UIContentPage> _content = new Dictionary<eHeroInfoContentPage, UIContentPage>();
        /// <summary>
        /// The gear slot selected in the bottom row. With _prvPartsIdx, _prvHeroIdx and
        /// _prvPartsLevel it feeds the early-return test in ChangePage.
        /// </summary>
        private eItem_Parts_Idx _currentPartsIdx = eItem_Parts_Idx.weapon;
        private eItem_Parts_Idx _prvPartsIdx = eItem_Parts_Idx.weapon;
        private int _prvHeroIdx = 0;
        /// <summary>
        /// The reinforce level of the item in the slot clicked last, recorded in onGearClick.
        /// ChangePage compares it with the level that slot's equipped item has now.
        /// </summary>
        private int _prvPartsLevel = 0;


        /// <summary>
        /// Values from HeroDetail on line up with the one-based tab indices set in SetTabObject,
        /// and HeroDetailInfoTabChange casts a tab index straight to this type. Reordering the
        /// values therefore changes which tab opens which page.
        /// </summary>
        public enum HeroInfoTabType
        {
            None,
            HeroDetail,
            LevelUp,
            Skill,
            StarGradeUp,
            Equipment,
            Jewel,
            SmeltRefinement,
            Skin,
        }



        public override void Exit()
        {
            // 15-10-20 : AddTalentResultPop_Target 와 같이 TopUIIndexBack 의 예외처리를 하기위해서 추가
            base.Exit();
            // Cleared after the base exit so _current no longer refers to a closed window.
            _current = null;
        }

        /// <summary>
        /// Order matters here. _currentHeroData must be set before ChangePage, which reads its
        /// hero_no and hero_seq. On this first call _currentPage is null, so ChangePage always
        /// creates the HeroDetail page. SetTabObject runs again after the tab control is set up so
        /// the tab that ChangePage picked is marked.
        /// </summary>
        public void Setup(QueryForm.HeroInfoData data, QueryForm.HeroInfo heroList)
        {
            // 15-10-20 : AddTalentResultPop_Target 와 같이 TopUIIndexBack 의 예외처리를 하기위해서 추가
            _current = this;
            _currentHeroData = data;

            _sideHeroControllor.Setup(OnClickHero, data);
            _itemGroupControl.RegistItemBtn(onGearClick);

            ChangePage(eHeroInfoContentPage.HeroDetail);
            CurrentHeroIsPromotionUp();
            _tapControl.Setup(HeroDetailInfoTabChange);
            SetTabObject();

            UIUnitSound.PlaySound_Select((eUnitName)data._heroInfo.hero_seq);
        }

        /// <summary>
        /// Numbers the tabs from one in list order and enables only the one whose number equals
        /// _curTapType. For example, the third tab gets index 3 and is enabled when the type is
        /// Skill. A tab's position in the list therefore decides which HeroInfoTabType it stands
        /// for.
        /// </summary>
        public void SetTabObject()
        {
            var list = _tapControl.GetTabObjects();
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Show();
                if ((int)_curTapType == i + 1)
                {
                    list[i].EnableTab();
                }
                else
                {
                    list[i].DisableTab();
                }
                list[i].SetUniqueIndex(i + 1);
            }
        }

        private void HeroDetailInfoTabChange(UITabButton sc)
        {
            // A None value or an index with no case below only redraws the highlight and leaves
            // the page unchanged.
            _curTapType = (HeroInfoTabType)(sc.GetUniqueIndex());

            SetTabObject();

            switch (_curTapType)
            {
                case HeroInfoTabType.HeroDetail:
                    Click_HeroDetailInfo();
                    break;
                case HeroInfoTabType.Equipment:
                    ChangePage(eHeroInfoContentPage.EquipUpgrade);
                    break;
                case HeroInfoTabType.Skill:
                    Click_SkillInfo();
                    break;
                case HeroInfoTabType.StarGradeUp:
                    Click_StarUpgrade();
                    break;
                case HeroInfoTabType.Skin:
                    ChangePage(eHeroInfoContentPage.HeroSkin);
                    break;
                case HeroInfoTabType.Jewel:
                    OpenJewel();
                    break;
                case HeroInfoTabType.LevelUp:
                    ChangePage(eHeroInfoContentPage.LevelUp);
                    break;
                case HeroInfoTabType.SmeltRefinement:
                    ChangePage(eHeroInfoContentPage.SmeltRefinement);
                    break;
            }
        }

        /// <summary>
        /// Clicking the slot that is already selected returns at once. Otherwise the clicked item's
        /// level and the old slot are recorded before the selection changes. The open page stays if
        /// it is Jewel or SmeltRefinement; any other page switches to EquipUpgrade.
        /// </summary>
        public void onGearClick(UIDataModel.UIItemObject comp)
        {
            // 중복 클릭 방지
            if (_currentPartsIdx == comp.partidx)
            {
                return;
            }

            _prvPartsLevel = comp._EquipItem.reinforce_level;
            _prvPartsIdx = _currentPartsIdx;
            _currentPartsIdx = comp.partidx;

            // 페이지에 따라 아이템 업그레이드로 갈지 아니면 다른 페이지로 이동할지 체크한다.
            SetEquipitemPage(CheckEquipItemPage(comp.partidx));
        }

        /// <summary>
        /// Called when gold changes. Refreshes the tab notices, the side hero list and the open
        /// page; a page must already exist.
        /// </summary>
        public override void UpdateGoldToRefreshUI()
        {
            SetBtnNotice();

            _sideHeroControllor.UpdateHero();
            _currentPage.UpdateGoldToRefreshUI();
        }

        /// <summary>
        /// Saves the outgoing hero's seq before switching. On the EquipUpgrade page the page is
        /// rebuilt through ChangePage. Every other page, including Jewel and SmeltRefinement, is
        /// set up again in place for the new hero, and the bottom gear row is redone.
        /// </summary>
        private void OnClickHero(QueryForm.HeroInfoData data)
        {
            _prvHeroIdx = _currentHeroData._heroInfo.hero_seq;
            _currentHeroData = data;

            UIUnitSound.PlaySound_Select((eUnitName)data._heroInfo.hero_seq);

            // 장비 정보 화면의 경우에는 아이템 업그레이드 화면을 유지한다.
            if (IsEquipItemPage(_currentPage.pageIdx))
            {
                SetEquipitemPage(CheckEquipItemPage(_currentPartsIdx));
            }
            else
            {
                _currentPage.Setup(data, _currentPartsIdx);
                _currentPage.RefreshUI();
                SetupBottomGearItemControl();
            }

            SetBtnNotice();
            CurrentHeroIsPromotionUp();
        }

        private bool IsEquipItemPage(eHeroInfoContentPage page)
        {
            return page == eHeroInfoContentPage.EquipUpgrade;
        }

        private bool IsShowBottomEquipControl(eHeroInfoContentPage page)
        {
            return (page == eHeroInfoContentPage.EquipUpgrade ||
                    page == eHeroInfoContentPage.Jewel ||
                    page == eHeroInfoContentPage.SmeltRefinement);
        }

        /// <summary>
        /// content 페이지 정보를 변경한다. 
        /// </summary>
        private void ChangePage(eHeroInfoContentPage page)
        {
            // Read before the test below, but only dereferenced when the first four conditions
            // hold, because && short-circuits.
            var curEquipItem = QueryData._HeroInfo.GetEquipItemToPart(_currentHeroData._heroInfo.hero_no, (int)_currentPartsIdx);

            // Returns early only when all of these hold: a page is open, the current hero's seq
            // equals _prvHeroIdx, the page is unchanged, the slot equals _prvPartsIdx, and the
            // slot item's reinforce level equals _prvPartsLevel. A change in any one of them, such
            // as a level going from 3 to 4, lets the page be set up again.
            if (_currentPage != null &&
                _prvHeroIdx == _currentHeroData._heroInfo.hero_seq &&
                page == _currentPage.pageIdx && 
                _prvPartsIdx == _currentPartsIdx &&
                curEquipItem.reinforce_level == _prvPartsLevel)
            {
                return;
            }

            // Keeps the tab highlight in step with the page, so pages opened from code, such as on
            // a gear click, also mark their tab.
            switch (page)
            {
                case eHeroInfoContentPage.HeroDetail:
                    _curTapType = HeroInfoTabType.HeroDetail;
                    break;
                case eHeroInfoContentPage.EquipUpgrade:
                    _curTapType = HeroInfoTabType.Equipment;
                    break;
                case eHeroInfoContentPage.Jewel:
                    _curTapType = HeroInfoTabType.Jewel;
                    break;
                case eHeroInfoContentPage.HeroSkill:
                    _curTapType = HeroInfoTabType.Skill;
                    break;
                case eHeroInfoContentPage.StarUpgrade:
                    _curTapType = HeroInfoTabType.StarGradeUp;
                    break;
                case eHeroInfoContentPage.HeroSkin:
                    _curTapType = HeroInfoTabType.Skin;
                    break;
                case eHeroInfoContentPage.SmeltRefinement:
                    _curTapType = HeroInfoTabType.SmeltRefinement;
                    break;
                case eHeroInfoContentPage.LevelUp:
                    _curTapType = HeroInfoTabType.LevelUp;
                    break;
            }
            SetTabObject();

            // 이미 생성된 페이지면 재사용
            if (_content.ContainsKey(page))
            {
                // _currentPage cannot be null here. A page enters _content only in Create, which
                // also sets _currentPage.
                _currentPage.Hide();
                _currentPage = _content[page];
                _currentPage.Setup(_currentHeroData, _currentPartsIdx);
                _currentPage.Show();

                _currentPage.RefreshUI();
                SetBtnNotice();
            }
            else // 없으면 새로 생성
            {
                if (_currentPage != null)
                {
                    _currentPage.Hide();
                }
                Create(page);
            }

            // Runs after both branches so the bottom gear row matches the page now shown.
            SetupBottomGearItemControl();
        }

        /// <summary>
        /// The bottom gear row is shown only for EquipUpgrade, Jewel and SmeltRefinement. On those
        /// pages it is filled for the current hero with the selected slot highlighted; on other
        /// pages it is just deactivated.
        /// </summary>
        private void SetupBottomGearItemControl()
        {
            bool isActiveBottomControl = IsShowBottomEquipControl(_currentPage.pageIdx);
            if (isActiveBottomControl)
            {
                _itemGroupControl.Setup(_currentHeroData, _currentPage.pageIdx);
                _itemGroupControl.SelectedGear(_currentPartsIdx);
                _itemGroupControl.RefreshTween();
            }
            _itemGroupControl.gameObject.SetActive(isActiveBottomControl);
        }

        /// <summary>
        /// Sets each tab's notice marker from a check on the current hero, choosing the check by
        /// the tab's unique index. The Equipment tab is marked when gear can grow or a promotion is
        /// available. The HeroDetail, Jewel and Skin tabs are not touched.
        /// </summary>
        private void SetBtnNotice()
        {
            var _noticeBtns = _tapControl._tabObjs;
            _noticeBtns.ForEach(obj =>
            {
                int _tabButtonType = obj.GetUniqueIndex();
                if (_tabButtonType == (int)HeroInfoTabType.LevelUp)
                {
                    obj.SetNoti(UIContentChecker.CheckHeroLevelUp(_currentHeroData._heroInfo.hero_level) == eCheckStatus.enable);
                }
                else if (_tabButtonType == (int)HeroInfoTabType.Skill)
                {
                    obj.SetNoti(UIContentChecker.CanSkillLevelAble(_currentHeroData));
                }
                else if (_tabButtonType == (int)HeroInfoTabType.StarGradeUp)
                {
                    obj.SetNoti(UIContentChecker.CheckStarUpgradeAble(_currentHeroData) == eCheckStatus.enable);
                }
                else if (_tabButtonType == (int)HeroInfoTabType.Equipment)
                {
                    obj.SetNoti(UIContentChecker.CanGearGrowAble(_currentHeroData) || UIContentChecker.CheckHeroPromotionUp(_currentHeroData) == eCheckStatus.enable);
                }
                else if (_tabButtonType == (int)HeroInfoTabType.SmeltRefinement)
                {
                    obj.SetNoti(UIContentChecker.CanItemAwaken(_currentHeroData));
                }
            });
        }

        /// <summary>
        /// Instantiates the page's prefab under _contentViewParent and takes its page component.
        /// The three callbacks are registered before Init and Setup; the page is then shown and
        /// SetUI runs, and only after that is it cached and made current. In the default case, or
        /// when the component is missing, it returns before any of this, leaving _content and
        /// _currentPage unchanged.
        /// </summary>
        private void Create(eHeroInfoContentPage page)
        {
            GameObject obj;
            UIContentPage script = null;

            switch (page)
            {
                case eHeroInfoContentPage.HeroDetail:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._heroDetailInfo);
                    script = obj.GetComponent<HeroInfo_ContentPage>();
                    break;
                case eHeroInfoContentPage.EquipUpgrade:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._equipItemLevelUp);
                    script = obj.GetComponent<EquipUpgrade_ContentPage>();
                    break;
                case eHeroInfoContentPage.HeroSkill:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._skillControl);
                    script = obj.GetComponent<UIPopHeroSkillInfo>();
                    break;
                case eHeroInfoContentPage.StarUpgrade:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._resPopHeroStarUpgrade);
                    script = obj.GetComponent<UIPopHeroGradeManager>();
                    break;
                case eHeroInfoContentPage.Jewel:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._resPopJewelEquipPop);
                    script = obj.GetComponent<Jewel_ContentPage>();
                    break;
                case eHeroInfoContentPage.HeroSkin:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._resPopSkinPop);
                    script = obj.GetComponent<Skin_ContentPage>();
                    break;
                case eHeroInfoContentPage.LevelUp:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._resPopHeroLevelUp);
                    script = obj.GetComponent<UIPopHeroLevelUp>();
                    break;
                case eHeroInfoContentPage.SmeltRefinement:
                    obj = BLUtils.CreateGameObjectWithParent(_contentViewParent, ConstValues.ResName._resPopGearAwaken);
                    script = obj.GetComponent<EquipSmeltRefinement>();
                    break;
                default:
                    return;
            }

            if (script == null)
            {
                return;
            }

            script.RegisterRefreshCallBack(OnRefreshUICallBack);
            script.RegisterCotentActiveCallBack(OnEquipItemInfoChangeCallBack);
            script.RegisterCotentEquipSuccess(OnEquipItemUpgradeCallback);

            script.Init(page);
            script.SetParent(gameObject);
            script.Setup(_currentHeroData, _currentPartsIdx);
            script.Show();
            script.SetUI();

            SetBtnNotice();

            _content.Add(page, script);
            _currentPage = script;
        }

        /// <summary>
        /// Pages call this to ask for a refresh. The EquipUpgrade page is rebuilt through
        /// ChangePage. Other pages get Setup again, plus RefreshUI unless they pass false.
        /// Afterwards the bottom gear row, the side hero entry, the promotion effect and the
        /// notices are redone for the current hero.
        /// </summary>
        private void OnRefreshUICallBack(bool chidNotRefresh = true)
        {
            if (IsEquipItemPage(_currentPage.pageIdx))
            {
                SetEquipitemPage(CheckEquipItemPage(_currentPartsIdx));
            }
            else
            {
                _currentPage.Setup(_currentHeroData, _currentPartsIdx);
                if (chidNotRefresh)
                {
                    _currentPage.RefreshUI();
                }
            }

            if (IsShowBottomEquipControl(_currentPage.pageIdx))
            {
                _itemGroupControl.Setup(_currentHeroData, _currentPage.pageIdx);
                _itemGroupControl.RefreshTween();
            }

            _sideHeroControllor.UpdateHero(_currentHeroData);
            CurrentHeroIsPromotionUp();
            SetBtnNotice();
        }

        private void SetEquipitemPage(eHeroInfoContentPage changePage)
        {
            ChangePage(changePage);
        }

        /// <summary>
        /// After an equipment upgrade, switches page if CheckEquipItemPage picks a different one
        /// and otherwise runs the full refresh. Notices are set again in both cases.
        /// </summary>
        private void OnEquipItemUpgradeCallback()
        {
            eHeroInfoContentPage changePage = CheckEquipItemPage(_currentPartsIdx);
            if (changePage != _currentPage.pageIdx)
            {
                SetEquipitemPage(changePage);
            }
            else
            {
                OnRefreshUICallBack();
            }

            SetBtnNotice();
        }

        /// <summary>
        /// 중앙의 UIElement 페이지가 어떤 페이지인지 체크하여
        /// 장비 아이템 페이지면 그대로
        /// 아니면 장비 무기 페이지로 설정한다.
        /// </summary>
        private eHeroInfoContentPage CheckEquipItemPage(eItem_Parts_Idx idx)
        {
            // Jewel and SmeltRefinement return themselves; any other open page, such as HeroDetail
            // or Skin, yields EquipUpgrade.
            if (_currentPage.pageIdx == eHeroInfoContentPage.Jewel ||
                _currentPage.pageIdx == eHeroInfoContentPage.SmeltRefinement)
            {
                return _currentPage.pageIdx;
            }

            return eHeroInfoContentPage.EquipUpgrade;
        }

        /// <summary>
        /// 15-12-11 : 진급 할수 없는 최대 단계거나 모두 레벨이 50 이상이 아니면 진급 업그레이드 UI를 출력하지 않는다.
        /// </summary>
        private void CurrentHeroIsPromotionUp()
        {
            // Depends only on the current hero, so it is re-run after every hero switch and data
            // refresh.
            _heroPromotionUpgradeEff.SetActive(BLUtils.IsPromotionUp(_currentHeroData));
        }

        /// <summary>
        /// 전체 팝업의 보이기 여부를 결정
        /// </summary>
        private void OnEquipItemInfoChangeCallBack(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        public void Click_SkillInfo()
        {
            // The page switches only once the server replies; the reply string is not used.
            Network.ServerControl._RealServer.MemberSkillInfo((string result) =>
            {
                ChangePage(eHeroInfoContentPage.HeroSkill);
            });
        }

        public void Click_HeroDetailInfo()
        {
            ChangePage(eHeroInfoContentPage.HeroDetail);
        }

        public void Click_PromotionUpgrade()
        {
            // The grade cap is a float balance value truncated to int. A hero at or above it gets
            // a notice dialog instead. Otherwise this window is deactivated, not exited, before
            // the promotion popup opens.
            int maxHeroGrade = (int)GameData.GetBalanceTableValueByFloat(DataForm.Balance.Team_MaxGrade);
            bool isMaxGradeHero = _currentHeroData._heroInfo.hero_grade >= maxHeroGrade;

            if (isMaxGradeHero)
            {
                BLUtils.CreateDialoguePopInstance(DataString.GetUIString("Hero_Max_Grade_Noti"));
                return;
            }

            SetActive(false);
            UIManager._Instance.CreateHeroPromotionUpgradePop(_currentHeroData);
        }

        public void Click_StarUpgrade()
        {
            ChangePage(eHeroInfoContentPage.StarUpgrade);
        }


        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        public void OpenJewel()
        {
            ChangePage(eHeroInfoContentPage.Jewel);
        }

        public void TutorialUpgrade(int partIdx)
        {
            // Only part index 0 starts the automatic tutorial run; any other value does nothing.
            if (partIdx == 0)
            {
                StartCoroutine(IEnumTutorialUpdate());
            }
        }

        /// <summary>
        /// Goes through every slot in the bottom gear row. For each one it waits until the tutorial
        /// manager's detail flag is no longer true, then selects the slot and runs the equipment
        /// page's tutorial step. That step gets true only on the last slot, so with four slots only
        /// the fourth call gets true. A final wait comes before _isPlayAutoGearUp is cleared.
        /// </summary>
        IEnumerator IEnumTutorialUpdate()
        {
            int partsCount = 0;

            SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp = true;

            foreach (UIDataModel.UIItemObject obj in _itemGroupControl._gearItemObject)
            {
                yield return new WaitWhile(() =>
                {
                    bool IsPlay = true;
                    return SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp_Detail == IsPlay;
                });

                partsCount++;
                onGearClick(obj);
                ((EquipUpgrade_ContentPage)_currentPage).TutorialUpdate(_itemGroupControl._gearItemObject.Count == partsCount);
                SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.LevelUp);
            }

            yield return new WaitWhile(() =>
            {
                bool _IsPlay = true;
                return SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp_Detail == _IsPlay;
            });
            SingletonMono<TutorialManager>.Instance._isPlayAutoGearUp = false;
            yield break;
        }

        /// <summary>
        /// Refreshes the open page, then the bottom gear row and the promotion effect. Setup must
        /// have run first so that a page exists.
        /// </summary>
        public override void RefreshUI()
        {
            _currentPage.RefreshUI();
            SetupBottomGearItemControl();
            CurrentHeroIsPromotionUp();
        }
    }
}
