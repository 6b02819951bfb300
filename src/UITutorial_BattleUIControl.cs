using UnityEngine;
using System.Collections.Generic;
using System;

public class UITutorial_BattleUIControl : MonoBehaviour
{
    [Serializable]
    public class TutorialState
    {
        public List<GameObject> _activeList;
        public List<GameObject> _deactiveList;
    }

    public List<TutorialState> stateList;

    int numberToIdx(int number)
    {
        //0. 스킬버튼
        //1.생명탭버튼
        //2.미니맵버튼
        //3.메인메뉴버튼
        //4.채팅버튼
        //5.채팅
        //6.패시브버튼
        //7.시뮬레이터
        //8.SkillCanncelButton
        //9.시나리오스킵버튼
        //10.점프버튼

        if (99 == number)
            number = 0;
        else if (98 == number)
        {
            number = 10;
        }

        return number;
    }

    public void SetUIState(int num)
    {
        int idx = numberToIdx(num);
        // Out-of-range indices are ignored.
        if (stateList.Count > idx && idx >= 0)
        {
            if (IsOnce(idx))
                SetOnce(idx);
            else
                SetFactorial(idx);
        }
    }

    public bool IsOnce(int num)
    {
        // These indices apply only their own state; others replay every state from 1 up to the
        // index.
        if ((0 == num) || (10 == num) || (9 == num) || (8 == num) || (11 == num))
            return true;
        return false;
    }

    public void SetOnce(int num)
    {
        List<GameObject> activeList = stateList[num]._activeList;
        List<GameObject> deactiveList = stateList[num]._deactiveList;
        activeList.ForEach((GameObject obj) =>
        {
            if (null != obj)
                obj.SetActive(true);
        });

        deactiveList.ForEach((GameObject obj) =>
        {
            if (null != obj)
                obj.SetActive(false);
        });
    }

    public void SetFactorial(int num)
    {
        // Starts at 1, so state 0 is never applied by this loop; replaying in order lets later
        // states override earlier ones.
        for (int i=1; i<=num; ++i)
            SetOnce(i);   
    }
}
