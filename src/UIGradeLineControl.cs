/*
 * Lights one line object for each step the given star grade has reached and turns the rest off.
 */
using System.Collections.Generic;
using UnityEngine;
using DataForm;
using Model;
using Network;

public class UIGradeLineControl : MonoBehaviour
{
    public List<GameObject> _onLines;


    public void Setup(Hero_StarGrade_Base current)
    {
        for (int i = 0; i < _onLines.Count; i++)
        {
            // Lines are counted from 1, so a grade at step 2 with four lines turns on indices 0
            // and 1 and leaves 2 and 3 off.
            _onLines[i].SetActive((i + 1) <= current.Step);
        }
    }
}
