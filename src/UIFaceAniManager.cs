/*
 * Keeps one face animation per unit name, created on first use and reused afterwards. Setup and
 * AddHeroFaceAni hide every cached face, then show and enable the requested one. SetSummonedStatus
 * and SetFaceAniActive index the dictionary directly, so they need the name to have been added
 * already, or the lookup throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFaceAniManager
{
    private Dictionary<eUnitName, UIHero_Face_Ani> _dataList = new Dictionary<eUnitName, UIHero_Face_Ani>();

    public void Setup(GameObject anchor, eUnitName name)
    {
        foreach (UIHero_Face_Ani ani in _dataList.Values)
        {
            ani.gameObject.SetActive(false);
        }

        if (_dataList.ContainsKey(name))
        {
            // Only a cached face is activated here. A newly created one keeps whatever active
            // state SetHeroFaceAni gives it.
            _dataList[name].gameObject.SetActive(true);
        }
        else
        {
            _dataList.Add(name, BLUtils.SetHeroFaceAni(name, anchor));
        }
        _dataList[name].SetEnable();
    }

    public void SetSummonedStatus(eUnitName name, bool isSummoned)
    {
        if(isSummoned)
        {
            _dataList[name].SetEnable();
        }
        else
        {
            _dataList[name].SetDisable();
        }
    }

    public void SetFaceAniActive(eUnitName name, bool isActive)
    {
        _dataList[name].gameObject.SetActive(isActive);
    }

    public void AddHeroFaceAni(GameObject anchor, eUnitName name)
    {
        foreach(UIHero_Face_Ani ani in _dataList.Values)
        {
            ani.gameObject.SetActive(false);
        }

        UIHero_Face_Ani face = null;

        if (_dataList.ContainsKey(name))
        {
            face = _dataList[name];
        }
        else
        {
            face = BLUtils.SetHeroFaceAni(name, anchor);
            _dataList.Add(name, face);
        }

        face.SetEnable();
        // Unlike Setup, this activates the face explicitly, whether it was cached or new.
        face.gameObject.SetActive(true);
    }
}
