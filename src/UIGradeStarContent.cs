/*
 * Builds the row of step slots for a hero's current star. Setup destroys the slots from the
 * previous call and looks up the hero's current grade. At the final grade it places only the hero
 * slot. Otherwise it places one base slot per step of the current star, plus a hero slot that
 * points at the first step of the next star. Slot clicks go through UpudateInfo, which clears
 * every highlight and then forwards the clicked grade to the caller's callback. _dataModeles holds
 * every created slot so that the next Setup can remove them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using Model;
using Network;


public class UIGradeStarContent : MonoBehaviour
{
    public List<GameObject> _positions;
    public eUnitStarGrade _starModel;
    public GameObject _prefabsBaseStarModel;
    public GameObject _prefabsHeroStarModel;

    public UIGradeLineControl _lineControll;


    /// <summary>
    /// Every slot made by the last Setup, base and hero slots alike; it is emptied at the start of
    /// each Setup.
    /// </summary>
    List<UIHeroStarModel> _dataModeles = new List<UIHeroStarModel>();

    private Model.Hero_StarGrade_Base _starInfo;               //  이 슬롯의 정보
    private Action<Model.Hero_StarGrade_Base> _onClick;         // 클릭했을 경우 이벤트 발생
    int _heroIdx;


    public void Setup(QueryForm.HeroInfoData targetHero, Action<Model.Hero_StarGrade_Base> onClick)
    {
        _heroIdx = targetHero._heroInfo.hero_seq;
        _onClick = onClick;

        // Clearing first keeps repeated Setup calls from stacking old slots under the same
        // positions.
        DestoryDataModeles();

        _starInfo = GameData.GetStarInfoTable().GetData(targetHero._heroInfo.hero_star);

        bool isFinalGrade = GameData.GetStarInfoTable().IsFinalStarStep(_starInfo);

        SetActive(true);

        if(isFinalGrade)
        {
            // The final-grade hero slot gets a null click callback, so clicking it does nothing.
            SetFinalModel();
        }
        else
        {
            CreateStarModeles(UpudateInfo);
            CreateHeroModeles(UpudateInfo, false);
        }

        if (_lineControll != null)
            _lineControll.Setup(_starInfo);
    }



    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    void SetFinalModel()
    {
        CreateHeroModeles(null, true);
    }

    private void DestoryDataModeles()
    {
        _dataModeles.ForEach((obj) =>
        {
            GameObject.DestroyImmediate(obj.gameObject);
        });

        _dataModeles.Clear();
    }

    void CreateStarModeles(Action<Model.Hero_StarGrade_Base> onClick)
    {
        // 데이터 상 별 단계
        List<Model.Hero_StarGrade_Base> info = GameData.GetStarInfoTable().FindAll(_starInfo.Tier_Idx, _starInfo.Star);

        for (int i = 0; i < info.Count; i++)
        {
            // Base slot i goes to position i, so _positions needs at least as many entries as the
            // current star has steps.
            GameObject obj = BLUtils.CopyGameObjectWithParent(_prefabsBaseStarModel, _positions[i]);
            UIHeroStarModel model = obj.GetComponent<UIHeroStarModel>();
            model.Setup(_heroIdx, _starInfo, info[i], onClick);

            _dataModeles.Add(model);
        }
    }

    void CreateHeroModeles(Action<Model.Hero_StarGrade_Base> onClick = null, bool isFinalGrade = false)
    {
        GameObject obj = BLUtils.CopyGameObjectWithParent(_prefabsHeroStarModel, _positions[_positions.Count - 1]);
        UIHeroStarModel model = obj.GetComponent<UIHeroStarModel>();

        // A hero at star 3 shows the first step of star 4, but at the final grade the slot stays
        // on star 3.
        int nextStar = isFinalGrade ? _starInfo.Star : _starInfo.Star + 1;

        Model.Hero_StarGrade_Base positionStar = GameData.GetStarInfoTable().FindStarStepFirst(_starInfo.Tier_Idx, nextStar);

        model.Setup(_heroIdx, _starInfo, positionStar, onClick);

        _dataModeles.Add(model);
    }

    bool IsLastStarStep( int step, List<Model.Hero_StarGrade_Base> datas )
    {
        return ( datas.Count-1) == step;
    }

    public void UpudateInfo( Model.Hero_StarGrade_Base clickData)
    {
        if (_onClick != null)
        {
            SingletonMono<BLAudioPlayer>.Instance.PlaySound(eSoundID.Menu_Select, 1f);
            // Highlights are cleared before the callback, so UIHeroStarModel.onClick can then
            // highlight only the clicked slot.
            _dataModeles.ForEach( ( obj )=>
            {
                obj.SetSelected(false);
            });
            _onClick(clickData);
        }
    }
}
